/*
 * Lets the user pick which fiscal printer model the program drives, open that model's own settings
 * dialog, and save the choice. The constructor fills the combo box with TPrinterItem objects
 * carrying a model number, then selects the entry matching dataModule.fiskalOptions.typePrinter.
 * Saving writes the selected model both to that in-memory option and to the typePrinter key of the
 * fiskalOptions section in options.xml. While saving or while a settings dialog is open, the
 * form's controls are disabled and re-enabled afterwards.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanlaTra
{
public class fm_options_fiskal : System.Windows.Forms.Form
	{

    /// <summary>
    /// Scratch reference reused while filling the combo box; afterwards it just points at the last
    /// item added.
    /// </summary>
    TPrinterItem PrinterItem;

	private Global dataModule = null;
    /// <summary>
    /// Path of options.xml inside dataModule.OptionsPath, built in the constructor and used by
    /// saveSettings.
    /// </summary>
    private string iniFilePath = "";

	private System.Windows.Forms.Button button5;
	private System.Windows.Forms.Label label5;
	private System.Windows.Forms.Button button2;
	private System.Windows.Forms.Button button1;
	private System.Windows.Forms.ComboBox comboBox3;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public fm_options_fiskal(Global dModule)
		{            
			this.WindowState = FormWindowState.Maximized;
			dataModule = dModule;
            // Must run first because LoadPrinters and LoadSettings work on comboBox3, which
            // InitializeComponent creates.
            InitializeComponent();

            iniFilePath = dataModule.OptionsPath + "\\options.xml";
            this.LoadPrinters();
            LoadSettings();
        }
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.button5 = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.comboBox3 = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// button5
			// 
			this.button5.Location = new System.Drawing.Point(125, 119);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(100, 47);
			this.button5.TabIndex = 36;
			this.button5.Text = "Настройки...";
			this.button5.Click += new System.EventHandler(this.button5_Click_1);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Underline);
			this.label5.Location = new System.Drawing.Point(3, 62);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(165, 20);
			this.label5.Text = "Фискален принтер";
			// 
			// button2
			// 
			this.button2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.button2.Location = new System.Drawing.Point(74, 3);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(70, 42);
			this.button2.TabIndex = 35;
			this.button2.Text = "Откажи";
			this.button2.Click += new System.EventHandler(this.button2_Click_1);
			// 
			// button1
			// 
			this.button1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.button1.Location = new System.Drawing.Point(3, 3);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(65, 42);
			this.button1.TabIndex = 34;
			this.button1.Text = "Запис";
			this.button1.Click += new System.EventHandler(this.button1_Click_1);
			// 
			// comboBox3
			// 
			this.comboBox3.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
            this.comboBox3.Items.Add("Без фискален принтер");
			this.comboBox3.Items.Add("ZEKA FP01");
			this.comboBox3.Items.Add("Datecs FP1000");
			this.comboBox3.Items.Add("ISL 3811");
			this.comboBox3.Location = new System.Drawing.Point(3, 84);
			this.comboBox3.Name = "comboBox3";
			this.comboBox3.Size = new System.Drawing.Size(222, 29);
			this.comboBox3.TabIndex = 38;
			// 
			// fm_options_fiskal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(239, 311);
			this.Controls.Add(this.comboBox3);
			this.Controls.Add(this.button5);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "fm_options_fiskal";
			this.Text = "fm_options_fiskal";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Replaces the plain strings added in InitializeComponent with TPrinterItem objects, which
		/// the rest of the form casts every item to; a string left in the list would make those
		/// casts throw. The list order (0, 2, 3, 1) differs from the model numbers, so positions
		/// and models must not be confused, except that the no-printer entry with model 0 sits at
		/// index 0.
		/// </summary>
		private void LoadPrinters()
		{
			this.comboBox3.Items.Clear();
			PrinterItem = new TPrinterItem(0);
			PrinterItem.Name = "Без фискален принтер";
			this.comboBox3.Items.Add(PrinterItem);

			PrinterItem = new TPrinterItem(2);
			PrinterItem.Name = "Datecs FP1000";
            this.comboBox3.Items.Add(PrinterItem);

			PrinterItem = new TPrinterItem(3);
			PrinterItem.Name = "ISL 3811";
            this.comboBox3.Items.Add(PrinterItem);

			PrinterItem = new TPrinterItem(1);
			PrinterItem.Name = "ZEKA FP01";
            this.comboBox3.Items.Add(PrinterItem);
		}

        /// <summary>
        /// Finds an item by model number rather than position: for model 1 (ZEKA FP01) the loop
        /// reaches index 3 and selects it. If no item matches, the current selection is kept; if
        /// several matched, the last one would win.
        /// </summary>
        private void SelectPrinter(int PrinterModel)
		{
			for (int i=0;i<this.comboBox3.Items.Count;i++)
			{
                if (((TPrinterItem)this.comboBox3.Items[i]).Model==PrinterModel)
                    this.comboBox3.SelectedIndex = this.comboBox3.Items.IndexOf( (TPrinterItem)this.comboBox3.Items[i] );
			}
		}


        private void LoadSettings()
		{
			this.comboBox3.SelectedIndex = 0;
			// Index 0 is the fallback. The guard compares the item count with the model number, so
			// with four items only model values 0 to 3 are looked up and anything larger keeps the
			// no-printer entry.
			if (this.comboBox3.Items.Count > (int)dataModule.fiskalOptions.typePrinter)
                this.SelectPrinter((int)dataModule.fiskalOptions.typePrinter);
        }

		private void saveSettings()
		{
            formEnable(false);            
            Cursor.Current = Cursors.WaitCursor;
            // Lets the disabled controls and wait cursor repaint before the XML file is opened and
            // written.
            Application.DoEvents();

            try
			{
                                                
                ysutils.XmlIniClass ini = new ysutils.XmlIniClass(this.iniFilePath);    

                // The Model integer is cast straight to TPrinterModel, so the numbers given in
                // LoadPrinters must equal the enum values. The in-memory option is updated before
                // the file write, so it has already changed if the write throws.
                dataModule.fiskalOptions.typePrinter = (TPrinterModel)((TPrinterItem)this.comboBox3.SelectedItem).Model; 
                ini.WriteInt("fiskalOptions", "typePrinter", (int)dataModule.fiskalOptions.typePrinter);
			}
			finally
			{
                formEnable(true);
                Cursor.Current = Cursors.Default;
			}
		}


        private void button5_Click_1(object sender, System.EventArgs e)
        {
            // Index 0 holds the model 0 entry that LoadPrinters adds first, so this rejects the
            // no-printer choice.
            if (comboBox3.SelectedIndex == 0)
            {
                MessageBox.Show("Не сте избрали фискален принтер");
                return;
            }
            
            this.formEnable(false);
            Application.DoEvents();

            try
            {
                // Uses the model currently shown in the combo box, even if it has not been saved
                // yet.
                switch ((TPrinterModel)((TPrinterItem)this.comboBox3.SelectedItem).Model)
                {
                    case TPrinterModel.pmZekaFP:
                        fm_options_fiskal_zeka01 _fm_options_fiskal_zeka01 = new fm_options_fiskal_zeka01(dataModule);
                        _fm_options_fiskal_zeka01.ShowDialog();
                        break;

                    case TPrinterModel.pmDatecsFP1000:
                        fm_options_fiskal_datexFP1000 _fm_options_fiskal_datex1000 = new fm_options_fiskal_datexFP1000(dataModule);
                        _fm_options_fiskal_datex1000.ShowDialog();
                        break;

                    case TPrinterModel.pmISL3811:
                        fm_options_fiskal_ISL3811 _fm_options_fiskal_ISL3811 = new fm_options_fiskal_ISL3811(dataModule);
                        _fm_options_fiskal_ISL3811.ShowDialog();
                        break;         
                }
            }
            finally
            {
                // Runs even if a settings dialog throws, so the form never stays disabled.
                this.formEnable(true);
            }

        }


        private void button2_Click_1(object sender, System.EventArgs e)
        {
            this.Close();
        }

		/// <summary>
		/// Saves, then closes; button2 closes without writing anything.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			this.saveSettings();
			this.Close();
		}

       private void formEnable(bool Status)
		{
            button1.Enabled = Status;
            button2.Enabled = Status;
            button5.Enabled = Status;
            comboBox3.Enabled = Status;
        }

	}
}

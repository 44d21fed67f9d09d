/*
 * A Windows Forms screen that edits the fiscal printer options: the print mode, the folder for
 * fiscal files, and the duplicate and non-fiscal checkboxes. The constructor builds the controls
 * and then loads the settings from options.xml in dataModule.OptionsPath. Those values go both
 * into dataModule.fiskalOptions and into the controls. Save copies the controls back into the same
 * fiskalOptions object and then writes them to the file. Cancel, the browse button and the
 * on-screen keyboard change only the controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// Summary description for fm_options_fiskal_datexFP1000.
	/// </summary>
	public class fm_options_fiskal_datexFP1000 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Opens the on-screen keyboard for tbDirPath, and formEnable disables it while a load, a
		/// save or the keyboard is running.
		/// </summary>
		private System.Windows.Forms.Button button4;
		/// <summary>
		/// The caption of this checkbox is too long for one line, so label4 below it shows the rest
		/// of the text.
		/// </summary>
		protected System.Windows.Forms.CheckBox chbPrintNonFiscal;
		protected System.Windows.Forms.CheckBox chbPrintDuplicate;
		private System.Windows.Forms.Label label3;
		protected System.Windows.Forms.TextBox tbDirPath;
		private System.Windows.Forms.Button btBrowse;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		protected System.Windows.Forms.ComboBox cbPrintMode;
		private System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Button btPrinterSettings;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// InitializeComponent never assigns a container, so this stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This object is shared with the rest of the program. LoadSettings overwrites its
        /// fiskalOptions when the form is built, so other readers see the file's values from then
        /// on, even if the user cancels.
        /// </summary>
        protected Global dataModule = null;
        /// <summary>
        /// Must be set before LoadSettings or SaveSettings runs, because both open the file from
        /// this path.
        /// </summary>
        protected string iniFilePath = "";

		public fm_options_fiskal_datexFP1000(Global dModule)
		{
            WindowState = FormWindowState.Maximized;

            dataModule = dModule;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            //Настройки
            iniFilePath = dataModule.OptionsPath + @"\options.xml";
            // Must run after InitializeComponent, because it writes to the controls, and after
            // iniFilePath is assigned.
            LoadSettings();

		}

        //Настройки
        protected virtual void LoadSettings()
        {
            // Controls are disabled and DoEvents lets the wait cursor and disabled state paint
            // before the file is read; finally re-enables them even if reading throws.
            formEnable(false);
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                ysutils.XmlIniClass ini = new ysutils.XmlIniClass(iniFilePath);

                // Missing keys fall back to these defaults: mode 1, folder C:\Temp\, both
                // checkboxes off, COM1 at 9600.
                dataModule.fiskalOptions.DatecsFP1000PrintingMode = (PrintMode)ini.ReadInt("fiskalOptions", "DatecsFP1000PrintingMode", 1);
                dataModule.fiskalOptions.DatecsFP1000DirPath = ini.ReadString("fiskalOptions", "DatecsFP1000DirPath", @"C:\Temp\");
                dataModule.fiskalOptions.DatecsFP1000PrintDuplicate = ini.ReadBool("fiskalOptions", "DatecsFP1000PrintDuplicate", false);
                dataModule.fiskalOptions.DatecsFP1000PrintNonFiscal = ini.ReadBool("fiskalOptions", "DatecsFP1000PrintNonFiscal", false);

                dataModule.fiskalOptions.DatecsFP1000COMPort = ini.ReadString("fiskalOptions", "DatecsFP1000COMPort", @"COM1");
                dataModule.fiskalOptions.DatecsFP1000Baudrate = ini.ReadInt("fiskalOptions", "DatecsFP1000Baudrate", 9600);

                // The combo box index is the PrintMode value itself, so the order of the two items
                // in InitializeComponent must match the enum order. Setting the index raises
                // SelectedIndexChanged, which adjusts the labels and buttons for the loaded mode.
                cbPrintMode.SelectedIndex = (int)dataModule.fiskalOptions.DatecsFP1000PrintingMode;
                chbPrintDuplicate.Checked = dataModule.fiskalOptions.DatecsFP1000PrintDuplicate;
                tbDirPath.Text = dataModule.fiskalOptions.DatecsFP1000DirPath;
                chbPrintNonFiscal.Checked = dataModule.fiskalOptions.DatecsFP1000PrintNonFiscal;
            }
            finally
            {
                formEnable(true);
                Cursor.Current = Cursors.Default;
            }
        }

        //Настройки
        protected virtual void SaveSettings()
        {
            // Uses the same disable, wait cursor and repaint pattern as LoadSettings, and the
            // finally block restores the controls even if a write throws.
            formEnable(false);
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                ysutils.XmlIniClass ini = new ysutils.XmlIniClass(iniFilePath);

                // The selected index is stored as the mode; with nothing selected the index is -1
                // and that value is cast and saved as is.
                dataModule.fiskalOptions.DatecsFP1000PrintingMode = (PrintMode)cbPrintMode.SelectedIndex;
                dataModule.fiskalOptions.DatecsFP1000PrintDuplicate = chbPrintDuplicate.Checked;
                dataModule.fiskalOptions.DatecsFP1000DirPath = tbDirPath.Text;
                // This is a one-character string holding a backslash, and its first character is
                // compared with the last character of the path.
                string NeededFolder = @"\";
                // An empty path stays empty; otherwise a trailing backslash is appended, so
                // "C:\Temp" is stored as "C:\Temp\" and file names can be concatenated directly.
                if (dataModule.fiskalOptions.DatecsFP1000DirPath.Length > 0 && dataModule.fiskalOptions.DatecsFP1000DirPath[dataModule.fiskalOptions.DatecsFP1000DirPath.Length - 1] != NeededFolder[0])
                    dataModule.fiskalOptions.DatecsFP1000DirPath += NeededFolder;
                dataModule.fiskalOptions.DatecsFP1000PrintNonFiscal = chbPrintNonFiscal.Checked;

                // The folder is written after the backslash has been appended, so the file and
                // dataModule hold the same value.
                ini.WriteInt("fiskalOptions", "DatecsFP1000PrintingMode", (int)dataModule.fiskalOptions.DatecsFP1000PrintingMode);
                ini.WriteBool("fiskalOptions", "DatecsFP1000PrintDuplicate", dataModule.fiskalOptions.DatecsFP1000PrintDuplicate);
                ini.WriteString("fiskalOptions", "DatecsFP1000DirPath", dataModule.fiskalOptions.DatecsFP1000DirPath);
                ini.WriteBool("fiskalOptions", "DatecsFP1000PrintNonFiscal", dataModule.fiskalOptions.DatecsFP1000PrintNonFiscal);

                // COM port and baud rate are not edited on this form; they are written back with
                // the values read in LoadSettings, so saving does not drop them from the file.
                ini.WriteString("fiskalOptions", "DatecsFP1000COMPort", dataModule.fiskalOptions.DatecsFP1000COMPort);
                ini.WriteInt("fiskalOptions", "DatecsFP1000Baudrate", dataModule.fiskalOptions.DatecsFP1000Baudrate);
            }
            finally
            {
                formEnable(true);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Only these seven controls are toggled. cbPrintMode and btPrinterSettings stay enabled
        /// during loads, saves and keyboard input.
        /// </summary>
        private void formEnable(bool Status)
        {
            button1.Enabled = Status;
            button2.Enabled = Status;
            btBrowse.Enabled = Status;
            button4.Enabled = Status;
            tbDirPath.Enabled = Status;
            chbPrintDuplicate.Enabled = Status;
            chbPrintNonFiscal.Enabled = Status;
        }

		/// <summary>
		/// Leaves dataModule.fiskalOptions holding the values loaded by the constructor.
		/// </summary>
		private void button2_Click_1(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Settings are written to the file and to dataModule before the form closes; Cancel closes
		/// without touching either.
		/// </summary>
		private void button1_Click_1(object sender, System.EventArgs e)
		{
			//Записване на настройките
			SaveSettings();
			Close();
		}



		private void button4_Click_1(object sender, System.EventArgs e)
		{
			// button4 is among the controls disabled, so a second click cannot open another
			// keyboard while one is open.
			formEnable(false);
            Application.DoEvents();

            // The on-screen keyboard edits tbDirPath directly; finally disposes it and returns
            // focus to the box even if it throws.
            fmkeyboard myKeyBoard = new fmkeyboard();
            try
            {
                myKeyBoard.ShowKeyboard(tbDirPath);
            }
            finally
            {
                formEnable(true);
                myKeyBoard.Dispose();
                tbDirPath.Focus();
            }
		}

        /// <summary>
        /// Also runs from LoadSettings when it sets the index, so the visibility set here is in
        /// place before the form is shown.
        /// </summary>
        private void cbPrintMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Index 1 is the second combo item, so the connection settings button shows only for
            // that entry.
            btPrinterSettings.Visible = (cbPrintMode.SelectedIndex == 1);

            // Only the two known modes change the label text and the visibility of label1 and
            // btBrowse; any other value leaves them as they were.
            switch ((PrintMode)cbPrintMode.SelectedIndex)
            {
                case PrintMode.pmBluetooth: label3.Text = "Изберете локална папка за фискалните файлове:";
                    label1.Visible = false;
                    btBrowse.Visible = true;
                    break;

                case PrintMode.pmNetwork: label3.Text = "Настройте отдалечена папка за фискалните файлове:";
                    label1.Visible = true;
                    btBrowse.Visible = false;
                    break;

            }
        }

        /// <summary>
        /// Virtual so a derived form can open a different settings screen.
        /// </summary>
        protected virtual void btPrinterSettings_Click(object sender, System.EventArgs e)
        {
            // Lets pending paint messages run before the modal dialog takes over input; no
            // controls are disabled here because ShowDialog already blocks this form.
            Application.DoEvents();
            try
            {
                // -2 is passed to the printer settings form to select this printer's settings.
                fmPrinterSettings frm = new fmPrinterSettings(dataModule, -2); //-2 за Datecs FP-1000
                // Blocks until the user closes the settings form, and this form reads nothing back
                // from it afterwards.
                frm.ShowDialog();
            }
            finally
            {
            }
        }

        /// <summary>
        /// Disables the controls while the folder chooser is open and re-enables them in finally
        /// even if the chooser throws.
        /// </summary>
        private void btBrowse_Click(object sender, System.EventArgs e)
        {
            formEnable(false);
            Application.DoEvents();

            try
            {
                choiceFolder cf = new choiceFolder();
                string NewFolder= cf.Execute();
                // An empty result from the folder dialog leaves the typed path unchanged.
                if(NewFolder!="")
                    tbDirPath.Text = NewFolder;
            }
            finally
            {
                formEnable(true);
            }
        }

        /// <summary>
        /// Follows the standard dispose pattern: managed components are released only when
        /// disposing is true, then the base Form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.button4 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.chbPrintNonFiscal = new System.Windows.Forms.CheckBox();
            this.chbPrintDuplicate = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbDirPath = new System.Windows.Forms.TextBox();
            this.btBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbPrintMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btPrinterSettings = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button4.Location = new System.Drawing.Point(169, 3);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(59, 42);
            this.button4.TabIndex = 66;
            this.button4.Text = "ВК";
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.button2.Location = new System.Drawing.Point(74, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(70, 42);
            this.button2.TabIndex = 58;
            this.button2.Text = "Откажи";
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.button1.Location = new System.Drawing.Point(3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(65, 42);
            this.button1.TabIndex = 57;
            this.button1.Text = "Запис";
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // chbPrintNonFiscal
            // 
            this.chbPrintNonFiscal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chbPrintNonFiscal.Location = new System.Drawing.Point(5, 234);
            this.chbPrintNonFiscal.Name = "chbPrintNonFiscal";
            this.chbPrintNonFiscal.Size = new System.Drawing.Size(222, 15);
            this.chbPrintNonFiscal.TabIndex = 62;
            this.chbPrintNonFiscal.Text = "При изключване на фискален бон пе-";
            // 
            // chbPrintDuplicate
            // 
            this.chbPrintDuplicate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chbPrintDuplicate.Location = new System.Drawing.Point(5, 210);
            this.chbPrintDuplicate.Name = "chbPrintDuplicate";
            this.chbPrintDuplicate.Size = new System.Drawing.Size(195, 16);
            this.chbPrintDuplicate.TabIndex = 61;
            this.chbPrintDuplicate.Text = "Дубликат на фискален бон";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(3, 125);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(235, 26);
            this.label3.Text = "Изберете локална папка за фискалните файлове:";
            // 
            // tbDirPath
            // 
            this.tbDirPath.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.tbDirPath.Location = new System.Drawing.Point(3, 155);
            this.tbDirPath.Name = "tbDirPath";
            this.tbDirPath.Size = new System.Drawing.Size(235, 19);
            this.tbDirPath.TabIndex = 60;
            // 
            // btBrowse
            // 
            this.btBrowse.Location = new System.Drawing.Point(193, 175);
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Size = new System.Drawing.Size(45, 29);
            this.btBrowse.TabIndex = 59;
            this.btBrowse.Text = "...";
            this.btBrowse.Click += new System.EventHandler(this.btBrowse_Click);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(3, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(198, 13);
            this.label2.Text = "Вид на печата:";
            // 
            // cbPrintMode
            // 
            this.cbPrintMode.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cbPrintMode.Items.Add("1. През мрежа (Internet)");
            this.cbPrintMode.Items.Add("2. Печат през Bluetooth");
            this.cbPrintMode.Location = new System.Drawing.Point(3, 64);
            this.cbPrintMode.Name = "cbPrintMode";
            this.cbPrintMode.Size = new System.Drawing.Size(235, 26);
            this.cbPrintMode.TabIndex = 71;
            this.cbPrintMode.SelectedIndexChanged += new System.EventHandler(this.cbPrintMode_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(174, 30);
            this.label1.Text = "Примерен път за мрежов печат:  \\\\192.168.1.2\\Temp\\";
            // 
            // btPrinterSettings
            // 
            this.btPrinterSettings.Location = new System.Drawing.Point(4, 95);
            this.btPrinterSettings.Name = "btPrinterSettings";
            this.btPrinterSettings.Size = new System.Drawing.Size(234, 26);
            this.btPrinterSettings.TabIndex = 74;
            this.btPrinterSettings.Text = "Настройки за свързване";
            this.btPrinterSettings.Click += new System.EventHandler(this.btPrinterSettings_Click);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(28, 253);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 13);
            this.label4.Text = "чати служебен";
            // 
            // fm_options_fiskal_datexFP1000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(241, 315);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btPrinterSettings);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbPrintMode);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.chbPrintNonFiscal);
            this.Controls.Add(this.chbPrintDuplicate);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbDirPath);
            this.Controls.Add(this.btBrowse);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fm_options_fiskal_datexFP1000";
            this.Text = "fm_options_fiskal_datexFP1000";
            this.ResumeLayout(false);

		}
		#endregion
	}
}

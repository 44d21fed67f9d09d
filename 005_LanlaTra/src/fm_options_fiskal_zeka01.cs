using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// ZEKA FP01 settings: the fiskalOptions Zeka* keys of options.xml that ZekaCreateFile and Zeka read.
	/// </summary>
	public class fm_options_fiskal_zeka01 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.CheckBox chbRoundPrices;
		private System.Windows.Forms.CheckBox chbPrintNonFiscal;
		private System.Windows.Forms.CheckBox chbPrintCopy;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbDirPath;
		private System.Windows.Forms.Button btBrowse;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbPrintMode;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btPrinterSettings;
		private System.ComponentModel.IContainer components = null;

        private Global dataModule = null;
        private string iniFilePath = "";

		public fm_options_fiskal_zeka01(Global dModule)
		{
            WindowState = FormWindowState.Maximized;
            dataModule = dModule;
			InitializeComponent();

            //Настройки
            iniFilePath = dataModule.OptionsPath + @"\options.xml";
            LoadSettings();
		}

        //Настройки
        private void LoadSettings()
        {
            formEnable(false);
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                ysutils.XmlIniClass ini = new ysutils.XmlIniClass(iniFilePath);

                // The defaults are those ZekaCreateFile.LoadZekaFPData and Zeka use for missing keys.
                dataModule.fiskalOptions.ZekaPrintingMode = (PrintMode)ini.ReadInt("fiskalOptions", "ZekaPrintingMode", -1);
                dataModule.fiskalOptions.ZekaFPDirPath = ini.ReadString("fiskalOptions", "ZekaFPDirPath", "");
                dataModule.fiskalOptions.ZekaFPCopy = ini.ReadBool("fiskalOptions", "ZekaFPCopy", false);
                dataModule.fiskalOptions.ZekaFPPrintNonFiscal = ini.ReadBool("fiskalOptions", "ZekaFPPrintNonFiscal", false);
                dataModule.fiskalOptions.ZekaFPRoundPrices = ini.ReadBool("fiskalOptions", "ZekaFPRoundPrices", true);

                dataModule.fiskalOptions.ZekaCOMPort = ini.ReadString("fiskalOptions", "ZekaCOMPort", @"COM1");
                dataModule.fiskalOptions.ZekaBaudrate = ini.ReadInt("fiskalOptions", "ZekaBaudrate", 9600);

                cbPrintMode.SelectedIndex = (int)dataModule.fiskalOptions.ZekaPrintingMode;
                cbPrintMode_SelectedIndexChanged(null, null);
                chbPrintCopy.Checked = dataModule.fiskalOptions.ZekaFPCopy;
                tbDirPath.Text = dataModule.fiskalOptions.ZekaFPDirPath;
                chbPrintNonFiscal.Checked = dataModule.fiskalOptions.ZekaFPPrintNonFiscal;
                chbRoundPrices.Checked = dataModule.fiskalOptions.ZekaFPRoundPrices;
            }
            finally
            {
                formEnable(true);
                Cursor.Current = Cursors.Default;
            }
        }

        //Настройки
        private void SaveSettings()
        {
            formEnable(false);
            Cursor.Current = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                ysutils.XmlIniClass ini = new ysutils.XmlIniClass(iniFilePath);

                dataModule.fiskalOptions.ZekaPrintingMode = (PrintMode)cbPrintMode.SelectedIndex;
                dataModule.fiskalOptions.ZekaFPCopy = chbPrintCopy.Checked;
                dataModule.fiskalOptions.ZekaFPDirPath = tbDirPath.Text;
                string NeededFolder = @"\";
                // ZekaCreateFile joins the file name straight to the folder, so it is kept with a trailing backslash.
                if (dataModule.fiskalOptions.ZekaFPDirPath.Length > 0 && dataModule.fiskalOptions.ZekaFPDirPath[dataModule.fiskalOptions.ZekaFPDirPath.Length - 1] != NeededFolder[0])
                    dataModule.fiskalOptions.ZekaFPDirPath += NeededFolder;
                dataModule.fiskalOptions.ZekaFPPrintNonFiscal = chbPrintNonFiscal.Checked;
                dataModule.fiskalOptions.ZekaFPRoundPrices = chbRoundPrices.Checked;

                ini.WriteInt("fiskalOptions", "ZekaPrintingMode", (int)dataModule.fiskalOptions.ZekaPrintingMode);
                ini.WriteBool("fiskalOptions", "ZekaFPCopy", dataModule.fiskalOptions.ZekaFPCopy);
                ini.WriteString("fiskalOptions", "ZekaFPDirPath", dataModule.fiskalOptions.ZekaFPDirPath);
                ini.WriteBool("fiskalOptions", "ZekaFPPrintNonFiscal", dataModule.fiskalOptions.ZekaFPPrintNonFiscal);
                ini.WriteBool("fiskalOptions", "ZekaFPRoundPrices", dataModule.fiskalOptions.ZekaFPRoundPrices);

                // COM port and baud rate come from fmPrinterSettings (-1), which only sets them in fiskalOptions.
                ini.WriteString("fiskalOptions", "ZekaCOMPort", dataModule.fiskalOptions.ZekaCOMPort);
                ini.WriteInt("fiskalOptions", "ZekaBaudrate", dataModule.fiskalOptions.ZekaBaudrate);
            }
            finally
            {
                formEnable(true);
                Cursor.Current = Cursors.Default;
            }
        }

        private void formEnable(bool Status)
        {
            button1.Enabled = Status;
            button2.Enabled = Status;
            btBrowse.Enabled = Status;
            button4.Enabled = Status;
            tbDirPath.Enabled = Status;
            chbPrintCopy.Enabled = Status;
            chbPrintNonFiscal.Enabled = Status;
            chbRoundPrices.Enabled = Status;
        }

		private void button2_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			//Записване на настройките
			SaveSettings();
			Close();
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			formEnable(false);
            Application.DoEvents();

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

        private void cbPrintMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            btPrinterSettings.Visible = (cbPrintMode.SelectedIndex == 1);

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

        private void btPrinterSettings_Click(object sender, System.EventArgs e)
        {
            Application.DoEvents();
            fmPrinterSettings frm = new fmPrinterSettings(dataModule, -1); //-1 за ZEKA FP01
            frm.ShowDialog();
        }

        private void btBrowse_Click(object sender, System.EventArgs e)
        {
            formEnable(false);
            Application.DoEvents();

            try
            {
                choiceFolder cf = new choiceFolder();
                string NewFolder = cf.Execute();
                if (NewFolder != "")
                    tbDirPath.Text = NewFolder;
            }
            finally
            {
                formEnable(true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.button4 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.chbRoundPrices = new System.Windows.Forms.CheckBox();
            this.chbPrintNonFiscal = new System.Windows.Forms.CheckBox();
            this.chbPrintCopy = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbDirPath = new System.Windows.Forms.TextBox();
            this.btBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbPrintMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btPrinterSettings = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button4.Location = new System.Drawing.Point(169, 3);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(59, 42);
            this.button4.Text = "ВК";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button2
            // 
            this.button2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.button2.Location = new System.Drawing.Point(74, 3);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(70, 42);
            this.button2.Text = "Откажи";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.button1.Location = new System.Drawing.Point(3, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(65, 42);
            this.button1.Text = "Запис";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // chbRoundPrices
            // 
            this.chbRoundPrices.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chbRoundPrices.Location = new System.Drawing.Point(5, 254);
            this.chbRoundPrices.Name = "chbRoundPrices";
            this.chbRoundPrices.Size = new System.Drawing.Size(222, 16);
            this.chbRoundPrices.Text = "Закръгляне на цените";
            // 
            // chbPrintNonFiscal
            // 
            this.chbPrintNonFiscal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chbPrintNonFiscal.Location = new System.Drawing.Point(5, 232);
            this.chbPrintNonFiscal.Name = "chbPrintNonFiscal";
            this.chbPrintNonFiscal.Size = new System.Drawing.Size(222, 16);
            this.chbPrintNonFiscal.Text = "Печат на служебен бон";
            // 
            // chbPrintCopy
            // 
            this.chbPrintCopy.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chbPrintCopy.Location = new System.Drawing.Point(5, 210);
            this.chbPrintCopy.Name = "chbPrintCopy";
            this.chbPrintCopy.Size = new System.Drawing.Size(195, 16);
            this.chbPrintCopy.Text = "Дубликат на фискален бон";
            // 
            // label3
            // 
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
            // 
            // btBrowse
            // 
            this.btBrowse.Location = new System.Drawing.Point(193, 175);
            this.btBrowse.Name = "btBrowse";
            this.btBrowse.Size = new System.Drawing.Size(45, 29);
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
            this.cbPrintMode.SelectedIndexChanged += new System.EventHandler(this.cbPrintMode_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 178);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(174, 30);
            this.label1.Text = "Примерен път за мрежов печат:  \\\\127.0.0.1\\Temp\\";
            // 
            // btPrinterSettings
            // 
            this.btPrinterSettings.Location = new System.Drawing.Point(4, 95);
            this.btPrinterSettings.Name = "btPrinterSettings";
            this.btPrinterSettings.Size = new System.Drawing.Size(234, 26);
            this.btPrinterSettings.Text = "Настройки за свързване";
            this.btPrinterSettings.Click += new System.EventHandler(this.btPrinterSettings_Click);
            // 
            // fm_options_fiskal_zeka01
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(241, 315);
            this.Controls.Add(this.btPrinterSettings);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbPrintMode);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.chbRoundPrices);
            this.Controls.Add(this.chbPrintNonFiscal);
            this.Controls.Add(this.chbPrintCopy);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbDirPath);
            this.Controls.Add(this.btBrowse);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fm_options_fiskal_zeka01";
            this.Text = "ZEKA FP01";
            this.ResumeLayout(false);
		}
		#endregion
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// ISL 3811 settings: the fiskalOptions ISL3811* keys of options.xml that ISL3811.LoadISL3811Data reads.
	/// </summary>
	public class fm_options_fiskal_ISL3811 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.CheckBox chbPrintNonFiscal;
		private System.Windows.Forms.CheckBox chbPrintDuplicate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox tbDirPath;
		private System.Windows.Forms.Button btBrowse;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbPrintMode;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.IContainer components = null;

        private Global dataModule = null;
        private string iniFilePath = "";

		public fm_options_fiskal_ISL3811(Global dModule)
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

                // The defaults are those ISL3811.LoadISL3811Data uses for missing keys.
                dataModule.fiskalOptions.ISL3811PrintingMode = (PrintMode)ini.ReadInt("fiskalOptions", "ISL3811PrintingMode", 1);
                dataModule.fiskalOptions.ISL3811DirPath = ini.ReadString("fiskalOptions", "ISL3811DirPath", "");
                dataModule.fiskalOptions.ISL3811PrintDuplicate = ini.ReadBool("fiskalOptions", "ISL3811PrintDuplicate", false);
                dataModule.fiskalOptions.ISL3811PrintNonFiscal = ini.ReadBool("fiskalOptions", "ISL3811PrintNonFiscal", false);

                cbPrintMode.SelectedIndex = (int)dataModule.fiskalOptions.ISL3811PrintingMode;
                cbPrintMode_SelectedIndexChanged(null, null);
                chbPrintDuplicate.Checked = dataModule.fiskalOptions.ISL3811PrintDuplicate;
                tbDirPath.Text = dataModule.fiskalOptions.ISL3811DirPath;
                chbPrintNonFiscal.Checked = dataModule.fiskalOptions.ISL3811PrintNonFiscal;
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

                dataModule.fiskalOptions.ISL3811PrintingMode = (PrintMode)cbPrintMode.SelectedIndex;
                dataModule.fiskalOptions.ISL3811PrintDuplicate = chbPrintDuplicate.Checked;
                dataModule.fiskalOptions.ISL3811DirPath = tbDirPath.Text;
                string NeededFolder = @"\";
                // ISL3811 joins the file name straight to the folder, so it is kept with a trailing backslash.
                if (dataModule.fiskalOptions.ISL3811DirPath.Length > 0 && dataModule.fiskalOptions.ISL3811DirPath[dataModule.fiskalOptions.ISL3811DirPath.Length - 1] != NeededFolder[0])
                    dataModule.fiskalOptions.ISL3811DirPath += NeededFolder;
                dataModule.fiskalOptions.ISL3811PrintNonFiscal = chbPrintNonFiscal.Checked;

                ini.WriteInt("fiskalOptions", "ISL3811PrintingMode", (int)dataModule.fiskalOptions.ISL3811PrintingMode);
                ini.WriteBool("fiskalOptions", "ISL3811PrintDuplicate", dataModule.fiskalOptions.ISL3811PrintDuplicate);
                ini.WriteString("fiskalOptions", "ISL3811DirPath", dataModule.fiskalOptions.ISL3811DirPath);
                ini.WriteBool("fiskalOptions", "ISL3811PrintNonFiscal", dataModule.fiskalOptions.ISL3811PrintNonFiscal);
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
            chbPrintDuplicate.Enabled = Status;
            chbPrintNonFiscal.Enabled = Status;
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
            this.chbPrintNonFiscal = new System.Windows.Forms.CheckBox();
            this.chbPrintDuplicate = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbDirPath = new System.Windows.Forms.TextBox();
            this.btBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbPrintMode = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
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
            // chbPrintNonFiscal
            // 
            this.chbPrintNonFiscal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chbPrintNonFiscal.Location = new System.Drawing.Point(5, 232);
            this.chbPrintNonFiscal.Name = "chbPrintNonFiscal";
            this.chbPrintNonFiscal.Size = new System.Drawing.Size(222, 16);
            this.chbPrintNonFiscal.Text = "Печат на служебен бон";
            // 
            // chbPrintDuplicate
            // 
            this.chbPrintDuplicate.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chbPrintDuplicate.Location = new System.Drawing.Point(5, 210);
            this.chbPrintDuplicate.Name = "chbPrintDuplicate";
            this.chbPrintDuplicate.Size = new System.Drawing.Size(195, 16);
            this.chbPrintDuplicate.Text = "Дубликат на фискален бон";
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
            // fm_options_fiskal_ISL3811
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(241, 315);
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
            this.Name = "fm_options_fiskal_ISL3811";
            this.Text = "ISL 3811";
            this.ResumeLayout(false);
		}
		#endregion
	}
}

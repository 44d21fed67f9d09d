using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// ZEKA FP01 settings: the Datecs FP-1000 dialog on the fiskalOptions Zeka* keys of options.xml that
	/// ZekaCreateFile and Zeka read, with a box for rounding the prices; its connection settings are fmPrinterSettings' -1.
	/// </summary>
	public class fm_options_fiskal_zeka01 : fm_options_fiskal_datexFP1000
	{
		// Made with the field: the base constructor already calls LoadSettings, which fills it.
		private CheckBox chbRoundPrices = new CheckBox();

		public fm_options_fiskal_zeka01(Global dModule) : base(dModule)
		{
            chbRoundPrices.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            chbRoundPrices.Location = new System.Drawing.Point(5, 272);
            chbRoundPrices.Name = "chbRoundPrices";
            chbRoundPrices.Size = new System.Drawing.Size(222, 16);
            chbRoundPrices.Text = "Закръгляне на цените";
            Controls.Add(chbRoundPrices);
            Text = "ZEKA FP01";
		}

        //Настройки
        protected override void LoadSettings()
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
            chbPrintDuplicate.Checked = dataModule.fiskalOptions.ZekaFPCopy;
            tbDirPath.Text = dataModule.fiskalOptions.ZekaFPDirPath;
            chbPrintNonFiscal.Checked = dataModule.fiskalOptions.ZekaFPPrintNonFiscal;
            chbRoundPrices.Checked = dataModule.fiskalOptions.ZekaFPRoundPrices;
        }

        //Настройки
        protected override void SaveSettings()
        {
            ysutils.XmlIniClass ini = new ysutils.XmlIniClass(iniFilePath);

            dataModule.fiskalOptions.ZekaPrintingMode = (PrintMode)cbPrintMode.SelectedIndex;
            dataModule.fiskalOptions.ZekaFPCopy = chbPrintDuplicate.Checked;
            // ZekaFP joins the file name straight to the folder, so it is kept with a trailing backslash.
            dataModule.fiskalOptions.ZekaFPDirPath = tbDirPath.Text;
            if (tbDirPath.Text.Length > 0 && !tbDirPath.Text.EndsWith(@"\"))
                dataModule.fiskalOptions.ZekaFPDirPath += @"\";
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

        protected override void btPrinterSettings_Click(object sender, System.EventArgs e)
        {
            Application.DoEvents();
            fmPrinterSettings frm = new fmPrinterSettings(dataModule, -1); //-1 за ZEKA FP01
            frm.ShowDialog();
        }
	}
}

namespace LanlaTra
{
	/// <summary>
	/// ISL 3811 settings: the Datecs FP-1000 dialog on the fiskalOptions ISL3811* keys of options.xml that
	/// ISL3811.LoadISL3811Data reads. ISL3811 only writes files, so there is no connection to set.
	/// </summary>
	public class fm_options_fiskal_ISL3811 : fm_options_fiskal_datexFP1000
	{
		public fm_options_fiskal_ISL3811(Global dModule) : base(dModule)
		{
            Controls.Remove(btPrinterSettings);
            Text = "ISL 3811";
		}

        //Настройки
        protected override void LoadSettings()
        {
            ysutils.XmlIniClass ini = new ysutils.XmlIniClass(iniFilePath);

            // The defaults are those ISL3811.LoadISL3811Data uses for missing keys.
            dataModule.fiskalOptions.ISL3811PrintingMode = (PrintMode)ini.ReadInt("fiskalOptions", "ISL3811PrintingMode", 1);
            dataModule.fiskalOptions.ISL3811DirPath = ini.ReadString("fiskalOptions", "ISL3811DirPath", "");
            dataModule.fiskalOptions.ISL3811PrintDuplicate = ini.ReadBool("fiskalOptions", "ISL3811PrintDuplicate", false);
            dataModule.fiskalOptions.ISL3811PrintNonFiscal = ini.ReadBool("fiskalOptions", "ISL3811PrintNonFiscal", false);

            cbPrintMode.SelectedIndex = (int)dataModule.fiskalOptions.ISL3811PrintingMode;
            chbPrintDuplicate.Checked = dataModule.fiskalOptions.ISL3811PrintDuplicate;
            tbDirPath.Text = dataModule.fiskalOptions.ISL3811DirPath;
            chbPrintNonFiscal.Checked = dataModule.fiskalOptions.ISL3811PrintNonFiscal;
        }

        //Настройки
        protected override void SaveSettings()
        {
            ysutils.XmlIniClass ini = new ysutils.XmlIniClass(iniFilePath);

            dataModule.fiskalOptions.ISL3811PrintingMode = (PrintMode)cbPrintMode.SelectedIndex;
            dataModule.fiskalOptions.ISL3811PrintDuplicate = chbPrintDuplicate.Checked;
            // Kept with a trailing backslash, as the Datecs dialog keeps its folder.
            dataModule.fiskalOptions.ISL3811DirPath = tbDirPath.Text;
            if (tbDirPath.Text.Length > 0 && !tbDirPath.Text.EndsWith(@"\"))
                dataModule.fiskalOptions.ISL3811DirPath += @"\";
            dataModule.fiskalOptions.ISL3811PrintNonFiscal = chbPrintNonFiscal.Checked;

            ini.WriteInt("fiskalOptions", "ISL3811PrintingMode", (int)dataModule.fiskalOptions.ISL3811PrintingMode);
            ini.WriteBool("fiskalOptions", "ISL3811PrintDuplicate", dataModule.fiskalOptions.ISL3811PrintDuplicate);
            ini.WriteString("fiskalOptions", "ISL3811DirPath", dataModule.fiskalOptions.ISL3811DirPath);
            ini.WriteBool("fiskalOptions", "ISL3811PrintNonFiscal", dataModule.fiskalOptions.ISL3811PrintNonFiscal);
        }
	}
}

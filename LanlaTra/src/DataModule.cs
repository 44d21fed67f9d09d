/*
 * Global holds the client's shared state: three static fields (service connection, signed-in user,
 * working database) and per-instance settings that screens read. The constructor derives the
 * options folder, then LoadOptions fills the scanner, fiscal, till and receipt-printer settings
 * from files there, while LoadObjectData and DecryptUserPassword go through the static DataSource.
 * DataSource must therefore be assigned before either of those two is called. NotFiskalPrinter
 * reads its ini file when constructed and writes the same file back in Save. ObjInfo copies one
 * OBJECTS row into fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ysutils;

namespace LanlaTra
{
    /// <summary>
    /// The client's data module: the data source, the signed-in user and the settings every screen
    /// reads. DataSource, UserInfo and work_db are shared by the whole program.
    /// </summary>
    public class Global
    {
        /// <summary>
        /// These three are static, so every Global instance and every screen sees the same values;
        /// LoadObjectData and DecryptUserPassword call DataSource without a null check.
        /// </summary>
        public static DataSources DataSource = null;
        public static TUserInfo UserInfo = null;
        public static int work_db = -1;

        /// <summary>
        /// Trailing slashes are trimmed so the appended "\\options" never doubles a separator:
        /// "C:\App\" becomes "C:\App" and then "C:\App\options".
        /// </summary>
        public string ApplicationPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        public string OptionsPath;
        public string PCserialNumber = "";
        public int MobileType = 1;
        public MobileScanner scanner = null;
        /// <summary>
        /// LoadOptions sets typePrinter and ZekaFPDirPath on this field directly and never assigns
        /// it a new value.
        /// </summary>
        public TFiskalOptions fiskalOptions;
        public NotFiskalPrinter NotFiskalPrinter = null;
        /// <summary>
        /// Starts as an empty array rather than null.
        /// </summary>
        public NotFiskalPrinter[] NotFiskalPrinters = new NotFiskalPrinter[0];
        public ObjInfo ObjInfo = new ObjInfo();
        public TPartnerInfo PartnerInfo = null;
        public TBankData BankFacktInfo, BankStockRazpiskaInfo;
        public TKasaSettings KasaSettings = new TKasaSettings();
        public VisibleColumns VisibleColumns = new VisibleColumns();
        public string valuta_1_sing = "";
        /// <summary>
        /// Rates of currencies 2 to 4 from V_CURSSELL; a rate stays 0 when DBVALUTI has no row with
        /// that id.
        /// </summary>
        public double valuta_2_value, valuta_3_value, valuta_4_value;
        public int prodajba_sub_id, prodajba_kas_idnnumb;
        public string prodajba_sub_name = "", prodajba_sub_firmaddr = "";
        public DosPrinterType CurrentDOSPrinter = DosPrinterType.None;
        public List<string> logFile = new List<string>();
        public bool DosPrintFactLine, DosPrintOrderLine, DosPrintSkladLine, DosPrintStockLine;
        public bool SKSortByCode, SKPrintNote, SKShowSaldo, SKRazpiskaNumberPrint, SKRazpiskaOtstypka, SKRazpiskaMeasure;
        public string SKRazpiskaName = "";
        public int BuyPriceType = 1, SellPriceType = 1, RazhodPriceType = 1;
        public bool PacksTotal, PackColumns, MeasureColumn, PriceColumns;
        public int NewRowsStyle;

        public Global()
        {
            OptionsPath = ApplicationPath + "\\options";
            // Done in the constructor because a field initializer cannot pass this.
            PartnerInfo = new TPartnerInfo(this);
        }

        /// <summary>
        /// Reads the option files: options.xml (scanner type, fiscal printer, till settings) and
        /// NotFiskalPrinter.ini (the receipt printer).
        /// </summary>
        public void LoadOptions()
        {
            XmlIniClass ini = new XmlIniClass(OptionsPath + "\\options.xml");
            // Missing keys give MobileType 1 and printer model pmNA.
            MobileType = ini.ReadInt("general", "MobileType", 1);
            fiskalOptions.typePrinter = (TPrinterModel)ini.ReadInt("fiskalOptions", "typePrinter", (int)TPrinterModel.pmNA);
            fiskalOptions.ZekaFPDirPath = ini.ReadString("fiskalOptions", "ZekaFPDirPath", "");
            // options.xml is opened a second time here by KasaSettings for its own section.
            KasaSettings.LoadFromIniFile(OptionsPath + "\\options.xml", "KasaSettings");
            // Each call replaces the receipt-printer object with a fresh one read from its file.
            NotFiskalPrinter = new NotFiskalPrinter(OptionsPath + "\\NotFiskalPrinter.ini");
        }

        /// <summary>
        /// Reads the firm's data (OBJECTS) and the rates of currencies 2 to 4 (DBVALUTI).
        /// </summary>
        public void LoadObjectData()
        {
            // FIRST 1 limits the query to one row; with no rows ObjInfo keeps its empty defaults.
            DataSet set = DataSource.GetTableDataParams("SELECT FIRST 1 * FROM OBJECTS", new List<WebReference.ParamInfo>());
            if (set.Tables[0].Rows.Count > 0)
                ObjInfo.Load(new ysDataRow(set.Tables[0].Rows[0]));
            set = DataSource.GetTableDataParams("SELECT V_IDNUMB, V_SING, V_CURSSELL FROM DBVALUTI", new List<WebReference.ParamInfo>());
            foreach (DataRow r in set.Tables[0].Rows)
            {
                ysDataRow row = new ysDataRow(r);
                // Ids other than 1 to 4 are ignored; if an id repeats, the last row read wins.
                switch (row["V_IDNUMB"].AsInt())
                {
                    // Currency 1 contributes only its sign, not a rate.
                    case 1: valuta_1_sing = row["V_SING"].AsString(); break;
                    case 2: valuta_2_value = row["V_CURSSELL"].AsDouble(); break;
                    case 3: valuta_3_value = row["V_CURSSELL"].AsDouble(); break;
                    case 4: valuta_4_value = row["V_CURSSELL"].AsDouble(); break;
                }
            }
        }

        /// <summary>
        /// The operators' passwords are kept with the service's cipher, so the service decodes them.
        /// </summary>
        public string DecryptUserPassword(string aPass)
        {
            return DataSource.DecryptUserPassword(aPass);
        }
    }

    /// <summary>
    /// The non-fiscal (receipt) printer's settings, kept in section general of its ini file.
    /// </summary>
    public class NotFiskalPrinter
    {
        /// <summary>
        /// Kept so Save writes back to the same file the constructor read.
        /// </summary>
        private readonly string fileName;
        public string COMPort;
        public int Baudrate;
        public int EmptyEndRow;
        public typePrint TypePrinting;
        public PrintMode PrintingMode;
        public string FolderPrint;
        public DosPrinterType PrinterModel;

        /// <summary>
        /// Missing keys give COM1, 9600 baud, no empty end rows, mode 0 and the DatecsEP1000 model.
        /// </summary>
        public NotFiskalPrinter(string iniFileName)
        {
            fileName = iniFileName;
            XmlIniClass ini = new XmlIniClass(fileName);
            COMPort = ini.ReadString("general", "COMPort", "COM1");
            Baudrate = ini.ReadInt("general", "Baudrate", 9600);
            EmptyEndRow = ini.ReadInt("general", "EmptyEndRow", 0);
            TypePrinting = (typePrint)ini.ReadInt("general", "TypePrinting", 0);
            PrintingMode = (PrintMode)ini.ReadInt("general", "PrintingMode", 0);
            FolderPrint = ini.ReadString("general", "FolderPrint", "");
            PrinterModel = (DosPrinterType)ini.ReadInt("general", "PrinterModel", (int)DosPrinterType.DatecsEP1000);
        }

        /// <summary>
        /// Writes all seven keys back to section general, overwriting whatever the file held.
        /// </summary>
        public void Save()
        {
            XmlIniClass ini = new XmlIniClass(fileName);
            ini.WriteString("general", "COMPort", COMPort);
            ini.WriteInt("general", "Baudrate", Baudrate);
            ini.WriteInt("general", "EmptyEndRow", EmptyEndRow);
            ini.WriteInt("general", "TypePrinting", (int)TypePrinting);
            ini.WriteInt("general", "PrintingMode", (int)PrintingMode);
            ini.WriteString("general", "FolderPrint", FolderPrint);
            ini.WriteInt("general", "PrinterModel", (int)PrinterModel);
        }
    }

    /// <summary>
    /// The firm's data as the OBJECTS row holds it.
    /// </summary>
    public class ObjInfo
    {
        public string FirmName = "", FirmAddr = "", FirmBulStat = "", FirmDanNumber = "", FirmPhone = "", FIRMMOL = "";
        public string NULLDDSCOMMENT = "", NULLDDSCOMMENT_VOD = "", BANKACCOUNT1 = "", BANKNAME = "", BANKCODE = "";
        public int DDS_REGISTRATION, BrakDocumentPrice, ProduceDocumentPrice, TransferDocumentPrice, RevisionDocumentPrice;

        /// <summary>
        /// Every field is overwritten from the row's columns; the four document-price settings and
        /// DDS_REGISTRATION are read as integers.
        /// </summary>
        public void Load(ysDataRow row)
        {
            FirmName = row["OBJ_FIRMNAME"].AsString();
            FirmAddr = row["OBJ_FIRMADDR"].AsString();
            FirmBulStat = row["OBJ_FIRMBULSTAT"].AsString();
            FirmDanNumber = row["OBJ_FIRMDANNUMBER"].AsString();
            FirmPhone = row["OBJ_FIRMPHONE"].AsString();
            FIRMMOL = row["OBJ_FIRMMOL"].AsString();
            NULLDDSCOMMENT = row["NULLDDSCOMMENT"].AsString();
            NULLDDSCOMMENT_VOD = row["NULLDDSCOMMENT_VOD"].AsString();
            BANKACCOUNT1 = row["BANKACCOUNT1"].AsString();
            BANKNAME = row["BANKNAME"].AsString();
            BANKCODE = row["BANKCODE"].AsString();
            DDS_REGISTRATION = row["DDS_REGISTRATION"].AsInt();
            BrakDocumentPrice = row["BRAKDOCUMENTPRICE"].AsInt();
            ProduceDocumentPrice = row["PRODUCEDOCUMENTPRICE"].AsInt();
            TransferDocumentPrice = row["TRANSFERDOCUMENTPRICE"].AsInt();
            RevisionDocumentPrice = row["REVISIONDOCUMENTPRICE"].AsInt();
        }
    }
}

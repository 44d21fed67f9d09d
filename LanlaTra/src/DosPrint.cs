/*
 * Builds text printouts of sales, stock, cash and invoice documents as lists of fixed-width lines
 * and sends them to a text or receipt printer. GetPrinter picks a concrete subclass and line width
 * from the printer type and records that type on the Global module. Each public Print* method
 * clears the shared DosFile buffer, stores the print data and document type, then calls Print.
 * Print sets the currency formats, runs the subclass's Make method for that type and then
 * StartPrint, which writes DosFile once per copy. YSFormat is the line builder: it fills
 * fixed-width columns, wraps overflow onto further lines and appends every line to DosFile.
 */
using Button;
using System;
using System.Data;
using System.Windows.Forms;
using encodewin1251;
using MCSSLibNet;
using System.IO;
using System.Collections.Generic;
using LanlaTra.WebReference;



namespace LanlaTra
{
    #region

    /// <summary>
    /// Subclasses supply one Make method per document type; the base class owns the line buffer,
    /// the formatter and the output path. Per-document state lives in fields that each Print* call
    /// overwrites, so an instance handles one document at a time.
    /// </summary>
    public abstract class DosPrint
    {
        protected const string V_SIGN = " лв";
        /// <summary>
        /// When passed as the precision to CompareValue, a difference of 0.02 becomes 0 while 0.05
        /// is kept.
        /// </summary>
        protected const double aCompareValue = 0.03;
        protected const string GARVOVIK_ADDRESS_78 = "Програма \"Mibelia\".                                        www.possoft.example";
        protected const string GARVOVIK_ADDRESS_40 = "www.possoft.example";

        protected Global dataModule;

        /// <summary>
        /// Composite format strings that Print rebuilds from the module's currency sign before any
        /// Make method runs; they stay empty until the first Print.
        /// </summary>
        protected string MainValutaFmt = string.Empty;
        protected string MainValutaFmtShort = string.Empty;
        protected string MainValutaFmtSums = string.Empty;
        private QueryExecuter query;

        #region--- Други --- 

        /// <summary>
        /// Set by each Print* entry method and read by Print to choose which Make method runs.
        /// </summary>
        protected TDocumentType FDocType;
        /// <summary>
        /// Print-place id, set only by PrintPPMedial.
        /// </summary>
        protected int FPPIdNumb;
        private string FPrintPlaceName;
        private int FCounter;
        protected bool FShowOtstypkaFact;
        private bool FShowOtstypkaVoucher;
        /// <summary>
        /// Stock list handed in by PrintMedial and PrintPPMedial.
        /// </summary>
        protected TStockList MedialStockList;

        #region Складове документи
        
        /// <summary>
        /// Settings read from the SUBOBJ row whose SUB_ID matches the print data, set by
        /// PrintStockVoucher, PrintSimpleInvoice and PrintTaxInvoice; they keep their previous
        /// values when no row matches or reading fails.
        /// </summary>
        public int TypeFaktura;
        public bool PARTIDA_FAKTURA;
        public bool PARTIDA_STOCKRAZ;
        public string partNumber;
        public string Row;
        
        #endregion
        protected string FPrintDirectory;
        protected bool FHaveEnd;
        /// <summary>
        /// Copied from the module's PartnerInfo at the start of every Print.
        /// </summary>
        protected TPartnerInfo PrintPartnerInfo;

        protected int fP_Consign_Type;
        protected bool fPrintExtendedStyle;
        #endregion

        private TSpecialDocumentDetails FSpecialDocumentDetails;
        private List<string> FLogfile;
        /// <summary>
        /// Lines of the current document: cleared by every Print* entry method, appended to by
        /// YSFormat and written out by StartPrint.
        /// </summary>
        private List<string> FDosFile;
        /// <summary>
        /// Line width; YSFormat pads every line with spaces up to this many characters.
        /// </summary>
        private int FCharsPerRow;
        private bool FDosPage;
        private int FStartLines;
        private int FEndLines;
        private bool FIsFiscalPrinter;

        public abstract void MakeConsignmentProt();
        public abstract void MakeVoucher();
        public abstract void MakeSkladVoucher();
        public abstract void MakeTransferSkladVoucher();
        public abstract void MakeSkladVoucherNew();
        public abstract void MakeStockVoucher();
        public abstract void MakeWarranty();
        public abstract void MakeSimpleInvoice();
        public abstract void MakeTaxInvoice();

        public abstract void MakeProformaInvoice();
        public abstract void MakeKasOrder();
        public abstract void MakeMedial();
        public abstract void MakePrintPlaceMedial();
        public abstract void MakeKasaNote();

        public abstract void MakeKasovOrderOborot();

        protected TPrintData MyPrintData;

        #region Структури
        #endregion

        #region Фабричен метод
        /// <summary>
        /// Records the printer type on the module first, because StartPrint later reads
        /// CurrentDOSPrinter to decide whether to go through Zeka. Returns null for
        /// DosPrinterType.None or any unlisted type, so callers must check the result. The last
        /// argument to ISL3810Printer is true only for ZEKAFP, DatecsFP1000 and ISL3811.
        /// </summary>
        public static DosPrint GetPrinter(DosPrinterType TypeOfPrinter, Global dModule, string sPrintDirectory, bool bDosPage,int EndRows, typePrint PrintType)
        {
            dModule.CurrentDOSPrinter = TypeOfPrinter;
            switch (TypeOfPrinter)
            {
                case DosPrinterType.ISL3810:
                    return new ISL3810Printer(dModule, sPrintDirectory, 31, bDosPage, EndRows, false);
                case DosPrinterType.StandartPrinter40:
                    return new ISL3810Printer(dModule, sPrintDirectory, 40, bDosPage, EndRows, false);
                case DosPrinterType.StandartPrinter80:
                    return new StandartDosPrinter(dModule, sPrintDirectory, 80, bDosPage, EndRows);
                case DosPrinterType.ZEKAFP:
                    return new ISL3810Printer(dModule, sPrintDirectory, 34, bDosPage, EndRows, true);
                case DosPrinterType.DatecsFP1000:
                    return new ISL3810Printer(dModule, sPrintDirectory, 36, bDosPage, EndRows, true);
                case DosPrinterType.ISL3811:
                    return new ISL3810Printer(dModule, sPrintDirectory, 31, bDosPage, EndRows, true);
                case DosPrinterType.DatecsEP1000:
                    // DatecsEP1000 takes its width from PrintType, 32 for narrow and 49 for wide,
                    // and always passes true for the page flag regardless of bDosPage.
                    int charsPerRow = 0;
                    if (PrintType == typePrint.tpNarrow)
                        charsPerRow = 32;
                    else if (PrintType == typePrint.tpWide)
                        charsPerRow = 48+1;
                    return new ISL3810Printer(dModule, sPrintDirectory, charsPerRow, true, EndRows, false);
                case DosPrinterType.None:
                    break;
            }

            return null;
        }
        #endregion Фабричен метод

        #region Свойства
        public Global DataModule
        {
            get { return dataModule; }
            set { dataModule = value; }
        }
        public QueryExecuter Query
        {
            get { return this.query; }
            set { query = value; }
        }
        public List<string> logFile
        {
            get { return FLogfile; }
            set { FLogfile = value; }
        }
        public List<string> DosFile
        {
            get { return FDosFile; }
            set { FDosFile = value; }
        }
        public int CharsPerRow
        {
            get { return FCharsPerRow; }
            set { FCharsPerRow = value; }
        }
        public bool DosPage
        {
            get { return FDosPage; }
            set { FDosPage = value; }
        }
        public int StartLines
        {
            get { return FStartLines; }
            set { FStartLines = value; }
        }
        public int EndLines
        {
            get { return FEndLines; }
            set { FEndLines = value; }
        }
        public bool IsFiscalPrinter
        {
            get { return FIsFiscalPrinter; }
            set { FIsFiscalPrinter = value; }
        }
        public string PrintDirectory
        {
            get { return FPrintDirectory; }
            set { FPrintDirectory = value; }
        }
        public bool ShowOtstypkaVoucher
        {
            get { return FShowOtstypkaVoucher; }
            set { FShowOtstypkaVoucher = value; }
        }
        public TSpecialDocumentDetails SpecialDocumentDetails
        {
            get { return FSpecialDocumentDetails; }
            set { FSpecialDocumentDetails = value; }
        }
        public string PrintPlaceName
        {
            get { return FPrintPlaceName; }
            set { FPrintPlaceName = value; }
        }
        #endregion

        #region YSFormat

        /// <summary>
        /// Linear search of list; returns true on the first equal character.
        /// </summary>
        private bool EkvivalentNaIn(char ch_in, char[] list)
        {
            foreach (char ch in list)
                if (ch == ch_in) return true;
            return false;
        }

        /// <summary>
        /// Returns the first run of digits in a format token as the column width: for "-20" it
        /// skips the '-' and reads 20, and for "12t" it reads 12.
        /// </summary>
        private int GetLengthFromToken(string Token)
        {
            int TextStartPos = 0;
            int TextLength = 0;

            char[] Numbers = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' };


            while (!EkvivalentNaIn((Token.Substring(TextStartPos, 1).ToCharArray()[0]), Numbers))
                TextStartPos++;

            while (EkvivalentNaIn(Token.Substring(TextStartPos + TextLength, 1).ToCharArray()[0], Numbers))
            {
                TextLength++;
                // Stops once the digit run reaches the end of the token, so "20" ends after two
                // digits without indexing past it.
                if (Token.Length <= TextStartPos + TextLength) break;
            }

            // A digit run too large for an int, such as eleven nines, makes int.Parse throw and
            // yields a width of 0.
            try
            {
                return int.Parse(Token.Substring(TextStartPos, TextLength));
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// A token ending in 't', for example "%15ts" giving token "15t", marks a column whose
        /// overflow is dropped instead of wrapped.
        /// </summary>
        private bool IsTrimmed(string Token)
        {
            return Token.Substring(Token.Length - 1, 1) == "t";
        }

        /// <summary>
        /// Stores an overflow text at 1-based column index, padding earlier slots with empty
        /// strings; blank text is ignored. For index 3 on an empty list the result is ["", "",
        /// text].
        /// </summary>
        private void FillParamArray(string Str, int index, List<string> ParamArray)
        {
            if (Str.Trim() == "") return;
            while (ParamArray.Count < index)
                ParamArray.Add("");
            ParamArray[index - 1] = Str;
        }

        /// <summary>
        /// Concatenates S until the result is at least Length long; zero or negative Length returns
        /// "". With a single space it yields exactly Length spaces.
        /// </summary>
        public string DupeString(string S, int Length)
        {
            string S1 = "";
            while (S1.Length < Length) S1 = S1 + S;
            return S1;
        }

        /// <summary>
        /// Pads S to NewLength: 0 left-aligns, 1 right-aligns, 2 centres with the odd space on the
        /// right. Centring "abc" in 8 puts 2 spaces before and 3 after. Any other code returns "".
        /// </summary>
        private string Align(string S, int NewLength, int Aligment)
        {
            if (Aligment == 0)
                return S + DupeString(" ", NewLength - S.Length);
            else if (Aligment == 1)
                return DupeString(" ", NewLength - S.Length) + S;
            else if (Aligment == 2)
                return DupeString(" ", (NewLength - S.Length) / 2) + S + DupeString(" ", (NewLength - S.Length) / 2 + (NewLength - S.Length) % 2);
            else
                return "";
        }

        /// <summary>
        /// The first '-' in the token means left (0) and the first '+' means centre (2); with
        /// neither it is right (1).
        /// </summary>
        private int GetAlignment(string S)
        {
            for (int i = 0; i < S.Length; i++)
            {
                if (S.Substring(i, 1) == "-") return 0;
                if (S.Substring(i, 1) == "+") return 2;
            }
            return 1;
        }

        /// <summary>
        /// Convenience overloads that wrap by default.
        /// </summary>
        protected string YSFormat(string format, params string[] args)
        {
            return YSFormat(format, new List<string>(args), true);
        }

        protected string YSFormat(string format, string[] args, bool wordWrap)
        {
            return YSFormat(format, new List<string>(args), wordWrap);
        }

        /// <summary>
        /// Writes one or more lines into DosFile and always returns "". Each %...s token in Format
        /// gives a column width; only the arguments are copied into the line, and the text between
        /// tokens is not. Text longer than its column is cut at the width, and the remainder is
        /// printed in the same column on the next lines through recursion.
        /// </summary>
        protected string YSFormat(string Format, List<string> Args, bool WordWrap)
        {
            int rec = 0;
            int FormatIndex, tokenLen;
            string token;
            int lineStart;
            int i;
            string S = "";


            List<string> FArgs = new List<string>();

            int startLength = 0;
            // Each argument consumes the next %...s token. A malformed format, such as a '%' with
            // no later 's', ends in an exception.
            for (int ii = 0; ii < Args.Count; ii++)
            {
                while (Format[rec] != '%') rec++;
                if (rec >= Format.Length - 1) throw new Exception("YSFormat : Неправилен формат");
                FormatIndex = 0;
                while (Format[rec + FormatIndex] != 's') FormatIndex++;
                if (rec + FormatIndex > Format.Length - 1) throw new Exception("YSFormat : Неправилен формат");
                // For "%-20s" the token is "-20": width 20, left aligned. rec is then left on the
                // 's', so the next search starts after this token.
                token = Format.Substring(rec + 1, FormatIndex - 1);
                rec += FormatIndex;
                tokenLen = GetLengthFromToken(token);
                lineStart = 0;


                // Overflow case: only the first tokenLen characters go on this line.
                if (Args[ii].Length > tokenLen)
                {
                    startLength = S.Length;
                    S += Args[ii].Substring(0, tokenLen);
                    // Searches backwards, within this column only, for the last space in the cut
                    // text so the break can fall between words.
                    for (i = S.Length - 1; i >= startLength; i--)
                    {
                        if (S.Substring(i, 1) == " ")
                        {
                            lineStart = i;
                            break;
                        }
                    }

                    // Wraps at a word only for left-aligned columns when WordWrap is set, a space
                    // was found past position 0 of the line, and the text exceeds the width by
                    // more than one character. Otherwise the text is hard-cut at the width.
                    if ((WordWrap) && (GetAlignment(token) == 0) && (lineStart > 0) && (Args[ii].Length > tokenLen + 1))
                    {
                        // Blanks everything from the space to the column end, keeping the line
                        // length. Example: "%-10s%8s" with "Apple juice box" and "12.50" gives
                        // "Apple" plus 5 spaces, then "   12.50".
                        string S2 = S.Substring(0, lineStart);
                        for (i = lineStart; i < S.Length; i++) S2 += " ";
                        S = S2;
                    }
                    else
                        lineStart = 0;
                }
                else
                {
                    // Shorter text is padded by Align; text of exactly the width is copied
                    // unchanged.
                    if (Args[ii].Length < tokenLen)
                        S += Align(Args[ii], tokenLen, GetAlignment(token));
                    else
                        S += Args[ii];
                }

                // Trimmed ('t') columns drop their overflow; other columns queue it at their own
                // position in FArgs.
                if ((Args[ii].Length > tokenLen) && (!IsTrimmed(token)))
                {
                    if (lineStart > 0)
                    {
                        // Continues after the space: in the example, lineStart 5 and startLength 0
                        // give "juice box", which the next line prints under column 1.
                        FillParamArray(Args[ii].Substring(lineStart - startLength + 1, Args[ii].Length - (lineStart - startLength + 1)), ii + 1, FArgs);
                    }
                    else
                    {
                        FillParamArray(Args[ii].Substring(tokenLen, Args[ii].Length - tokenLen), ii + 1, FArgs);
                    }
                }
            }
            while (S.Length < CharsPerRow) S += " ";
            FDosFile.Add(S);
            if (WordWrap)
                if (FArgs.Count > 0) YSFormat(Format, FArgs, true);
            return "";

        }

        protected string YSFormat(string Format, List<string> Args)
        {
            return YSFormat(Format, Args, true);
        }

        #endregion







        #region Ползване на външен Dos принтер

        /// <summary>
        /// Re-encodes text byte by byte through the Windows-1251 helper: bytes 192 and above are
        /// shifted down by 64, byte 160 (the non-breaking space) becomes a plain space, and other
        /// characters pass unchanged. Any exception returns "".
        /// </summary>
        private string StrMinus64(string AnsiStr)
        {

            string S = "";
            try
            {
                for (int i = 0; i < AnsiStr.Length; i++)
                {
                    if (encode_win1251.GetByte_one(AnsiStr[i].ToString()) >= 192)
                        S += encode_win1251.GetString_one((byte)(encode_win1251.GetByte_one(AnsiStr[i].ToString()) - 64));
                    else if (encode_win1251.GetByte_one(AnsiStr[i].ToString()) == 160)
                        S += " ";
                    else
                        S = S + AnsiStr[i];
                }
                return S;
            }
            catch
            {
                return "";
            }

        }

        /// <summary>
        /// Runs one document: sets the formats, trims the log, calls the Make method matching
        /// FDocType and then StartPrint. Nothing happens when PrintCopies is zero or negative, for
        /// any document type.
        /// </summary>
        protected void Print()
        {
            
            if ((FDocType != TDocumentType.dtMedial) && (MyPrintData.PrintCopies <= 0)) return;
            if (MyPrintData.PrintCopies <= 0) return;

            // With sign X, MainValutaFmt becomes "{0:0.00##X;-0.00##X}", so 12.5 prints as
            // "12.50X" and 1.23456 as "1.2346X"; the short form always has exactly two decimals.
            string VFormat = dataModule.valuta_1_sing;
            MainValutaFmt = string.Format("0.00##{0};-0.00##{1}", VFormat, VFormat);
            MainValutaFmt = "{0:" + MainValutaFmt + "}";
            MainValutaFmtShort = string.Format("0.00{0};-0.00{1}", VFormat, VFormat);
            MainValutaFmtShort = "{0:" + MainValutaFmtShort + "}";

            PrintPartnerInfo = dataModule.PartnerInfo;
            try
            {
                // Keeps the log bounded: once it holds more than 1000 entries it is emptied before
                // new ones are added.
                if (logFile.Count > 1000) logFile.Clear();
            }
            catch
            {
                logFile.Add("Грешка при зареждане на:" + DataModule.OptionsPath + "DosPrint.Log");
            }
            logFile.Add("*- Документа за отпечатване е създаден. Тип ");
            logFile.Add("- Начално състояне. Тип = ");


            // A type with no branch here runs no Make method, but StartPrint still sends whatever
            // DosFile holds.
            if (FDocType == TDocumentType.dtMedial)
                MakeMedial();
            else if (FDocType == TDocumentType.dtPrintPlaceMedial)
                MakePrintPlaceMedial();
            else if (FDocType == TDocumentType.dtKasaNote)
                MakeKasaNote();
            else if (FDocType == TDocumentType.dtVoucher)
                MakeVoucher();
            else if (FDocType == TDocumentType.dtSkladVoucher)
                MakeSkladVoucher();
            else if (FDocType == TDocumentType.dtTransferSkladVoucher)
                MakeTransferSkladVoucher();
            else if (FDocType == TDocumentType.dtStockVoucher)
                MakeStockVoucher();
            else if (FDocType == TDocumentType.dtSimpleInvoice)
                MakeSimpleInvoice();
            else if (FDocType == TDocumentType.dtTaxInvoice)
                MakeTaxInvoice();
            else if (FDocType == TDocumentType.dtProformaInvoice)
                MakeProformaInvoice();
            else if (FDocType == TDocumentType.dtKasOrder)
                MakeKasOrder();
            else if (FDocType == TDocumentType.dtWarranty)
                MakeWarranty();
            else if (FDocType == TDocumentType.dtConsignProt)
                MakeConsignmentProt();
            else if (FDocType == TDocumentType.dtKasovOrderOborot)
                MakeKasovOrderOborot();
            
            try
            {
                logFile.Add(DateTime.Now.Date.ToString() + "- Документа за отпечатване е създаден. Тип = ");
            }
            catch { }
            // Output errors are not rethrown: the user sees a message box and the exception text
            // goes to the module's log.
            try
            {
                StartPrint();
            }
            catch (Exception E)
            {
                MessageBox.Show("Грешка при печат на документа!" + Convert.ToChar(10) + Convert.ToChar(13) + "Проверете настройките на нефискалният печат");
                dataModule.logFile.Add(E.Message);

            }
        }

        /// <summary>
        /// Sends DosFile once per copy. A path containing a double backslash (a network share such
        /// as \\host\share) is written through Global.DataSource.saveTextFile; local paths go
        /// through GlobalFunctions.
        /// </summary>
        protected virtual void StartPrint()
        {
            if (PrintDirectory.IndexOf(@"\\") > -1)
            {
                for (int i = 0; i < MyPrintData.PrintCopies; i++)
                    Global.DataSource.saveTextFile(DosFile.ToArray(), PrintDirectory, "YSMOBILE", ".ddt",DosPage);
            }
            else
            {
                // For the ZEKAFP type each copy is saved to a file that a Zeka object prints as
                // non-fiscal items; the file is deleted afterwards.
                if (DataModule.CurrentDOSPrinter == DosPrinterType.ZEKAFP)
                {
                    for (int i = 0; i < MyPrintData.PrintCopies; i++)
                    {
                        string fileName = GlobalFunctions.SaveEncodedStringCollectionToFile_Ex(DosFile, PrintDirectory + "YSMOBILE", ".ddt", DosPage);
                        Zeka zekaPrinter = new Zeka(fileName, 4, "", dataModule.OptionsPath, TPrintMode.pmPOS);
                        zekaPrinter.ProcessNonFiscalItems();
                        File.Delete(fileName);
                    }
                }
                else
                {
                    // Other printer types just get one saved file per copy under the YSMOBILE name
                    // with the .ddt extension.
                    for (int i = 0; i < MyPrintData.PrintCopies; i++)
                        GlobalFunctions.SaveEncodedStringCollectionToFile_Ex(DosFile, PrintDirectory + "YSMOBILE", ".ddt", DosPage);
                }
            }

        }
        #endregion


        /// <summary>
        /// Same pattern as every Print* entry method: clearing DosFile keeps lines of the previous
        /// document out, and FDocType must be set before Print because Print dispatches on it. The
        /// result is always true.
        /// </summary>
        public bool PrintVoucher(TPrintData PrintData)
        {
            FDosFile.Clear();
            MyPrintData = PrintData;
            FDocType = TDocumentType.dtVoucher;
            Print();
            return true;
        }

        /// <summary>
        /// Before printing, loads the object settings that the stock voucher layout can use.
        /// </summary>
        public bool PrintStockVoucher(TPrintData PrintData)
        {
            FDosFile.Clear();
            MyPrintData = PrintData;
            FDocType = TDocumentType.dtStockVoucher;

            #region Складове документи
            try
            {
                DataSet Objects;
                // Reads every non-deleted SUBOBJ row and stops at the first whose SUB_ID equals
                // the print data's SubID.
                Objects = Global.DataSource.GetDataTable("SELECT * FROM SUBOBJ where (Deleted <> 'Y' or Deleted is null)"); //Изваждане на обектите от базата данни
                foreach (DataRow row in Objects.Tables[0].Rows)
                {
                    if (int.Parse(row["SUB_ID"].ToString()) == MyPrintData.SubID)
                    {
                        TypeFaktura = int.Parse(row["TYPEFAKTURA"].ToString());
                        PARTIDA_FAKTURA = int.Parse(row["PARTIDA_FAKTURA"].ToString()) == 1;
                        PARTIDA_STOCKRAZ = int.Parse(row["PARTIDA_STOCKRAZ"].ToString()) == 1;
                        FShowOtstypkaVoucher = int.Parse(row["SHOWOTSTAPKA"].ToString()) == 1;
                        break;
                    }
                }
            }
            catch
            {
                // Any parse or query failure is only logged and printing continues with the
                // settings left from earlier calls.
                logFile.Add("Грешка при взимане на информация за склада на документа");
            }
            #endregion


            Print();
            return true;
        }

        public bool PrintWarranty(TPrintData PrintData)
        {
            FDosFile.Clear();
            MyPrintData = PrintData;
            FDocType = TDocumentType.dtWarranty;
            Print();
            return true;
        }

        public bool PrintSimpleInvoice(TPrintData PrintData)
        {
            FDosFile.Clear();
            MyPrintData = PrintData;
            FDocType = TDocumentType.dtSimpleInvoice;
           #region Складови документи
            try
            {
                DataSet Objects;
                Objects = Global.DataSource.GetDataTable("SELECT * FROM SUBOBJ where (Deleted <> 'Y' or Deleted is null)"); //Изваждане на обектите от базата данни
                foreach (DataRow row in Objects.Tables[0].Rows)
                {
                    if (int.Parse(row["SUB_ID"].ToString()) == MyPrintData.SubID)
                    {
                        TypeFaktura = int.Parse(row["TYPEFAKTURA"].ToString());
                        PARTIDA_FAKTURA = int.Parse(row["PARTIDA_FAKTURA"].ToString()) == 1;
                        PARTIDA_STOCKRAZ = int.Parse(row["PARTIDA_STOCKRAZ"].ToString()) == 1;
                        FShowOtstypkaVoucher = int.Parse(row["SHOWOTSTAPKA"].ToString()) == 1;
                        break;
                    }
                }
            }
            catch
            {
                logFile.Add("Грешка при взимане на информация за склада на документа");
            }
            #endregion


            Print();
            return true;
        }

        public bool PrintTaxInvoice(TPrintData PrintData)
        {
            FDosFile.Clear();
            MyPrintData = PrintData;
            FDocType = TDocumentType.dtTaxInvoice;
            #region Складови документи
            try
            {
                DataSet Doc = new QueryExecuter(dataModule) { SqlText = "select first 100 * from doc" }.GetDataSet();
                QueryExecuter objectsQuery = new QueryExecuter(dataModule);
                // Filters by SUB_ID in the database with a parameter instead of scanning every
                // row, and uses the first row returned.
                objectsQuery.SqlText = "SELECT * FROM SUBOBJ where (SUB_ID = @SUB_ID) AND (Deleted <> 'Y' or Deleted is null)";
                objectsQuery.AddParam(FbDbType.Integer, "SUB_ID", MyPrintData.SubID);
                DataSet   Objects = objectsQuery.GetDataSet();
                // With no matching row, the settings keep their values from earlier calls.
                if (Objects.Tables[0].Rows.Count > 0)
                {
                    ysDataRow row = new ysDataRow(Objects.Tables[0].Rows[0]);
                    TypeFaktura = row["TYPEFAKTURA"].AsInt();
                    PARTIDA_FAKTURA = row["PARTIDA_FAKTURA"].AsInt() == 1;
                    PARTIDA_STOCKRAZ = row["PARTIDA_STOCKRAZ"].AsInt() == 1;
                    // Only the tax invoice path sets FShowOtstypkaFact; both discount flags come
                    // from the same SHOWOTSTAPKA column.
                    FShowOtstypkaFact = row["SHOWOTSTAPKA"].AsInt() == 1;
                    FShowOtstypkaVoucher = row["SHOWOTSTAPKA"].AsInt() == 1;
                }
            }
            catch
            {
                logFile.Add("Грешка при взимане на информация за склада на документа");
            }
            #endregion


            Print();
            return true;
        }
        public bool PrintSkladVoucher(TPrintData PrintData)
        {
            FDosFile.Clear();
            MyPrintData = PrintData;
            FDocType = TDocumentType.dtSkladVoucher;
            Print();
            return true;
        }
        public bool PrintTransferSkladVoucher(TPrintData PrintData)
        {
            FDosFile.Clear();
            MyPrintData = PrintData;
            FDocType = TDocumentType.dtTransferSkladVoucher;
            Print();
            return true;
        }
        public bool PrintProformaInvoice(TPrintData PrintData)
        {
            FDosFile.Clear();
            MyPrintData = PrintData;
            FDocType = TDocumentType.dtProformaInvoice;
            Print();
           
            return true;
        }
        /// <summary>
        /// Kasa notes are printed with the kasa note document type, so they go through MakeKasaNote.
        /// </summary>
        public bool PrintKasaNote(TPrintData PrintData)
        {
            FDosFile.Clear();
            MyPrintData = PrintData;
            FDocType = TDocumentType.dtKasaNote;
            Print();
            
            return true;
        }


        #region Конструктори

        /// <summary>
        /// Creates fresh, empty log and line buffers, so every instance starts with no output;
        /// width and page mode come from the factory.
        /// </summary>
        public DosPrint(Global dModule, string sPrintDirectory, int CharWidth, bool bDosPage)
        {
            this.query = new QueryExecuter(dModule);
            DataModule = dModule;
            FLogfile = new List<string>();
            FDosFile = new List<string>();
            FCounter = 31;
            FPrintDirectory = sPrintDirectory;
            FCharsPerRow = CharWidth;
            FDosPage = bDosPage;

            FSpecialDocumentDetails = new TSpecialDocumentDetails(DataModule);
        }
        #endregion

        #region Медиали

        public bool PrintMedial(TPrintData fPrintData, TStockList StockList)
        {
            FDosFile.Clear();
            MyPrintData = fPrintData;
            MedialStockList = StockList;
            FDocType = TDocumentType.dtMedial;
            Print();
            return true;
        }

        /// <summary>
        /// Like PrintMedial, but also stores the print-place id for MakePrintPlaceMedial.
        /// </summary>
        public bool PrintPPMedial(int PPIdNumb, TPrintData fPrintData, TStockList StockList)
        {
            this.FDosFile.Clear();
            this.MyPrintData = fPrintData;
            this.MedialStockList = StockList;
            this.FPPIdNumb = PPIdNumb;
            this.FDocType = TDocumentType.dtPrintPlaceMedial;
            this.Print();
            return true;
        }

        #endregion

        #region КОВ Оборот

        public bool PrintKasovOrderOborot(TPrintData PrintData)
        {
            FDosFile.Clear();
            MyPrintData = PrintData;
            FDocType = TDocumentType.dtKasovOrderOborot;
            Print();
            return true;
        }

        #endregion

        #region Общи за класа методи

        private TPrintData LoadPrintDataByDocIdNumb(int DocumentId)
        {
            return default(TPrintData);
        }

        /// <summary>
        /// Appends one parameter built by Global.DataSource; the list is passed by reference and
        /// grows in place.
        /// </summary>
        protected void AddParam(ref List<ParamInfo> paramsInfo, FbDbType type, string name, object value)
        {
            paramsInfo.Add(Global.DataSource.GetParamInfo(type, name, value));
        }

        protected DataSet GetDataSet(string sqlText, List<ParamInfo> paramsInfo)
        {
            return Global.DataSource.GetTableDataParams(sqlText, paramsInfo);
        }

        /// <summary>
        /// Returns the rows of the first table only.
        /// </summary>
        protected DataRowCollection GetDataRows(string sqlText, List<ParamInfo> paramsInfo)
        {
            return GetDataSet(sqlText, paramsInfo).Tables[0].Rows;
        }

        /// <summary>
        /// Converts the column to the type given by paramType before string.Format, so numeric and
        /// date format strings apply. Unlisted types use the text value, and a value that fails to
        /// parse throws.
        /// </summary>
        protected string FormatedString(string formatString, DataRow drow, string paramName, FbDbType paramType)
        {
            object value = null;
            switch (paramType)
            {
                case FbDbType.Integer:
                    value = int.Parse(drow[paramName].ToString());
                    break;
                case FbDbType.Double:
                    value = double.Parse(drow[paramName].ToString());
                    break;
                case FbDbType.Float:
                    value = float.Parse(drow[paramName].ToString());
                    break;
                case FbDbType.VarChar:
                    value = drow[paramName].ToString();
                    break;
                case FbDbType.Date:
                    value = DateTime.Parse(drow[paramName].ToString());
                    break;
                default:
                    value = drow[paramName].ToString() ;
                    break;
            }
            return string.Format(formatString, value);
        }

        /// <summary>
        /// Returns 0 when the value is missing or not a number; a DBNull value turns into "" and
        /// fails to parse. Parsing uses the current culture.
        /// </summary>
        protected double GetDouble(DataRow drow, string paramName)
        {
            try
            {
                return double.Parse(drow[paramName].ToString());
            }
            catch { return 0.0; }
        }

        protected int GetInt(DataRow drow, string paramName)
        {
            try
            {
                return int.Parse(drow[paramName].ToString());
            }
            catch { return 0; }
        }

        /// <summary>
        /// Rounds toward negative infinity, so 2.7 gives 2 and -2.5 gives -3.
        /// </summary>
        protected int Trunc(double value)
        {
            return (int)Math.Floor(value);
        }

        /// <summary>
        /// Returns first minus second, with differences smaller in size than precision treated as
        /// 0. With precision 0.03, 10.02 against 10.00 gives 0 and 10.05 against 10.00 gives about
        /// 0.05.
        /// </summary>
        protected double CompareValue(double first, double second, double precision)
        {
            var result = first - second;
            if (Math.Abs(result) < precision)
                result = 0;
            return result;
        }

        /// <summary>
        /// The double remainder keeps the sign of x before flooring: 7.5 and 2 give 1, while -7.5
        /// and 2 give -2.
        /// </summary>
        protected int ModFloat(double x, double y)
        {
            return (int)Math.Floor(x % y);
        }
        #endregion

    }

    #endregion
}

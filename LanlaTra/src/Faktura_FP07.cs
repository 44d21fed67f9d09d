/*
 * Builds the printable lines of an invoice, a bill or a fiscal summary from one BillInfo and
 * stores them in FileList, one string per printed line. Each public builder first walks the stock
 * list through AddStockInfo. That step also sets Total and Total_NoDDS, so the total, ДДС and
 * payment lines written after it rely on it running first. Every line passes through AddToList,
 * which pads it to 32 characters and, for a fiscal printer, puts in front the command prefix that
 * InitCommands chose for the session mode. The caller then reads the list or writes it out with
 * SaveToFile.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace LanlaTra
{
    class Faktura_FP07
    {
        /// <summary>
        /// One encoding both turns command bytes into characters and writes the file, so prefixes
        /// made by PrepareCommand become the same bytes again on disk.
        /// </summary>
        const string CommunicationEncoding = "WINDOWS-1251";

        /// <summary>
        /// With the first constructor this is the caller's own list, so every added line also shows
        /// up in the list the caller holds.
        /// </summary>
        private List<string> FileList;

        public List<string> GetFileList { get { return FileList; } }

        private BillInfo InvoiceData;

        private Encoding myEncoding;

        /// <summary>
        /// Set only by AddStockInfo, so it stays zero until a builder has listed the stock.
        /// </summary>
        private double Total = 0;
        private double Total_NoDDS = 0;

        private bool IsFiscal = true;
        private bool IsFiscalPrinter = true;

        private bool SessionMode = true;

        /// <summary>
        /// Command prefixes chosen by InitCommands; AddToList leaves them out when IsFiscalPrinter
        /// is false.
        /// </summary>
        private string FREE_TEXT = "";
        private string FISCAL_STK = "";

        public Faktura_FP07(bool isFiscal, bool isFiscalPrinter, ref BillInfo tmpData, bool sessionMode, List<string> fileList)
        {
            // Must be set before InitCommands, because PrepareCommand decodes its byte with this
            // encoding.
            myEncoding = Encoding.GetEncoding(CommunicationEncoding);

            FileList = fileList;
            InvoiceData = tmpData;
            IsFiscal = isFiscal;
            IsFiscalPrinter = isFiscalPrinter;
            SessionMode = sessionMode;

            InitCommands();
        }

        public Faktura_FP07(bool isFiscal, bool isFiscalPrinter, ref BillInfo tmpData, bool sessionMode)
        {
            myEncoding = Encoding.GetEncoding(CommunicationEncoding);

            FileList = new List<string>();
            InvoiceData = tmpData;
            IsFiscal = isFiscal;
            IsFiscalPrinter = isFiscalPrinter;
            SessionMode = sessionMode;

            InitCommands();
        }

        private void InitCommands()
        { 
            // In session mode each prefix is a single character decoded from one command byte;
            // otherwise it is a two-digit text code.
            if(SessionMode)
            {
                FREE_TEXT = PrepareCommand(0x54);//Printing free text
                FISCAL_STK = PrepareCommand(0x70);
            }
            else
            {
                FREE_TEXT = "07";
                FISCAL_STK = "01";
            }
        }

        /// <summary>
        /// Wraps one command byte as a one-character string so it can be joined in front of line
        /// text.
        /// </summary>
        private string PrepareCommand(byte command)
        {
            byte[] s = new byte[] { command };
            return myEncoding.GetString(s, 0, s.Length);
        }

        /// <summary>
        /// Returns the Payed amount taken from the bill data, not the Total computed from the stock
        /// lines.
        /// </summary>
        public double CreateFaktura()
        {
            CreateInvoice();

            return InvoiceData.Payed;
        }

        public double CreateFiscalData()
        {
            FiscalData();

            return InvoiceData.Payed;
        }

        public double CreateBillOnly()
        {
            CreateBill();

            return (Total);
        }


        /// <summary>
        /// Any existing file is deleted so CreateNew cannot fail on it. Each line is written in
        /// windows-1251 followed by CRLF, and the finally block closes the stream even if a write
        /// throws.
        /// </summary>
        public void SaveToFile(string fileName)
        {
            if (File.Exists(fileName))
                File.Delete(fileName);

            FileStream fs = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write);
            
            try
            {
                foreach (string s in FileList)
                {
                    byte[] String = myEncoding.GetBytes(s + "\r\n");
                    fs.Write(String, 0, String.Length);
                }
            }
            finally
            { 
                fs.Close();
            }
        }

        /// <summary>
        /// Example: with a fiscal printer, text "ABC" becomes the prefix, then "ABC", then 29
        /// spaces; without one, only the padded 32-character text is stored.
        /// </summary>
        private void AddToList(string command, string text)
        {
            string fillText = FillLine(text);
            if(IsFiscalPrinter)
                FileList.Add(command + fillText);
            else
                FileList.Add(fillText);
        }

        /// <summary>
        /// AddStockInfo must come before the total line, because it is what sets Total.
        /// </summary>
        private void FiscalData()
        { 
            AddStockInfo();
            AddToList(FREE_TEXT, " ");
            AddToList(FREE_TEXT, " " + FormatTextForPrint("Сума на документа:", Total, " "));
            AddPayment();
        }

        private void CreateInvoice()
        {
            AddToList(FREE_TEXT, "           ФАКТУРА");
            AddToList(FREE_TEXT, string.Format("        N: {0}", InvoiceData.InvoiceNumber));
            AddToList(FREE_TEXT, "           ОРИГИНАЛ");

            AddSeparator();
            AddToList(FREE_TEXT, " КЛИЕНТ: ");

            AddLineAndTransfer(InvoiceData.Client_Name);
            AddToList(FREE_TEXT, " ИД N по ДДС: " + InvoiceData.Client_IdNumber);
            AddToList(FREE_TEXT, " БУЛСТАТ: " + InvoiceData.Client_Bulstat);
            AddLineAndTransfer("АДРЕС: " + InvoiceData.Client_Address);

            AddSeparator();

            AddStockInfo();

            AddSeparator();
            // The en-US culture keeps '.' as the decimal separator whatever the machine's locale
            // is.
            AddToList(FREE_TEXT, " ДДС Б = " + InvoiceData.DDS_Percent.ToString("F2", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")) + " %");
            AddToList(FREE_TEXT, " " + FormatTextForPrint("Нето стойност", Total_NoDDS, " "));
            // Found by subtraction, so net plus ДДС always equals the printed total. Example:
            // 120.00 - 100.00 gives 20.00.
            double ddsSum = Math.Round(Total - Total_NoDDS, 2);
            AddToList(FREE_TEXT, " " + FormatTextForPrint("ДДС", ddsSum, " "));
            AddToList(FREE_TEXT, " " + FormatTextForPrint("Всичко", Total, " "));

            AddSeparator();

            AddToList(FREE_TEXT, " Дата на данъчното събитие:");
            AddToList(FREE_TEXT, " " + InvoiceData.Deal_Date);

            AddSeparator();
            AddToList(FREE_TEXT, " Съставил: " + InvoiceData.Systavil);

            AddSeparator();
            AddLineAndTransfer("СЛОВОМ: " + GlobalFunctions.TransformNumberToString(Total, "лв.", string.Empty));

            AddSeparator();
            AddToList(FREE_TEXT, " " + FormatTextForPrint("Сума на документа:", Total, " "));

            AddPayment();

            // Without any fiscal output, three blank lines are added at the end; a fiscal printer
            // in non-fiscal mode gets a dotted total line instead.
            if (!IsFiscal && !IsFiscalPrinter)
                {
                    AddToList(FREE_TEXT, " ");
                    AddToList(FREE_TEXT, " ");
                    AddToList(FREE_TEXT, " ");
                }

            if (IsFiscalPrinter && !IsFiscal)
            {
                AddToList(FREE_TEXT, " ");
                AddToList(FREE_TEXT, " " + FormatTextForPrint("ОБЩА СУМА", Total, "."));
                AddToList(FREE_TEXT, " ");
            }
        }

        private void AddPayment()
        {
            // Payment lines are written only when fiscal mode and a fiscal printer are both on.
            if (IsFiscal && IsFiscalPrinter)
            {
                // Example in session mode: Payed 12.5 formats as "000012.50", and Assemble_70h
                // strips the dot to give "00001250".
                if (SessionMode)
                    AddToList(FISCAL_STK, Assemble_70h(InvoiceData.Payed.ToString("000000.00", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"))));
                else
                    AddToList(FISCAL_STK, string.Format("{0};Б;{1}", FormatTextForFiscalPrint("ПЛАТЕНА СУМА"), InvoiceData.Payed.ToString("F2", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"))));
            }
        }

        private void CreateBill()
        { 
            AddStockInfo();
        }

        /// <summary>
        /// Breaks the text into 28-character pieces, each on its own line with a leading space.
        /// Example: 60 characters give lines of 28, 28 and 4.
        /// </summary>
        private void AddLineAndTransfer(string text)
        {
            string rest = "";
            if (text.Length > 28)
            {
                string cutText = text.Substring(0, 28);

                AddToList(FREE_TEXT, " " + cutText);

                rest = text.Substring(28, text.Length - 28);
                AddLineAndTransfer(rest);
            }
            else
            {
                AddToList(FREE_TEXT, " " + text);
            }
        }

        /// <summary>
        /// Each named item adds a name line and a quantity-by-price line. The sum is rounded to two
        /// decimals and becomes Total, and the net value is taken back out of it. Example: items of
        /// 70.00 and 50.00 with DDS_Percent 20 give Total 120.00 and Total_NoDDS 120*100/120 =
        /// 100.00.
        /// </summary>
        private void AddStockInfo()
        {
            double totalPrice = 0;
            foreach (StkInfo el in InvoiceData.StocksList)
            {
                // Items with a null or empty name are skipped and add nothing to the total.
                if (el.Name != null && el.Name != string.Empty)
                {
                    AddLineAndTransfer(el.Name);
                    AddToList(FREE_TEXT, " " + FormatTextForPrint(GetTextForPriceAndQ(el.Quantity, el.Unit_Price), el.Price, " "));
                    totalPrice += el.Price;
                }
            }
            totalPrice = Math.Round(totalPrice, 2);
            Total = totalPrice;
            Total_NoDDS = Math.Round(totalPrice*100/(100 + InvoiceData.DDS_Percent), 2);

        }


        /// <summary>
        /// Both '.' and ',' are removed, so the amount goes into the fixed template as digits only.
        /// </summary>
        private string Assemble_70h(string sum)
        {
            string sumStr = sum;

            sumStr = sumStr.Replace(".", "");
            sumStr = sumStr.Replace(",", "");

            return string.Format("Обща сума в група Б     {0}2000001000100", sumStr);
        }

        /// <summary>
        /// Example: quantity 2 and price 1.4999 give "     2 x 1.50". The quantity uses the current
        /// culture's default formatting, but the price always uses en-US.
        /// </summary>
        private string GetTextForPriceAndQ(double quantity, double price)
        {
            double tmpPrice = Math.Round(price, 3);
            return string.Format("     {0} x {1}", quantity, tmpPrice.ToString("F2", System.Globalization.CultureInfo.CreateSpecificCulture("en-US")));
        }

        /// <summary>
        /// Pads with spaces up to 41 characters; longer text is returned unchanged.
        /// </summary>
        private string FormatTextForFiscalPrint(string text)
        {
            string textResult = text;

            if (textResult.Length < 41)
            {
                for (int i = textResult.Length; i < 41; i++)
                    textResult += " ";
            }

            return textResult;
        }

        /// <summary>
        /// Example: ("ДДС", 12.5, " ") gives priceStr "12.50", five characters long, so the label
        /// is padded to 23 characters and the price added to make 28.
        /// </summary>
        private string FormatTextForPrint(string text, double price, string fillChar)
        {
            string textResult = text;
            string priceStr = price.ToString("F2", System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
            int priceStrLength = priceStr.Length;
            if (textResult.Length < 28 - priceStrLength)
            {
                for (int i = textResult.Length; i < 28 - priceStrLength; i++)
                    textResult += fillChar;

                textResult += priceStr;

            }

            return textResult;
        }

        /// <summary>
        /// Pads to 32 characters and never shortens longer text.
        /// </summary>
        private string FillLine(string text)
        {
            string textResult = text;

            for (int i = text.Length; i < 32; i++)
                textResult += " ";

            return textResult;
        }

        private void AddSeparator()
        {
            AddToList(FREE_TEXT, "--------------------------------");
        }

        /// <summary>
        /// File.Delete does not throw when the file is missing. The bytes from StrMinus are written
        /// as they are, with no line separator between strings.
        /// </summary>
        void SaveEncodedStringCollectionToFile(IEnumerable<string> collection, string fileName)
        {
            File.Delete(fileName);

            using (FileStream fs = new FileStream(fileName, FileMode.CreateNew, FileAccess.Write))
            {
                foreach (string s in collection)
                {
                    byte[] String = encodewin1251.encode_win1251.StrMinus(s);
                    fs.Write(String, 0, String.Length);
                }
                fs.Close();
            }
        }
    }
}

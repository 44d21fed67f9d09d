/*
 * Builds command lines for a fiscal printer in memory and writes them out as one input file. Each
 * instance collects strings in FSTRValues: the instance methods append fixed-width command lines,
 * most starting with a '0' prefix and a command code character. SendToFile then hands the whole
 * list either to an encoded local file or to the data source's fiscal text saver, depending on
 * ZekaPrintMode. The static Execute methods drive a job: create an instance, load settings from
 * the options XML into static fields, queue commands in the order the printer takes them
 * (operator, open receipt, sales, totals, closure, optional duplicate), then send. Settings live
 * in static fields, so loading them through one instance changes the behavior of every later
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace LanlaTra
{
    public class ZekaCreateFile
    {
        /// <summary>
        /// Folder that receives the output file, set by LoadZekaFPData; when it is empty,
        /// FullZekaFileName is just the bare file name.
        /// </summary>
        public static string ZekaFPDirPath = string.Empty;
        /// <summary>
        /// Static settings from LoadZekaFPData; ZekaFPRoundPrices picks SellItem over
        /// NonFiscalSellItem in MakeSell and hides the group totals on non-fiscal receipts, and
        /// ZekaFPCopy is the fallback that decides whether a duplicate is requested.
        /// </summary>
        public static bool ZekaFPRoundPrices, ZekaFPCopy, ZekaFPPrintNonFiscal;
        /// <summary>
        /// Chooses the output route in SendToFile and decides whether ExecuteZekaFPPrint assigns a
        /// file name to FFileName.
        /// </summary>
        public static PrintMode ZekaPrintMode;
        /// <summary>
        /// Supplies fiskalOptions.ZekaFPDirPath for the non-Bluetooth route in SendToFile, so it
        /// has to be assigned before that route runs.
        /// </summary>
        private Global dataModule;
        /// <summary>
        /// Target file for the Bluetooth route; the constructor leaves it null, and the Execute
        /// methods assign it and return it to the caller.
        /// </summary>
        private string FFileName;
        /// <summary>
        /// Ordered command lines: every command method appends to it, nothing removes from it, and
        /// SendToFile writes the lines in this order.
        /// </summary>
        private List<string> FSTRValues;

        public static short ZekaFP_ID
        {
            get { return 9; }
        }

        public static string ZekaFPBonFileName
        {
            get { return "YSCashZeka.inp"; }
        }


        /// <summary>
        /// Joins folder and file name, adding a backslash only when the folder is non-empty and has
        /// no trailing one: 'Out' and 'Out\' both give 'Out\YSCashZeka.inp', and an empty folder
        /// gives 'YSCashZeka.inp'.
        /// </summary>
        public static string FullZekaFileName
        {
            get
            {
                string SEP = string.Empty;
                if (ZekaFPDirPath != string.Empty && ZekaFPDirPath[ZekaFPDirPath.Length - 1].ToString() != @"\") SEP = @"\";
                return ZekaFPDirPath + SEP + ZekaFPBonFileName;
            }
        }

        /// <summary>
        /// Starts with an empty command list; FFileName stays null until a caller sets it.
        /// </summary>
        public ZekaCreateFile(string OutFileName)
        {
            FSTRValues = new List<string>();
        }

        /// <summary>
        /// Passes the path built from the current static folder setting.
        /// </summary>
        public ZekaCreateFile()
            : this(FullZekaFileName)
        {
        }

        //Prepare command
        //---------------------------------------------
        public static double RealToCurr_Ex(double Value, int K)
        {
            // Rounds to K places through decimal, which uses banker's rounding by default: 2.345
            // becomes 2.34 and 2.355 becomes 2.36. A K outside 0..28 makes decimal.Round throw.
            return Convert.ToDouble(decimal.Round(Convert.ToDecimal(Value), K));
        }

        /// <summary>
        /// Emits one or more 34-character text lines, with AddText right-aligned at the end of the
        /// last one. Source is first cut into 34-character chunks. If the rest plus AddText still
        /// exceeds 34, the rest gets a line of its own, and AddText goes on a new line padded from
        /// the left with FillChar. Example: a 40-character Source with AddText '12.50' gives one
        /// 34-character chunk, then 6 characters, 23 fill characters and '12.50'.
        /// </summary>
        public void AddTextRight(string Source, string AddText, bool Fiscal, char FillChar)
        {
            string PartString;
            // Text-line command prefix, also used by PrintNonFiscalText.
            string CMD = "0" + Convert.ToChar(0x37);
            while (Source.Length > 34)
            {
                PartString = Source.Substring(0, 34);
                Source = Source.Substring(34, Source.Length - 34);
                FSTRValues.Add(CMD + PartString);
            }

            if (Source.Length + AddText.Length > 34)
            {
                FSTRValues.Add(CMD + Source);
                Source = string.Empty;
            }

            while (Source.Length + AddText.Length < 34) Source = Source + FillChar;
            FSTRValues.Add(CMD + Source + AddText);
        }

        /// <summary>
        /// Rounds to SignsAfterSeparator places, then forces a period because double.ToString
        /// follows the current culture, and pads missing decimals through the string overload.
        /// Example: 3.0 with 2 prints as '3' and becomes '3.00'.
        /// </summary>
        public string FormatPrice(double Price, byte SignsAfterSeparator)
        {
            Price = RealToCurr_Ex(Price, SignsAfterSeparator);
            string Result = Price.ToString();
            Result = Result.Replace(',', '.');
            Result = FormatPrice(Result, SignsAfterSeparator);
            return Result;
        }

        /// <summary>
        /// Without a period, adds one and SignsAfterSeparator zeros; otherwise appends zeros until
        /// that many digits follow the period. It never trims extra digits: with 2, '5' gives
        /// '5.00', '5.1' gives '5.10', and '5.125' stays as it is.
        /// </summary>
        public string FormatPrice(string Price, byte SignsAfterSeparator)
        {
            //Format P
            if (Price.IndexOf(".") < 0)
            {
                Price += ".";
                for (int i = 0; i < SignsAfterSeparator; i++) Price += "0";
            }
            else while (Price.IndexOf(".") > (Price.Length - SignsAfterSeparator - 1)) Price += "0";
            return Price;
        }

        public void OpenDrawer()
        {
            // Command with no arguments; OpenTill appends the same code.
            FSTRValues.Add("0" + Convert.ToChar(0x2A));
        }

        /// <summary>
        /// Builds an operator line with fixed widths. A number outside 1..9 becomes 1, the name is
        /// padded with spaces and cut to 20 characters, and the password is left-padded with zeros
        /// and cut to 4. Example: operator 3, name 'Cashier' and password '7' give '3', 'Cashier'
        /// plus 13 spaces and '0007', separated by semicolons.
        /// </summary>
        public void SetOperator(int OpNumber, string OpName, string OpPass)
        {
            if (OpNumber < 1 || OpNumber > 9) OpNumber = 1;
            while (OpName.Length < 20) OpName += " ";
            while (OpPass.Length < 4) OpPass = "0" + OpPass;
            string CMD = "0" + Convert.ToChar(0x4A) + OpNumber.ToString() + ";";
            for (int j = 0; j < 20; j++) CMD += OpName[j];
            CMD += ";";
            for (int j = 0; j < 4; j++) CMD += OpPass[j];
            FSTRValues.Add(CMD);
        }

        /// <summary>
        /// Duplicate command, which ExecuteZekaFPPrint queues after the fiscal closure when copies
        /// are wanted.
        /// </summary>
        public void PrintDuplicate()
        {
            FSTRValues.Add("0" + Convert.ToChar(0x3A));
        }

        /// <summary>
        /// Appends Count copies of every line queued so far, taken from a snapshot. In each copy a
        /// marker text line goes before the second original line; in ExecuteNonFiscalZekaFPPrint
        /// the first line is the open command, so the marker lands right after it. A Count of zero
        /// or less adds nothing, so a NonFiscalCopiesCount of -1 gives no copy here.
        /// </summary>
        public void PrintNonFiscalDuplicate(int Count)
        {
            List<string> Strings = new List<string>();
            // The snapshot is needed because looping over FSTRValues while appending to it would
            // never reach the end.
            Strings.AddRange(FSTRValues);
            for (int i = 0; i < Count; i++)
            {
                for (int j = 0; j < Strings.Count; j++)
                {
                    if (j == 1) PrintNonFiscalText("               ДУБЛИКАТ");
                    FSTRValues.Add(Strings[j]);
                }
            }
        }


        /// <summary>
        /// Report command with a letter argument; MakeZReport and PrintEKL use the same code with
        /// other letters, chosen in ExecuteZekaFPZXEKLReport.
        /// </summary>
        public void MakeXReport()
        {
            FSTRValues.Add("0" + Convert.ToChar(0x7C) + "X");
        }

        public void MakeZReport()
        {
            FSTRValues.Add("0" + Convert.ToChar(0x7C) + "Z");
        }


        public void PrintEKL()
        {
            FSTRValues.Add("0" + Convert.ToChar(0x7C) + "E");
        }

        /// <summary>
        /// Period report with both dates as six-digit day, month and year, joined by a semicolon;
        /// MakeExtDateTimeReport differs only in the command code.
        /// </summary>
        public void MakeShortDateTimeReport(DateTime StartDate, DateTime EndDate)
        {
            FSTRValues.Add("0" + Convert.ToChar(0x7B) + StartDate.ToString("ddMMyy") + ";" + EndDate.ToString("ddMMyy"));
        }

        public void MakeExtDateTimeReport(DateTime StartDate, DateTime EndDate)
        {
            FSTRValues.Add("0" + Convert.ToChar(0x7A) + StartDate.ToString("ddMMyy") + ";" + EndDate.ToString("ddMMyy"));
        }

        public void SetDateTime(DateTime NewDateTime)
        {
            // The new clock value is written as two-digit day, month and year, then hour and
            // minute on a 24-hour clock.
            FSTRValues.Add("0" + Convert.ToChar(0x48) + NewDateTime.ToString("dd-MM-yy HH:mm"));
        }
        public void CalcFiscalSum()
        { }

        public void DoFiscalAbort()
        {
            // Bare line '2', without the '0' prefix the other commands use;
            // ExecuteZekaFPFiscalClosure sends it alone.
            FSTRValues.Add("2");
        }

        /// <summary>
        /// Cash in or out line: the amount has two decimals in a 10-character field, zero-padded on
        /// the left. For a negative amount the minus moves in front of the padding: -12.5 gives
        /// '-12.50', then '12.50', then '000012.50', then '-000012.50'. A positive 12.5 gives
        /// '0000012.50'. Operator and password are normalized as in SetOperator.
        /// </summary>
        public void ZekaFPMoneyInput_Output(int OpNumber, string OpPass, double Money, int PayType)
        {
            string MoneyS = FormatPrice(Money, 2);
            if (MoneyS.IndexOf(".") < 0) MoneyS += ".00";
            if (MoneyS.Length > 10) MoneyS = MoneyS.Remove(10, 20);

            if (OpNumber < 1 || OpNumber > 9) OpNumber = 1;
            while (OpPass.Length < 4) OpPass = "0" + OpPass;
            if (Money < 0)
            {
                MoneyS = MoneyS.Remove(0, 1);
                while (MoneyS.Length < 9) MoneyS = "0" + MoneyS;
                MoneyS = "-" + MoneyS;
            }
            else while (MoneyS.Length < 10) MoneyS = "0" + MoneyS;
            string CMD = "0" + Convert.ToChar(0x3B) + OpNumber.ToString() + ";" + OpPass[0] + OpPass[1] + OpPass[2] + OpPass[3] + ";" + PayType.ToString() + ";" + MoneyS;
            FSTRValues.Add(CMD);
        }

        /// <summary>
        /// Opens a non-fiscal receipt; the operator is forced into 1..9 and the password is
        /// zero-padded to four digits. It has to come before the text lines of
        /// ExecuteNonFiscalZekaFPPrint.
        /// </summary>
        private void OpenNonFiscalReceipt(int OpNumber, string OpPass)
        {
            if (OpNumber < 1 || OpNumber > 9) OpNumber = 1;
            while (OpPass.Length < 4) OpPass = "0" + OpPass;
            string CMD = "0" + Convert.ToChar(0x2E) + OpNumber.ToString() + ";" + OpPass[0] + OpPass[1] + OpPass[2] + OpPass[3];
            FSTRValues.Add(CMD);
        }

        /// <summary>
        /// Opens a regular fiscal receipt; each flag outside 0..1 falls back to 0, and the last
        /// field is a constant code character.
        /// </summary>
        public void OpenFiscalReceipt(int OpNumber, string OpPass, int ParDetailPrint, int ParStocksNoDDS)
        {
            if (ParDetailPrint < 0 || ParDetailPrint > 1) ParDetailPrint = 0;
            if (ParStocksNoDDS < 0 || ParStocksNoDDS > 1) ParStocksNoDDS = 0;
            if (OpNumber < 1 || OpNumber > 9) OpNumber = 1;
            while (OpPass.Length < 4) OpPass = "0" + OpPass;
            string CMD = "0" + Convert.ToChar(0x30) + OpNumber.ToString() + ";" + OpPass[0] + OpPass[1] + OpPass[2] + OpPass[3] + ";" + ParDetailPrint.ToString() + ";" + ParStocksNoDDS.ToString() + ";" + Convert.ToChar(0x30);
            FSTRValues.Add(CMD);
        }

        /// <summary>
        /// Same header as OpenFiscalReceipt plus invoice data: a constant '1', then receiver,
        /// client, tax number, the Bulstat value and address. Each is cut to, or left-padded with
        /// spaces to, 26, 16, 13, 13 and 30 characters, so short values come out right-aligned. The
        /// empty TaxNo that ExecuteZekaFPPrint passes becomes 13 spaces.
        /// </summary>
        public void OpenFiscalReceiptInvoice(int OpNumber, string OpPass, string Bulstat, string Receiver, string Client, string TaxNo, string Address, int ParDetailPrint, int ParStocksNoDDS)
        {
            if (ParDetailPrint < 0 || ParDetailPrint > 1) ParDetailPrint = 0;
            if (ParStocksNoDDS < 0 || ParStocksNoDDS > 1) ParStocksNoDDS = 0;
            if (OpNumber < 1 || OpNumber > 9) OpNumber = 1;
            while (OpPass.Length < 4) OpPass = "0" + OpPass;
            if (Receiver.Length >= 26) Receiver = Receiver.Substring(0, 26);
            else while (Receiver.Length < 26) Receiver = " " + Receiver;
            if (Client.Length >= 16) Client = Client.Substring(0, 16);
            else while (Client.Length < 16) Client = " " + Client;
            if (TaxNo.Length >= 13) TaxNo = TaxNo.Substring(0, 13);
            else while (TaxNo.Length < 13) TaxNo = " " + TaxNo;
            if (Bulstat.Length >= 13) Bulstat = Bulstat.Substring(0, 13);
            else while (Bulstat.Length < 13) Bulstat = " " + Bulstat;
            if (Address.Length >= 30) Address = Address.Substring(0, 30);
            else while (Address.Length < 30) Address = " " + Address;
            string CMD = "0" + Convert.ToChar(0x30) + OpNumber.ToString() + ";" + OpPass[0] + OpPass[1] + OpPass[2] + OpPass[3] + ";" + ParDetailPrint.ToString() + ";" + ParStocksNoDDS.ToString() + ";1;" + Receiver + ";" + Client + ";" + TaxNo + ";" + Bulstat + ";" + Address;
            FSTRValues.Add(CMD);
        }

        /// <summary>
        /// Payment line: a type outside 0..3 becomes 0, and the amount is rounded to cents, printed
        /// as seven integer digits, a period and two decimals, and copied as ten characters.
        /// Example: type 1 with 12.5 gives '1;0;0000012.50' after the command code. The replace
        /// covers cultures whose decimal separator is a comma.
        /// </summary>
        public void PrintTotal(int aPayType, double Amount)
        {
            if (aPayType < 0 || aPayType > 3) aPayType = 0;
            if (Amount > 99999999.99) Amount = 99999999.99;
            Amount = RealToCurr_Ex(Amount, 2);
            string CMD = "0" + Convert.ToChar(0x35);
            CMD += aPayType.ToString() + ";0;";
            string Amounts = Amount.ToString("0000000.00");
            Amounts = Amounts.Replace(",", ".");
            for (int i = 0; i < 10; i++) CMD += Amounts[i];
            FSTRValues.Add(CMD);
        }

        /// <summary>
        /// Dot-filled text line with a payment label for types 0 to 3 and the amount; any other
        /// type keeps the type-0 label. The amount is not rounded here, only padded to at least two
        /// decimals, so 7.5 shows as '7.50' and 7.125 stays '7.125'.
        /// </summary>
        public void PrintNonFiscalTotal(int aPayType, double Amount)
        {
            string PayName = "В БРОЙ";
            switch (aPayType)
            {
                case 0:
                    PayName = "В БРОЙ";
                    break;
                case 1:
                    PayName = "КРЕД.КАРТА";
                    break;
                case 2:
                    PayName = "ДЕБ. КАРТА";
                    break;
                case 3:
                    PayName = "ВАУЧЕР/ЧЕК";
                    break;
            }
            string AmountStr = Amount.ToString().Replace(',', '.');
            AddTextRight(
                PayName, FormatPrice(AmountStr, 2), false, '.');
        }

        public void DoFiscalClosure()
        {
            // Closes the fiscal receipt; ExecuteZekaFPPrint queues it after the totals and before
            // any duplicate.
            FSTRValues.Add("0" + Convert.ToChar(0x38));
        }

        public void DoNonFiscalClosure()
        {
            // Closes the receipt opened by OpenNonFiscalReceipt.
            FSTRValues.Add("0" + Convert.ToChar(0x2F));
        }

        public void OpenTill()
        {
            // Same code as OpenDrawer.
            FSTRValues.Add("0" + Convert.ToChar(0x2A));
        }

        public void MovePaper()
        {
            FSTRValues.Add("0" + Convert.ToChar(0x2B));
        }

        //Use
        //--------------------
        public void PrintNonFiscalText(string ItemName)
        {
            while (ItemName.Length < 34) ItemName += " ";
            // The text is padded to 34 characters and exactly 34 are copied, so longer text is
            // cut; FinishNonFiscalBon's 48-dash separator prints as 34 dashes.
            string CMD = "0" + Convert.ToChar(0x37);
            for (int i = 0; i < 34; i++) CMD += ItemName[i];
            FSTRValues.Add(CMD);
        }

        /// <summary>
        /// Fiscal sale line: the name is padded and cut to 36 characters, and a DDS group outside
        /// 0..2 becomes 0. Price and quantity are clamped, rounded to 2 and 3 decimals and printed
        /// in 10-character fields. '*' and the quantity are added only when the quantity is not
        /// exactly 1, so quantity 2 at 3.5 gives '0000003.50*000002.000' after the group.
        /// </summary>
        public void SellItem(string ItemName,
            int ItemDDSGroup, double ItemQuant, double ItemPrice)
        {
            while (ItemName.Length < 36) ItemName += " ";
            if (ItemQuant > 999999.999) ItemQuant = 999999.999;
            if (ItemPrice > 9999999.99) ItemPrice = 9999999.99;
            if (ItemDDSGroup < 0 || ItemDDSGroup > 2) ItemDDSGroup = 0;
            ItemPrice = RealToCurr_Ex(ItemPrice, 2);
            ItemQuant = RealToCurr_Ex(ItemQuant, 3);
            string ItemPriceS = ItemPrice.ToString("0000000.00");
            string ItemQuantS = ItemQuant.ToString("000000.000");
            ItemPriceS = ItemPriceS.Replace(",", ".");
            ItemQuantS = ItemQuantS.Replace(",", ".");
            string CMD = "0" + Convert.ToChar(0x31);
            for (int i = 0; i < 36; i++) CMD += ItemName[i];
            CMD += ";" + ItemDDSGroup.ToString() + ";";
            for (int i = 0; i < 10; i++) CMD += ItemPriceS[i];
            if (ItemQuant != 1)
            {
                CMD += "*";
                for (int i = 0; i < 10; i++) CMD += ItemQuantS[i];
            }
            FSTRValues.Add(CMD);
        }

        /// <summary>
        /// Prints a sale as text lines of at most 34 characters. The name is split into S1, its
        /// first 23 characters, and S2, text taken from index 22. The DDS group becomes a
        /// one-letter suffix after the sum: 0, 2 and 3 have their own letters, 1 and 4 to 7 share
        /// one, and any other value keeps that shared default.
        /// </summary>
        public void NonFiscalSellItem(string ItemName,
            int ItemDDSGroup, double ItemQuant, double ItemPrice, bool Fiscal)
        {
            string S = "Б";
            string S1, S2;
            if (ItemName.Length > 23)
            {
                S1 = ItemName.Substring(0, 23);
                if (ItemName.Length - 22 > 23)
                    S2 = ItemName.Substring(22, 23);
                else
                    S2 = ItemName.Substring(22, ItemName.Length - 23);
            }
            else
            {
                S1 = ItemName;
                S2 = "";
            }
            switch (ItemDDSGroup)
            {
                case 0:
                    {
                        S = "А";
                        break;
                    }
                case 1:
                case 4:
                case 5:
                case 6:
                case 7:
                    {
                        S = "Б";
                        break;
                    }
                case 2:
                    {
                        S = "В";
                        break;
                    }
                case 3:
                    {
                        S = "Г";
                        break;
                    }
            }

            // Multiplying by 100 before rounding to 2 places keeps four decimals of the price, and
            // FormatPrice rounds to cents later. Example: 1.23456 becomes 123.46, then 1.2346,
            // printed as '1.23'.
            ItemPrice = RealToCurr_Ex(ItemPrice * 100, 2);
            ItemPrice /= 100;
            ItemQuant = RealToCurr_Ex(ItemQuant * 1000, 2);
            ItemQuant /= 1000;

            string SPrice = FormatPrice(ItemPrice, (byte)2);
            string SQuant = FormatPrice(ItemQuant, (byte)3);
            // Sum example: quantity 2 and price 1.5 give 300 after scaling, 3 after dividing back,
            // and '3.00' after FormatPrice.
            string SSum = FormatPrice(RealToCurr_Ex(ItemQuant * ItemPrice * 100, 2) / 100, (byte)2);

            //Print first string
            //-------------------------
            bool PrintSecondLine = (ItemQuant != 1);

            // When the quantity is not 1, S1 stands on its own line, and the next line carries S2,
            // quantity, unit price, sum and group letter, such as '2.000 x 1.50    3.00' followed
            // by the letter.
            if (PrintSecondLine)
            {
                AddTextRight(S1, string.Empty, false, ' ');
                AddTextRight(
                    S2, SQuant + " x " + FormatPrice(SPrice, 2) + "    " + FormatPrice(SSum, 2) + S, false, ' ');
            }
            else
            {
                // Quantity 1 with a short name: the sum joins the name's line when name, two spare
                // places and sum together stay under 34 characters. Otherwise the name stands
                // alone and the sum follows right-aligned on its own line, since S2 is empty here.
                if (S2 == string.Empty)
                {
                    string SS = FormatPrice(SSum, 2) + S;
                    if (S1.Length + 2 + SS.Length < 34)
                        AddTextRight(S1, FormatPrice(SSum, 2) + S, Fiscal, ' ');
                    else
                    {
                        AddTextRight(S1, string.Empty, false, ' ');
                        AddTextRight(S2, FormatPrice(SSum, 2) + S, Fiscal, ' ');
                    }

                }
                else
                {
                    // Long name with quantity 1: the S1 line comes first, then S2 with the sum at
                    // the right.
                    if (S1 != string.Empty) AddTextRight(S1, string.Empty, Fiscal, ' ');
                    AddTextRight(
                        S2, FormatPrice(SSum, 2) + S, Fiscal, ' ');
                }
            }
        }

        /// <summary>
        /// Routes a sale by ZekaFPRoundPrices: true sends a fiscal sale command through SellItem,
        /// and false prints the item as text lines through NonFiscalSellItem.
        /// </summary>
        public void MakeSell(string ItemName, int ItemDDSGroup, double ItemQuant, double ItemPrice)
        {
            if (ZekaFPRoundPrices)
                SellItem(ItemName, ItemDDSGroup, ItemQuant, ItemPrice);
            else
                NonFiscalSellItem(ItemName, ItemDDSGroup, ItemQuant, ItemPrice, true);
        }

        /// <summary>
        /// Bluetooth mode writes the encoded list to FFileName, which the caller must have set. Any
        /// other mode passes the lines, a base name and an extension to the data source, with the
        /// folder taken from dataModule.fiskalOptions. The list is not cleared afterwards.
        /// </summary>
        public void SendToFile()
        {
            if (ZekaPrintMode == PrintMode.pmBluetooth)
                GlobalFunctions.SaveEncodedStringCollectionToFile(FSTRValues, FFileName);
            else
            {
                Global.DataSource.srvsaveTextFileFiskal(FSTRValues.ToArray(), dataModule.fiskalOptions.ZekaFPDirPath,
                    "YSCASHZEKA", ".inp");
            }
        }

        /// <summary>
        /// Reads the fiskalOptions section of the XML settings into the static fields, so the
        /// values hold for every instance until the next load. Missing keys take the defaults
        /// shown, and a missing print mode becomes -1 cast to PrintMode.
        /// </summary>
        public void LoadZekaFPData(string aIniFileName)
        {
            ysutils.XmlIniClass Ini = new ysutils.XmlIniClass(aIniFileName);

            ZekaFPCopy = Ini.ReadBool("fiskalOptions", "ZekaFPCopy", false);
            ZekaFPDirPath = Ini.ReadString("fiskalOptions", "ZekaFPDirPath", "");
            ZekaFPPrintNonFiscal = Ini.ReadBool("fiskalOptions", "ZekaFPPrintNonFiscal", false);
            ZekaFPRoundPrices = Ini.ReadBool("fiskalOptions", "ZekaFPRoundPrices", true);
            ZekaPrintMode = (PrintMode)Ini.ReadInt("fiskalOptions", "ZekaPrintingMode", -1);
        }

        public void SaveZekaFPData(string aIniFileName)
        {
            ysutils.XmlIniClass Ini = new ysutils.XmlIniClass(aIniFileName);
        }

        /// <summary>
        /// Queues the payment lines of a fiscal receipt. For AddPayType 1 to 3 it adds a line of
        /// that type with AddPaySum. It always adds a type-0 line with PayedSum, reduced by
        /// AddPaySum unless AddPayType is 0. Example: PayedSum 50 with AddPayType 1 and AddPaySum
        /// 20 gives a type-1 total of 20 and a type-0 total of 30.
        /// </summary>
        public static void FinishFiscalBon(ZekaCreateFile ZekaFPPrint, double PayedSum, TExtraKasaData ExtraData)
        {
            if (ExtraData.AddPayType == 1) ZekaFPPrint.PrintTotal(1, ExtraData.AddPaySum);
            else
            if (ExtraData.AddPayType == 2) ZekaFPPrint.PrintTotal(2, ExtraData.AddPaySum);
            else
            if (ExtraData.AddPayType == 3) ZekaFPPrint.PrintTotal(3, ExtraData.AddPaySum);

            if (ExtraData.AddPayType == 0) ZekaFPPrint.PrintTotal(0, PayedSum);
            else ZekaFPPrint.PrintTotal(0, PayedSum - ExtraData.AddPaySum);
        }

        /// <summary>
        /// Turns a stock list into one fiscal receipt file and returns FFileName, which this method
        /// sets only in Bluetooth mode and leaves null otherwise.
        /// </summary>
        public static string ExecuteZekaFPPrint(TStockList aList, TExtraKasaData ExtraData, string OptionsPath, Global dModule)
        {
            ZekaCreateFile ZekaFPPrint = new ZekaCreateFile();
            ZekaFPPrint.dataModule = dModule;
            // Settings have to load before the mode check below and before SendToFile, since both
            // read the static fields it sets.
            ZekaFPPrint.LoadZekaFPData(OptionsPath + @"\options.xml");

            // Bluetooth output goes to the name GetNextFreeFileName returns for the combined base
            // path.
            if (ZekaPrintMode == PrintMode.pmBluetooth)
                ZekaFPPrint.FFileName = GlobalFunctions.GetNextFreeFileName(FullZekaFileName);

            //Calc
            //-----------------------------
            bool ShowErr = false;
            // Per-group totals of Quantity times Sum; Cyrillic and Latin letters both match, and
            // any other letter counts toward the second group.
            double DDS1 = 0, DDS2 = 0, DDS3 = 0;
            for (int i = 0; i < aList.Count; i++)
            {
                switch (aList[i].DDSGroupID)
                {
                    case 'А':
                    case 'A':
                        DDS1 += aList[i].Quantity * aList[i].Sum;
                        break;
                    case 'Б':
                    case 'B':
                    default:
                        DDS2 += aList[i].Quantity * aList[i].Sum;
                        break;
                    case 'В':
                    case 'C':
                        DDS3 += aList[i].Quantity * aList[i].Sum;
                        break;
                }
                //Show err
                ShowErr = (aList[i].Quantity * aList[i].Sum < 0.000001);
            }
            // A negative group total returns before any command is queued, so nothing is written.
            if ((DDS1 < 0) | (DDS2 < 0) | (DDS3 < 0))
            {
                return ZekaFPPrint.FFileName;
            }

            //Run
            //----------------------------
            ZekaFPPrint.SetOperator(1, ExtraData.UserName, "0000");
            {
                if (ExtraData.Invoice)
                    ZekaFPPrint.OpenFiscalReceiptInvoice(1,
                        "0000", ExtraData.DanNumb, ExtraData.Mol, ExtraData.FirmName, string.Empty, ExtraData.ClientAddress, 0, 0);
                else
                    ZekaFPPrint.OpenFiscalReceipt(1, "0000", 0, 0);

            }
            // With ShowErr set, there is one sale per group above 0.00001, with group numbers 1, 2
            // and 3 and quantity 1, finished with ExtraData.CashSum. Otherwise each item is sold
            // with its own name, quantity and Sum, finished with ExtraData.PaySum.
            if (ShowErr)
            {
                if (DDS1 > 0.00001) ZekaFPPrint.MakeSell("Сума група 1", 1, 1, DDS1);
                if (DDS2 > 0.00001) ZekaFPPrint.MakeSell("Сума група 2", 2, 1, DDS2);
                if (DDS3 > 0.00001) ZekaFPPrint.MakeSell("Сума група 3", 3, 1, DDS3);
                FinishFiscalBon(ZekaFPPrint, ExtraData.CashSum, ExtraData);
            }
            else
            {
                for (int i = 0; i < aList.Count; i++)
                {
                    int DDS = 1;
                    // Per-item group mapping: the A letters give 0, the B letters 1 and the third
                    // pair 2; any other letter keeps 1.
                    switch (aList[i].DDSGroupID)
                    {
                        case 'А':
                        case 'A':
                            DDS = 0;
                            break;
                        case 'Б':
                        case 'B':
                            DDS = 1;
                            break;
                        case 'В':
                        case 'C':
                            DDS = 2;
                            break;

                    }
                    ZekaFPPrint.MakeSell(aList[i].StkName, DDS, aList[i].Quantity, aList[i].Sum);
                }
                FinishFiscalBon(ZekaFPPrint, ExtraData.PaySum, ExtraData);
            }
            // The closure comes after all totals and before the duplicate request.
            ZekaFPPrint.DoFiscalClosure();

            bool Copies;
            // A NonFiscalCopiesCount of -1 defers to the ZekaFPCopy setting; any other value asks
            // for a duplicate only when it is positive.
            if (ExtraData.NonFiscalCopiesCount == -1) Copies = ZekaFPCopy;
            else Copies = ExtraData.NonFiscalCopiesCount > 0;
            if (Copies) ZekaFPPrint.PrintDuplicate();

            ZekaFPPrint.SendToFile();
            return ZekaFPPrint.FFileName;
        }


        /// <summary>
        /// Appends a separator, a dot-filled grand total of AllSum rounded to cents, then payment
        /// lines in the same pattern as FinishFiscalBon, but through PrintNonFiscalTotal.
        /// </summary>
        public static void FinishNonFiscalBon(ZekaCreateFile ZekaFPPrint, double PayedSum, double AllSum, TExtraKasaData ExtraData)
        {
            ZekaFPPrint.PrintNonFiscalText("------------------------------------------------");
            ZekaFPPrint.AddTextRight("ОБЩА СУМА", ZekaFPPrint.FormatPrice(AllSum, 2), false, '.');
            if (ExtraData.AddPayType == 1) ZekaFPPrint.PrintNonFiscalTotal(1, ExtraData.AddPaySum);
            else if (ExtraData.AddPayType == 2) ZekaFPPrint.PrintNonFiscalTotal(2, ExtraData.AddPaySum);
            else if (ExtraData.AddPayType == 3) ZekaFPPrint.PrintNonFiscalTotal(3, ExtraData.AddPaySum);

            if (ExtraData.AddPayType == 0) ZekaFPPrint.PrintNonFiscalTotal(0, PayedSum);
            else ZekaFPPrint.PrintNonFiscalTotal(0, PayedSum - ExtraData.AddPaySum);
        }

        /// <summary>
        /// Builds a non-fiscal text receipt for the same stock list and sends it. It returns true
        /// in every path, including the early exit for a negative group total, where nothing is
        /// sent. It loads no settings itself, so ZekaFPRoundPrices and ZekaPrintMode keep whatever
        /// an earlier load left.
        /// </summary>
        public static bool ExecuteNonFiscalZekaFPPrint(TStockList aList, TExtraKasaData ExtraData)
        {
            ZekaCreateFile ZekaFPPrint = new ZekaCreateFile();
            bool SimpleSums = false;
            //Calc
            //-----------------------------
            double DDS1 = 0, DDS2 = 0, DDS3 = 0;
            for (int i = 0; i < aList.Count; i++)
            {
                switch (aList[i].DDSGroupID)
                {
                    case 'А':
                    case 'A':
                        DDS1 += aList[i].Quantity * aList[i].Sum;
                        break;
                    case 'Б':
                    case 'B':
                    default:
                        DDS2 += aList[i].Quantity * aList[i].Sum;
                        break;
                    case 'В':
                    case 'C':
                        DDS3 += aList[i].Quantity * aList[i].Sum;
                        break;
                }
                //Show err
                SimpleSums = (aList[i].Quantity * aList[i].Sum < 0.000001);
            }
            if ((DDS1 < 0) | (DDS2 < 0) | (DDS3 < 0))
            {
                return true;
            }

            // All text lines below sit between this open command and DoNonFiscalClosure.
            ZekaFPPrint.OpenNonFiscalReceipt(1, "0000");
            // SimpleSums gives one line per group above 0.00001, then the total and payment lines,
            // all based on ExtraData.CashSum.
            if (SimpleSums)
            {
                if (DDS1 > 0.00001) ZekaFPPrint.NonFiscalSellItem("Сума група 1", 1, 1, DDS1, false);
                if (DDS2 > 0.00001) ZekaFPPrint.NonFiscalSellItem("Сума група 2", 2, 1, DDS2, false);
                if (DDS3 > 0.00001) ZekaFPPrint.NonFiscalSellItem("Сума група 3", 3, 1, DDS3, false);
                FinishNonFiscalBon(ZekaFPPrint, ExtraData.CashSum, ExtraData.CashSum, ExtraData);
            }
            else
            {
                for (int i = 0; i < aList.Count; i++)
                {
                    int DDS = 1;
                    switch (aList[i].DDSGroupID)
                    {
                        case 'А':
                        case 'A':
                            DDS = 0;
                            break;
                        case 'Б':
                        case 'B':
                            DDS = 1;
                            break;
                        case 'В':
                        case 'C':
                            DDS = 2;
                            break;

                    }
                    ZekaFPPrint.NonFiscalSellItem(aList[i].StkName, DDS, aList[i].Quantity, aList[i].Sum, false);
                }

                // Without price rounding, a blank line and one total line per non-zero group
                // follow the items, using groups 0, 1 and 2 for their suffix letters.
                if (!ZekaFPRoundPrices)
                {
                    ZekaFPPrint.AddTextRight("", "", false, ' ');
                    if (DDS1 != 0) ZekaFPPrint.NonFiscalSellItem("Тотал ДДС Група А", 0, 1, DDS1, false);
                    if (DDS2 != 0) ZekaFPPrint.NonFiscalSellItem("Тотал ДДС Група Б", 1, 1, DDS2, false);
                    if (DDS3 != 0) ZekaFPPrint.NonFiscalSellItem("Тотал ДДС Група В", 2, 1, DDS3, false);
                }

                // Grand total: the sum times 100 is rounded to 2 places and divided back, so
                // 12.3456 gives 1234.56 and again 12.3456; FinishNonFiscalBon prints it rounded to
                // cents, as 12.35.
                double CashSum = DDS1 + DDS2 + DDS3;
                CashSum = RealToCurr_Ex(CashSum * 100D, 2);
                CashSum /= 100D;

                FinishNonFiscalBon(ZekaFPPrint, ExtraData.PaySum, CashSum, ExtraData);
                // The change line appears only when ExtraData.Resto is non-zero.
                if (ExtraData.Resto != 0) ZekaFPPrint.AddTextRight("РЕСТО", ZekaFPPrint.FormatPrice(ExtraData.Resto, 2), false, ' ');
            }
            // Copies cover everything queued so far, including the open command, and all come
            // before the single closure.
            ZekaFPPrint.PrintNonFiscalDuplicate(ExtraData.NonFiscalCopiesCount);
            ZekaFPPrint.DoNonFiscalClosure();
            ZekaFPPrint.SendToFile();
            return true;
        }

        /// <summary>
        /// Queues one period report, short for ReportType 1 and extended for 2, and returns the
        /// file name; other types return an empty string and create nothing. Settings are not
        /// loaded here, so SendToFile follows whatever mode is already in the static fields.
        /// </summary>
        public static string ExecuteZekaFPDateTimeReport(string aIniFileName, DateTime StartDate, DateTime EndDate, short ReportType)
        {
            if (ReportType < 1 || ReportType > 2) return "";

            ZekaCreateFile ZekaFPPrint = new ZekaCreateFile();
            ZekaFPPrint.FFileName = GlobalFunctions.GetNextFreeFileName(FullZekaFileName);
            switch (ReportType)
            {
                case 1:
                    ZekaFPPrint.MakeShortDateTimeReport(StartDate, EndDate); break;
                case 2:
                    ZekaFPPrint.MakeExtDateTimeReport(StartDate, EndDate); break;
            }
            ZekaFPPrint.SendToFile();

            return ZekaFPPrint.FFileName;
        }

        public void ExecuteZekaFPSetDateTime(string aIniFileName, DateTime NewDateTime)
        {
            // Sends a clock-setting command as its own file after loading settings.
            ZekaCreateFile ZekaFPPrint = new ZekaCreateFile();
            ZekaFPPrint.LoadZekaFPData(aIniFileName);
            ZekaFPPrint.SetDateTime(NewDateTime);
            ZekaFPPrint.SendToFile();
        }


        /// <summary>
        /// ReportType 1, 2 and 3 queue the X, Z and EKL commands; any other value returns an empty
        /// string. Unlike ExecuteZekaFPPrint, FFileName is assigned whatever the print mode.
        /// </summary>
        public static string ExecuteZekaFPZXEKLReport(string aIniFileName, short ReportType, Global dModule)
        {
            if (ReportType < 1 || ReportType > 3) return "";

            ZekaCreateFile ZekaFPPrint = new ZekaCreateFile();
            ZekaFPPrint.dataModule = dModule;
            ZekaFPPrint.LoadZekaFPData(aIniFileName);
            ZekaFPPrint.FFileName = GlobalFunctions.GetNextFreeFileName(FullZekaFileName);
            switch (ReportType)
            {
                case 1:
                    ZekaFPPrint.MakeXReport();
                    break;
                case 2:
                    ZekaFPPrint.MakeZReport();
                    break;
                case 3:
                    ZekaFPPrint.PrintEKL();
                    break;
            }
            ZekaFPPrint.SendToFile();

            return ZekaFPPrint.FFileName;
        }

        private void ExecuteZekaFPFiscalClosure(string aIniFileName)
        {
            // Loads settings and sends the bare line from DoFiscalAbort as a one-line file.
            ZekaCreateFile ZekaFPPrint = new ZekaCreateFile();
            ZekaFPPrint.LoadZekaFPData(aIniFileName);
            ZekaFPPrint.DoFiscalAbort();
            ZekaFPPrint.SendToFile();
        }

        public void ExecuteZekaFPMoneyInput_Output(string aIniFileName, double Money, int PayType)
        {
            // Money in or out for operator 1 with password '0000'; a negative Money is written
            // with a leading minus in the amount field.
            ZekaCreateFile ZekaFPPrint = new ZekaCreateFile();
            ZekaFPPrint.LoadZekaFPData(aIniFileName);
            ZekaFPPrint.ZekaFPMoneyInput_Output(1, "0000", Money, PayType);
            ZekaFPPrint.SendToFile();
        }

        public void ExecuteZekaFPOpenDrawer(string aIniFileName)
        {
            // The drawer command goes out as its own file after loading settings.
            ZekaCreateFile ZekaFPPrint = new ZekaCreateFile();
            ZekaFPPrint.LoadZekaFPData(aIniFileName);
            ZekaFPPrint.OpenDrawer();
            ZekaFPPrint.SendToFile();
        }
    }



}

/*
 * Builds a file of printer command lines for fiscal and non-fiscal receipts and reports. Each
 * instance method appends one or more command strings to the FSTRValues buffer, and SendToFile
 * writes the whole buffer out in one go. The static Execute methods drive a whole receipt in a
 * fixed order. They load options.xml into the static settings and total the stock lines by VAT
 * group. They then open a receipt, add sales, totals and the closure, and end with SendToFile. The
 * settings are static, so every instance shares them, and each Execute call overwrites them before
 * use.
 */
using System;
using System.Collections.Generic;
using ysutils;
using LanlaTra;

namespace LanlaTra
{
    public class DatecsFP1000Class
    {
        #region Class constants

        public static short DatecsFP1000_ID { get { return 11; } }

        public static string DatecsFP1000BonFileName { get { return "YSCashDatecsFP1000.inp"; } }

        #endregion

        #region Class methods

        /// <summary>
        /// Not read from the options file; ExecuteDatecsFP1000FiscalPrint sets it for each receipt,
        /// and MakeSell reads it to choose SellItem (true) or NonFiscalSellItem (false).
        /// </summary>
        public static bool DatecsFP1000RoundPrices;
        public static bool DatecsFP1000PrintDuplicate;
        public static bool DatecsFP1000PrintNonFiscal;
        public static string DatecsFP1000DirPath = String.Empty;
        /// <summary>
        /// Read from options; pmBluetooth makes SendToFile write to FFileName, and any other mode
        /// hands the lines to Global.DataSource instead.
        /// </summary>
        public static PrintMode DatecsFP1000PrintingMode;
        Global dataModule;
        /// <summary>
        /// Assigned only in Bluetooth mode by the Execute methods through GetNextFreeFileName;
        /// otherwise it stays null.
        /// </summary>
        string FFileName;
        /// <summary>
        /// One printer command per entry, kept in call order; nothing leaves the object until
        /// SendToFile.
        /// </summary>
        List<string> FSTRValues;

        public static string FullDatecsFP1000FileName
        {
            get
            {
                // A backslash is inserted only when the directory is non-empty and does not
                // already end with one, e.g. "out" gives "out\YSCashDatecsFP1000.inp", while an
                // empty directory yields the bare file name.
                string s = String.Empty;
                if (DatecsFP1000DirPath!= String.Empty)
                    if (DatecsFP1000DirPath[DatecsFP1000DirPath.Length - 1 ].ToString()!=@"\")
                            s =  @"\";
                return DatecsFP1000DirPath + s + DatecsFP1000BonFileName;
            }
        }

        /// <summary>
        /// Only the line buffer is created here; FFileName is assigned separately by the Execute
        /// methods.
        /// </summary>
        public DatecsFP1000Class(string FileName)
        {
            FSTRValues = new List<string>();
        }

        public DatecsFP1000Class()
            :
            this(FullDatecsFP1000FileName)
        {
        }

        /// <summary>
        /// Rounds through decimal to K places; Decimal.Round without a mode sends midpoints to the
        /// even digit, so 2.345 with K=2 gives 2.34 while 2.355 gives 2.36.
        /// </summary>
        public static double RealToCurr_Ex(double Value, int K)
        {
            return System.Convert.ToDouble(Decimal.Round(System.Convert.ToDecimal(Value), K));
        }

        public void AddTextRight(string Source, string AddText, bool Fiscal)
        {
            string MyStr;
            string Prefix;

            if (Fiscal)
                Prefix = "6";//FIRM_TEXT = 6
            else
                Prefix = "*";//NONFISCAL_TEXT = *

            while (Source.Length > 36)
            {
                MyStr = Source.Substring(0, 36);
                Source = Source.Substring(36, Source.Length - 36);
                FSTRValues.Add(Prefix + MyStr);
            }
            if (Source.Length + AddText.Length > 36)
            {
                FSTRValues.Add(Prefix + Source);
                Source = String.Empty;
            }
            // Stops at exactly 36; an AddText of 36 or more characters gets no padding at all.
            while (Source.Length + AddText.Length < 36)
            {
                Source = Source + ' ';
            }
            FSTRValues.Add(Prefix + Source + AddText);
        }

        /// <summary>
        /// Rounds to SignsAfterSeparator places but always formats with two decimals ("0.00"); the
        /// comma swap turns a culture's decimal comma into the dot used in the output. With 3
        /// signs, 2.0 becomes "2.00", which the string overload leaves unchanged.
        /// </summary>
        public string FormatPrice(double Price, byte SignsAfterSeparator)
        {
            Price = RealToCurr_Ex(Price, SignsAfterSeparator);
            string result = Price.ToString("0.00");
            result = result.Replace(',', '.');
            result = FormatPrice(result, SignsAfterSeparator);
            return result;
        }

        /// <summary>
        /// Without a dot it appends one plus SignsAfterSeparator zeros, e.g. "5" with 2 gives
        /// "5.00"; otherwise zeros are appended only while the dot's index exceeds Length minus
        /// SignsAfterSeparator.
        /// </summary>
        public string FormatPrice(string Price, byte SignsAfterSeparator)
        {
            if (Price.IndexOf(".") < 0)
            {
                Price = Price + ".";
                for (int i = 0; i < SignsAfterSeparator; i++)
                    Price = Price + "0";
            }
            else
                while (Price.IndexOf(".") > (Price.Length - SignsAfterSeparator))
                    Price = Price + "0";
            return Price;
        }

        public void OpenDrawer()
        {
            FSTRValues.Add(@"j");
        }

        /// <summary>
        /// Line layout: command character, operator number, ",0000,", then the name cut to 30
        /// characters.
        /// </summary>
        public void SetOperator(int KasaNumber, int OpNumber, string OpName)
        {
            string tmp = Convert.ToChar(102).ToString() + Convert.ToString(OpNumber);
            tmp = tmp + @",";
            tmp = tmp + "0000";
            tmp = tmp + ",";
            if (OpName.Length > 30) OpName = OpName.Substring(0, 30);
            tmp = tmp + OpName;
            FSTRValues.Add(tmp);
        }

        public void PrintDuplicate()
        {
            FSTRValues.Add(@"m");
        }

        /// <summary>
        /// Snapshots the buffer first, so the copies hold only the lines present at the call and
        /// not the marker lines the loop adds. Each of the Count copies repeats every snapshot
        /// line, with the duplicate marker inserted before the snapshot's second line. A Count of
        /// zero or less adds nothing, and a one-line snapshot gets no marker.
        /// </summary>
        public void PrintNonFiscalDuplicate(int Count)
        {
            List<string> stemp = new List<string>();
            stemp.AddRange(FSTRValues);
            for (int i = 0; i < Count; i++)
                for (int j = 0; j < stemp.Count; j++)
                {
                    if (j == 1)
                        PrintNonFiscalText("               ДУБЛИКАТ");
                    FSTRValues.Add(stemp[j]);
                }

        }

        public void MakeXReport()
        {
            FSTRValues.Add(Convert.ToChar(69).ToString() + "2");
        }

        /// <summary>
        /// The two lines from PrintEKL are queued before the report command, so they reach the
        /// printer first.
        /// </summary>
        public void MakeZReport()
        {
            PrintEKL();
            FSTRValues.Add(Convert.ToChar(69).ToString() + "0");
        }

        public void PrintEKL()
        {
            FSTRValues.Add(Convert.ToChar(120).ToString() + "PS");
            FSTRValues.Add(Convert.ToChar(120).ToString() + "E");
        }

        /// <summary>
        /// Dates are written as ddMMyy separated by a comma; the short and extended reports differ
        /// only in the command character.
        /// </summary>
        public void MakeShortDateTimeReport(DateTime StartDate, DateTime EndDate)
        {
            FSTRValues.Add(Convert.ToChar(79) + StartDate.ToString("ddMMyy") + "," + EndDate.ToString("ddMMyy"));
        }

        public void MakeExtDateTimeReport(DateTime StartDate, DateTime EndDate)
        {
            FSTRValues.Add(Convert.ToChar(94) + StartDate.ToString("ddMMyy") + "," + EndDate.ToString("ddMMyy"));
        }

        public void SetDateTime(DateTime NewDateTime)
        {
            FSTRValues.Add(Convert.ToChar(61) + NewDateTime.ToString("dd-MM-yy HH:mm:ss"));
        }

        public void DoFiscalAbort()
        {
            FSTRValues.Add(@"J");
            FSTRValues.Add(@"<");
        }

        public void ZekaFPMoneyInput_Output(int OpNumber, string OpPass, double Money, int PayType)
        {
        }

        public void OpenNonFiscalReceipt()
        {
            FSTRValues.Add(@"&");
        }

        public void OpenFiscalReceipt()
        {
            FSTRValues.Add(@"01,0000,0001");
        }

        /// <summary>
        /// Amount is capped at 99999999.99 and rounded to cents, then written in the default double
        /// format, so trailing zeros drop: 12.50 becomes "12.5". Paying 10.456 by type 1 yields
        /// "5", a tab, then "I10.46". Payment types outside 0–4 fall back to "P".
        /// </summary>
        public void PrintTotal(int aPayType, double Amount)
        {
            if (Amount > 99999999.99) Amount = 99999999.99;
            string pay;
            switch (aPayType)
            {
                case 0: pay = "P"; break;//'P'- в брой;
                case 1: pay = "I"; break;//'I'- кредитна карта
                case 2: pay = "J"; break;//'J'- дебитна карта
                case 3: pay = "K"; break;//'K'- ваучер
                case 4: pay = "L"; break;//'L'- чек
                default: pay = "P"; break;
            }
            Amount = RealToCurr_Ex(Amount, 2);
            string tmp = Amount.ToString();
            tmp = tmp.Replace(",", ".");
            string aByteL = "5" + Convert.ToChar(9) + pay + tmp;//TOTAL= 9,PaymentType+Amount
            FSTRValues.Add(aByteL);
        }

        /// <summary>
        /// The label goes on the left and the amount, with two decimals, is right-aligned on a
        /// non-fiscal line; types other than 1–3 keep the cash label.
        /// </summary>
        public void PrintNonFiscalTotal(int aPayType, double Amount)
        {
            string pay = "В БРОЙ";
            switch (aPayType)
            {
                case 0: pay = "В БРОЙ"; break;
                case 1: pay = "КРЕД.КАРТА"; break;
                case 2: pay = "ДЕБ. КАРТА"; break;
                case 3: pay = "ВАУЧЕР/ЧЕК"; break;
            }
            AddTextRight(pay, FormatPrice(Amount, 2), false);
        }

        public void DoFiscalClosure()
        {
            FSTRValues.Add(@"8");
        }

        /// <summary>
        /// The greeting text line is queued before the close command, so it prints inside the
        /// receipt.
        /// </summary>
        public void DoNonFiscalClosure()
        {
            FSTRValues.Add(Convert.ToChar(42).ToString() + "              Заповядайте отново !");
            FSTRValues.Add(@"'");
        }

        public void MovePaper(int Rows)
        {
            FSTRValues.Add(Convert.ToChar(44).ToString() + Convert.ToString(Rows));
        }

        /// <summary>
        /// Pads to 36 characters but never truncates; longer text, such as the 48-dash separator in
        /// FinishNonFiscalBon, goes out whole on one line.
        /// </summary>
        public void PrintNonFiscalText(string ItemName)
        {
            while (ItemName.Length < 36)
                ItemName = ItemName + " ";
            string aByteL = Convert.ToChar(42).ToString() + ItemName;//NONFISCAL_TEXT
            FSTRValues.Add(aByteL);
        }

        /// <summary>
        /// Walks from the end so that removing a character does not shift positions still to be
        /// checked.
        /// </summary>
        public string ClearCRLF(string Text)
        {
            for (int i = Text.Length - 1; i >= 0; i--)
            {
                if ((Text[i] == '\r') || (Text[i] == '\n')) Text = Text.Remove(i, 1);
            }
            return Text;
        }

        /// <summary>
        /// Only byte 10 maps to the "[#13]" marker, which SellItem puts between the two parts of a
        /// long name; any other byte returns its decimal digits, e.g. 65 gives "65".
        /// </summary>
        public string MyChr(byte AByte)
        {
            if (AByte == 10) return "[#13]"; else return Convert.ToString(AByte);
        }


        /// <summary>
        /// Emits one fiscal sale command. A name longer than 33 characters is split into its first
        /// 33 characters and the whole remainder; both branches below take the full remainder.
        /// Group numbers here are zero-based: 0 → А, 2 → В, 3 → Г, and 1 or any other value → Б.
        /// </summary>
        public void SellItem(string ItemName, int ItemDDSGroup, double ItemQuant, double ItemPrice)
        {
            string DDSGr = "Б";
            string ItemName1;
            string ItemName2;

            if (ItemName.Length > 33)
            {
                ItemName1 = ItemName.Substring(0, 33);
                if (ItemName.Substring(33, ItemName.Length - ItemName1.Length).Length > 33)
                    ItemName2 = ItemName.Substring(33, ItemName.Length - ItemName1.Length);
                else
                    ItemName2 = ItemName.Substring(33, ItemName.Length - 33);
            }
            else
            {
                ItemName1 = ItemName;
                ItemName2 = "";
            }

            string mystr = Convert.ToChar(49).ToString() + ItemName1;
            if (ItemName2 != String.Empty)
                mystr = mystr + MyChr(10) + ItemName2;

            switch (ItemDDSGroup)
            {
                case 0: DDSGr = "А"; break;
                case 2: DDSGr = "В"; break;
                case 3: DDSGr = "Г"; break;
            }


            // After the comma swap below, price and quantity use the default double format with no
            // trailing zeros: price 1.50 with quantity 2 gives "+1.5*2".
            ItemPrice = RealToCurr_Ex((ItemPrice * 100), 2); ItemPrice = ItemPrice / 100;
            ItemQuant = RealToCurr_Ex((ItemQuant * 1000), 3); ItemQuant = ItemQuant / 1000;
            string xItemPrice = ItemPrice.ToString();
            string xItemQuant = ItemQuant.ToString();
            xItemPrice = xItemPrice.Replace(",", ".");
            xItemQuant = xItemQuant.Replace(",", ".");

            // Layout: command character, name (plus marker and second part when split), tab, group
            // letter, "+", price, "*", quantity.
            mystr = mystr + Convert.ToChar(9) + DDSGr + "+" + xItemPrice + "*" + xItemQuant;
            FSTRValues.Add(mystr);
        }

        /// <summary>
        /// Writes a sale as receipt text lines instead of a sale command, splitting names at 23
        /// characters. Group numbers are one-based here: 1 → А, 3 → В, 4 → Г, and anything else →
        /// Б.
        /// </summary>
        public void NonFiscalSellItem(string ItemName, int ItemDDSGroup, double ItemQuant, double ItemPrice, bool Fiscal)
        {
            string DDSGr = "Б";

            string ItemName1;
            string ItemName2;

            if (ItemName.Length > 23)
            {
                ItemName1 = ItemName.Substring(0, 23);
                if (ItemName.Substring(23, ItemName.Length - ItemName1.Length).Length > 23)
                    ItemName2 = ItemName.Substring(23, ItemName.Length - ItemName1.Length);
                else
                    ItemName2 = ItemName.Substring(23, ItemName.Length - 23);
            }
            else
            {
                ItemName1 = ItemName;
                ItemName2 = "";
            }

            switch (ItemDDSGroup)
            {
                case 1: DDSGr = "А"; break;
                case 3: DDSGr = "В"; break;
                case 4: DDSGr = "Г"; break;
            }

            ItemPrice = RealToCurr_Ex((ItemPrice * 100), 2); ItemPrice = ItemPrice / 100;
            ItemQuant = RealToCurr_Ex((ItemQuant * 1000), 2); ItemQuant = ItemQuant / 1000;

            string xItemPrice = FormatPrice(ItemPrice, 2);
            string xItemQuant = FormatPrice(ItemQuant, 3);
            // mSum is the line total, quantity × price, rounded through the ×100 step and
            // formatted with two decimals.
            string mSum = FormatPrice(RealToCurr_Ex((ItemQuant * ItemPrice * 100), 2) / 100, 2);

            // For a quantity other than 1, the name gets its own line and the next line carries
            // "quantity x price    total" plus the group letter. Both lines always take the
            // non-fiscal prefix, whatever Fiscal says. E.g. quantity 2 at 1.20 in group Б gives
            // "2.00 x 1.20    2.40Б" right-aligned.
            if (ItemQuant != 1)
            {
                AddTextRight(ItemName1, "", false);
                AddTextRight(ItemName2, xItemQuant + " x " + FormatPrice(xItemPrice, 2) + "    " + FormatPrice(mSum, 2) + DDSGr, false);
            }
            else
            {
                // Quantity 1 and a short name: the total shares the name's line only when name
                // length + 2 + total text stays under 34; otherwise name and total go on separate
                // lines.
                if (ItemName2 == String.Empty)
                {
                    string s = FormatPrice(mSum, 2) + DDSGr;
                    if ((ItemName1.Length + 2 + s.Length) < 34)
                        AddTextRight(ItemName1, FormatPrice(mSum, 2) + DDSGr, Fiscal);
                    else
                    {
                        AddTextRight(ItemName1, "", false);
                        AddTextRight(ItemName2, FormatPrice(mSum, 2) + DDSGr, Fiscal);
                    }
                }
                else
                {
                    if (ItemName1 != String.Empty)
                        AddTextRight(ItemName1, "", Fiscal);
                    AddTextRight(ItemName2, FormatPrice(mSum, 2) + DDSGr, Fiscal);
                }
            }

        }

        /// <summary>
        /// True sends a fiscal sale command through SellItem (zero-based groups), false writes
        /// fiscal-prefixed text through NonFiscalSellItem (one-based groups). The group number
        /// passed must therefore suit the current flag.
        /// </summary>
        public void MakeSell(string ItemName, int ItemDDSGroup, double ItemQuant, double ItemPrice)
        {
            if (DatecsFP1000RoundPrices)
                SellItem(ItemName, ItemDDSGroup, ItemQuant, ItemPrice);
            else
                NonFiscalSellItem(ItemName, ItemDDSGroup, ItemQuant, ItemPrice, true);
        }

        /// <summary>
        /// Call last: it writes the whole buffer once. Bluetooth mode relies on FFileName having
        /// been set, which the Execute methods do only in that mode.
        /// </summary>
        public void SendToFile()
        {
            if (DatecsFP1000PrintingMode == PrintMode.pmBluetooth)
                GlobalFunctions.SaveEncodedStringCollectionToFile(FSTRValues, FFileName);
            else
                Global.DataSource.srvsaveTextFileFiskal(FSTRValues.ToArray(), DatecsFP1000DirPath, "YSCashDatecsFP1000", ".inp");
        }

        /// <summary>
        /// Fills the static settings from the fiskalOptions section. Missing keys default to an
        /// empty directory, no duplicate, no non-fiscal print and mode value 1.
        /// </summary>
        public void LoadDatecsFP1000Data(string aIniFileName)
        {
            XmlIniClass ini = new XmlIniClass(aIniFileName);
            DatecsFP1000DirPath = ini.ReadString("fiskalOptions", "DatecsFP1000DirPath", "");
            DatecsFP1000PrintDuplicate = ini.ReadBool("fiskalOptions", "DatecsFP1000PrintDuplicate", false);
            DatecsFP1000PrintNonFiscal = ini.ReadBool("fiskalOptions", "DatecsFP1000PrintNonFiscal", false);
            DatecsFP1000PrintingMode = (PrintMode)ini.ReadInt("fiskalOptions", "DatecsFP1000PrintingMode", 1);
        }




        /// <summary>
        /// An AddPayType of 1, 2 or 3 prints that payment of AddPaySum first, then the cash part.
        /// With type 0, cash is the larger of PaySumNoResto and PayedSum; otherwise cash is
        /// PayedSum minus AddPaySum. Example: PayedSum 50 with a type-1 payment of 20 gives a
        /// type-1 total of 20, then cash 30.
        /// </summary>
        public static void FinishFiscalBon(DatecsFP1000Class DatecsFP1000, double PayedSum, TExtraKasaData ExtraData)
        {
            if (ExtraData.AddPayType == 1)
                DatecsFP1000.PrintTotal(1, ExtraData.AddPaySum);

            else
                if (ExtraData.AddPayType == 2)
                    DatecsFP1000.PrintTotal(2, ExtraData.AddPaySum);
                else
                    if (ExtraData.AddPayType == 3)
                        DatecsFP1000.PrintTotal(3, ExtraData.AddPaySum);

            if (ExtraData.AddPayType == 0)
            {
                if (ExtraData.PaySumNoResto >= PayedSum)
                    DatecsFP1000.PrintTotal(0, ExtraData.PaySumNoResto);
                else
                    DatecsFP1000.PrintTotal(0, PayedSum);
            }
            else
                DatecsFP1000.PrintTotal(0, PayedSum - ExtraData.AddPaySum);

        }

        /// <summary>
        /// Same payment split as FinishFiscalBon but written as text, after a separator line and a
        /// right-aligned grand total.
        /// </summary>
        public static void FinishNonFiscalBon(DatecsFP1000Class DatecsFP1000, double PayedSum, double AllSum, TExtraKasaData ExtraData)
        {
            DatecsFP1000.PrintNonFiscalText("------------------------------------------------");
            DatecsFP1000.AddTextRight("ОБЩА СУМА", DatecsFP1000.FormatPrice(AllSum, 2), false);
            if (ExtraData.AddPayType == 1)
                DatecsFP1000.PrintNonFiscalTotal(1, ExtraData.AddPaySum);
            else
                if (ExtraData.AddPayType == 2)
                    DatecsFP1000.PrintNonFiscalTotal(2, ExtraData.AddPaySum);
                else
                    if (ExtraData.AddPayType == 3)
                        DatecsFP1000.PrintNonFiscalTotal(3, ExtraData.AddPaySum);

            if (ExtraData.AddPayType == 0)
            {
                if (ExtraData.PaySumNoResto >= PayedSum)
                    DatecsFP1000.PrintNonFiscalTotal(0, ExtraData.PaySumNoResto);
                else
                    DatecsFP1000.PrintNonFiscalTotal(0, PayedSum);
            }
            else
                DatecsFP1000.PrintNonFiscalTotal(0, PayedSum - ExtraData.AddPaySum);
        }

        //NonFiscalPrinting
        public static bool ExecuteDatecsFP1000NonFiscalPrint(TStockList aList, TExtraKasaData ExtraData, string OptionsPath, Global dModule)
        {
            // Each run builds its own instance and reloads the options, which also refreshes the
            // static settings.
            DatecsFP1000Class DatecsFP1000 = new DatecsFP1000Class();
            DatecsFP1000.dataModule = dModule;
            DatecsFP1000.LoadDatecsFP1000Data(OptionsPath + @"\options.xml");
            if (DatecsFP1000PrintingMode == PrintMode.pmBluetooth)
                DatecsFP1000.FFileName = GlobalFunctions.GetNextFreeFileName(FullDatecsFP1000FileName);

            bool IsZeroPrint = false;
            double sumA = 0.00;
            double sumB = 0.00;
            double sumV = 0.00;
            int j;

            // Totals quantity × Sum per VAT group, accepting Latin and Cyrillic letters; any other
            // code counts toward group B.
            for (j = 0; j < aList.Count; j++)
            {
                switch (aList[j].DDSGroupID)
                {
                    case 'A':
                    case 'А':
                        sumA = sumA + aList[j].Quantity * aList[j].Sum;
                        break;
                    case 'B':
                    case 'Б':
                    default:
                        sumB = sumB + aList[j].Quantity * aList[j].Sum;
                        break;
                    case 'C':
                    case 'В':
                        sumV = sumV + aList[j].Quantity * aList[j].Sum;
                        break;
                }
                IsZeroPrint = (aList[j].Quantity * aList[j].Sum) < 0.000001;
            }

            // A negative group total ends the run before any line is queued, so nothing is written
            // and false is returned.
            if ((sumA < 0.00) | (sumB < 0.00) | (sumV < 0.00))
            {
                return false;
            }

            DatecsFP1000.OpenNonFiscalReceipt();
            DatecsFP1000.PrintNonFiscalText("00001" + " " + ExtraData.UserName);

            // Letters map to NonFiscalSellItem's one-based numbers; passing Fiscal false gives
            // every item line the non-fiscal prefix.
            for (j = 0; j < aList.Count; j++)
            {
                int DDGroup = 1;
                switch (aList[j].DDSGroupID)
                {
                    case 'A':
                    case 'А': DDGroup = 1; break;
                    case 'B':
                    case 'Б': DDGroup = 2; break;
                    case 'C':
                    case 'В': DDGroup = 3; break;
                }
                DatecsFP1000.NonFiscalSellItem(aList[j].StkName, DDGroup, aList[j].Quantity, aList[j].Sum, false);
            }
            double AllSum = sumA + sumB + sumV;
            AllSum = RealToCurr_Ex((AllSum * 100), 2); AllSum = AllSum / 100;
            // The paid amount passed on is PaySum less Predplateno.
            FinishNonFiscalBon(DatecsFP1000, ExtraData.PaySum - ExtraData.Predplateno, AllSum, ExtraData);

            // A change line appears only when Resto is non-zero.
            if (ExtraData.Resto != 0)
                DatecsFP1000.AddTextRight("РЕСТО", DatecsFP1000.FormatPrice(ExtraData.Resto, 2), false);
            DatecsFP1000.DoNonFiscalClosure();


            // Runs after the closure, so each copy repeats the whole receipt, closure included.
            DatecsFP1000.PrintNonFiscalDuplicate(ExtraData.NonFiscalCopiesCount);

            DatecsFP1000.SendToFile();
            return true;
        }

        /// <summary>
        /// Options are loaded here only to read DatecsFP1000PrintNonFiscal; the routine chosen
        /// builds and loads its own instance. Returns false when no fiscal print is requested and
        /// non-fiscal printing is off.
        /// </summary>
        public static bool ExecuteDatecsFP1000Print(TStockList aList, TExtraKasaData ExtraData, string OptionsPath, Global dModule)
        {
            DatecsFP1000Class DatecsFP1000 = new DatecsFP1000Class();
            DatecsFP1000.dataModule = dModule;
            DatecsFP1000.LoadDatecsFP1000Data(OptionsPath + @"\options.xml");

            if (ExtraData.FiscalPrint)
                return ExecuteDatecsFP1000FiscalPrint(aList, ExtraData, OptionsPath, dModule);
            else
                if (DatecsFP1000PrintNonFiscal)
                    return ExecuteDatecsFP1000NonFiscalPrint(aList, ExtraData, OptionsPath, dModule);
                else
                    return false;
        }


        public static bool ExecuteDatecsFP1000FiscalPrint(TStockList aList, TExtraKasaData ExtraData, string OptionsPath, Global dModule)
        {

            DatecsFP1000Class DatecsFP1000 = new DatecsFP1000Class();
            DatecsFP1000.dataModule = dModule;
            DatecsFP1000.LoadDatecsFP1000Data(OptionsPath + @"\options.xml");
            if (DatecsFP1000PrintingMode == PrintMode.pmBluetooth)
                DatecsFP1000.FFileName = GlobalFunctions.GetNextFreeFileName(FullDatecsFP1000FileName);

            bool IsZeroPrint = false;
            double sumA = 0.00;
            double sumB = 0.00;
            double sumV = 0.00;
            int j;

            for (j = 0; j < aList.Count; j++)
            {
                switch (aList[j].DDSGroupID)
                {
                    case 'A':
                    case 'А': 
                        sumA = sumA + aList[j].Quantity * aList[j].Sum;
                        break;
                    case 'B':
                    case 'Б':
                    default:
                        sumB = sumB + aList[j].Quantity * aList[j].Sum;
                        break;
                    case 'C':
                    case 'В':
                        sumV = sumV + aList[j].Quantity * aList[j].Sum;
                        break;
                }
                // Latches true once any line's quantity × Sum is below 0.000001, that is, zero or
                // negative.
                IsZeroPrint = IsZeroPrint || ((aList[j].Quantity * aList[j].Sum) < 0.000001);
            }

            if ((sumA < 0.00) | (sumB < 0.00) | (sumV < 0.00))
            {
                return false;
            }

            // Zero or negative lines switch the receipt to group totals: RoundPrices becomes
            // false, so MakeSell writes text lines instead of sale commands.
            DatecsFP1000RoundPrices = !IsZeroPrint;
            DatecsFP1000.SetOperator(1, 1, ExtraData.UserName);
            DatecsFP1000.OpenFiscalReceipt();

            // Example: lines of 10 × 2.00 and 1 × −5.00 in group A pass the negative check (sumA
            // 15) but set IsZeroPrint. The receipt then shows a group total of 15.00 and one
            // fiscal sale of 15 in place of the two items.
            if (IsZeroPrint)
            {
                if (sumA > 0.00001) DatecsFP1000.MakeSell("Обща сума в група А", 1, 1, sumA);
                if (sumB > 0.00001) DatecsFP1000.MakeSell("Обща сума в група Б", 2, 1, sumB);
                if (sumV > 0.00001) DatecsFP1000.MakeSell("Обща сума в група В", 3, 1, sumV);

                // Totals were written as text lines, so each non-zero group total is sold here as a
                // single fiscal sale.
                if (!DatecsFP1000RoundPrices)
                {
                    if (sumA != 0.00) DatecsFP1000.SellItem("Тотал ДДС Група А", 0, 1.00, sumA);
                    if (sumB != 0.00) DatecsFP1000.SellItem("Тотал ДДС Група Б", 1, 1.00, sumB);
                    if (sumV != 0.00) DatecsFP1000.SellItem("Тотал ДДС Група В", 2, 1.00, sumV);

                }

                // This branch settles with CashSum; the item branch below uses PaySum.
                FinishFiscalBon(DatecsFP1000, ExtraData.CashSum, ExtraData);
            }
            else
            {

                // Letters map to SellItem's zero-based numbers; an unknown code keeps 1 (Б), the
                // same bucket it went into for the totals above.
                for (j = 0; j < aList.Count; j++)
                {
                    int DDGroup = 1;
                    switch (aList[j].DDSGroupID)
                    {
                        case 'A':
                        case 'А':
                            DDGroup = 0;
                            break;
                        case 'B':
                        case 'Б':
                            DDGroup = 1;
                            break;
                        case 'C':
                        case 'В':
                            DDGroup = 2;
                            break;
                    }
                    DatecsFP1000.MakeSell(aList[j].StkName, DDGroup, aList[j].Quantity, aList[j].Sum);
                }

                FinishFiscalBon(DatecsFP1000, ExtraData.PaySum, ExtraData);
            }


            // Any duplicate is queued after the closure.
            DatecsFP1000.DoFiscalClosure();
            if (DatecsFP1000PrintDuplicate)
                DatecsFP1000.PrintDuplicate();

            DatecsFP1000.SendToFile();
            return true;
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using Button;
using System.Windows.Forms;
using ysutils;

namespace LanlaTra
{
  /// <summary>
  /// Collects command lines for the register in FSTRValues, one string per line. Nothing reaches
  /// the register until SendToFile writes the whole list.
  /// </summary>
  public class ISL3811
  {
    public static bool ISL3811RoundPrices = false;
    public static bool ISL3811PrintDuplicate = false;
    public static bool ISL3811PrintNonFiscal = false;
    public static string ISL3811DirPath = string.Empty;
    public static PrintMode ISL3811PrintingMode;

    private Global dataModule;

    public static short ISL3811_ID
    {
      get
      {
        return 7;
      }
    }

    public static string ISL3811BonFileName
    {
      get
      {
        return "YSCashfile.inp";
      }
    }

    // Name of file for export in ISL3811 for BonVision cash-register
    public static string FullISL3811FileName
    {
      get
      {
        // A backslash is added only when a directory is set and does not already end in one. With
        // no directory, the bare file name is returned.
        string SlashSymb = string.Empty;
        if (ISL3811DirPath != string.Empty)
          if (ISL3811DirPath[ISL3811DirPath.Length - 1].ToString() != "\\")
            SlashSymb = "\\";
        return ISL3811DirPath + SlashSymb + ISL3811BonFileName;
      }
    }

    String FFileName;
    List<string> FSTRValues;
    
    
    public ISL3811(string FileName)
    {
      FSTRValues = new List<string>();
    }

    public ISL3811(): this(FullISL3811FileName)
    {
    }

    /// <summary>
    /// Rounds through decimal so that K digits after the point are kept exactly. Decimal.Round uses
    /// banker's rounding, so 2.345 with K=2 gives 2.34.
    /// </summary>
    public static double RealToCurr_Ex(double Value, Int32 K)
    {
          return Convert.ToDouble(Decimal.Round(Convert.ToDecimal(Value), K));
    }
    /// <summary>
    /// добавя текст в създадената fiscfile
    /// </summary>
    /// 
    public void AddTextRight(string Source, string AddText, Boolean Fiscal)
    {
      string tmpS;
      string PrefixCom = "81";

      while (Source.Length > 31)
      {
        tmpS = Source.Substring(0, 31);
        Source = Source.Substring(31, Source.Length - 31);
        FSTRValues.Add(PrefixCom + tmpS);
      }
      if (Source.Length + AddText.Length > 31)
      {
        FSTRValues.Add(PrefixCom + Source);
        Source = string.Empty;
      }
      while (Source.Length + AddText.Length < 31)
        Source = Source + " ";
      FSTRValues.Add(PrefixCom + Source + AddText);
    }

    public string FormatPrice(double Price, byte SignsAfterSeparator)
    {
      Price = RealToCurr_Ex(Price, SignsAfterSeparator);
      // The format keeps SignsAfterSeparator decimals and can give a comma under some cultures. The
      // register expects a point, so the comma is replaced.
      string tmpRes = Price.ToString("0." + new string('0', SignsAfterSeparator));
      tmpRes = tmpRes.Replace(',', '.');
      tmpRes = FormatPrice(tmpRes, SignsAfterSeparator);
      return tmpRes;
    }

    /// <summary>
    /// сложи последни 3 символа за разделителя "." в текст
    /// </summary>
    /// <param name="Price"></param>
    /// <returns></returns>
    public string FormatPrice(string Price, byte SignsAfterSeparator)
    {
      if (Price.IndexOf(".") < 0)
      {
        Price = Price + ".";
        for (Int32 i = 0; i < SignsAfterSeparator; i++)
          Price = Price + '0';
      }
      else
        while (Price.IndexOf(".") > (Price.Length - SignsAfterSeparator))
          Price = Price + '0';
      return Price;
    }

    /// <summary>
    /// поставя оператора
    /// </summary>
    /// <param name="OperatorName">Име на оператор</param>
    /// <param name="OperatorCode">Нов код оператор</param>
    public void SetOperator(string OperatorName, int OperatorCode)
    {
      // Operator line: "75", the name padded to 12 characters, then a two-digit code. A code
      // outside 1..10 falls back to 1, so ("Ivan", 3) gives "75Ivan        03". A name longer than
      // 12 characters is not cut.
      string tmpS = "75";

      while (OperatorName.Length < 12)
        OperatorName = OperatorName + " ";

      if ((OperatorCode > 10) | (OperatorCode < 1))
        OperatorCode = 1;

      tmpS = tmpS + OperatorName + OperatorCode.ToString("D2");

      FSTRValues.Add(tmpS);
    }

    /// <summary>
    /// Отпечатване на X-репорт
    /// </summary>
    public void MakeXReport()
    {
      FSTRValues.Add("511");
    }

    /// <summary>
    /// Отпечатване на Z-репорт
    /// </summary>
    public void MakeZReport()
    {
      FSTRValues.Add("510");
    }
    
    /// <summary>
    /// Отпечатване на ЕКЛ на ПРК
    /// </summary>
    public void PrintEKL()
    {
      FSTRValues.Add("57");
    }

    /// <summary>
    /// Отпечатване на SHORT-репорт
    /// </summary>
    public void MakeShortDateTimeReport(DateTime StartDate, DateTime EndDate)
    {
      // Both report lines take dates as ddMMyy, start date then end date. Only the command prefix
      // differs between the short and extended reports.
      FSTRValues.Add("5511" + StartDate.ToString("ddMMyy") + EndDate.ToString("ddMMyy"));
    }

    /// <summary>
    /// Отпечатване на EXT-репорт
    /// </summary>
    public void MakeExtDateTimeReport(DateTime StartDate, DateTime EndDate)
    {
      FSTRValues.Add("5501" + StartDate.ToString("ddMMyy") + EndDate.ToString("ddMMyy"));
    }

    /// <summary>
    /// Поставя нова дата и час
    /// </summary>
    /// <param name="NewDateTime">Нова дата и час</param>
    public void SetDateTime(DateTime NewDateTime)
    {
      // Date and time go into one 12-digit block as ddMMyyyyHHmm.
      FSTRValues.Add("73" + NewDateTime.ToString("ddMMyyyyHHmm"));
    }

    /// <summary>
    /// Внос/Износ на сума в каса
    /// </summary>
    /// <param name="OpNumber">Код на оператора</param>
    /// <param name="OpPass">Парола на оператора</param>
    /// <param name="Money">Сума за внос/износ</param>
    /// <param name="PayType">Форма на плащане</param>
    public void ISL3811MoneyInput_Output(int OpNumber, string OpPass, double Money, int PayType)
    {
      //Reserved for future use
    }

    /// <summary>
    /// Състояване на плащанията на прикл. бона
    /// </summary>
    /// <param name="aPayType">Форма на плащане</param>
    public void PrintTotal(int aPayType, double Amount)
    {
      // Payment types outside 0..3 fall back to 0.
      if ((aPayType > 3) | (aPayType < 0))
        aPayType = 0;
      Amount = RealToCurr_Ex(Amount, 2);
      
      // The amount is sent in hundredths and zero-padded to 12 digits. Cash of 12.5 gives "490" +
      // "000000001250".
      string TmpSumStr = (Amount * 100).ToString();
      while (TmpSumStr.Length < 12)
        TmpSumStr = '0' + TmpSumStr;

      string BonISL3811Text = "49" + aPayType.ToString() + TmpSumStr;

      FSTRValues.Add(BonISL3811Text);
    }

    /// <summary>
    /// Състояване на плащанията на неприкл. бона
    /// </summary>
    /// <param name="aPayType">Форма на плащане</param>
    /// <param name="Amount">Сума</param>
    public void PrintNonFiscalTotal(int aPayType, double Amount)
    {
      // Unknown payment types print under the default cash label.
      string FormOfPayStr = "В БРОЙ";
      switch (aPayType)
      {
        case 0:
          FormOfPayStr = "В БРОЙ"; break;
        case 1:
          FormOfPayStr = "КРЕД.КАРТА"; break;
        case 2:
          FormOfPayStr = "ДЕБ. КАРТА"; break;
        case 3:
          FormOfPayStr = "ВАУЧЕР/ЧЕК"; break;
      }

      AddTextRight(FormOfPayStr, FormatPrice(Amount, 2), false);
    }
    
    /// <summary>
    /// Извършва приключване на бона
    /// </summary>
    public void DoFiscalClosure(int aPayType)
    {
      // The closing line is "49", the payment type, then "0". Types outside 0..3 become 0.
      if ((aPayType > 3) | (aPayType < 0))
        aPayType = 0;
      FSTRValues.Add("49" + aPayType.ToString() + "0");
    }

    /// <summary>
    /// Извършва приключване на бона
    /// </summary>
    public void DoNonFiscalClosure()
    {
      FSTRValues.Add("4900");
    }

    public void PrintNonFiscalText(string ItemName)
    {
      //33 Кирилски букви
      //31 Латински букви
      //Бонът е с шрифт 25 символа на ред
      //Нямат никакво значение дължините на артикулите

      if (ItemName.Length > 31)
        ItemName = ItemName.Substring(0, 31);
      else
        while (ItemName.Length < 31) ItemName = ItemName + ' ';
      string SellString = "81" + ItemName;

      FSTRValues.Add(SellString);
    }

    public void SellItem(string ItemName, Int32 ItemGroup, Int32 ItemDDSGroup, double ItemQuant, double ItemPrice)
    {
      //33 Кирилски букви
      //31 Латински букви
      //Бонът е с шрифт 25 символа на ред
      //Нямат никакво значение дължините на артикулите

      if (ItemName.Length > 12)
        ItemName = ItemName.Substring(0, 12);
      else
        while (ItemName.Length < 12) ItemName = ItemName + ' ';

      if (ItemQuant > 99999.999)
        ItemQuant = 99999.999;

      if (ItemPrice > 999999.99)
        ItemPrice = 999999.99;

      if ((ItemDDSGroup < 1) || (ItemDDSGroup > 3))
        ItemDDSGroup = 1;

      if ((ItemGroup < 1) || (ItemGroup > 5))
        ItemGroup = 1;

      ItemPrice = RealToCurr_Ex(ItemPrice, 2);
      ItemQuant = RealToCurr_Ex(ItemQuant, 3);

      string SellString = (ItemPrice*100).ToString();
      string NUM = (ItemQuant*1000).ToString();
      int NUMlen = SellString.Length;
      for (int i=0 ; i<(8-NUMlen) ; i++) 
        SellString = '0' + SellString;
      NUMlen = NUM.Length;
      for (int i=0 ; i<(8-NUMlen) ; i++) 
        NUM = '0' + NUM;  //Добавя необходимий брой нули в къзщето за количество

      FSTRValues.Add("41" + ItemGroup.ToString() + ItemDDSGroup.ToString() + NUM + SellString + ItemName);
    }

    public void NonFiscalSellItem(string ItemName, Int32 ItemGroup, Int32 ItemDDSGroup, double ItemQuant,
      double ItemPrice, bool  Fiscal)
    {
      //Processing article name
      //Бонът е с шрифт 25 символа на ред
      string Item1Name; //Първи ред от името на артикула
      string Item2Name; //Втори ред от името на артикула
      // The name is split at 23 characters. The second part keeps the whole remainder, however
      // long it is. AddTextRight wraps anything longer than 31 characters.
      if (ItemName.Length <= 23)
      {
        Item1Name = ItemName;
        Item2Name = "";
      }
      else
      {//Разбиване на артикулите на два реда
        Item1Name = ItemName.Substring(0, 23);
        if (ItemName.Substring(23, ItemName.Length - Item1Name.Length).Length > 23)
          Item2Name = ItemName.Substring(23, ItemName.Length - Item1Name.Length);
        else
          Item2Name = ItemName.Substring(23, ItemName.Length - 23);
      }

      //Ако колтичеството е 1 или работим с дробни бр.
      //На втория ред в скоби ще се изписва името на ДДС-групата,
      //а в противен случай в скоби ще се изписва количеството и
      //цената му
      string DDSGr;
      // This maps the VAT group to the letter printed after the amount. Groups 2 and 5..8, and any
      // unknown group, print as Б.
      switch (ItemDDSGroup)
      {
        case 1:
          DDSGr = " А"; break;
        case 2:
        case 5:
        case 6:
        case 7:
        case 8:
          DDSGr = " Б"; break;
        case 3:
          DDSGr = " В"; break;
        case 4:
          DDSGr = " Г"; break;
        default:
          DDSGr = " Б"; break;
      }

      //Стойности, използвани за отпечатване на нефискални бонове
      ItemPrice = RealToCurr_Ex(ItemPrice * 100, 2);
      ItemPrice = ItemPrice / 100;
      ItemQuant = RealToCurr_Ex(ItemQuant * 1000, 2);
      ItemQuant = ItemQuant / 1000;
      string vStrItemPrice = FormatPrice(ItemPrice, 2);//Цената на 1 артикул в текстова форма
      string vStrItemQuant = FormatPrice(ItemQuant, 3); //Количеството на  артикул в текстова форма
      string vStrItemSum = FormatPrice(RealToCurr_Ex(ItemQuant * ItemPrice * 100, 2) / 100, 2); //Сумата за броя количество
      // на този артикул в текстова форма
      bool MoreThanOne = ItemQuant != 1; //true ако има количество с повече от 1 бр.
      // For any quantity other than 1, the name goes on its own line. The next line shows
      // "quantity x price    sum" with the VAT letter.
      if (MoreThanOne)
      {
        AddTextRight(Item1Name, string.Empty, Fiscal);
        AddTextRight(Item2Name, vStrItemQuant + " x " + FormatPrice(vStrItemPrice, 2) + "    " +
          FormatPrice(vStrItemSum, 2) + DDSGr, false);
      }
      else
      {
        if (Item2Name == string.Empty)
        {
          string TmpS = FormatPrice(vStrItemSum, 2) + DDSGr;
          // For a single item with a short name, the sum goes on the same line as the name.
          // Otherwise the sum moves to a line of its own.
          if ((Item1Name.Length + 2 + TmpS.Length) < 31)
            AddTextRight(Item1Name, FormatPrice(vStrItemSum, 2) + DDSGr, Fiscal);
          else
          {
            AddTextRight(Item1Name, string.Empty, Fiscal);
            AddTextRight(Item2Name, FormatPrice(vStrItemSum, 2) + DDSGr, Fiscal);
          }
        }
        else
        {
          if (Item1Name != string.Empty)
            AddTextRight(Item1Name, string.Empty, Fiscal);
          AddTextRight(Item2Name, FormatPrice(vStrItemSum, 2) + DDSGr, Fiscal);
        }
      }
    }

    /// <summary>
    /// Направи фискална продажба в ТРЗ на ПРК
    /// </summary>		
    /// <param name="ItemName">Име на стоката</param>
    /// <param name="ItemGroup">Група на стоката</param>
    /// <param name="ItemDDSGroup">Група ДДС на стоката</param>
    /// <param name="ItemQuant">Количество от стоката</param>
    /// <param name="ItemPrice">Единична цена</param>
    public void MakeSell(string ItemName, Int32 ItemGroup, Int32 ItemDDSGroup, double ItemQuant,
      double ItemPrice)
    {
      // When rounding is off, the sale goes out as 81 text lines rather than a 41 sale line.
      if (ISL3811RoundPrices)
        SellItem(ItemName, ItemGroup, ItemDDSGroup, ItemQuant, ItemPrice);
      else
        NonFiscalSellItem(ItemName, ItemGroup, ItemDDSGroup, ItemQuant, ItemPrice, true); 
    }

    public void SendToFile()
    {
      // Bluetooth mode writes to FFileName, which the Execute methods set beforehand. Every other
      // mode hands the lines to the server under YSCashfile.inp in ISL3811DirPath.
      if (ISL3811PrintingMode == PrintMode.pmBluetooth)//3 vers
        GlobalFunctions.SaveEncodedStringCollectionToFile(FSTRValues, FFileName);
      else
        Global.DataSource.srvsaveTextFileFiskal(FSTRValues.ToArray(),
          ISL3811DirPath, "YSCashfile", ".inp");
    }
    /// <summary>
    /// Зарежда настройките на ISL3811
    /// </summary>
		
    public void LoadISL3811Data(string aIniFileName)
    {
      const string SectionName = "fiskalOptions";

      //Зареждане на данните за ISL3811
      XmlIniClass ini = new XmlIniClass(aIniFileName);
      // If the options file has no entries, these defaults apply: an empty directory, both flags
      // off, and printing mode 1.
      ISL3811DirPath = ini.ReadString(SectionName, "ISL3811DirPath", "");
      ISL3811PrintDuplicate = ini.ReadBool(SectionName, "ISL3811PrintDuplicate", false);
      ISL3811PrintNonFiscal = ini.ReadBool(SectionName, "ISL3811PrintNonFiscal", false);
      ISL3811PrintingMode = (PrintMode)ini.ReadInt(SectionName, "ISL3811PrintingMode", 1);
    }


    /// <summary>
    /// Затваря фискален бон
    /// </summary>
    /// <param name="PrinterISL3811">инстанция на клас ISL3811</param>
    /// <param name="PayedSum">Сума за плащане</param>
    /// <param name="ExtraData">Допълни в за начин на плащани</param>
    public static void FinishFiscalBon(ISL3811 PrinterISL3811, double PayedSum, TExtraKasaData ExtraData)
    {
      //Плащания: разлика между аванс плащане и дебитна, кредитна карта или ваучер

      if (ExtraData.AddPayType == 1)
        PrinterISL3811.PrintTotal(1, ExtraData.AddPaySum);
      else if (ExtraData.AddPayType == 2)
        PrinterISL3811.PrintTotal(2, ExtraData.AddPaySum);
      else if (ExtraData.AddPayType == 3)
        PrinterISL3811.PrintTotal(3, ExtraData.AddPaySum);

      // Any card or voucher part of the payment is sent first. Cash covers the rest. When the
      // advance was paid in cash, the larger of PaySumNoResto and PayedSum is sent.
      if (ExtraData.AddPayType == 0)
      {//Ако авансовото плащане е от вид в брой
        if (ExtraData.PaySumNoResto >= PayedSum)
          PrinterISL3811.PrintTotal(0, ExtraData.PaySumNoResto);
        else
          PrinterISL3811.PrintTotal(0, PayedSum);
      }
      else
        PrinterISL3811.PrintTotal(0, PayedSum - ExtraData.AddPaySum);
    }


    /// <summary>
    /// Затваря не фискален бон
    /// </summary>
    /// <param name="PrinterISL3811">инстанция на клас ISL3811</param>
    /// <param name="PayedSum">Сума за плащане</param>
    /// <param name="ExtraData">Допълни в за начин на плащани</param>
    public static void FinishNonFiscalBon(ISL3811 PrinterISL3811, double PayedSum, double AllSum,
      TExtraKasaData ExtraData)
    {
      //Плащания: разлика между аванс плащане и дебитна, кредитна карта или ваучер
      PrinterISL3811.PrintNonFiscalText("ОБЩА СУМА");
      // An empty Source puts the total alone, right-aligned, on the line after the label.
      PrinterISL3811.AddTextRight("", 
        PrinterISL3811.FormatPrice(AllSum, 2), false);
      
      if (ExtraData.AddPayType == 1)
        PrinterISL3811.PrintNonFiscalTotal(1, ExtraData.AddPaySum);
      else if (ExtraData.AddPayType == 2)
        PrinterISL3811.PrintNonFiscalTotal(2, ExtraData.AddPaySum);
      else if (ExtraData.AddPayType == 3)
        PrinterISL3811.PrintNonFiscalTotal(3, ExtraData.AddPaySum);

      if (ExtraData.AddPayType == 0)
      {//Ако авансовото плащане е от вид в брой
        if (ExtraData.PaySumNoResto >= PayedSum)
          PrinterISL3811.PrintNonFiscalTotal(0, ExtraData.PaySumNoResto);
        else
          PrinterISL3811.PrintNonFiscalTotal(0, PayedSum);
      }
      else
        PrinterISL3811.PrintNonFiscalTotal(0, PayedSum - ExtraData.AddPaySum);
    }

    public static bool ExecuteISL3811NonFiscalPrint(TStockList aList, TExtraKasaData ExtraData,
      String OptionsPath, Global dModule)
    {
      ISL3811 PrinterISL3811 = new ISL3811();
      PrinterISL3811.dataModule = dModule; //3 vers
      PrinterISL3811.LoadISL3811Data(OptionsPath + @"\options.xml");
      
      // In Bluetooth mode, each receipt gets the next free file name, so earlier files are not
      // overwritten.
      if (ISL3811PrintingMode == PrintMode.pmBluetooth)//3 vers
        PrinterISL3811.FFileName = GlobalFunctions.GetNextFreeFileName(FullISL3811FileName);
      //------------------------



      //Продажба можем да направим само на касова бележка, която е гривенна и не е
      //последна авансова бележка. Ако сумата на всяка от групите не е положително число
      //или ако бона е гривнен, зате тр. нефискален бон
      bool IsLastAvansNote = false;
      double SumOfGrA = 0;
      double SumOfGrB = 0;
      double SumOfGrC = 0;
      // VAT groups are matched by both Latin and Cyrillic letters. Any other letter is counted in
      // group B. Each group total is the sum of Quantity * Sum over its items.
      for (Int32 i = 0; i < aList.Count; i++)
      {
        switch (aList[i].DDSGroupID)
        {
          case 'A':
          case 'А':
            SumOfGrA = SumOfGrA + aList[i].Quantity * aList[i].Sum;
            break;
          case 'B':
          case 'Б':
          default:
            SumOfGrB = SumOfGrB + aList[i].Quantity * aList[i].Sum;
            break;
          case 'C':
          case 'В':
            SumOfGrC = SumOfGrC + aList[i].Quantity * aList[i].Sum; break;
        }
        // This is reassigned on every pass, so after the loop it reflects only the last item.
        IsLastAvansNote = aList[i].Quantity * aList[i].Sum < 0.000001;
      }

      // If any group total is negative, the method returns false before any line is added, and no
      // file is written.
      if ((SumOfGrA < 0) | (SumOfGrB < 0) | (SumOfGrC < 0))
        return false;

      PrinterISL3811.SetOperator(ExtraData.UserName, 1);

      Int32 DDSGr;
      for (Int32 i = 0; i < aList.Count; i++)
      {
        DDSGr = 1;
        switch (aList[i].DDSGroupID)
        {
          case 'A':
          case 'А':
            DDSGr = 1;
            break;
          case 'B':
          case 'Б':
            DDSGr = 2;
            break;
          case 'C':
          case 'В':
            DDSGr = 3;
            break;
        }
        // Non-fiscal items always use VAT groups 1..3. Unmatched letters print as 1 (А), even
        // though they were counted in group B above.
        PrinterISL3811.NonFiscalSellItem(aList[i].StkName, 0, DDSGr,
          aList[i].Quantity, aList[i].Sum, false);
      }

      double Sum = SumOfGrA + SumOfGrB + SumOfGrC;
      // Rounds the total to cents for the ОБЩА СУМА line.
      Sum = RealToCurr_Ex(Sum * 100, 2);  //Направи го 2 субзнака точност
      Sum = Sum / 100;
      
      // Payment lines use PaySum minus the amount already prepaid.
      FinishNonFiscalBon(PrinterISL3811, ExtraData.PaySum - ExtraData.Predplateno, Sum,
        ExtraData);
      if (ExtraData.Resto != 0)
        PrinterISL3811.AddTextRight("РЕСТО", PrinterISL3811.FormatPrice(ExtraData.Resto, 2), false);
      PrinterISL3811.DoNonFiscalClosure();
      PrinterISL3811.SendToFile();
      
      return true;
    }

    public static bool ExecuteISL3811Print(TStockList aList, TExtraKasaData ExtraData,
      String OptionsPath, Global dModule)
    {
      ISL3811 PrinterISL3811 = new ISL3811();
      PrinterISL3811.dataModule = dModule;
      PrinterISL3811.LoadISL3811Data(OptionsPath + @"\options.xml");

      // The instance built here only loads the settings. Each branch builds its own instance and
      // writes its own file.
      if (ExtraData.FiscalPrint)
        return ExecuteISL3811FiscalPrint(aList, ExtraData, OptionsPath, dModule);
      else
      {
        if (ISL3811PrintNonFiscal)
          return ExecuteISL3811NonFiscalPrint(aList, ExtraData, OptionsPath, dModule);
        else
          return false;
      }
    }

    public static bool ExecuteISL3811FiscalPrint(TStockList aList, TExtraKasaData ExtraData,
      String OptionsPath, Global dModule)
    {
      ISL3811 PrinterISL3811 = new ISL3811();
      PrinterISL3811.dataModule = dModule;
      PrinterISL3811.LoadISL3811Data(OptionsPath + @"\options.xml");
      if (ISL3811PrintingMode == PrintMode.pmBluetooth)//3 vers
        PrinterISL3811.FFileName = GlobalFunctions.GetNextFreeFileName(
          FullISL3811FileName);
      //------------------------

      bool IsLastAvansNote = false;
      double SumOfGrA = 0;
      double SumOfGrB = 0;
      double SumOfGrC = 0;
      for (Int32 i = 0; i < aList.Count; i++)
      {
        switch (aList[i].DDSGroupID)
        {
          case 'A':
          case 'А':
            SumOfGrA = SumOfGrA + aList[i].Quantity * aList[i].Sum; break;
          case 'B':
          case 'Б':
          default:
            SumOfGrB = SumOfGrB + aList[i].Quantity * aList[i].Sum; break;
          case 'C':
          case 'В':
            SumOfGrC = SumOfGrC + aList[i].Quantity * aList[i].Sum; break;
        }
        IsLastAvansNote = aList[i].Quantity * aList[i].Sum < 0.000001;
      }

      if ((SumOfGrA < 0) | (SumOfGrB < 0) | (SumOfGrC < 0))
        return false;
      
      // The flag is cleared before any sale. Because of this, MakeSell always produces text lines,
      // and the group total lines below are always produced.
      ISL3811.ISL3811RoundPrices = false;
      PrinterISL3811.SetOperator(ExtraData.UserName, 1);
      // When the last item's value is under 0.000001, only one 41 sale line per group with a
      // positive sum is sent. Payment then uses CashSum instead of PaySum.
      if (IsLastAvansNote)
      {
        if (SumOfGrA > 0.00001)
          PrinterISL3811.SellItem("Обща сума в група А", 0, 1, 1, SumOfGrA);
        if (SumOfGrB > 0.00001)
          PrinterISL3811.SellItem("Обща сума в група Б", 0, 2, 1, SumOfGrB);
        if (SumOfGrC > 0.00001)
          PrinterISL3811.SellItem("Обща сума в група В", 0, 3, 1, SumOfGrC);

        FinishFiscalBon(PrinterISL3811, ExtraData.CashSum, ExtraData);
      }
      else
      {
        Int32 DDSGr;
        for (Int32 i = 0; i < aList.Count; i++)
        {
          DDSGr = 1;
          switch (aList[i].DDSGroupID)
          {
            case 'A':
            case 'А':
              DDSGr = 1;
              break;
            case 'B':
            case 'Б':
              DDSGr = 2;
              break;
            case 'C':
            case 'В':
              DDSGr = 3;
              break;
          }
          PrinterISL3811.MakeSell(aList[i].StkName, 0, DDSGr, aList[i].Quantity,
            aList[i].Sum);
        }
        
        #region 3 vers
        if (!ISL3811RoundPrices)
        {
          // These are the 41 sale lines the register registers. The item lines above serve only as
          // printed text.
          if (SumOfGrA != 0)
            PrinterISL3811.SellItem("Тотал ДДС Група А", 0, 1, 1, SumOfGrA);
          if (SumOfGrB != 0)
            PrinterISL3811.SellItem("Тотал ДДС Група Б", 0, 2, 1, SumOfGrB);
          if (SumOfGrC != 0)
            PrinterISL3811.SellItem("Тотал ДДС Група В", 0, 3, 1, SumOfGrC);
        }      
        #endregion

        FinishFiscalBon(PrinterISL3811, ExtraData.PaySum, ExtraData);
      }
      PrinterISL3811.SendToFile();
      return true;
    }
  }
}

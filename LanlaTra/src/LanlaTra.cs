/*
 * Declares the value types and enums that carry cash-register, fiscal-printer, printing and
 * document settings and results between parts of the program. There is no logic here, so every
 * struct starts zeroed: numbers are 0, strings null, bools false, and enum fields hold 0. That 0
 * is a named member in some enums, such as PrintMode.pmNetwork and TAlignment.taLeftJustify. It
 * matches no member in DosPrinterType, TPrinterModel, TFactType or TypeConnection. Several enums
 * use the same pm or tp prefixes, so their members must always be qualified by enum type.
 */
using System;

/// <summary>
/// Declared outside the LanlaTra namespace, so callers use it without a namespace prefix. As a
/// struct, a default instance has a null error string, zero numbers and DateTime.MinValue as
/// out_doc_date.
/// </summary>
public struct TEndKasaResult
{
    public string error; // текстът на грешка неуспешна транзакция
    public DateTime out_doc_date; // дата на издаден документ
    public int out_kpidnumb; // ПИД на издаден документ
    /// <summary>
    /// These document numbers are stored as doubles, which hold whole numbers exactly only up to
    /// 2^53. The identifiers out_kpidnumb and out_stornodocidnumb are ints instead.
    /// </summary>
    public double out_knumb; // Номер на издаден документ
    public double out_pricenumb; // Крайна цена без ДДС
    public double out_invoicenumb; // Факитурен номер
    public double out_vouchernumb; // Номер на ваучер
    public double out_warnumber; // Номер на гаранционна карта
    public double out_commercialsnumb; // Номер на рекламна пратка
    public double out_repnumb; // Номер на рапорт за добавени забележки
    public int out_firstlizingdoc; // Първи документ за лизинг на ФУ
    /// <summary>
    /// The four cash amounts and the four VAT amounts form pairs by currency: the suffixes 2, 3 and
    /// 4 go with the second, third and fourth currency, as in TExtraKasaData.
    /// </summary>
    public double storno_cashsum; // Кеш в основна валута при сторно
    public double storno_cashsum2; // Кеш в втора валута при сторно
    public double storno_cashsum3; // Кеш в трета валута при сторно
    public double storno_cashsum4; // Кеш в четвърта валута при сторно
    public double storno_cash_dds; // ДДС при сторно
    public double storno_cash_dds2; // ДДС при сторно
    public double storno_cash_dds3; // ДДС при сторно
    public double storno_cash_dds4; // ДДС при сторно
    public int out_stornodocidnumb; // ПИД на сторнорадия документ
    /// <summary>
    /// A short, not a TDocumentType or TFactType, so it needs an explicit cast to compare against
    /// either enum.
    /// </summary>
    public short out_stornodoctype; // Тип на сторнорадия документ
}
namespace LanlaTra {
    public struct DBValutiInfo
    {
        public int Valuti_idnumb;
        public string vSing;
        public double v_CursBuy;
        public double v_Curssell;
    }
    //----- Disassemble - разглобяване на комплект : Input/Output параметри  -------------------
    public struct Disassemble_info
    {
        /// <summary>
        /// Defaults to false in a zeroed instance, so the caller has to set it explicitly for it to
        /// mean anything.
        /// </summary>
        public bool result;
        public string Barcode;
        public int Idstocks;
        public double Quantity;
        public string Partida;
        public string name;
        public double priceWDDS1;
        public double priceWDDS2;
        public double priceWDDS3;
        public string DEFAULTPARTIDA;
        public int STK_PARTIDA;
        /// <summary>
        /// This flag is held as a string, not a bool, so comparisons against it are text
        /// comparisons.
        /// </summary>
        public string STK_INTEGERQFLAG;
        public string size;
        public string color;
    }
    // Вид принтер по избор от потребителя на системата
    public enum DosPrinterType
    {
        /// <summary>
        /// The named members start at 1, so a zeroed field of this type holds 0, which is neither
        /// None nor a printer. These codes do not line up with TPrinterModel: ZEKAFP is 4 here but
        /// pmZekaFP is 1 there, so casting one enum to the other picks the wrong model.
        /// </summary>
        None = -1,
        StandartPrinter40 = 1,
        StandartPrinter80 = 2,
        ISL3810 = 3,
        ZEKAFP = 4,
        DatecsFP1000 = 5,
        ISL3811 = 6,
        DatecsEP1000 = 7,
    }
    public enum PrintMode
    {
        /// <summary>
        /// A zeroed PrintMode field holds 0, which is pmNetwork, not pmNone, so pmNone has to be
        /// assigned explicitly.
        /// </summary>
        pmNone = -1,
        // Мрежова връзка
        pmNetwork = 0,
        pmBluetooth = 1,
    }
    public struct SUserInfo
    {
        public int USER_IDNUMB;
        public int USER_ID;
        public string USER_NAME;
        public string USER_CODE;
        public string USER_RIGHTS;
        /// <summary>
        /// A short, not a bool, so any non-zero value must be compared numerically.
        /// </summary>
        public short ISOPERATOR;
    }
    public enum TAlignment
    {
        taLeftJustify = 0,
        taRightJustify = 1,
        taCenter = 2,
    }
    public struct TBARCODE_STRUCT_EX
    {
        public short count_simvol;
        /// <summary>
        /// Held as a short, so it needs an explicit cast to or from ts_typebarcode. A value outside
        /// 0 to 3, such as 4, names no member.
        /// </summary>
        public short type_barcode;
    }
    /// <summary>
    /// Kind of a BARCODE_STRUCT_EX segment (TYPE_BARCODE): the article code, the quantity, the
    /// batch, or filler.
    /// </summary>
    public enum ts_typebarcode
    {
        tsBarcode = 0,
        tsQuantity = 1,
        tsPartida = 2,
        tsOther = 3,
    }
    public struct TBankData
    {
        public int STK_IDNUMB;
        public string B_BANKNAMEIN;
        public string B_BANKCODEIN;
        public string B_BANKACCOUNTIN;
        public string TYPESING;
        public int TYPEBANKACCOUNTIN;
        public int SELBUY_IDNUMB;
        public double B_MONEY;
        public string B_KLON;
        public string B_ADDRESS;
    }
    public struct TColumnInfo
    {
        /// <summary>
        /// A zeroed TColumnInfo is hidden with width 0. As a result, a default TPriceColumnsInfo
        /// shows none of its fourteen columns.
        /// </summary>
        public bool Visible;
        public int Width;
    }
    public enum TDocumentType
    {
        /// <summary>
        /// Values run without gaps from 0 to 13, so a zeroed field means dtMedial.
        /// </summary>
        dtMedial = 0,
        dtPrintPlaceMedial = 1,
        dtKasaNote = 2,
        dtVoucher = 3,
        dtSkladVoucher = 4,
        dtStockVoucher = 5,
        dtSimpleInvoice = 6,
        dtTaxInvoice = 7,
        dtProformaInvoice = 8,
        dtKasOrder = 9,
        dtWarranty = 10,
        dtConsignProt = 11,
        dtTransferSkladVoucher = 12,
        dtKasovOrderOborot = 13,
    }
    public struct TDosPrintSettings
    {
        /// <summary>
        /// Settings are grouped by printer-model prefix. Each group keeps its own directory, line
        /// counts and, where present, characters per row.
        /// </summary>
        public string StPrint_PrintDirectory;
        public bool StPrint_DosPage;
        public int StPrint_EndLines;
        public int StPrint_CharsPerRow;
        public string ISL3810_PrintDirectory;
        public bool ISL3810_DosPage;
        public int ISL3810_EndLines;
        public string TM_U210_PrintDirectory;
        public int TM_U210_EndLines;
        public string TM_88_PrintDirectory;
        public int TM_88_EndLines;
        public int TM_88_CharsPerRow;
        public string OKI_3320_PrintDirectory;
        public bool OKI_3320_DosPage;
        public int OKI_3320_StartLines;
        public int OKI_3320_EndLines;
        public int OKI_3320_LinesPerPage;
        public double OKI_3320_InOutPaper;
        public int OKI_3320_Quality;
        public int OKI_3320_FontStyle;
        public string EP1000_PrintDirectory;
        public int EP1000_EndLines;
        public int EP1000_CharsPerRow;
        /// <summary>
        /// The FP3530 group holds serial-line settings as plain ints, not as enum types.
        /// </summary>
        public int FP3530_ComPort;
        public int FP3530_BoudRate;
        public int FP3530_Parity;
        public int FP3530_StopBits;
        public int FP3530_ByteSize;
        public int ActivePrinterIndex;
        public int PrinterCode;
        public bool EP1000_PrintType;
        public string FP1000_PrintDirectory;
        public int FP1000_EndLines;
        public string ZekaFP_PrintDirectory;
        public int ZekaFP_EndLines;
        public string ISL3811_2_PrintDirectory;
        public int ISL3811_2_EndLines;
        public bool ZekaKP_NewLine;
    }
    // Разбивка сумите в Кеш брой по валути
    public struct TExtraKasaData
    {
        public double CashSum;
        public double CashSumFirstV;
        public double CashSumSecondV;
        public double CashSumThirdV;
        public double CashSumFourthV;
        /// <summary>
        /// Each Sign string names a currency and goes with the CashSum field of the same ordinal,
        /// for example SignSecondV with CashSumSecondV.
        /// </summary>
        public string SignFirstV;
        public string SignSecondV;
        public string SignThirdV;
        public string SignFourthV;
        public double CashDDS;
        public double CashByBasicSell;
        public string ResultMsg;
        public bool Invoice;
        public string InvoiceNumb;
        public string FirmName;
        public string DanNumb;
        public string Mol;
        public double Resto;
        public double PaySum;
        public string UserName;
        public int Round;
        public bool ShowDatecsDiscount;
        public short AddPayType;
        public double AddPaySum;
        public short PayType;
        public string ObjectFirmName;
        public string ClientAddress;
        public int NonFiscalCopiesCount;
        public bool NeedConfirmation;
        public double Predplateno;
        public double PaySumNoResto;
        public bool FiscalPrint;
        public string Firm_IdNumber;
        public double DDS_Percent_B;
        public string FirmDanNumber;
    }
    public enum TFactType
    {
        /// <summary>
        /// The codes are not contiguous: they run from 20 to 39 with no 26, then jump to 91 and
        /// 200. Casting an int such as 26 or 0 gives an unnamed value.
        /// </summary>
        cKasNoDoc = 20,
        cKasInvFull = 21,
        cKasInvSimple = 22,
        cKasVoucher = 23,
        cKasCreInvFull = 24,
        cDebitInvoice = 25,
        cKasFreeProInvSimp = 27,
        cKasInvSimpleFree = 28,
        cKasInvFullFree = 29,
        cOrder = 30,
        cSellConsign = 31,
        cKasInvCreSimple = 32,
        cRollBackDoc = 33,
        cPaySaldo = 34,
        cProInvoiceSimple = 35,
        cProInvoiceFull = 36,
        cKasFreeInvCreSimp = 37,
        cKasFreeInvCreFull = 38,
        cKasFreeProInvFull = 39,
        cComercialSells = 91,
        cReserveStock = 200,
    }
    public struct TFiskalOptions
    {
        /// <summary>
        /// A zeroed TFiskalOptions has typePrinter equal to 0. That value is neither pmNA (-1) nor
        /// a model (1 to 3).
        /// </summary>
        public TPrinterModel typePrinter;
        public string ZekaFPDirPath;
        public bool ZekaFPRoundPrices;
        /// <summary>
        /// The Zeka group has RoundPrices and Copy, while the DatecsFP1000 and ISL3811 groups have
        /// PrintDuplicate. The DirPath, PrintNonFiscal, PrintingMode, COMPort and Baudrate fields
        /// have the same shape in all three groups.
        /// </summary>
        public bool ZekaFPCopy;
        public bool ZekaFPPrintNonFiscal;
        /// <summary>
        /// A zeroed value here is pmNetwork. The same holds for the other two PrintingMode fields.
        /// </summary>
        public PrintMode ZekaPrintingMode;
        public string ZekaCOMPort;
        public int ZekaBaudrate;
        public string DatecsFP1000DirPath;
        public bool DatecsFP1000PrintDuplicate;
        public bool DatecsFP1000PrintNonFiscal;
        public PrintMode DatecsFP1000PrintingMode;
        public string DatecsFP1000COMPort;
        public int DatecsFP1000Baudrate;
        public string ISL3811DirPath;
        public bool ISL3811PrintDuplicate;
        public bool ISL3811PrintNonFiscal;
        public PrintMode ISL3811PrintingMode;
        public string ISL3811COMPort;
        public int ISL3811Baudrate;
    }
    public enum TFormKind
    {
        fkNewDoc = 0,
        fkOldDoc = 1,
    }
    public enum TGroupStocks
    {
        gsGroupStocks = 0,
        gsDontGroupStocks = 1,
    }
    public enum TNomer
    {
        nBarcode = 0,
        nNomer = 1,
        nKatNumber = 2,
    }
    public enum TOKI3320FontStyle
    {
        okifRoman = 0,
        okifSansSerif = 1,
        okifCourier = 2,
        okifBoldPS = 6,
    }
    public enum TOKI3320Quality
    {
        okiqDraft = 0,
        okiqNLQ = 1,
    }
    public struct TPriceColumnsInfo
    {
        public TColumnInfo CurrentPrice;
        public TColumnInfo CurrentSum;
        public TColumnInfo AvBuyPrice;
        public TColumnInfo AvBuySum;
        public TColumnInfo LastBuyPrice;
        public TColumnInfo LastBuySum;
        public TColumnInfo BasicBuyPrice;
        public TColumnInfo BasicBuySum;
        public TColumnInfo FirstPrice;
        public TColumnInfo FirstSum;
        public TColumnInfo SecondPrice;
        public TColumnInfo SecondSum;
        public TColumnInfo ThirdPrice;
        public TColumnInfo ThirdSum;
    }
    public struct TPrintData
    {
        public string PDocLabel;
        /// <summary>
        /// The enum fields in this struct (BarcodeType, theCaller, FactType, VoucherType,
        /// GroupStocks) all default to their 0 member: nBarcode, fkNewDoc, sdShowFact,
        /// sdShowVoucher and gsGroupStocks.
        /// </summary>
        public LanlaTra.TNomer BarcodeType;
        public int SubID;
        public int KasaID;
        public int DOC_IDNUMB;
        public string DocNumb;
        public string PriceNumb;
        public double PNumb;
        public int SelBuyID;
        public DateTime OutDate;
        public int PayType;
        public bool CanPrint;
        public string BankName;
        public string BankCode;
        public string BankAccount;
        public string SubMolName;
        public string SubMolEGN;
        public double CashSum;
        public double CashSum1;
        public double CashSum2;
        public double CashSum3;
        public double CashSum4;
        public int PrintCopies;
        public bool DescrPrint;
        public bool OriginalF;
        /// <summary>
        /// Four parallel groups of old balance, new balance and paid amount, numbered 1 to 4,
        /// matching the four cash fields above.
        /// </summary>
        public double aOldSaldo1;
        public double aNewSaldo1;
        public double PayedMoney1;
        public double aOldSaldo2;
        public double aNewSaldo2;
        public double PayedMoney2;
        public double aOldSaldo3;
        public double aNewSaldo3;
        public double PayedMoney3;
        public double aOldSaldo4;
        public double aNewSaldo4;
        public double PayedMoney4;
        public bool aSaldoFlag;
        public string Descr;
        public double V2;
        public double V3;
        public double V4;
        public LanlaTra.TFormKind theCaller;
        /// <summary>
        /// A long, while PNumb is a double, so copying between the two needs an explicit
        /// conversion.
        /// </summary>
        public long OriginalPNumb;
        public int DocSubType;
        public DateTime PublishDate;
        public string SubObject1;
        public string SubObject2;
        public string SubAdress1;
        public string SubAdress2;
        public string OSO1;
        public string OSO2;
        /// <summary>
        /// Despite its name, this field is typed TShowFactDiscount, so it holds sdShowFact or
        /// sdHideFact rather than a TFactType code.
        /// </summary>
        public LanlaTra.TShowFactDiscount FactType;
        public LanlaTra.TShowVoucherDiscount VoucherType;
        public LanlaTra.TGroupStocks GroupStocks;
        public string UserName;
        public double CashDDS;
        public int DISTIRB_ID;
        public int PLASIOR_ID;
        public bool Doc_IsOrder;
        public bool MedialIsDublicated;
        public int MedialPrintQuantSpace;
        public string KasaName;
        public string AccountName;
        public string CaptionText;
        public int MedialNumber;
        public string PrName;
        public double PaySum;
        public bool ExtendPrice;
        public int NewRowsStyle;
        public string SubscriptCaption;
        public int CLIENT_INVOICE_TYPE;
        public bool PrintOriginall;
        public int ADD_PAYTYPE;
        public int PayType_Info;
        public short PriceType;
        public int Valuta;
        public DateTime DocDate;
        public double OldSaldoSafe;
        public double NewSaldoSafe;
        public int PrintStockSum;
    }
    public enum TPrintMode
    {
        /// <summary>
        /// The pm prefix is also used by PrintMode and TPrinterModel, so these members can only be
        /// told apart by enum type.
        /// </summary>
        pmFiscal = 0,
        pmPOS = 1,
    }
    public enum TPrinterModel
    {
        /// <summary>
        /// pmNA is -1 and the models start at 1, so a zeroed field is not pmNA.
        /// </summary>
        pmNA = -1,
        pmZekaFP = 1,
        pmDatecsFP1000 = 2,
        pmISL3811 = 3,
    }
    public struct TSKColumnInfo
    {
        public int Width;
        public string FieldName;
        public string FieldCaption;
        public int RealWidth;
        public bool Expression;
        /// <summary>
        /// A zeroed column is left-justified, because taLeftJustify is 0.
        /// </summary>
        public TAlignment Alignment;
        public bool Sum;
        public string Mask;
    }
    public enum TSKType
    {
        skSell = 0,
        skBuy = 1,
        skExpense = 2,
        skTransfer = 3,
        skRevision = 4,
        skProduce = 5,
        skBrak = 6,
    }
    public enum TShowFactDiscount
    {
        sdShowFact = 0,
        sdHideFact = 1,
    }
    public enum TShowVoucherDiscount
    {
        sdShowVoucher = 0,
        sdHideVoucher = 1,
    }
    public struct TSumField
    {
        /// <summary>
        /// ColInfo is a struct, so assigning it copies the column settings. Changing the copy
        /// inside a TSumField leaves the source TSKColumnInfo unchanged.
        /// </summary>
        public LanlaTra.TSKColumnInfo ColInfo;
        public int StartPos;
        public double Value;
    }
    public enum TypeConnection
    {
        /// <summary>
        /// The values start at 1, so a zeroed field of this type names no connection kind.
        /// </summary>
        tpDataService = 1,
        tpDataLocalSQLServer = 2,
        tpDirectFirebirdConnection = 3,
    }
    public enum typePrint
    {
        /// <summary>
        /// tpNarrow is 0, so a zeroed field selects narrow printing.
        /// </summary>
        tpNarrow = 0,
        tpWide = 1,
    }
}

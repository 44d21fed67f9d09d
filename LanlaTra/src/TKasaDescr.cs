/*
 * Keeps one station's settings as public fields and moves them to and from an XML-backed ini file
 * through XmlIniClass from ysutils. LoadFromIniFile fills most fields from the MAINDATA section
 * and passes a built-in fallback for each key. It then calls LoadKstpsysValues, which reads
 * Kstpsys.ini and can override what MAINDATA gave for CommitAfterBon. SaveToIni writes most of the
 * same fields back under the same key constants, so a value that is loaded and saved keeps its
 * key. The iniXxx constants are the link between both methods and every stored file. The private
 * helpers read fixed positions of DatecsFP550Data.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ysutils;
namespace LanlaTra
{
    /// <summary>
    /// Plain data holder with no validation. The constructor sets nothing, so fields keep their CLR
    /// defaults (0, false, null) until LoadFromIniFile runs, and code that reads a string field
    /// before loading sees null.
    /// </summary>
    public class TKasaDescr
    {
       /// <summary>
       /// Objid, KasaIDNumb and ActiveDosPrinterID are neither read nor written by the ini methods
       /// here, so they stay 0 unless other code assigns them.
       /// </summary>
       public int      Objid;
       public int      Sub;
       /// <summary>
       /// Persisted under the PCMODE key rather than a key of its own name, with a fallback of 0.
       /// </summary>
       public int      ActivePageIndex;
       /// <summary>
       /// Persisted under KASACODE with a fallback of 0.
       /// </summary>
       public int      Kasa;
       public int KasaIDNumb;
       /// <summary>
       /// Read from AUTOCHANGE with a fallback of 1. ChangeKasa is true only for 0 and 1, so any
       /// other stored number turns that property off.
       /// </summary>
       public int      AutoChange;
       /// <summary>
       /// Persisted under CHANGEOBJSUB with a fallback of true.
       /// </summary>
       public bool     ChangeObjSub;
       public bool     NumLock;
       /// <summary>
       /// Persisted under the SavePassword key with a fallback of false. Only this flag is stored,
       /// never the password text.
       /// </summary>
       public bool     RememberPassword;
       /// <summary>
       /// LoadFromIniFile sets this to an empty string as its last step, and SaveToIni does not
       /// write it. A typed password therefore never passes through MAINDATA, even when
       /// RememberPassword is true.
       /// </summary>
       public string   PassWord;
       public bool     DosPrintEnabled;
       /// <summary>
       /// Persisted with a fallback of true, unlike the other printing flags around it, which fall
       /// back to false.
       /// </summary>
       public bool     QueryRequiresPartner;
       public int      ActiveDosPrinterID;
       public int ConsignPrintExtStyle;
       public bool     DosPrintSkladEnabled;
       /// <summary>
       /// Stored under the key text FP550F with a fallback of false.
       /// </summary>
       public bool     UseFP550f;
       /// <summary>
       /// ShowReportBtn and ReportBtnInKasVisible both fall back to true and are both saved.
       /// </summary>
       public bool ShowReportBtn;
       public bool     ReportBtnInKasVisible;
       /// <summary>
       /// On load, ShiftMode falls back to 2, and SelectedShift and DefaultShift each fall back to
       /// 1. No check ties SelectedShift to ShiftMode.
       /// </summary>
       public int ShiftMode;
       public int SelectedShift;
       public int DefaultShift;
       //Lizing
       public int      LizPayDay;
       /// <summary>
       /// The double-valued Liz settings are read with ReadFloat and written with WriteFloat. Their
       /// fallbacks are 30.00 for LizFirstPrice, 10.00 for LizProcentOskypiavane, 1.00 for
       /// LizOverPaySum and 5.00 for LizOverPayPercent.
       /// </summary>
       public double   LizFirstPrice;
       public int      LizNumbOfPrices;
       public double   LizProcentOskypiavane;
       public double   LizOverPaySum;
       public double   LizOverPayPercent;
       /// <summary>
       /// Falls back to false and is saved with the other Liz values.
       /// </summary>
       public bool     LizMissWeekend;

       /// <summary>
       /// Display settings load with these fallbacks: DispType 0, ComPort 1, BoudRate 9600, Shining
       /// 80, ScreenWait 5 and WorkType 0. They are stored as plain integers with no range check.
       /// </summary>
       public int      DispType;
       public int      ComPort;
       public int      BoudRate;
       /// <summary>
       /// ScreenText and LineOff fall back to fixed Cyrillic strings when the file gives none.
       /// </summary>
       public string   ScreenText ;
       public string   LineOff ;
       public int      Shining;
       public int      ScreenWait ;
       public int      WorkType;
       /// <summary>
       /// Falls back to true.
       /// </summary>
       public bool     DOSPage;
       /// <summary>
       /// Read by position: ShowDatecsDiscount compares index 13 with "1" and
       /// AutoDatecsSettingsActivated compares index 12. Neither ini method fills this list, so it
       /// stays null until other code assigns it.
       /// </summary>
       public List<string> DatecsFP550Data;

       /// <summary>
       /// SelectedGroupsCode, SelectedFloorCode, ActiveKasAccount and PrintMedialClient are not
       /// persisted by the methods here.
       /// </summary>
       public int      SelectedGroupsCode;
       /// <summary>
       /// Falls back to 25 on load.
       /// </summary>
       public int      btnNavidagionSize;
       /// <summary>
       /// The group and stock size limits fall back to 35 for each height and 75 for each width.
       /// Because the min and max fallbacks match, stock sizes are fixed unless the file sets them
       /// apart. Nothing enforces min &lt;= max.
       /// </summary>
       public int      MinHeightGroups;
       public int      MinWidthGroups;
       public int      MinHeightStock;
       public int      MinWidthStock;
       public int      MaxHeightStock;
       public int      MaxWidthStock;

       /// <summary>
       /// Falls back to 0.
       /// </summary>
       public int      NewRowsStyle;

       /// <summary>
       /// Falls back to 10.
       /// </summary>
       public int      MaxKasibtns;

       /// <summary>
       /// Falls back to true.
       /// </summary>
       public bool     FindPopUp;
       /// <summary>
       /// Stored under the key text AutoSearchValue, not AutoSValue, with a fallback of 50.
       /// </summary>
       public int      AutoSValue;
       public bool     AutoSort;
       /// <summary>
       /// The four AdvSearch strings and GradientPicturePath fall back to empty text on load.
       /// </summary>
       public string   AdvSearchID;
       public string   AdvSearchLKontakti;
       public string   AdvSearchUser;
       public string   AdvSearchRoom;
       /// <summary>
       /// ReadOnlyPriceGrid, DateAtTheEnd and ShowGradientPricture fall back to false, and
       /// CalculateAvgBuyForStocks falls back to true.
       /// </summary>
       public bool     ReadOnlyPriceGrid;
       public bool     DateAtTheEnd;
       public bool     ShowGradientPricture;
       public string  GradientPicturePath;
       public bool     CalculateAvgBuyForStocks;
    //payIN
   public bool PayInCashEnabled;
   /// <summary>
   /// Each pay-in flag falls back to true and is both loaded and saved, so a file without these
   /// keys enables every payment kind.
   /// </summary>
   public bool PayInBankEnabled;
   public bool PayInCreditEnabled;
   public bool PayInDebitEnabled;
   public bool PayInVoucherEnabled;
   public bool PayInBonusEnabled;

   /// <summary>
   /// Key sequences are kept as text such as "Ctrl+End" and are not parsed here. Payment defaults
   /// are End, Ctrl+End, Alt+End and Shift+End.
   /// </summary>
   public string CashKeySequence;
    public string BankKeySequence;
    public string BonusKeySequence;
    public string OtherPayKeySequence;
       //Функции
    public string PlasiorKeySequence;
       /// <summary>
       /// Nothing here rejects two actions that share a combination. The fallbacks are all
       /// distinct, but a stored file can repeat one.
       /// </summary>
       public string KonsignKeySequence;
    public string KonProtKeySequence;
    public string MedialPrintKeySequence;
    public string ChooseOrderSequence;
    public string OrdersFormSequence;
    public string SpravkiSequence;
    public string actChoosePartnerKeySequence;
    public string actChooseFastPartnerKeySequence;
    public string actChooseNoDocKeySequence;
    public string actExitKeySequence;
    public string actSearchByNameKeySequence;
    public string actMemoKeySequence;
    public string actStkInfoKeySequence;
    public string actDeleteSelectedKeySequence;
    public string actAccountCancelKeySequence;
    public string actChooseVoucherKeySequence;
    public string actChooseInvSimpleKeySequence;
    public string actChooseInvFullKeySequence;
    public string actAdditionalIncomeKeySequence;
    public string actStockMenuKeySequence;
    /// <summary>
    /// Stored under actCustCancelKeySequence rather than its field name, with a fallback of
    /// Ctrl+Del.
    /// </summary>
    public string actCustomerCancelKeySequence;
    public string actShowSernumbsKeySequence;
    public string EditCopy1KeySequence;
    public string actChangeModeKeySequence;
    public string actChangeUserKeySequence;
    public string actChangePassKeySequence;
    public string actValutiListKeySequence;
    /// <summary>
    /// Stored under actSendToCashKeySequence rather than its field name, with a fallback of
    /// Ctrl+Enter.
    /// </summary>
    public string actSendToCashREgisterKeySequence;
    public string actQuantsInfoKeySequence;
    public string actKeyMappingKeySequence;
    public string actChooseHotelKeySequence;
    public string actEscapeKeySequence;
    public string actHelpKeySequence;
    /// <summary>
    /// Stored under actHotelResKeySequence rather than its field name, with a fallback of Ctrl+R.
    /// </summary>
    public string actHotelReservationKeySequence;
    public string actFiscalChangeKeySequence;
    public string actExportSellToExcelKeySequence;
    public string actPrintLastDocumentKeySequence;
    public string actShodniStokiKeySequence;

    /// <summary>
    /// Falls back to Ctrl+O.
    /// </summary>
    public string DailyReportKeys;
    /// <summary>
    /// Falls back to false.
    /// </summary>
    public bool AllowDailyMoneyCheck;
    /// <summary>
    /// Not loaded. SaveToIni writes a blank value under DailyMoneyKeySequence instead of this
    /// field, so the field never reaches the file.
    /// </summary>
    public string DailyMoneyPass;
    public bool ShowMeasuresInKas;
    public bool EnableFiscalPrint;
    public bool MakeRecBold;
    public bool AskForPrinterSetup;
    public bool ActTaxesOnlyFullInv;
    public bool ExportToExcel;
    public bool AskForPayDay;
    public bool AskForPartnerDetails;
    /// <summary>
    /// Read twice during a load. It is first read from MAINDATA, falling back to false, and then
    /// LoadKstpsysValues reads it from Kstpsys.ini using the MAINDATA value as the fallback.
    /// SaveToIni writes only the MAINDATA copy.
    /// </summary>
    public bool CommitAfterBon;
    /// <summary>
    /// Comes only from the Settings section of Kstpsys.ini, with a fallback of true, and is never
    /// written by SaveToIni.
    /// </summary>
    public bool AllowFiscalityChange;
    /// <summary>
    /// Falls back to true.
    /// </summary>
    public bool AddSubPrefix;
       /// <summary>
       /// AutoPrintMedial and PrintOriginall fall back to false, and AutoPrintMedialOnchange falls
       /// back to true.
       /// </summary>
       public bool     AutoPrintMedial;
       public bool     PrintOriginall;
       public bool     AutoSearchByName;
       /// <summary>
       /// Both modes fall back to true. LoadFromIniFile forces AllowStandartMode on when both load
       /// as false, so at least one mode is enabled after every load.
       /// </summary>
       public bool     AllowTerminalMode;
       public bool     AllowStandartMode;
       public bool     AutoPrintMedialOnchange;
       public bool     PrintMedialClient;
          /// <summary>
          /// PrintStockSum (fallback 0) and DontPrintReceipt (fallback false) are read with literal
          /// key text, not constants. SaveToIni does not write them, so runtime changes are not
          /// stored.
          /// </summary>
          public int           PrintStockSum;
       public bool DontPrintReceipt;
       /// <summary>
       /// Falls back to false.
       /// </summary>
       public bool SeparateStornoInvoice ;

       /// <summary>
       /// WelcomeText falls back to a fixed Cyrillic string. GarvovikWellCome is set to a literal
       /// on every load and never comes from the file.
       /// </summary>
       public string   WelcomeText;
       public string    GarvovikWellCome;
       /// <summary>
       /// AutoFactsExcelPath falls back to c:\Temp, and AutoSendFactsToExcelPath falls back to
       /// false.
       /// </summary>
       public string   AutoFactsExcelPath;
       public bool     AutoSendFactsToExcelPath;
       /// <summary>
       /// Falls back to the path Images\Gallery.jpg.
       /// </summary>
       public string   EmptyAVGroupPicture;

       public int      ActiveKasAccount;
       /// <summary>
       /// Falls back to 0.
       /// </summary>
       public int      MedialPrintQuantSpace;

       /// <summary>
       /// Load fallbacks: RememberCommercialRepresentative false, CenterImage true,
       /// CheckDocumentSum true, SelectRowRed false, TypeDiscount true and addCheckSellRow true.
       /// </summary>
       public bool     RememberCommercialRepresentative;
       public bool     CenterImage;
       public bool     CheckDocumentSum;
       public bool     SelectRowRed;
       public bool     TypeDiscount;
       public bool     addCheckSellRow;

       /// <summary>
       /// Stored under the key Get_Hotel_ID with a fallback of 0.
       /// </summary>
       public int  Get_Hotel_ID;

       public int SelectedFloorCode;

       /// <summary>
       /// Opens Kstpsys.ini and reads from its Settings section, not MAINDATA. It must run after
       /// CommitAfterBon is read from MAINDATA, because it passes that current value as its
       /// fallback. Example: if MAINDATA gives true and Kstpsys.ini lacks the key, the value stays
       /// true; if Kstpsys.ini holds false, it becomes false.
       /// </summary>
       private void LoadKstpsysValues() {
           XmlIniClass XmlIni = new XmlIniClass("Kstpsys.ini");
           CommitAfterBon = XmlIni.ReadBool("Settings", iniCommitAfterBon, CommitAfterBon);
           // Unlike the line above, this passes the fixed fallback true instead of the field's
           // current value.
           AllowFiscalityChange = XmlIni.ReadBool("Settings", "AllowFiscalityChange", true);
       }

       /// <summary>
       /// Does nothing, so every field keeps its CLR default until LoadFromIniFile runs.
       /// </summary>
       public TKasaDescr()
        {

        }
    
       /// <summary>
       /// Each constant's text is the key name in the stored file, and LoadFromIniFile and
       /// SaveToIni must use the same constant for a value to survive a save and reload. Changing a
       /// constant's text leaves values stored under the old name unread.
       /// </summary>
       public const string iniFindPopUp="FindPopUp";
        public const string iniAutoSValue="AutoSearchValue";
        public const string iniAutoSort="AutoSort";
        public const string iniAdvSearchID="AdvSearchID";
        public const string iniAdvSearchLKontakti="AdvSearchLKontakti";
        public const string iniAdvSearchUser="AdvSearchUser";
        public const string iniAdvSearchRoom="AdvSearchRoom";
        public const string iniGradientPicturePath="GradientPicturePath";
        public const string iniCashKeySequence="CashKeySequence";
        public const string iniBankKeySequence="BankKeySequence";
        public const string iniBonusKeySequence="BonusKeySequence";
        public const string iniOtherPayKeySequence="OtherPayKeySequence";
        //Функции
        public const string iniPlasiorKeySequence="PlasiorKeySequence";
        public const string iniKonsignKeySequence="KonsignKeySequence";
    public const string iniKonProtKeySequence="KonProtKeySequence";
    public const string iniMedialPrintKeySequence="MedialPrintKeySequence";
    public const string iniChooseOrderSequence="ChooseOrderSequence";
    public const string    iniOrdersFormSequence="OrdersFormSequence";
    public const string    iniSpravkiSequence="SpravkiSequence";
    public const string    iniactChoosePartnerKeySequence="actChoosePartnerKeySequence";
    public const string    iniactChooseFastPartnerKeySequence="actChooseFastPartnerKeySequence";
    public const string    iniactChooseNoDocKeySequence="actChooseNoDocKeySequence";
    public const string    iniactExitKeySequence="actExitKeySequence";
    public const string    iniactSearchByNameKeySequence="actSearchByNameKeySequence";
    public const string    iniactMemoKeySequence="actMemoKeySequence";
    public const string    iniactStkInfoKeySequence="actStkInfoKeySequence";
    public const string    iniactDeleteSelectedKeySequence="actDeleteSelectedKeySequence";
    public const string    iniactAccountCancelKeySequence="actAccountCancelKeySequence";
    public const string    iniactChooseVoucherKeySequence="actChooseVoucherKeySequence";
    public const string    iniactChooseInvSimpleKeySequence="actChooseInvSimpleKeySequence";
    public const string    iniactChooseInvFullKeySequence="actChooseInvFullKeySequence";
    public const string    iniactAdditionalIncomeKeySequence="actAdditionalIncomeKeySequence";
    public const string    iniactStockMenuKeySequence="actStockMenuKeySequence";
    /// <summary>
    /// The key text is shorter than the field name, so files hold actCustCancelKeySequence.
    /// </summary>
    public const string    iniactCustomerCancelKeySequence="actCustCancelKeySequence";
    public const string    iniactShowSernumbsKeySequence="actShowSernumbsKeySequence";
    public const string    iniEditCopy1KeySequence="EditCopy1KeySequence";
    public const string    iniactChangeModeKeySequence="actChangeModeKeySequence";
    public const string    iniactChangeUserKeySequence="actChangeUserKeySequence";
    public const string    iniactChangePassKeySequence="actChangePassKeySequence";
    public const string    iniactValutiListKeySequence="actValutiListKeySequence";
    /// <summary>
    /// The key text drops "REgister", so files hold actSendToCashKeySequence.
    /// </summary>
    public const string    iniactSendToCashREgisterKeySequence="actSendToCashKeySequence";
    public const string    iniactQuantsInfoKeySequence="actQuantsInfoKeySequence";
    public const string    iniactKeyMappingKeySequence="actKeyMappingKeySequence";
    public const string    iniactChooseHotelKeySequence="actChooseHotelKeySequence";
    public const string    iniactEscapeKeySequence="actEscapeKeySequence";
    public const string    iniactHelpKeySequence="actHelpKeySequence";
    /// <summary>
    /// The key text is shortened to actHotelResKeySequence.
    /// </summary>
    public const string    iniactHotelReservationKeySequence="actHotelResKeySequence";
    public const string    iniactFiscalChangeKeySequence="actFiscalChangeKeySequence";
    public const string    iniactExportSellToExcelKeySequence="actExportSellToExcelKeySequence";
    public const string    iniactPrintLastDocumentKeySequence="actPrintLastDocumentKeySequence";
    public const string    iniactShodniStokiKeySequence="actShodniStokiKeySequence";

       public const string     iniReadOnlyPriceGrid="ReadOnlyPriceGrid";
        public const string     iniDateAtTheEnd="DateAtTheEnd";
        public const string     iniShowGradientPricture="ShowGradientPricture";
        public const string     iniQueryRequiresPartner="QueryRequiresPartner";
        public const string     iniCalculateAvgBuyForStocks="CalculateAvgBuyForStocks";
        public const string     iniDailyReportKeys="DailyReportKeys";
        /// <summary>
        /// Holds the key DailyMoneyKeySequence, which SaveToIni writes blank and LoadFromIniFile
        /// never reads.
        /// </summary>
        public const string iniDailyMoneyPass="DailyMoneyKeySequence";
        public const string iniPayInCashEnabled="PayInCashEnabled";
        public const string iniPayInBankEnabled="PayInBankEnabled";
        public const string iniPayInCreditEnabled="PayInCreditEnabled";
        public const string iniPayInDebitEnabled="PayInDebitEnabled";
        public const string iniPayInVoucherEnabled="PayInVoucherEnabled";
        public const string iniPayInBonusEnabled="PayInBonusEnabled";

        /// <summary>
        /// Section name used for every read and write in LoadFromIniFile and SaveToIni. Only
        /// LoadKstpsysValues reads a different section, Settings, in another file.
        /// </summary>
        public const string  sectionMAIN="MAINDATA";
        public const string  iniSUBOBJCODE="SUBOBJCODE";
        /// <summary>
        /// Key name for ActivePageIndex.
        /// </summary>
        public const string  iniPCMODE="PCMODE";
        public const string  iniKASACODE="KASACODE";
        public const string  iniChangeObjSub="CHANGEOBJSUB";
        public const string  iniAutoChange="AUTOCHANGE";
        public const string  iniNumLockState = "NumLock";
        public const string  iniDosPrint="DosPrint";
        public const string  iniDosSklad="DosSklad";
        /// <summary>
        /// Key name for RememberPassword.
        /// </summary>
        public const string  iniSavePassword="SavePassword";
        public const string  iniPassword="aPassword";
        public const string  iniUseFP550f="FP550F";

        /// <summary>
        /// Key names for report buttons, shifts and layout integers. All are used by both ini
        /// methods.
        /// </summary>
        public const string  iniShowReportBtn="ShowReportBtn";
        public const string iniReportBtnInKasVisible="ReportBtnInKasVisible";
        public const string  iniShiftMode="ShiftMode";
        public const string  iniConsignPrintExtStyle="ConsignPrintExtStyle";
        public const string  iniSelectedShift="SelectedShift";
        public const string  iniDefaultShift="DefaultShift";
        public const string  iniNewRowsStyle="NewRowsStyle";
        public const string  iniMaxKasibtns="MaxKasibtns";
        public const string  inibtnNavidagionSize="btnNavidagionSize";
        public const string  iniMedialPrintQuantSpace="MedialPrintQuantSpace";
        public const string  iniRememberCommercialRepresentative="RememberCommercialRepresentative";
        public const string  iniCenterImage="CenterImage";
        public const string  iniCheckDocumentSum="CheckDocumentSum";
        public const string  iniTypeDiscount="TypeDiscount";
        public const string  iniaddCheckSellRow="addCheckSellRow";
        public const string  iniSelectRowRed="SelectRowRed";
        public const string      iniMinHeightGroups="MinHeightGroups";
        public const string      iniMinHeightStock="MinHeightStock";
        public const string      iniMaxHeightStock="MaxHeightStock";
        public const string      iniMinWidthGroups="MinWidthGroups";
        public const string      iniMinWidthStock="MinWidthStock";
        public const string      iniMaxWidthStock="MaxWidthStock";
        public const string        inigrPanelHeight="grPanelHeight";
        public const string        inigrPanelWidth="grPanelWidth";
        public const string        inistPanelHeight="stPanelHeight";
        public const string        inistPanelWidth="stPanelWidth";

        /// <summary>
        /// Key names for the Liz settings, all used under sectionMAIN.
        /// </summary>
        public const string   iniLizPayDay="LizPayDay";
        public const string   iniLizFirstPrice="LizFirstPrice";
        public const string   iniLizNumbOfPrices="";
        public const string   iniLizProcentOskypiavane="LizProcentOskypiavane";
        public const string   iniLizOverPaySum="LizOverPaySum";
        public const string   iniLizOverPayPercent="LizOverPayPercent";
        public const string   iniLizMissWeekend="LizMissWeekend";

        /// <summary>
        /// Key names for the display and port settings, all loaded and saved as integers, strings
        /// or booleans under sectionMAIN.
        /// </summary>
        public const string       iniDispType="DispType";
        public const string       iniComPort="ComPort";
        public const string       iniBoudRate="BoudRate";
        public const string       iniScreenText="ScreenText";
        public const string       iniLineOff="LineOff";
        public const string       iniShining="Shining";
        public const string       iniScreenWait="ScreenWait";
        public const string       iniWorkType="WorkType";
        public const string        iniDOSPage="DOSPage";
        public const string     iniAllowDailyMoneyCheck="AllowDailyMoneyCheck";
        public const string        iniShowMeasuresInKas="ShowMeasuresInKas";
        public const string    iniEnableFiscalPrint="EnableFiscalPrint";
        public const string iniMakeRecBold="MakeRecBold";
        public const string iniAskForPrinterSetup="AskForPrinterSetup";
        public const string iniActTaxesOnlyFullInv="ActTaxesOnlyFullInv";
        public const string   iniExportToExcel="ExportToExcel"  ;
        public const string   iniAskForPayDay="AskForPayDay"  ;
        public const string    iniAskForPartnerDetails="AskForPartnerDetails";
        public const string    iniCommitAfterBon="CommitAfterBon";
        public const string    iniAddSubPrefix="AddSubPrefix";
        public const string   iniAutoPrintMedial="AutoPrintMedial"  ;
        public const string       iniPrintOriginall="PrintOriginall";
        public const string   iniAutoSearchByName="AutoSearchByName"  ;
        public const string    iniAllowTerminalMode="AllowTerminalMode";
        public const string    iniAllowStandartMode="AllowStandartMode";
        public const string   iniAutoPrintMedialOnchange="AutoPrintMedialOnchange";
        public const string    iniSeparateStornoInvoice="SeparateStornoInvoice" ;
        public const string   iniWelcomeText="WelcomeText";
        public const string   iniAutoFactsExcelPath="AutoFactsExcelPath"   ;
        public const string   iniEmptyAVGroupPicture="EmptyAVGroupPicture" ;
        public const string    iniAutoSendFactsToExcelPath="AutoSendFactsToExcelPath";
    public const string iniGet_Hotel_ID="Get_Hotel_ID";

        /// <summary>
        /// Derived from AutoChange on each access, with no stored state. Example: AutoChange 1
        /// gives true, and AutoChange 2 gives false.
        /// </summary>
        public bool ChangeKasa 
        { 
            get
            {
                return (this.AutoChange == 0 || this.AutoChange == 1);
            }
        }

        /// <summary>
        /// Reads every persisted field from the MAINDATA section of IniFile and then applies the
        /// Kstpsys.ini override. It returns true whenever it completes. It has no try/catch, so any
        /// exception raised while reading propagates to the caller.
        /// </summary>
        public bool LoadFromIniFile(string IniFile)
        {
           XmlIniClass XmlIni =  new XmlIniClass(IniFile);
           // Set to a literal on every load rather than read from the file.
           GarvovikWellCome = "     POS - GARVOVIK";
           FindPopUp = XmlIni.ReadBool(sectionMAIN, iniFindPopUp, true);
           // The fallbacks passed as the third argument apply when the file supplies no value. For
           // example, a new file gives AutoSValue 50.
           AutoSValue = XmlIni.ReadInt(sectionMAIN, iniAutoSValue, 50);
            AutoSort = XmlIni.ReadBool(sectionMAIN, iniAutoSort, true);
            AdvSearchID = XmlIni.ReadString(sectionMAIN, iniAdvSearchID, "");
           AdvSearchLKontakti = XmlIni.ReadString(sectionMAIN, iniAdvSearchLKontakti, "");
           AdvSearchUser = XmlIni.ReadString(sectionMAIN, iniAdvSearchUser, "");
            AdvSearchRoom = XmlIni.ReadString(sectionMAIN, iniAdvSearchRoom, "");
           GradientPicturePath = XmlIni.ReadString(sectionMAIN, iniGradientPicturePath, "");

           // Payment key sequences are read as text, with fallbacks that each combine End with a
           // different modifier.
           CashKeySequence = XmlIni.ReadString(sectionMAIN, iniCashKeySequence, "End");
            BankKeySequence = XmlIni.ReadString(sectionMAIN, iniBankKeySequence, "Ctrl+End");
            BonusKeySequence = XmlIni.ReadString(sectionMAIN, iniBonusKeySequence, "Alt+End");
            OtherPayKeySequence = XmlIni.ReadString(sectionMAIN, iniOtherPayKeySequence, "Shift+End");
            //Функции
            PlasiorKeySequence = XmlIni.ReadString(sectionMAIN, iniPlasiorKeySequence, "Alt+F8");
            KonsignKeySequence = XmlIni.ReadString(sectionMAIN, iniKonsignKeySequence, "Ctrl+K");
            KonProtKeySequence = XmlIni.ReadString(sectionMAIN, iniKonProtKeySequence, "Ctrl+F9");
            MedialPrintKeySequence = XmlIni.ReadString(sectionMAIN, iniMedialPrintKeySequence, "F3");
            ChooseOrderSequence = XmlIni.ReadString(sectionMAIN, iniChooseOrderSequence, "Shift+Z");
            OrdersFormSequence = XmlIni.ReadString(sectionMAIN, iniOrdersFormSequence, "Ctrl+Z");
            SpravkiSequence = XmlIni.ReadString(sectionMAIN, iniSpravkiSequence, "Ctrl+S");
            actChoosePartnerKeySequence = XmlIni.ReadString(sectionMAIN, iniactChoosePartnerKeySequence, "F8");
            actChooseFastPartnerKeySequence = XmlIni.ReadString(sectionMAIN, iniactChooseFastPartnerKeySequence, "Ctrl+F8");
            actChooseNoDocKeySequence = XmlIni.ReadString(sectionMAIN, iniactChooseNoDocKeySequence, "F7");
            actExitKeySequence = XmlIni.ReadString(sectionMAIN, iniactExitKeySequence, "Alt+F4");
            actSearchByNameKeySequence = XmlIni.ReadString(sectionMAIN, iniactSearchByNameKeySequence, "F4");
            actMemoKeySequence = XmlIni.ReadString(sectionMAIN, iniactMemoKeySequence, "Ctrl+Ins");
            actStkInfoKeySequence = XmlIni.ReadString(sectionMAIN, iniactStkInfoKeySequence, "F2");
            actDeleteSelectedKeySequence = XmlIni.ReadString(sectionMAIN, iniactDeleteSelectedKeySequence, "Shift+Del");
            actAccountCancelKeySequence = XmlIni.ReadString(sectionMAIN, iniactAccountCancelKeySequence, "Alt+Del");
            actChooseVoucherKeySequence = XmlIni.ReadString(sectionMAIN, iniactChooseVoucherKeySequence, "F9");
            actChooseInvSimpleKeySequence = XmlIni.ReadString(sectionMAIN, iniactChooseInvSimpleKeySequence, "F10");
            actChooseInvFullKeySequence = XmlIni.ReadString(sectionMAIN, iniactChooseInvFullKeySequence, "F11");
            actAdditionalIncomeKeySequence = XmlIni.ReadString(sectionMAIN, iniactAdditionalIncomeKeySequence, "Ins");
            actStockMenuKeySequence = XmlIni.ReadString(sectionMAIN, iniactStockMenuKeySequence, "F5");
            actCustomerCancelKeySequence = XmlIni.ReadString(sectionMAIN, iniactCustomerCancelKeySequence, "Ctrl+Del");
            actShowSernumbsKeySequence = XmlIni.ReadString(sectionMAIN, iniactShowSernumbsKeySequence, "F6");
            EditCopy1KeySequence = XmlIni.ReadString(sectionMAIN, iniEditCopy1KeySequence, "Ctrl+C");
            actChangeModeKeySequence = XmlIni.ReadString(sectionMAIN, iniactChangeModeKeySequence, "Ctrl+Tab");
            actChangeUserKeySequence = XmlIni.ReadString(sectionMAIN, iniactChangeUserKeySequence, "Ctrl+F2");
            actChangePassKeySequence = XmlIni.ReadString(sectionMAIN, iniactChangePassKeySequence, "Alt+P");
            actValutiListKeySequence = XmlIni.ReadString(sectionMAIN, iniactValutiListKeySequence, "Alt+V");
            actSendToCashREgisterKeySequence = XmlIni.ReadString(sectionMAIN, iniactSendToCashREgisterKeySequence, "Ctrl+Enter");
            actQuantsInfoKeySequence = XmlIni.ReadString(sectionMAIN, iniactQuantsInfoKeySequence, "Ctrl+I");
            actKeyMappingKeySequence = XmlIni.ReadString(sectionMAIN, iniactKeyMappingKeySequence, "Ctrl+F1");
            actChooseHotelKeySequence = XmlIni.ReadString(sectionMAIN, iniactChooseHotelKeySequence, "Ctrl+H");
            actEscapeKeySequence = XmlIni.ReadString(sectionMAIN, iniactEscapeKeySequence, "Esc");
            actHelpKeySequence = XmlIni.ReadString(sectionMAIN, iniactHelpKeySequence, "F1");
            actHotelReservationKeySequence = XmlIni.ReadString(sectionMAIN, iniactHotelReservationKeySequence, "Ctrl+R");
            actFiscalChangeKeySequence = XmlIni.ReadString(sectionMAIN, iniactFiscalChangeKeySequence, "F12");
            actExportSellToExcelKeySequence = XmlIni.ReadString(sectionMAIN, iniactExportSellToExcelKeySequence, "Ctrl+E");
            actPrintLastDocumentKeySequence = XmlIni.ReadString(sectionMAIN, iniactPrintLastDocumentKeySequence, "Ctrl+P");
            actShodniStokiKeySequence = XmlIni.ReadString(sectionMAIN, iniactShodniStokiKeySequence, "Ctrl+G");

             // Display and grid flags. Only QueryRequiresPartner and CalculateAvgBuyForStocks fall
             // back to true.
             ReadOnlyPriceGrid = XmlIni.ReadBool(sectionMAIN, iniReadOnlyPriceGrid, false);
             DateAtTheEnd = XmlIni.ReadBool(sectionMAIN, iniDateAtTheEnd, false);
             ShowGradientPricture = XmlIni.ReadBool(sectionMAIN, iniShowGradientPricture, false);
             QueryRequiresPartner = XmlIni.ReadBool(sectionMAIN, iniQueryRequiresPartner, true);
             CalculateAvgBuyForStocks = XmlIni.ReadBool(sectionMAIN, iniCalculateAvgBuyForStocks, true);

              DailyReportKeys = XmlIni.ReadString(sectionMAIN, iniDailyReportKeys, "Ctrl+O");

              // All six payment kinds fall back to enabled.
              PayInCashEnabled = XmlIni.ReadBool(sectionMAIN, iniPayInCashEnabled, true);
              PayInBankEnabled = XmlIni.ReadBool(sectionMAIN, iniPayInBankEnabled, true);
              PayInCreditEnabled = XmlIni.ReadBool(sectionMAIN, iniPayInCreditEnabled, true);
              PayInDebitEnabled = XmlIni.ReadBool(sectionMAIN, iniPayInDebitEnabled, true);
              PayInVoucherEnabled = XmlIni.ReadBool(sectionMAIN, iniPayInVoucherEnabled, true);
              PayInBonusEnabled = XmlIni.ReadBool(sectionMAIN, iniPayInBonusEnabled, true);

           // ActivePageIndex comes from PCMODE, and the codes Sub and Kasa fall back to 0.
           ActivePageIndex = XmlIni.ReadInt(sectionMAIN, iniPCMODE, 0);
            Sub = XmlIni.ReadInt(sectionMAIN, iniSUBOBJCODE, 0);
            Kasa = XmlIni.ReadInt(sectionMAIN, iniKASACODE, 0);
            ChangeObjSub = XmlIni.ReadBool(sectionMAIN, iniChangeObjSub, true);
            // The fallback 1 makes ChangeKasa true on a fresh file.
            AutoChange = XmlIni.ReadInt(sectionMAIN, iniAutoChange, 1);

            NumLock = XmlIni.ReadBool(sectionMAIN, iniNumLockState, true);
            DosPrintEnabled = XmlIni.ReadBool(sectionMAIN, iniDosPrint, false);
            DosPrintSkladEnabled = XmlIni.ReadBool(sectionMAIN, iniDosSklad, false);
           AutoPrintMedial = XmlIni.ReadBool(sectionMAIN, iniAutoPrintMedial, false);
            PrintOriginall = XmlIni.ReadBool(sectionMAIN, iniPrintOriginall, false);
            AutoSearchByName = XmlIni.ReadBool(sectionMAIN, iniAutoSearchByName, false);
            AllowTerminalMode = XmlIni.ReadBool(sectionMAIN, iniAllowTerminalMode, true);
            AllowStandartMode = XmlIni.ReadBool(sectionMAIN, iniAllowStandartMode, true);
            // Both flags are read before this check, so the non-short-circuit & gives the same
            // result as &&. Example: terminal false and standard false sets standard to true;
            // terminal false and standard true stays as read.
            if (!AllowTerminalMode & !AllowStandartMode)
                AllowStandartMode = true;
            // These two read literal key text and have no matching write in SaveToIni.
            PrintStockSum = XmlIni.ReadInt(sectionMAIN, "PrintStockSum", 0);
            DontPrintReceipt = XmlIni.ReadBool(sectionMAIN, "DontPrintReceipt", false);
            AutoPrintMedialOnchange = XmlIni.ReadBool(sectionMAIN, iniAutoPrintMedialOnchange, true);

            SeparateStornoInvoice = XmlIni.ReadBool(sectionMAIN, iniSeparateStornoInvoice, false);

            // Text defaults for the welcome message and export paths.
            WelcomeText = XmlIni.ReadString(sectionMAIN, iniWelcomeText, "Добре дошли в ");
            AutoFactsExcelPath = XmlIni.ReadString(sectionMAIN, iniAutoFactsExcelPath, "c:\\Temp");
            EmptyAVGroupPicture = XmlIni.ReadString(sectionMAIN, iniEmptyAVGroupPicture, "Images\\Gallery.jpg");
            AutoSendFactsToExcelPath = XmlIni.ReadBool(sectionMAIN, iniAutoSendFactsToExcelPath, false);


            // Only the remember flag is loaded here; PassWord is cleared at the end of the method.
            RememberPassword = XmlIni.ReadBool(sectionMAIN, iniSavePassword, false);
            UseFP550f = XmlIni.ReadBool(sectionMAIN, iniUseFP550f, false);
            
        ShowReportBtn = XmlIni.ReadBool(sectionMAIN, iniShowReportBtn, true);
            ReportBtnInKasVisible = XmlIni.ReadBool(sectionMAIN, iniReportBtnInKasVisible, true);
            
            // Shift and layout integers, with fallbacks 2, 1, 1, 1, 0, 10, 25 and 0 in the order
            // read.
            ShiftMode = XmlIni.ReadInt(sectionMAIN, iniShiftMode, 2);
            ConsignPrintExtStyle = XmlIni.ReadInt(sectionMAIN, iniConsignPrintExtStyle, 1);
            SelectedShift = XmlIni.ReadInt(sectionMAIN, iniSelectedShift, 1);
            DefaultShift = XmlIni.ReadInt(sectionMAIN, iniDefaultShift, 1);
            NewRowsStyle = XmlIni.ReadInt(sectionMAIN, iniNewRowsStyle, 0);
            MaxKasibtns = XmlIni.ReadInt(sectionMAIN, iniMaxKasibtns, 10);
            btnNavidagionSize = XmlIni.ReadInt(sectionMAIN, inibtnNavidagionSize, 25);
            MedialPrintQuantSpace = XmlIni.ReadInt(sectionMAIN, iniMedialPrintQuantSpace, 0);
            RememberCommercialRepresentative = XmlIni.ReadBool(sectionMAIN, iniRememberCommercialRepresentative, false);
            CenterImage = XmlIni.ReadBool(sectionMAIN, iniCenterImage, true);
            CheckDocumentSum = XmlIni.ReadBool(sectionMAIN, iniCheckDocumentSum, true);
            SelectRowRed = XmlIni.ReadBool(sectionMAIN, iniSelectRowRed, false);
            TypeDiscount = XmlIni.ReadBool(sectionMAIN, iniTypeDiscount, true);
            addCheckSellRow = XmlIni.ReadBool(sectionMAIN, iniaddCheckSellRow, true);

             // Group and stock size limits. Equal min and max fallbacks fix stock sizes at 35 by
             // 75 unless the file differs.
             MinHeightGroups = XmlIni.ReadInt(sectionMAIN, iniMinHeightGroups, 35);
            MinHeightStock = XmlIni.ReadInt(sectionMAIN, iniMinHeightStock, 35);
            MaxHeightStock = XmlIni.ReadInt(sectionMAIN, iniMaxHeightStock, 35);
            MinWidthGroups = XmlIni.ReadInt(sectionMAIN, iniMinWidthGroups, 75);
            MinWidthStock = XmlIni.ReadInt(sectionMAIN, iniMinWidthStock, 75);
            MaxWidthStock = XmlIni.ReadInt(sectionMAIN, iniMaxWidthStock, 75);

            LizPayDay = XmlIni.ReadInt(sectionMAIN, iniLizPayDay, 1);
           // ReadFloat returns into double fields here, matching the WriteFloat calls in
           // SaveToIni.
           LizFirstPrice = XmlIni.ReadFloat(sectionMAIN, iniLizFirstPrice, 30.00);
            LizNumbOfPrices = XmlIni.ReadInt(sectionMAIN, iniLizNumbOfPrices, 12);
            LizProcentOskypiavane = XmlIni.ReadFloat(sectionMAIN, iniLizProcentOskypiavane, 10.00);
           LizOverPaySum = XmlIni.ReadFloat(sectionMAIN, iniLizOverPaySum, 1.00);
            LizOverPayPercent = XmlIni.ReadFloat(sectionMAIN, iniLizOverPayPercent, 5.00);
           LizMissWeekend = XmlIni.ReadBool(sectionMAIN, iniLizMissWeekend, false);


            // Display and port settings load next. For example, BoudRate gives 9600 when the key
            // is absent.
            DispType = XmlIni.ReadInt(sectionMAIN, iniDispType, 0);
            ComPort = XmlIni.ReadInt(sectionMAIN, iniComPort, 1);
            BoudRate = XmlIni.ReadInt(sectionMAIN, iniBoudRate, 9600);
            ScreenText = XmlIni.ReadString(sectionMAIN, iniScreenText, "ДОБРЕ ДОШЛИ");
            LineOff = XmlIni.ReadString(sectionMAIN, iniLineOff, "КАСАТА НЕ РАБОТИ");
            Shining = XmlIni.ReadInt(sectionMAIN, iniShining, 80);
            ScreenWait = XmlIni.ReadInt(sectionMAIN, iniScreenWait, 5);
            WorkType = XmlIni.ReadInt(sectionMAIN, iniWorkType, 0);
            DOSPage = XmlIni.ReadBool(sectionMAIN, iniDOSPage, true);

            // Printing and export flags follow. Of these, only ShowMeasuresInKas,
            // EnableFiscalPrint and MakeRecBold fall back to true.
            AllowDailyMoneyCheck = XmlIni.ReadBool(sectionMAIN, iniAllowDailyMoneyCheck, false);
            ShowMeasuresInKas = XmlIni.ReadBool(sectionMAIN, iniShowMeasuresInKas, true);
            EnableFiscalPrint = XmlIni.ReadBool(sectionMAIN, iniEnableFiscalPrint, true);
            MakeRecBold = XmlIni.ReadBool(sectionMAIN, iniMakeRecBold, true);
            AskForPrinterSetup = XmlIni.ReadBool(sectionMAIN, iniAskForPrinterSetup, false);
            ActTaxesOnlyFullInv = XmlIni.ReadBool(sectionMAIN, iniActTaxesOnlyFullInv, false);
            ExportToExcel = XmlIni.ReadBool(sectionMAIN, iniExportToExcel, false);
            AskForPayDay = XmlIni.ReadBool(sectionMAIN, iniAskForPayDay, false);
            AskForPartnerDetails = XmlIni.ReadBool(sectionMAIN, iniAskForPartnerDetails, false);
            // This MAINDATA value may be replaced by the call below.
            CommitAfterBon = XmlIni.ReadBool(sectionMAIN, iniCommitAfterBon, false);
            AddSubPrefix = XmlIni.ReadBool(sectionMAIN, iniAddSubPrefix, true);
            // Falls back to 0.
            Get_Hotel_ID = XmlIni.ReadInt(sectionMAIN, iniGet_Hotel_ID, 0);

            // Must stay after the CommitAfterBon read above, or the MAINDATA value would overwrite
            // the Kstpsys.ini override.
            LoadKstpsysValues();

             // Runs last, so any earlier code in this method sees whatever PassWord held before
             // the load. After the method returns, PassWord is always empty.
             this.PassWord = "";
            // No path returns false, so callers cannot use the result to detect a missing or
            // unreadable file.
            return true;
        }

        /// <summary>
        /// Writes the persisted fields to the MAINDATA section of IniFile under the same constants
        /// LoadFromIniFile reads. It does not write PassWord, AllowFiscalityChange, PrintStockSum,
        /// DontPrintReceipt or GarvovikWellCome. If called before a load, string fields are still
        /// null and are passed to WriteString as null.
        /// </summary>
        public bool SaveToIni(string IniFile)
        {
            XmlIniClass XmlIni = new XmlIniClass(IniFile);
            XmlIni.WriteBool(sectionMAIN, iniFindPopUp, FindPopUp);
            XmlIni.WriteInt(sectionMAIN, iniAutoSValue, AutoSValue);
            XmlIni.WriteBool(sectionMAIN, iniAutoSort, AutoSort);
            XmlIni.WriteString(sectionMAIN, iniAdvSearchID, AdvSearchID);
            XmlIni.WriteString(sectionMAIN, iniAdvSearchLKontakti, AdvSearchLKontakti);
            XmlIni.WriteString(sectionMAIN, iniAdvSearchUser, AdvSearchUser);
            XmlIni.WriteString(sectionMAIN, iniAdvSearchRoom, AdvSearchRoom);
            XmlIni.WriteString(sectionMAIN, iniGradientPicturePath, GradientPicturePath);

            XmlIni.WriteString(sectionMAIN, iniDailyReportKeys, DailyReportKeys);
            // Writes a blank value under the DailyMoneyPass key instead of the field's value.
            XmlIni.WriteString(sectionMAIN, iniDailyMoneyPass, "");

            // Each key sequence is written as the text it holds, with no check against the other
            // actions.
            XmlIni.WriteString(sectionMAIN, iniCashKeySequence, CashKeySequence);
            XmlIni.WriteString(sectionMAIN, iniBankKeySequence, BankKeySequence);
            XmlIni.WriteString(sectionMAIN, iniBonusKeySequence, BonusKeySequence);
            XmlIni.WriteString(sectionMAIN, iniOtherPayKeySequence, OtherPayKeySequence);
            //Функции
            XmlIni.WriteString(sectionMAIN, iniPlasiorKeySequence, PlasiorKeySequence);
            XmlIni.WriteString(sectionMAIN, iniKonsignKeySequence, KonsignKeySequence);
            XmlIni.WriteString(sectionMAIN, iniKonProtKeySequence, KonProtKeySequence);
            XmlIni.WriteString(sectionMAIN, iniMedialPrintKeySequence, MedialPrintKeySequence);
            XmlIni.WriteString(sectionMAIN, iniChooseOrderSequence, ChooseOrderSequence);
            XmlIni.WriteString(sectionMAIN, iniOrdersFormSequence, OrdersFormSequence);
            XmlIni.WriteString(sectionMAIN, iniSpravkiSequence, SpravkiSequence);
            XmlIni.WriteString(sectionMAIN, iniactChoosePartnerKeySequence, actChoosePartnerKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactChooseFastPartnerKeySequence, actChooseFastPartnerKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactChooseNoDocKeySequence, actChooseNoDocKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactExitKeySequence, actExitKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactSearchByNameKeySequence, actSearchByNameKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactMemoKeySequence, actMemoKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactStkInfoKeySequence, actStkInfoKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactDeleteSelectedKeySequence, actDeleteSelectedKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactAccountCancelKeySequence, actAccountCancelKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactChooseVoucherKeySequence, actChooseVoucherKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactChooseInvSimpleKeySequence, actChooseInvSimpleKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactChooseInvFullKeySequence, actChooseInvFullKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactAdditionalIncomeKeySequence, actAdditionalIncomeKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactStockMenuKeySequence, actStockMenuKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactCustomerCancelKeySequence, actCustomerCancelKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactShowSernumbsKeySequence, actShowSernumbsKeySequence);
            XmlIni.WriteString(sectionMAIN, iniEditCopy1KeySequence, EditCopy1KeySequence);
            XmlIni.WriteString(sectionMAIN, iniactChangeModeKeySequence, actChangeModeKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactChangeUserKeySequence, actChangeUserKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactChangePassKeySequence, actChangePassKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactValutiListKeySequence, actValutiListKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactSendToCashREgisterKeySequence, actSendToCashREgisterKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactQuantsInfoKeySequence, actQuantsInfoKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactKeyMappingKeySequence, actKeyMappingKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactChooseHotelKeySequence, actChooseHotelKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactEscapeKeySequence, actEscapeKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactHelpKeySequence, actHelpKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactHotelReservationKeySequence, actHotelReservationKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactFiscalChangeKeySequence, actFiscalChangeKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactExportSellToExcelKeySequence, actExportSellToExcelKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactPrintLastDocumentKeySequence, actPrintLastDocumentKeySequence);
            XmlIni.WriteString(sectionMAIN, iniactShodniStokiKeySequence, actShodniStokiKeySequence);


            XmlIni.WriteBool(sectionMAIN, iniReadOnlyPriceGrid, ReadOnlyPriceGrid);
            XmlIni.WriteBool(sectionMAIN, iniDateAtTheEnd, DateAtTheEnd);
            XmlIni.WriteBool(sectionMAIN, iniShowGradientPricture, ShowGradientPricture);
            XmlIni.WriteBool(sectionMAIN, iniQueryRequiresPartner, QueryRequiresPartner);
            XmlIni.WriteBool(sectionMAIN, iniCalculateAvgBuyForStocks, CalculateAvgBuyForStocks);

            // payIN
            XmlIni.WriteBool(sectionMAIN, iniPayInCashEnabled, PayInCashEnabled);
            XmlIni.WriteBool(sectionMAIN, iniPayInBankEnabled, PayInBankEnabled);
            XmlIni.WriteBool(sectionMAIN, iniPayInCreditEnabled, PayInCreditEnabled);
            XmlIni.WriteBool(sectionMAIN, iniPayInDebitEnabled, PayInDebitEnabled);
            XmlIni.WriteBool(sectionMAIN, iniPayInVoucherEnabled, PayInVoucherEnabled);
            XmlIni.WriteBool(sectionMAIN, iniPayInBonusEnabled, PayInBonusEnabled);

            // Sub goes to SUBOBJCODE and ActivePageIndex goes to PCMODE, mirroring the load.
            XmlIni.WriteInt(sectionMAIN, iniSUBOBJCODE, Sub);
            XmlIni.WriteInt(sectionMAIN, iniPCMODE, ActivePageIndex);
            XmlIni.WriteInt(sectionMAIN, iniKASACODE, Kasa);
            XmlIni.WriteBool(sectionMAIN, iniChangeObjSub, ChangeObjSub);
            XmlIni.WriteInt(sectionMAIN, iniAutoChange, AutoChange);
            XmlIni.WriteBool(sectionMAIN, iniNumLockState, NumLock);
            XmlIni.WriteBool(sectionMAIN, iniDosPrint, DosPrintEnabled);
            XmlIni.WriteBool(sectionMAIN, iniDosSklad, DosPrintSkladEnabled);
            XmlIni.WriteBool(sectionMAIN, iniAutoPrintMedial, AutoPrintMedial);
            XmlIni.WriteBool(sectionMAIN, iniPrintOriginall, PrintOriginall);
            XmlIni.WriteBool(sectionMAIN, iniAutoSearchByName, AutoSearchByName);
            // Saved as held, without the load-time correction. If both were set to false after
            // loading, both are written as false, and the next load turns standard mode back on.
            XmlIni.WriteBool(sectionMAIN, iniAllowTerminalMode, AllowTerminalMode);
            XmlIni.WriteBool(sectionMAIN, iniAllowStandartMode, AllowStandartMode);
            XmlIni.WriteBool(sectionMAIN, iniAutoPrintMedialOnchange, AutoPrintMedialOnchange);
            XmlIni.WriteBool(sectionMAIN, iniSeparateStornoInvoice, SeparateStornoInvoice);
            XmlIni.WriteString(sectionMAIN, iniWelcomeText, WelcomeText);
            XmlIni.WriteString(sectionMAIN, iniAutoFactsExcelPath, AutoFactsExcelPath);
            XmlIni.WriteString(sectionMAIN, iniEmptyAVGroupPicture, EmptyAVGroupPicture);
            XmlIni.WriteBool(sectionMAIN, iniAutoSendFactsToExcelPath, AutoSendFactsToExcelPath);
            // save password
            XmlIni.WriteBool(sectionMAIN, iniSavePassword, RememberPassword);
            XmlIni.WriteBool(sectionMAIN, iniUseFP550f, UseFP550f);
            
           
            XmlIni.WriteBool(sectionMAIN, iniShowReportBtn, ShowReportBtn);
            XmlIni.WriteBool(sectionMAIN, iniReportBtnInKasVisible, ReportBtnInKasVisible);
            
            //--------------------SECTION 2
            XmlIni.WriteInt(sectionMAIN, iniShiftMode, ShiftMode);
            XmlIni.WriteInt(sectionMAIN, iniConsignPrintExtStyle, ConsignPrintExtStyle);
            XmlIni.WriteInt(sectionMAIN, iniSelectedShift, SelectedShift);
            XmlIni.WriteInt(sectionMAIN, iniDefaultShift, DefaultShift);
            XmlIni.WriteInt(sectionMAIN, iniNewRowsStyle, NewRowsStyle);
            XmlIni.WriteInt(sectionMAIN, iniMaxKasibtns, MaxKasibtns);
            XmlIni.WriteInt(sectionMAIN, inibtnNavidagionSize, btnNavidagionSize);
            XmlIni.WriteInt(sectionMAIN, iniMedialPrintQuantSpace, MedialPrintQuantSpace);
            XmlIni.WriteBool(sectionMAIN, iniRememberCommercialRepresentative, RememberCommercialRepresentative);
            XmlIni.WriteBool(sectionMAIN, iniCenterImage, CenterImage);
            XmlIni.WriteBool(sectionMAIN, iniCheckDocumentSum, CheckDocumentSum);
            XmlIni.WriteBool(sectionMAIN, iniTypeDiscount, TypeDiscount);
            XmlIni.WriteBool(sectionMAIN, iniaddCheckSellRow, addCheckSellRow);
            XmlIni.WriteBool(sectionMAIN, iniSelectRowRed, SelectRowRed );

            XmlIni.WriteInt(sectionMAIN, iniMinHeightGroups, MinHeightGroups);
            XmlIni.WriteInt(sectionMAIN, iniMinHeightStock, MinHeightStock);
            XmlIni.WriteInt(sectionMAIN, iniMaxHeightStock, MaxHeightStock);
            XmlIni.WriteInt(sectionMAIN, iniMinWidthGroups, MinWidthGroups);
            XmlIni.WriteInt(sectionMAIN, iniMinWidthStock, MinWidthStock);
            XmlIni.WriteInt(sectionMAIN, iniMaxWidthStock, MaxWidthStock);

            XmlIni.WriteInt(sectionMAIN, iniLizPayDay, LizPayDay);
            // Doubles are written with WriteFloat, matching ReadFloat on load.
            XmlIni.WriteFloat(sectionMAIN, iniLizFirstPrice, LizFirstPrice);
            XmlIni.WriteInt(sectionMAIN, iniLizNumbOfPrices, LizNumbOfPrices);
            XmlIni.WriteFloat(sectionMAIN, iniLizProcentOskypiavane, LizProcentOskypiavane);
            XmlIni.WriteFloat(sectionMAIN, iniLizOverPaySum, LizOverPaySum);
            XmlIni.WriteFloat(sectionMAIN, iniLizOverPayPercent, LizOverPayPercent);
            XmlIni.WriteBool(sectionMAIN, iniLizMissWeekend, LizMissWeekend);

            // Display and port integers are written without range checks, so any value set at
            // runtime is stored.
            XmlIni.WriteInt(sectionMAIN, iniDispType, DispType);
            XmlIni.WriteInt(sectionMAIN, iniComPort, ComPort);
            XmlIni.WriteInt(sectionMAIN, iniBoudRate, BoudRate);
            
            XmlIni.WriteString(sectionMAIN, iniScreenText, ScreenText);
            XmlIni.WriteString(sectionMAIN, iniLineOff, LineOff);
            XmlIni.WriteInt(sectionMAIN, iniShining, Shining);
            XmlIni.WriteInt(sectionMAIN, iniScreenWait, ScreenWait);
            XmlIni.WriteInt(sectionMAIN, iniWorkType, WorkType);
            XmlIni.WriteBool(sectionMAIN, iniDOSPage, DOSPage);

            XmlIni.WriteBool(sectionMAIN, iniAllowDailyMoneyCheck, AllowDailyMoneyCheck);
            XmlIni.WriteBool(sectionMAIN, iniShowMeasuresInKas, ShowMeasuresInKas);
            XmlIni.WriteBool(sectionMAIN, iniEnableFiscalPrint, EnableFiscalPrint);
            XmlIni.WriteBool(sectionMAIN, iniMakeRecBold, MakeRecBold);
            XmlIni.WriteBool(sectionMAIN, iniAskForPrinterSetup, AskForPrinterSetup);
            XmlIni.WriteBool(sectionMAIN, iniActTaxesOnlyFullInv, ActTaxesOnlyFullInv);
            XmlIni.WriteBool(sectionMAIN, iniExportToExcel, ExportToExcel );
            XmlIni.WriteBool(sectionMAIN, iniAskForPayDay, AskForPayDay);
            XmlIni.WriteBool(sectionMAIN, iniAskForPartnerDetails, AskForPartnerDetails);
            // Written only to MAINDATA. On the next load, Kstpsys.ini can still override it.
            XmlIni.WriteBool(sectionMAIN, iniCommitAfterBon, CommitAfterBon);
            XmlIni.WriteBool(sectionMAIN, iniAddSubPrefix, AddSubPrefix);
            // Written under its own key, as on load.
            XmlIni.WriteInt(sectionMAIN, iniGet_Hotel_ID, Get_Hotel_ID);

            // No path returns false.
            return true;
        }
 
        #region private
        /// <summary>
        /// Reads index LenDatecsFP550Data, which is 13, so the list must hold at least 14 entries.
        /// A shorter list makes the List indexer throw ArgumentOutOfRangeException, and a null list
        /// throws NullReferenceException. The comparison is an exact string match, so only "1"
        /// gives true.
        /// </summary>
        private bool ShowDatecsDiscount()
        {
            return (this.DatecsFP550Data[LenDatecsFP550Data] == "1");
        }
        /// <summary>
        /// Reads index 12 directly, so the list needs at least 13 entries. Like the method above,
        /// only the exact text "1" gives true.
        /// </summary>
        private bool AutoDatecsSettingsActivated()
        {
            return (this.DatecsFP550Data[12] == "1");
        }


        #endregion

        /// <summary>
        /// Used as an index, not a count: with 13 it points at the fourteenth entry of
        /// DatecsFP550Data.
        /// </summary>
        private const int LenDatecsFP550Data = 13;
    }

 }

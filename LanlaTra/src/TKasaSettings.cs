/*
 * Holds cash-desk and document options as public fields and round-trips them through an XML-backed
 * INI store. SaveToIniFile writes the stored fields under one section, and LoadFromIniFile reads
 * them back, using a per-key default when a key is missing. Key names come from the ini*
 * constants, except for a group of display options whose keys are literal strings repeated in both
 * methods. Price selection is packed as decimal digits into the private Prices integer behind four
 * PriceNItem properties, and the VAT mode is one DDSState value behind the DDSItem properties.
 */
using System;
using System.Windows.Forms;
using System.Web;
using System.Web.Services;
using System.Security;
using System.Security.Principal;
using System.Security.Cryptography;


using Button;
using ysutils;
using MCSSLibNet;
using KScanbarNet;

namespace LanlaTra
{
	public class TKasaSettings
	{
		/// <summary>
		/// Each ini* constant is the key its matching field is stored under in both save and load.
		/// Changing a string value orphans anything already saved under the old key, and load then
		/// falls back to that field's default.
		/// </summary>
		public const string iniFreePrices = "FreePrices";
		public const string iniEnableFiscalandFactQ = "EnableFiscalandFactQ";
		public const string iniPrices = "Prices";
		public const string iniAutoPrint = "AutoPrint";
		public const string iniVoucherCnt = "VoucherCount";
		public const string iniVoucherAsk = "VoucherAsk";
		public const string iniExtendPrice = "ExtendPrice";
		public const string iniInvSmallCnt = "InvSmallCount";
		public const string iniInvSmallAsk = "InvSmallAsk";
		public const string iniInvFullCnt = "InvFullCount";
		public const string iniInvFullAsk = "InvFullAsk";
		public const string iniKasaNoteCnt = "KasaNoteCount";
		public const string iniKasaNoteAsk = "KasaNoteAsk";
		public const string iniDontPrintCash = "KasDontPrintCash";
		public const string iniSkladRaspiskaCnt = "SkladRaspiskaCount";
		public const string iniSkladRaspiskaAsk = "SkladRaspiskaAsk";
		public const string iniWarrantyCnt = "WarrantyCount";
		public const string iniWarrantyAsk = "WarrantyAsk";
		public const string iniKasOrderCnt = "KasOrderCnt";
		public const string iniKasOrderAsk = "KasOrderAsk";
		public const string iniConsProtCnt = "ConsProtCnt";
		public const string iniConsProtAsk = "ConsProtAsk";
		public const string iniComSellsCnt = "ComSellsCnt";
		public const string iniComSellsAsk = "ComSellsAsk";
		public const string iniServCardCnt = "ServCardCnt";
		public const string iniServCardAsk = "ServCardAsk";
		public const string iniTradeDocCnt = "TradeDocCnt";
		public const string iniTradeDocAsk = "TradeDocAsk";
		public const string iniCanWritePrices = "CanWritePrices";
		public const string iniGroupStocks = "GroupStocks";
		public const string iniARTICLEFIELD = "ARTICLEFIELD";
		public const string iniARTICLEFIELD1 = "ARTICLEFIELD1";
		public const string iniARTICLEFIELD2 = "ARTICLEFIELD2";
		public const string iniARTICLEFIELD3 = "ARTICLEFIELD3";
		public const string iniSB_MONEY_Flag = "SB_MONEY_Flag";
		public const string iniSB_LASTMARKEDPRICE = "SB_LASTMARKEDPRICE";
		public const string iniFastSelectionAfter = "FastSelectionAfter";
		public const string iniSB_LOADLASTMARKEDPRICE = "SB_LOADLASTMARKEDPRICE";
		public const string iniFindPriceInThisOff = "FindPriceInThisOff";
		public const string iniSB_BACKPERIODMONTHS = "SB_BACKPERIODMONTHS";
		public const string iniDiscountEnabled = "DiscountEnabled";
		public const string iniCheckBuyPrice = "CheckBuyPrice";
		public const string iniFactDiscountMode = "FactDiscountMode";
		public const string iniStkVoucherDiscountMode = "StkVoucherDiscountMode";
		public const string iniCheckPriceResult = "CheckPriceResult";
		public const string iniAutoStartNewDoc = "AutoStartNewDoc";
		public const string iniAutoSellInSaldo = "AutoSellInSaldo";
		public const string iniSumStkInBuf = "SumStkInBuf";
		public const string iniAutoSelectKas = "AutoSelectKas";
		public const string iniFocusSelectKas = "FocusSelectKas";
		public const string iniDefSmetkiPath = "DefSmetkiPath";
		/// <summary>
		/// The initb* constants key the tb* boolean toggles below. Every one of those toggles loads
		/// with a default of true.
		/// </summary>
		public const string initbNoDocument = "tbNoDocument";
		public const string initbRazpiskaSelBuy = "tbRazpiskaSelBuy";
		public const string initbSmallFactSelBuy = "tbSmallFactSelBuy";
		public const string initbCreInvoiceSimple = "tbCreInvoiceSimple";
		public const string initbFreeFact = "tbFreeFact";
		public const string initbFreeCreInvoice = "tbFreeCreInvoice";
		public const string initbProSimple = "tbProSimple";
		public const string initbFreeProSimpleFact = "tbFreeProSimpleFact";
		public const string initbFullFactSelBuy = "tbFullFactSelBuy";
		public const string initbCreFullInvoice = "tbCreFullInvoice";
		public const string initbFullFreeFact = "tbFullFreeFact";
		public const string initbFreeCreInvoiceFull = "tbFreeCreInvoiceFull";
		public const string initbProFullFact = "tbProFullFact";
		public const string initbFreeFullProFact = "tbFreeFullProFact";
		public const string initbOrder = "tbOrder";
		public const string initbConsignProt = "tbConsignProt";
		public const string initbReserveStock = "tbReserveStock";
		public const string iniLockPrintedStk = "LockPrintedStk";
		public const string iniChkPriceAfterNow = "ChkPriceAfterNow";
		public const string iniAdvAutoSlctDoc = "AdvAutoSlctDoc";
		public const string iniVisible4Valuti = "Visible4Valuti";
		public const string iniVisibleSaldoInFacturi = "VisibleSaldoInFacturi";
		public const string iniFilterOnPCName = "PCNameFilter";

        public const string iniLogoAnim = "LogoAnim";
        public const string iniSellNegativeQuantity = "SellNegativeQuantity";
        public const string iniSellFactNegativeQuantity = "SellFactNegativeQuantity";

        public const string iniMaxQuantity = "MaxQuantity";
        public const string iniMaxPaySum = "MaxPaySum";
        public const string iniMaxEndPaySum = "MaxEndPaySum";

		public const string iniRememberGlobalMemo = "RememberGlobalMemo";
        public const string iniAddRestoToSaldoDefault = "AddRestoToSaldo";
        public const string iniAllowFiscalKey = "AllowFiscalKey";
        public const string iniComSellsQuantType = "ComSellsQuantType";
        public const string iniDistrib_Id = "Distrib_Id";
        public const string iniAutoSearchRoom = "AutoSearchRoom";
        public const string iniAutoRezervation = "AutoRezervation";
        public const string iniClientCounterEnabled = "ClientCounterEnabled";
        public const string iniSendToPlasior = "SendToPlasior";
        public const string iniReserveSubId = "ReserveSubId";
        public const string iniDDSState = "DDSstate";

        public const string iniStockRazpiskaBankAccount = "StockRazpiskaBankAccount";

        /// <summary>
        /// Packed price selection: 1000 means price 0 alone. Otherwise the hundreds digit flags
        /// price 1, the tens digit price 2 and the units digit price 3, each 0 or 1. For example
        /// 110 selects prices 1 and 2, and 11 selects prices 2 and 3. The raw integer is what gets
        /// saved. Only the PriceNItem setters keep it in this form.
        /// </summary>
        private int Prices;
        /// <summary>
        /// Expected to hold 100, 200 or 300, set through DDSItem1..3. The loader uses 200 when the
        /// key is missing.
        /// </summary>
        public int DDSState;

        /// <summary>
        /// These three limits are written with WriteFloat and default to 10000 when absent on load.
        /// </summary>
        public double MaxQuantity;
        public double MaxPaySum;
        public double MaxEndPaySum;

        public bool FreePrices;
        public bool EnableFiscalandFactQ;
        public bool AutoPrint;
        public bool ExtendPrice;
        /// <summary>
        /// Each *Cnt integer is paired with an *Ask flag, and both are saved under their own keys.
        /// The load defaults differ per pair, for example VoucherCnt 2 with VoucherAsk true, but
        /// KasaNoteCnt 0 with KasaNoteAsk false.
        /// </summary>
        public int VoucherCnt;
        public bool VoucherAsk;
        public int InvSmallCnt;
		public bool InvSmallAsk;
		public int InvFullCnt;
		public bool InvFullAsk;
		public int KasaNoteCnt;
		public bool KasaNoteAsk;
		public int SkladRaspiskaCnt;
		public bool SkladRaspiskaAsk;
		public int WarrantyCnt;
		public bool WarrantyAsk;
		public int KasOrderCnt;
		public bool KasOrderAsk;
		// Safe's names for the cash order's copies and prompt (KasOrderCnt / KasOrderAsk).
		public int CopiesRazpiskaKasa { get { return KasOrderCnt; } set { KasOrderCnt = value; } }
		/// <summary>
		/// These two properties store nothing of their own. Writes through them land in KasOrderCnt
		/// and KasOrderAsk, which the save and load methods persist.
		/// </summary>
		public bool AskRazpiskaKasa { get { return KasOrderAsk; } set { KasOrderAsk = value; } }
		public int ConsProtCnt;
		public bool ConsProtAsk;
		public int ComSellsCnt;
		public bool ComSellsAsk;
		public int ServCardCnt;
		public bool ServCardAsk;
		public int TradeDocCnt;
		public bool TradeDocAsk;
		public bool GroupStocks;
		public int ARTICLEFIELD;	// mc100
		public int ARTICLEFIELD1;	// mc400
		public int ARTICLEFIELD2;	// mc800
		public int ARTICLEFIELD3;	// mc802
		/// <summary>
		/// This is an int in memory but is stored as a bool. Save turns any nonzero value into
		/// true, and load turns it back into 1. So a value of 5 reloads as 1, and only 0 and 1
		/// survive a round trip unchanged.
		/// </summary>
		public int SB_MONEY_Flag;
		public  bool SB_LASTMARKEDPRICE;
		public bool FastSelectionAfter;
		public  int SB_BACKPERIODMONTHS;
		public bool SB_LOADLASTMARKEDPRICE;
		public bool FindPriceInThisOff;
		public bool DiscountEnabled;
		public int CheckBuyPrice;
		public int FactDiscountMode;
		public int StkVoucherDiscountMode;
		public bool CheckPriceResult;
		/// <summary>
		/// Stored as the enum cast to byte, so a member's underlying value must fit 0..255 to
		/// reload as the same member. The loader falls back to 23 cast to TFactType when the key is
		/// absent.
		/// </summary>
		public TFactType AutoStartNewDoc;
		public bool AutoSellInSaldo;
		public bool SumStkInBuf;
		public bool AutoSelectKas;
		public bool FocusSelectKas;
		public bool LockPrintedStk;
		public bool ChkPriceAfterNow;
		public bool AdvAutoSlctDoc;
		public bool Visible4Valuti;
		public bool VisibleSaldoInFacturi;
		public bool AddRestoToSaldoDefault;
		public bool LogoAnim;
		public bool DontPrintCash;
        public bool SellNegativeQuantity;
        public bool SellFactNegativeQuantity;
		public bool RememberGlobalMemo;
		public int StockRazpiskaBankAccount;

		public bool CanWritePrices;
		public int DefSmetkiPath; 
		public bool tbNoDocument;
		public bool tbRazpiskaSelBuy;
		public bool tbSmallFactSelBuy;
		public bool tbCreInvoiceSimple;
		public bool tbFreeFact;
		public bool tbFreeCreInvoice;
		public bool tbProSimple;
		public bool tbFreeProSimpleFact;
		public bool tbFullFactSelBuy;
		public bool tbCreFullInvoice;
		public bool tbFullFreeFact;
		public bool tbFreeCreInvoiceFull;
		public bool tbProFullFact;
		public bool tbFreeFullProFact;
		public bool tbOrder;

		public bool tbConsignProt;
		public bool tbReserveStock;

		public bool AllowFiscalKey;
		public bool ClientCounterEnabled;
		public int SendToPlasior;
		public int ComSellsQuantType;
		public int Distrib_Id;
		public bool AutoSearchRoom;
		public bool AutoRezervation;
		public int ReserveSubId;
		/// <summary>
		/// The keys for this field and the ones through ActiveGroupType are literal strings inside
		/// SaveToIniFile and LoadFromIniFile rather than constants. A rename has to change both
		/// spellings identically.
		/// </summary>
		public bool ShowFormPartida;
		public bool ShowStatusBar;
		public int ChoiceterminalCountRow;
        /// <summary>
        /// Neither save nor load touches this field, so it keeps whatever the caller sets.
        /// </summary>
        public int accounts_max;

		public bool VisibleSizeColumnSell;
        public  bool VisibleColorColumnSell;
        public  bool VisiblePartidaColumnSell; 
        public  bool VisibleOpakovkaColumnSell;
        public  bool VisibleSumaColumnSell;

        /// <summary>
        /// The initializer gives 0, and the loader also uses 0 when the key is missing.
        /// </summary>
        public int ActiveGroupType = 0;
		/// <summary>
		/// Backing field for Voucher. It is neither saved nor loaded, so it resets to false in each
		/// new instance.
		/// </summary>
		private bool FVouchers;
		/// <summary>
		/// Backing field for FilterOnPCName. It is persisted through that property under the
		/// PCNameFilter key and defaults to true on load.
		/// </summary>
		private bool FFilterOnPCName;

		/// <summary>
		/// Leaves every field at its CLR default until LoadFromIniFile runs. Prices is therefore 0,
		/// and in that state none of the four PriceNItem getters returns true, because 0 is neither
		/// 1000 nor has any digit equal to 1.
		/// </summary>
		public TKasaSettings()
		{}

		/// <summary>
		/// True only when Prices is exactly 1000. Setting it true discards any other selection.
		/// Setting it false writes 0, which leaves no price item reported as selected.
		/// </summary>
		public bool Price0Item 
		{
			// The other getters all read 1000 as not selected: 1000/100 is 10, and 1000%100 and
			// 1000%10 are both 0. So price 0 excludes the rest.
			get { return Prices == 1000; }
			set { 
				if (value)
					Prices = 1000;
				else 
					Prices = 0;
			}	
		}
		/// <summary>
		/// The getter tests the hundreds digit. Setting true turns 1000 into 100, does nothing if
		/// the digit is already set, and otherwise adds 100 (for example 11 becomes 111). Setting
		/// false subtracts 100 only when price 2 or 3 stays selected (110 becomes 10). If it was
		/// the last selection, Prices falls back to 1000 rather than 0 (100 becomes 1000).
		/// </summary>
		public bool Price1Item
		{
			get { return Prices / 100 == 1; }
			set {
				if (value) {
					// Testing Price0Item first matters: adding 100 to 1000 would give 1100, where
					// no digit test reads as selected.
					if (Price0Item) Prices = 100;
					else if (!Price1Item) Prices = Prices + 100; 
				}
				else 
					if (Price2Item || Price3Item)  
						Prices = Prices - (100 * Convert.ToInt32(Price1Item));  
					else Prices = 1000;
				}		 
		}
		/// <summary>
		/// Tests the tens digit through Prices % 100 / 10. For example 110 % 100 is 10, and 10 / 10
		/// is 1. Setter: 1000 becomes 10, and an unset digit adds 10 (101 becomes 111). Clearing
		/// subtracts 10 only while price 1 or 3 remains (110 becomes 100). Clearing the last
		/// selection (10) falls back to 1000.
		/// </summary>
		public bool Price2Item 
		{
			get { return Prices % 100 / 10 == 1; }
			set { 
				if (value) {
					if (Price0Item) Prices = 10;
					else if  (!Price2Item) Prices = Prices + 10;
				}
				else 
					if (Price1Item || Price3Item)  
						Prices = Prices - (10 * Convert.ToInt32(Price2Item));  
					else Prices = 1000;
			}
		}

		/// <summary>
		/// Tests the units digit. Setter: 1000 becomes 1, and an unset digit increments (110
		/// becomes 111). Clearing decrements only while price 1 or 2 remains (101 becomes 100).
		/// Clearing a lone 1 falls back to 1000, so the selection can be emptied only through
		/// Price0Item.
		/// </summary>
		public bool Price3Item 
		{
			get { return Prices % 10 == 1; }
			set { 
				if (value) {
					if (Price0Item) Prices = 1;
					else if (!Price3Item) Prices++;	
				}
				else 
					if (Price1Item || Price2Item)
						Prices = Prices - Convert.ToInt32(Price3Item);  
					else Prices = 1000;
			}
		}

        
        /// <summary>
        /// The DDSItem setters act only on true, so assigning false leaves DDSState unchanged. The
        /// three items are mutually exclusive because each one overwrites the single shared value.
        /// For example, setting DDSItem3 true after DDSItem1 makes DDSItem1 read false.
        /// </summary>
        public bool DDSItem1
        {
            get { return DDSState == 100; }
            set { if (value) DDSState = 100; }
        }
        public bool DDSItem2 
        {
            get { return DDSState== 200; }
            set {  if (value) DDSState = 200; }
        }
        public bool DDSItem3 
        {
            get { return DDSState == 300; }
            set {  if (value) DDSState = 300; }
        }

		public bool Voucher
		{
			get {return FVouchers;}
			set {FVouchers = value;}
		}
		public bool FilterOnPCName
		{
			get {return FFilterOnPCName;}
			set {FFilterOnPCName = value;}
		}

		/// <summary>
		/// Creates its own XmlIniClass for FileName and writes every persisted field under Section.
		/// Keys are matched by name on load, so the order of writes is free. Voucher and
		/// accounts_max are not written. The method returns true on each path that completes.
		/// </summary>
		public bool SaveToIniFile(string FileName, string Section)
		{
			XmlIniClass IniFile = new XmlIniClass(FileName);
			IniFile.WriteBool(Section, iniFreePrices, FreePrices);
			IniFile.WriteBool(Section, iniEnableFiscalandFactQ, EnableFiscalandFactQ);
			// Writes the raw packed integer, so the digit layout described at the field is the
			// stored format as well.
			IniFile.WriteInt(Section, iniPrices, Prices);
			IniFile.WriteInt(Section, iniDDSState, DDSState);
			IniFile.WriteBool(Section, iniAutoPrint, AutoPrint);
			IniFile.WriteInt(Section, iniVoucherCnt, VoucherCnt);
			IniFile.WriteBool(Section, iniVoucherAsk, VoucherAsk);
			IniFile.WriteBool(Section, iniExtendPrice, ExtendPrice);
			IniFile.WriteInt(Section, iniInvSmallCnt, InvSmallCnt);
			IniFile.WriteBool(Section, iniInvSmallAsk, InvSmallAsk);
			IniFile.WriteInt(Section, iniInvFullCnt, InvFullCnt);
			IniFile.WriteBool(Section, iniInvFullAsk, InvFullAsk);
			IniFile.WriteInt(Section, iniKasaNoteCnt, KasaNoteCnt);
			IniFile.WriteBool(Section, iniKasaNoteAsk, KasaNoteAsk);  
			IniFile.WriteBool(Section, iniGroupStocks, GroupStocks);  
			IniFile.WriteBool(Section, iniDontPrintCash, DontPrintCash);  
			IniFile.WriteInt(Section, iniSkladRaspiskaCnt, SkladRaspiskaCnt);
			IniFile.WriteBool(Section, iniSkladRaspiskaAsk, SkladRaspiskaAsk);
			IniFile.WriteInt(Section, iniWarrantyCnt, WarrantyCnt);
			IniFile.WriteBool(Section, iniWarrantyAsk, WarrantyAsk);
			IniFile.WriteInt(Section, iniKasOrderCnt, KasOrderCnt);
			IniFile.WriteBool(Section, iniKasOrderAsk, KasOrderAsk);
			IniFile.WriteInt(Section, iniConsProtCnt, ConsProtCnt);
			IniFile.WriteBool(Section, iniConsProtAsk, ConsProtAsk);
			IniFile.WriteInt(Section, iniComSellsCnt, ComSellsCnt);
			IniFile.WriteBool(Section, iniComSellsAsk, ComSellsAsk);
			IniFile.WriteInt(Section, iniServCardCnt, ServCardCnt);
			IniFile.WriteBool(Section, iniServCardAsk, ServCardAsk);
			IniFile.WriteInt(Section, iniTradeDocCnt, TradeDocCnt);
			IniFile.WriteBool(Section, iniTradeDocAsk, TradeDocAsk);
			IniFile.WriteBool(Section, iniCanWritePrices, CanWritePrices);
			IniFile.WriteInt(Section, iniComSellsQuantType, ComSellsQuantType);
			IniFile.WriteInt(Section, iniDistrib_Id, Distrib_Id);
			IniFile.WriteBool(Section, iniAutoSearchRoom, AutoSearchRoom);
			IniFile.WriteBool(Section, iniAutoRezervation, AutoRezervation);
			IniFile.WriteInt(Section, iniARTICLEFIELD, ARTICLEFIELD);
			IniFile.WriteInt(Section, iniARTICLEFIELD1, ARTICLEFIELD1);
			IniFile.WriteInt(Section, iniARTICLEFIELD2, ARTICLEFIELD2);
			IniFile.WriteInt(Section, iniARTICLEFIELD3, ARTICLEFIELD3);
			// Saved as a bool, so nonzero values collapse to true; see the field comment.
			IniFile.WriteBool(Section, iniSB_MONEY_Flag, Convert.ToBoolean(SB_MONEY_Flag));
			IniFile.WriteBool(Section, iniSB_LASTMARKEDPRICE, SB_LASTMARKEDPRICE);
			IniFile.WriteBool(Section, iniFastSelectionAfter, FastSelectionAfter);
			IniFile.WriteBool(Section, iniSB_LOADLASTMARKEDPRICE, SB_LOADLASTMARKEDPRICE);
			IniFile.WriteBool(Section, iniFindPriceInThisOff, FindPriceInThisOff);
			IniFile.WriteInt(Section, iniSB_BACKPERIODMONTHS, SB_BACKPERIODMONTHS);
			IniFile.WriteBool(Section, iniDiscountEnabled, DiscountEnabled);
			// These three values are already ints, so Convert.ToInt32 passes them through
			// unchanged.
			IniFile.WriteInt(Section, iniCheckBuyPrice, Convert.ToInt32(CheckBuyPrice));
			IniFile.WriteInt(Section, iniFactDiscountMode, Convert.ToInt32(FactDiscountMode));
			IniFile.WriteInt(Section, iniStkVoucherDiscountMode, Convert.ToInt32(StkVoucherDiscountMode));
			IniFile.WriteBool(Section, iniCheckPriceResult, CheckPriceResult);
			// The byte cast sets the on-disk value range for AutoStartNewDoc to 0..255.
			IniFile.WriteInt(Section, iniAutoStartNewDoc, (byte)AutoStartNewDoc);
			IniFile.WriteBool(Section, iniAutoSellInSaldo, AutoSellInSaldo);
			IniFile.WriteBool(Section, iniSumStkInBuf, SumStkInBuf); 
			IniFile.WriteBool(Section, iniAutoSelectKas, AutoSelectKas);
			IniFile.WriteBool(Section, iniFocusSelectKas, FocusSelectKas);
			IniFile.WriteInt(Section, iniDefSmetkiPath, DefSmetkiPath);
			IniFile.WriteBool(Section, initbNoDocument, tbNoDocument);
			IniFile.WriteBool(Section, initbRazpiskaSelBuy, tbRazpiskaSelBuy);
			IniFile.WriteBool(Section, initbSmallFactSelBuy, tbSmallFactSelBuy);
			IniFile.WriteBool(Section, initbCreInvoiceSimple, tbCreInvoiceSimple);
			IniFile.WriteBool(Section, initbFreeFact, tbFreeFact);
			IniFile.WriteBool(Section, initbFreeCreInvoice, tbFreeCreInvoice);
			IniFile.WriteBool(Section, initbProSimple, tbProSimple);
			IniFile.WriteBool(Section, initbFreeProSimpleFact, tbFreeProSimpleFact);
			IniFile.WriteBool(Section, initbFullFactSelBuy, tbFullFactSelBuy);
			IniFile.WriteBool(Section, initbCreFullInvoice, tbCreFullInvoice);
			IniFile.WriteBool(Section, initbFullFreeFact, tbFullFreeFact);
			IniFile.WriteBool(Section, initbFreeCreInvoiceFull, tbFreeCreInvoiceFull);
			IniFile.WriteBool(Section, initbProFullFact, tbProFullFact);
			IniFile.WriteBool(Section, initbFreeFullProFact, tbFreeFullProFact);
			IniFile.WriteBool(Section, initbOrder, tbOrder);
			IniFile.WriteBool(Section, initbConsignProt, tbConsignProt);
			IniFile.WriteBool(Section, initbReserveStock, tbReserveStock);
			IniFile.WriteBool(Section, iniLockPrintedStk, LockPrintedStk);
            IniFile.WriteBool(Section, iniChkPriceAfterNow, ChkPriceAfterNow);
			IniFile.WriteBool(Section, iniAdvAutoSlctDoc, AdvAutoSlctDoc);
			IniFile.WriteBool(Section, iniVisible4Valuti, Visible4Valuti);
			IniFile.WriteBool(Section, iniVisibleSaldoInFacturi, VisibleSaldoInFacturi);
			IniFile.WriteBool(Section, iniLogoAnim, LogoAnim);
			IniFile.WriteFloat(Section, iniMaxQuantity, MaxQuantity);
			IniFile.WriteFloat(Section, iniMaxPaySum, MaxPaySum);
			IniFile.WriteFloat(Section, iniMaxEndPaySum, MaxEndPaySum);
            IniFile.WriteBool(Section, iniSellNegativeQuantity, SellNegativeQuantity);
            IniFile.WriteBool(Section, iniSellFactNegativeQuantity, SellFactNegativeQuantity);
			IniFile.WriteBool(Section, iniRememberGlobalMemo, RememberGlobalMemo);
			IniFile.WriteInt(Section, iniStockRazpiskaBankAccount, StockRazpiskaBankAccount);
			IniFile.WriteBool(Section,iniAddRestoToSaldoDefault,AddRestoToSaldoDefault);
			// This goes through the property, which just reads FFilterOnPCName.
			IniFile.WriteBool(Section, iniFilterOnPCName, FilterOnPCName);
			IniFile.WriteBool(Section, iniAllowFiscalKey, AllowFiscalKey);
			IniFile.WriteBool(Section, iniClientCounterEnabled, ClientCounterEnabled);
			IniFile.WriteInt(Section, iniSendToPlasior, SendToPlasior);
			IniFile.WriteInt(Section, iniReserveSubId, ReserveSubId);



			// These literal keys must match the strings used in LoadFromIniFile exactly.
			IniFile.WriteBool(Section, "ShowFormPartida", ShowFormPartida);
			IniFile.WriteBool(Section, "ShowStatusBar", ShowStatusBar);
			IniFile.WriteInt(Section, "ChoiceterminalCountRow", ChoiceterminalCountRow);
			IniFile.WriteBool(Section, "VisibleSizeColumnSell", VisibleSizeColumnSell);
            IniFile.WriteBool(Section, "VisibleColorColumnSell", VisibleColorColumnSell);
            IniFile.WriteBool(Section, "VisiblePartidaColumnSell", VisiblePartidaColumnSell);
            IniFile.WriteBool(Section, "VisibleOpakovkaColumnSell", VisibleOpakovkaColumnSell);
            IniFile.WriteBool(Section, "VisibleSumaColumnSell", VisibleSumaColumnSell);
			IniFile.WriteInt(Section, "ActiveGroupType", ActiveGroupType);
			return true;
		}
		/// <summary>
		/// Reads each persisted field from Section, taking the given default whenever a key is
		/// missing. Loading therefore fully sets every field that SaveToIniFile writes, while
		/// fields it does not read keep their current values. It opens its own XmlIniClass and
		/// returns true on each path that completes.
		/// </summary>
		public bool LoadFromIniFile(string FileName, string Section)
		{
			XmlIniClass IniFile = new XmlIniClass(FileName);
			FreePrices = IniFile.ReadBool(Section, iniFreePrices, false);
			EnableFiscalandFactQ = IniFile.ReadBool(Section, iniEnableFiscalandFactQ, false);
			// A default of 1000 means price 0 alone.
			Prices = IniFile.ReadInt(Section, iniPrices, 1000);
			// A default of 200 makes DDSItem2 the selected item when nothing was saved.
			DDSState = IniFile.ReadInt(Section, iniDDSState, 200);
			AutoPrint = IniFile.ReadBool(Section, iniAutoPrint, true);
			VoucherCnt = IniFile.ReadInt(Section, iniVoucherCnt, 2);
			VoucherAsk = IniFile.ReadBool(Section, iniVoucherAsk, true);
			ExtendPrice = IniFile.ReadBool(Section, iniExtendPrice, true);
			InvSmallCnt = IniFile.ReadInt(Section, iniInvSmallCnt, 2);
			InvSmallAsk = IniFile.ReadBool(Section, iniInvSmallAsk, true);
			InvFullCnt = IniFile.ReadInt(Section, iniInvFullCnt, 2);
			InvFullAsk = IniFile.ReadBool(Section, iniInvFullAsk, true);
			KasaNoteCnt = IniFile.ReadInt(Section, iniKasaNoteCnt, 0);
			KasaNoteAsk = IniFile.ReadBool(Section, iniKasaNoteAsk, false); 
			GroupStocks = IniFile.ReadBool(Section, iniGroupStocks, false); 
			DontPrintCash = IniFile.ReadBool(Section, iniDontPrintCash, true);  
			SkladRaspiskaCnt = IniFile.ReadInt(Section, iniSkladRaspiskaCnt, 0);
			SkladRaspiskaAsk = IniFile.ReadBool(Section, iniSkladRaspiskaAsk, false);
			WarrantyCnt = IniFile.ReadInt(Section, iniWarrantyCnt, 1);
			WarrantyAsk = IniFile.ReadBool(Section, iniWarrantyAsk, true);
			KasOrderCnt = IniFile.ReadInt(Section, iniKasOrderCnt, 0);
			KasOrderAsk = IniFile.ReadBool(Section, iniKasOrderAsk, false);
			ConsProtCnt = IniFile.ReadInt(Section, iniConsProtCnt, 2);
			ConsProtAsk = IniFile.ReadBool(Section, iniConsProtAsk, true);
			ComSellsCnt = IniFile.ReadInt(Section, iniComSellsCnt, 0);
			ComSellsAsk = IniFile.ReadBool(Section, iniComSellsAsk, false);
			ServCardCnt = IniFile.ReadInt(Section, iniServCardCnt, 0);
			ServCardAsk = IniFile.ReadBool(Section, iniServCardAsk, false);
			TradeDocCnt = IniFile.ReadInt(Section, iniTradeDocCnt, 0);
			TradeDocAsk = IniFile.ReadBool(Section, iniTradeDocAsk, false);
			CanWritePrices = IniFile.ReadBool(Section, iniCanWritePrices, true);
			ARTICLEFIELD = IniFile.ReadInt(Section, iniARTICLEFIELD, 1);
			ARTICLEFIELD1 = IniFile.ReadInt(Section, iniARTICLEFIELD1, 1);
			ARTICLEFIELD2 = IniFile.ReadInt(Section, iniARTICLEFIELD2, 1);
			ARTICLEFIELD3 = IniFile.ReadInt(Section, iniARTICLEFIELD3, 1);
			// A default of true means a fresh configuration gets SB_MONEY_Flag set to 1.
			SB_MONEY_Flag = Convert.ToInt32(IniFile.ReadBool(Section, iniSB_MONEY_Flag, true));
			SB_LASTMARKEDPRICE = IniFile.ReadBool(Section, iniSB_LASTMARKEDPRICE, false);
			FastSelectionAfter = IniFile.ReadBool(Section, iniFastSelectionAfter, false);
			SB_LOADLASTMARKEDPRICE = IniFile.ReadBool(Section, iniSB_LOADLASTMARKEDPRICE, false);
			FindPriceInThisOff = IniFile.ReadBool(Section, iniFindPriceInThisOff, true);
			SB_BACKPERIODMONTHS = IniFile.ReadInt(Section, iniSB_BACKPERIODMONTHS, 6);
			DiscountEnabled = IniFile.ReadBool(Section, iniDiscountEnabled, false);
			CheckBuyPrice = IniFile.ReadInt(Section, iniCheckBuyPrice, 1);
			FactDiscountMode = IniFile.ReadInt(Section, iniFactDiscountMode, 1);
			StkVoucherDiscountMode = IniFile.ReadInt(Section, iniStkVoucherDiscountMode, 1);
			CheckPriceResult = IniFile.ReadBool(Section, iniCheckPriceResult, true);
			// The numeric default 23 is cast straight to TFactType without checking that it names
			// a defined member.
			AutoStartNewDoc = (TFactType)IniFile.ReadInt(Section, iniAutoStartNewDoc, 23);
			AutoSellInSaldo = IniFile.ReadBool(Section, iniAutoSellInSaldo, false);
			SumStkInBuf = IniFile.ReadBool(Section, iniSumStkInBuf, false);
			AutoSelectKas = IniFile.ReadBool(Section, iniAutoSelectKas, false);
			FocusSelectKas = IniFile.ReadBool(Section, iniFocusSelectKas, false);
			DefSmetkiPath = IniFile.ReadInt(Section, iniDefSmetkiPath, 0);
			tbNoDocument = IniFile.ReadBool(Section, initbNoDocument, true);
			tbRazpiskaSelBuy = IniFile.ReadBool(Section, initbRazpiskaSelBuy, true);
			tbSmallFactSelBuy = IniFile.ReadBool(Section, initbSmallFactSelBuy, true);
			tbCreInvoiceSimple = IniFile.ReadBool(Section, initbCreInvoiceSimple, true);
			tbFreeFact = IniFile.ReadBool(Section, initbFreeFact, true);
			tbFreeCreInvoice = IniFile.ReadBool(Section, initbFreeCreInvoice, true);
			tbProSimple = IniFile.ReadBool(Section, initbProSimple, true);
			tbFreeProSimpleFact = IniFile.ReadBool(Section, initbFreeProSimpleFact, true);
			tbFullFactSelBuy = IniFile.ReadBool(Section, initbFullFactSelBuy, true);
			tbCreFullInvoice = IniFile.ReadBool(Section, initbCreFullInvoice, true);
			tbFullFreeFact = IniFile.ReadBool(Section, initbFullFreeFact, true);
			tbFreeCreInvoiceFull = IniFile.ReadBool(Section, initbFreeCreInvoiceFull, true);
			tbProFullFact = IniFile.ReadBool(Section, initbProFullFact, true);
			tbFreeFullProFact = IniFile.ReadBool(Section, initbFreeFullProFact, true);
			tbOrder = IniFile.ReadBool(Section, initbOrder, true);
			tbConsignProt = IniFile.ReadBool(Section, initbConsignProt, true);
			tbReserveStock = IniFile.ReadBool(Section, initbReserveStock, true);
			LockPrintedStk = IniFile.ReadBool(Section, iniLockPrintedStk, true);
            ChkPriceAfterNow = IniFile.ReadBool(Section, iniChkPriceAfterNow, false);
            AdvAutoSlctDoc = IniFile.ReadBool(Section, iniAdvAutoSlctDoc, false);
			Visible4Valuti = IniFile.ReadBool(Section, iniVisible4Valuti, false);
			VisibleSaldoInFacturi = IniFile.ReadBool(Section, iniVisibleSaldoInFacturi, true);
			LogoAnim = IniFile.ReadBool(Section, iniLogoAnim, true);
			SellNegativeQuantity = IniFile.ReadBool(Section, iniSellNegativeQuantity, true);
			SellFactNegativeQuantity = IniFile.ReadBool(Section, iniSellFactNegativeQuantity, true);
			// These three limits default to 10000 each when absent.
			MaxQuantity = IniFile.ReadFloat(Section, iniMaxQuantity, 10000);
			MaxPaySum = IniFile.ReadFloat(Section, iniMaxPaySum, 10000);
			MaxEndPaySum = IniFile.ReadFloat(Section, iniMaxEndPaySum, 10000);
			RememberGlobalMemo = IniFile.ReadBool(Section, iniRememberGlobalMemo, false);
			StockRazpiskaBankAccount = IniFile.ReadInt(Section, iniStockRazpiskaBankAccount, 0);
			AddRestoToSaldoDefault = IniFile.ReadBool(Section, iniAddRestoToSaldoDefault, false);
			// Assigning through the property stores the value in FFilterOnPCName.
			FilterOnPCName = IniFile.ReadBool(Section, iniFilterOnPCName, true);
			AllowFiscalKey = IniFile.ReadBool(Section, iniAllowFiscalKey, true);
			ClientCounterEnabled = IniFile.ReadBool(Section, iniClientCounterEnabled, false);
			SendToPlasior = IniFile.ReadInt(Section, iniSendToPlasior, 0);
			ComSellsQuantType = IniFile.ReadInt(Section, iniComSellsQuantType, 1);
			// A default of -1 means Distrib_Id is -1 when no value was saved.
			Distrib_Id = IniFile.ReadInt(Section, iniDistrib_Id, -1);
			AutoSearchRoom = IniFile.ReadBool(Section, iniAutoSearchRoom, false);
			AutoRezervation = IniFile.ReadBool(Section, iniAutoRezervation, false);
			ReserveSubId = IniFile.ReadInt(Section, iniReserveSubId, 0);


			// These literal keys mirror the ones written in SaveToIniFile, and their defaults
			// apply when a key is missing.
			ShowFormPartida = IniFile.ReadBool(Section, "ShowFormPartida", true);
			ShowStatusBar = IniFile.ReadBool(Section, "ShowStatusBar", true);
			ChoiceterminalCountRow = IniFile.ReadInt(Section, "ChoiceterminalCountRow", 3);
			VisibleSizeColumnSell = IniFile.ReadBool(Section, "VisibleSizeColumnSell", false);
            VisibleColorColumnSell = IniFile.ReadBool(Section, "VisibleColorColumnSell", false);
            VisiblePartidaColumnSell = IniFile.ReadBool(Section, "VisiblePartidaColumnSell", false);
            VisibleOpakovkaColumnSell = IniFile.ReadBool(Section, "VisibleOpakovkaColumnSell", false);
            VisibleSumaColumnSell = IniFile.ReadBool(Section, "VisibleSumaColumnSell", false);
			// Matches the field initializer, so a missing key leaves ActiveGroupType at 0 either
			// way.
			ActiveGroupType = IniFile.ReadInt(Section, "ActiveGroupType", 0);

			return true;
		}
	}
}

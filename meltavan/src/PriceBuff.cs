/*
 * Holds one line of a price buffer as public fields with sentinel defaults: most identifiers start
 * at -1, amounts at 0 and strings empty, so an untouched id reads as -1 rather than as id 0. No
 * member computes anything; sums such as STK_SUM and STK_SUMBASICSELL have to be filled in by the
 * caller.
 */
namespace meltavan
{
    public class PriceBuff
    {
        public int STK_IDNUMB = -1;
        public int KASA_IDNUMB = -1;
        /// <summary>
        /// DateTime.Now is evaluated per instance at construction, in local time, so this records
        /// when the object was created, not when it is stored.
        /// </summary>
        public System.DateTime INSERT_DATE = System.DateTime.Now;
        public int STK_IDNUMB_STOCKS = -1;
        public double STK_SELLQ = 0;
        /// <summary>
        /// A string flag, not a bool; it starts empty.
        /// </summary>
        public string STK_INTEGERQFLAG = string.Empty;
        public double STK_DDS = 0;
        public double STK_PRICE_NODDS = 0;
        public double STK_PRICE_ONLYDDS = 0;
        public double STK_SUM = 0;
        public int BASICSELLACTIVE = -1;
        public double BASICSELLPRICE_NODDS = 0;
        public double BASICSELLPRICE = 0;
        public int PRICESTATUS = -1;
        public int PRICECODE = -1;
        public string PARTIDA = string.Empty;
        public int SUB_ID = -1;
        public int KASA_ID = -1;
        public double STK_LASTBUYPRICE = 0;
        public int STOCK_SERVICE = -1;
        public string STK_NAME = string.Empty;
        public string STK_FACTURNAME = string.Empty;
        public string PRICE_WITHDDS = string.Empty;
        public int STK_DDSGROUP = -1;
        public short PRICING = 0;
        public double PRICEFACTOR = 0;
        public string VSIGN = string.Empty;
        public double VCURS = 0;
        public int STKWARRANTY = -1;
        public int VALUTI_IDNUMB = -1;
        public double PRINTQ = 0;
        public int ORDERNUMB = -1;
        public int CONSIGNEX_IDNUMB = -1;
        /// <summary>
        /// Unlike the other ids this starts at 0, so an unset value cannot be told apart from a
        /// real id of 0 by the sentinel.
        /// </summary>
        public int USERID = 0;
        public string PCNAME = string.Empty;
        public int PP_IDNUMB = -1;
        public int KASBUF_IDNUMB = -1;
        public double STK_ACTION = 0;
        public double BONUSPOINT = 0;
        public double BONUS_PRICE = 0;
        public string BARCODE = string.Empty;
        public double STK_QINPACK = 0;
        /// <summary>
        /// Three sell prices sit beside only two quantity fields, QNT2 and QNT3; there is no QNT1.
        /// </summary>
        public double SELL1 = 0;
        public double SELL2 = 0;
        public double SELL3 = 0;
        public double QNT2 = 0;
        public double QNT3 = 0;
        public int MEASURE_IDNUMB = -1;
        public string MEASURE_NAME = string.Empty;
        public double PDISCOUNT = 0;
        public int STOREPOS = -1;
        public string SERTIFNO = string.Empty;
        public string GODNOST = string.Empty;
        /// <summary>
        /// The short flags RECORD_TYPE, FREEPRICEACTIVATED and COUNTERACTIVATED start at 0.
        /// </summary>
        public short RECORD_TYPE = 0;
        public double STK_SUMBASICSELL = 0;
        public int HOTELRESERVATION_ID = -1;
        public short FREEPRICEACTIVATED = 0;
        public short COUNTERACTIVATED = 0;
        public string IN_MP = string.Empty;
        public int ACTIVE_KAS_ACCOUNT = -1;
        public string ARTICLE_COLOR = string.Empty;
        public string ARTICLE_SIZE_STR = string.Empty;
        public string KAT_NUMBER = string.Empty;
        public double SubQuantity = 0;
    }
}

/*
 * Declares the data carriers and enums that the rest of the namespace passes around: stock records
 * and price sets, client and partner details, order and barcode lists, and result records for
 * several operations. Every type is a struct or enum with public fields and no logic, and
 * StocksData fills StockStruct from its stock query. Because the structs are value types,
 * assigning one copies its fields, but arrays inside them, such as ClientInfo[] or
 * BasicBarcodeInfo[], stay shared between the copies.
 */
using System;

namespace meltavan
{
    /// <summary>
    /// Backed by a byte, so a default DocType or a zeroed byte reads as None.
    /// </summary>
    public enum DocType : byte
    {
        /// <summary>
        /// No value (don't use this)
        /// </summary>
        None = 0,

        /// <summary>
        /// Razhoden
        /// </summary>
        Razhoden = 1,

        /// <summary>
        /// Prihoden
        /// </summary>
        Prihoden = 2
    }

    #region StockStructures
    /// <summary>
    /// Groups three buy prices with ten numbered sell prices and is embedded in TinsStocksBuff as
    /// Stk_Prices.
    /// </summary>
    public struct StkPrices
    {
        public double basicBuyPrice;
        public double lastBuyPrice;
        public double avgBuyPrice;
        public double sellPrice_01;
        public double sellPrice_02;
        public double sellPrice_03;
        public double sellPrice_04;
        public double sellPrice_05;
        public double sellPrice_06;
        public double sellPrice_07;
        public double sellPrice_08;
        public double sellPrice_09;
        public double sellPrice_10;
    }

    /// <summary>
    /// One stock line in a working buffer. Unassigned fields keep their defaults, so Stk_Prices
    /// holds only zeros and the string fields stay null until they are set.
    /// </summary>
    public struct TinsStocksBuff
    {
        public int Stock_id;
        public string Stock_Name;
        public double Stock_Quantity;
        public double Stock_Price;
        public double Stock_Percent;
        public string Stock_Partida;
        public string Stock_Size;
        public string Stock_Color;
        public double Sell_price;
        public int PP_Idnumb;
        public bool complexStock;
        public double BCQuantity;

        public double first_price;

        public int gr_id;
        public int vhodqshtControl;
        public int partidnost;

        public int Stk_Action_Info;

        public double Price_With_Client_Discount;

        public double TotalQuantity;

        public string barcode;
        public double OrderedQuantity;

        public StkPrices Stk_Prices;

        public int DelivererID;
    }

    /// <summary>
    /// Serializable lets StockStruct travel inside serialized StockInfo and StocksData objects.
    /// StocksData fills it from one query row: Quantity is the stock amount rounded to 2 places,
    /// Delivery_Price the last buy price, BarCode the main undeleted barcode, and BestBefore
    /// DateTime.MinValue when the row has none.
    /// </summary>
    [Serializable]
    public struct StockStruct
    {
        public int ID;
        public string BarCode;
        public string Name;
        public double Quantity;
        public double Delivery_Price;
        public double Sell_Price_1;
        public double Sell_Price_2;
        public double Sell_Price_3;
        public double Sell_Price_4;
        public double Sell_Price_5;
        public double Sell_Price_6;
        public double Sell_Price_7;
        public double Sell_Price_8;
        public double Sell_Price_9;
        public double Sell_Price_10;
        public double DDS_Percent;
        public int GR_ID;
        public string Color;
        public string Size;
        public int WorkPlace;
        public int StkAction;
        public string Partida;
        /// <summary>
        /// StockInfo compares this field only as a dd.MM.yyyy string, so the time of day never
        /// counts as a change.
        /// </summary>
        public DateTime BestBefore;
        public int DelivererID;
    }
    #endregion

    #region ReceptionAndDelivery

    public struct TSelbuyInfo
    {
        public int Stk_idnumb;
        public string Name;
        public double Saldo;
        public string Bulstat;
        public string DanNumber;
        public string FirmAddr;
        public string Mol;
        public double sb_percentDiscount;
        public bool sb_prileListFound;
        public int priceList;
        public int priceList_Stocks;
        public string IdNomer;

        public int workWithPrice;
    }
    #endregion

    public struct TinsRevisionBuff
    {
        public int Stock_id;
        public string Stock_Name;
        public double Stock_Quantity;
        public int Sub_id;
        public double ActualQuantity;
        public string Code;
        public bool complexCode;
        public double BCQuantity;
    }

    public struct TObjectInfo
    {
        public string FirmName;
        public string Bulstat;
        public string DanNumber;
        public int OfficeNumber;
    }
    #region ClientStructures
    /// <summary>
    /// Result envelope for a client lookup: recordFound and errorMessage report the outcome next to
    /// the array of matches, which stays null until it is assigned.
    /// </summary>
    public struct BasicClientInfo
    {
        public ClientInfo[] clientInfo;
        public bool recordFound;
        public string errorMessage;
        public bool delivered;
    }
    public struct ClientInfo
    {
        public int clientID;
        public string clientName;
        public string clientBulstat;
        public string clientCode;
        public string clientAddress;
        public double saldo;
        public string mol;
        public double discount;
        public bool plFound;
        public int plStockID;
        public int plGroupsID;
        public int plClients;
        public byte workWithPrice;
        public string firmDanNumber;
    }

    /// <summary>
    /// The values 0 to 3 are set explicitly, so stored or transmitted integers cast to
    /// SearchClientMode keep their meaning if the members are reordered.
    /// </summary>
    public enum SearchClientMode
    {
        /// <summary>
        /// Търсене по ID
        /// </summary>
        byID = 0,
        /// <summary>
        /// Търсене по код
        /// </summary>
        byCode = 1,
        /// <summary>
        /// Търсене по булстат
        /// </summary>
        byBulstat = 2,
        /// <summary>
        /// Търсене по име
        /// </summary>
        byName = 3
    }

    public enum SearchClientType
    {
        /// <summary>
        /// Всички
        /// </summary>
        sctAll = 0,
        /// <summary>
        /// Фирми
        /// </summary>
        sctGroups = 1,
        /// <summary>
        /// Търговци
        /// </summary>
        sctTraders = 2
    }
    #endregion

    #region OrderStructures
    /// <summary>
    /// Describes one ordered stock with its list of barcode and mask pairs and both quantity and
    /// orderedQuantity. recordFound and errorMessage give the lookup result in the same struct.
    /// </summary>
    public struct TOrderInfo
    {
        public int stkID;
        public string stkName;
        public bool stkIsMeasurable;
        public BasicBarcodeInfo[] barcodes;
        public double quantity;
        public int clientID;
        public bool recordFound;
        public string errorMessage;
        public double orderedQuantity;
    }

    public struct BasicBarcodeInfo
    {
        public string barcode;
        public string mask;
    }
    #endregion

    #region InspectorStructures
    public struct TInspectionOptions
    {
        public int QUANTITYTYPE;
        public double V2;
        public double V3;
        public double V4;
        public int USER_IDNUMB;
        public int PRICETYPE;
        public string PCNAME;
        public int OFFICENUMBER;
        public long CONNECTION_DOCID;
        public int sub_id;
    }
    #endregion

    #region Kasa
    /// <summary>
    /// An error string travels with the returned out_ numbers and four storno_cashsum and
    /// storno_cash_dds pairs. Several numbers such as out_knumb are doubles, while out_kpidnumb and
    /// out_stornodocidnumb are 64-bit integers.
    /// </summary>
    public struct TEndKasaResult
    {
        public string error;
        public DateTime out_doc_date;
        public Int64 out_kpidnumb;
        public double out_knumb;
        public double out_pricenumb;
        public double out_invoicenumb;
        public double out_vouchernumb;
        public double out_warnumber;
        public double out_commercialsnumb;
        public double out_repnumb;
        public int out_firstlizingdoc;
        public double storno_cashsum;
        public double storno_cashsum2;
        public double storno_cashsum3;
        public double storno_cashsum4;
        public double storno_cash_dds;
        public double storno_cash_dds2;
        public double storno_cash_dds3;
        public double storno_cash_dds4;
        public Int64 out_stornodocidnumb;
        public Int16 out_stornodoctype;
    }
    #endregion

    #region PriceCorect
    public struct TEndPriceResult
    {
        public string error;
        public int p_pricenumb;
        public int stk_doc_idnumb;
        public int doc_idnumb_price_corection;
    }
    #endregion

    #region Service
    /// <summary>
    /// TInspectionResult adds a 64-bit protocol id to the error text, while TEndInspectionResult
    /// carries only the error.
    /// </summary>
    public struct TInspectionResult
    {
        public string error;
        public long p_prot_idnumb;
    }

    public struct TEndInspectionResult
    {
        public string error;
    }
    #endregion

    #region PriemaneNaStoka

    public struct TPriemaneNaStoka_Result
    {
        public string error;
        public Int32 PROTOCOL_ID;
    }
    #endregion

    #region Safe

    /// <summary>
    /// ERROR sits beside two order numbers held as double and two 64-bit stock document ids.
    /// </summary>
    public struct TSafe_Result
    {
        public double ORDER_NUMB1;
        public double ORDER_NUMB2;
        public Int64 STK_IDNUMB_PRIHOD;
        public Int64 STK_IDNUMB_RAZHOD;
        public string ERROR;
    }
    #endregion

    #region Zaqvka
    /// <summary>
    /// Combines a list of TOrderInfo lines with one embedded ClientInfo. Copying a ZaqvkaInfo
    /// copies the client fields but shares the orderInfo array.
    /// </summary>
    public struct ZaqvkaInfo
    {
        public TOrderInfo[] orderInfo;
        public ClientInfo clientInfo;
        public double orderNumber;
        public int zaqvkaID;
        public bool recordFound;
        public string errorMessage;
    }
    #endregion

    /// <summary>
    /// spAny is 0, so a default SearchPattern searches anywhere in the value.
    /// </summary>
    public enum SearchPattern
    {
        /// <summary>
        /// Търсене за всяка част от характерийстиката
        /// </summary>
        spAny = 0,
        /// <summary>
        /// Търсене от началото на характерийстиката
        /// </summary>
        spBeginning = 1,
    }
}

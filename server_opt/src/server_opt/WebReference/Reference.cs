#if LANLATRA
namespace LanlaTra.WebReference {
#else
namespace server_opt.WebReference {
#endif
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    /// <summary>
    /// ParamInfo pairs a parameter name and type with a value. Like every type in this file, it is
    /// built for XmlSerializer. That needs a public parameterless constructor (here the implicit
    /// one) and public read-write properties. Each property becomes a child element named exactly
    /// like the property, in the XmlType namespace. Renaming a property or the type, or changing
    /// the namespace, changes the XML the service receives. DesignerCategory("code") keeps the
    /// designer from opening the class as a design surface. DebuggerStepThrough makes stepping skip
    /// these accessors.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class ParamInfo {
        
        private FbDbType paramTypeField;
        
        private string paramNameField;
        
        private object paramValueField;
        
        /// <summary>
        /// XmlSerializer writes members in declaration order. If the service's schema declares a
        /// sequence, reordering these properties can make its XML invalid there.
        /// </summary>
        public FbDbType paramType {
            get {
                return this.paramTypeField;
            }
            set {
                this.paramTypeField = value;
            }
        }
        
        public string paramName {
            get {
                return this.paramNameField;
            }
            set {
                this.paramNameField = value;
            }
        }
        
        /// <summary>
        /// Because paramValue is typed object, XmlSerializer writes it with an xsi:type attribute
        /// and reads back whatever type that attribute names. Primitives, string and DateTime can
        /// be written. A runtime type the serializer was not told about throws
        /// InvalidOperationException while the request is being serialized.
        /// </summary>
        public object paramValue {
            get {
                return this.paramValueField;
            }
            set {
                this.paramValueField = value;
            }
        }
    }
    
    /// <summary>
    /// LoginDatabasesInfo is one entry of the database list carried by GetLoginDatabases_Return.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class LoginDatabasesInfo {
        private int codeField;
        
        private string nameField;
        
        private string pathField;
        
        /// <summary>
        /// Code has no matching Specified flag, so it is always written. An absent element reads
        /// back as 0, so 0 and "not sent" look the same.
        /// </summary>
        public int Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    /// <summary>
    /// GetLoginDatabases_Return holds the list and an error text side by side. Nothing here stops
    /// both from being set or both from being empty, so readers have to check each.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class GetLoginDatabases_Return {
        
        private LoginDatabasesInfo[] databaseInfoField;
        
        private string errorField;
        
        /// <summary>
        /// IsNullable=false means a null entry is skipped rather than written as an xsi:nil item,
        /// so the receiver can see fewer items than Length here. Items are named LoginDatabasesInfo
        /// after the element type. A null array is left out and reads back as null. An empty array
        /// is written as an empty wrapper element and reads back as a zero-length array.
        /// </summary>
        [XmlArrayItem(IsNullable=false)]
        public LoginDatabasesInfo[] DatabaseInfo {
            get {
                return this.databaseInfoField;
            }
            set {
                this.databaseInfoField = value;
            }
        }
        
        /// <summary>
        /// A null Error is left out of the XML. An empty string is written as an empty element and
        /// reads back as "". The two therefore stay distinct after a round trip.
        /// </summary>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <summary>
    /// StockStruct is a flat stock row with ten separate sell-price members. Every numeric,
    /// DateTime and int member is a value type with no Specified flag. Each is always written, and
    /// a missing element reads back as its default.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class StockStruct {
        
        private int idField;
        
        private string barCodeField;
        
        private string nameField;
        
        private double quantityField;
        
        private double delivery_PriceField;
        
        private double sell_Price_1Field;
        
        private double sell_Price_2Field;
        
        private double sell_Price_3Field;
        
        private double sell_Price_4Field;
        
        private double sell_Price_5Field;
        
        private double sell_Price_6Field;
        
        private double sell_Price_7Field;
        
        private double sell_Price_8Field;
        
        private double sell_Price_9Field;
        
        private double sell_Price_10Field;
        
        private double dDS_PercentField;
        
        private int gR_IDField;
        
        private string colorField;
        
        private string sizeField;

        private int workPlaceField;

        private int stkActionField;

        private string partidaField;

        private System.DateTime bestBeforeField;

        private int delivererIDField;
        
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public string BarCode {
            get {
                return this.barCodeField;
            }
            set {
                this.barCodeField = value;
            }
        }
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <summary>
        /// Quantity and the prices below are binary doubles, so decimal amounts are not exact.
        /// Adding 0.1 and 0.2 gives 0.30000000000000004, not 0.3.
        /// </summary>
        public double Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public double Delivery_Price {
            get {
                return this.delivery_PriceField;
            }
            set {
                this.delivery_PriceField = value;
            }
        }
        
        /// <summary>
        /// Sell_Price_1 to Sell_Price_10 are ten distinct elements, not an array. Code that selects
        /// a price by number has to map that number to one of these properties. Their names differ
        /// from sellPrice_01 to sellPrice_10 in StkPrices, so the two types do not match member for
        /// member by name.
        /// </summary>
        public double Sell_Price_1 {
            get {
                return this.sell_Price_1Field;
            }
            set {
                this.sell_Price_1Field = value;
            }
        }
        
        public double Sell_Price_2 {
            get {
                return this.sell_Price_2Field;
            }
            set {
                this.sell_Price_2Field = value;
            }
        }
        
        public double Sell_Price_3 {
            get {
                return this.sell_Price_3Field;
            }
            set {
                this.sell_Price_3Field = value;
            }
        }
        
        public double Sell_Price_4 {
            get {
                return this.sell_Price_4Field;
            }
            set {
                this.sell_Price_4Field = value;
            }
        }
        
        public double Sell_Price_5 {
            get {
                return this.sell_Price_5Field;
            }
            set {
                this.sell_Price_5Field = value;
            }
        }
        
        public double Sell_Price_6 {
            get {
                return this.sell_Price_6Field;
            }
            set {
                this.sell_Price_6Field = value;
            }
        }
        
        public double Sell_Price_7 {
            get {
                return this.sell_Price_7Field;
            }
            set {
                this.sell_Price_7Field = value;
            }
        }
        
        public double Sell_Price_8 {
            get {
                return this.sell_Price_8Field;
            }
            set {
                this.sell_Price_8Field = value;
            }
        }
        
        public double Sell_Price_9 {
            get {
                return this.sell_Price_9Field;
            }
            set {
                this.sell_Price_9Field = value;
            }
        }
        
        public double Sell_Price_10 {
            get {
                return this.sell_Price_10Field;
            }
            set {
                this.sell_Price_10Field = value;
            }
        }
        
        public double DDS_Percent {
            get {
                return this.dDS_PercentField;
            }
            set {
                this.dDS_PercentField = value;
            }
        }
        
        public int GR_ID {
            get {
                return this.gR_IDField;
            }
            set {
                this.gR_IDField = value;
            }
        }
        
        public string Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        public string Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        public int WorkPlace {
            get {
                return this.workPlaceField;
            }
            set {
                this.workPlaceField = value;
            }
        }
        
        public int StkAction {
            get {
                return this.stkActionField;
            }
            set {
                this.stkActionField = value;
            }
        }
        
        public string Partida {
            get {
                return this.partidaField;
            }
            set {
                this.partidaField = value;
            }
        }
        
        /// <summary>
        /// BestBefore is always written. An unset value is DateTime.MinValue, sent as
        /// 0001-01-01T00:00:00, which cannot be told apart from a real value of that day. The
        /// DateTime Kind decides the suffix XmlSerializer adds: Local appends the local offset, Utc
        /// appends Z, Unspecified appends nothing. The same instant can therefore read back
        /// differently on each side.
        /// </summary>
        public System.DateTime BestBefore {
            get {
                return this.bestBeforeField;
            }
            set {
                this.bestBeforeField = value;
            }
        }
        
        public int DelivererID {
            get {
                return this.delivererIDField;
            }
            set {
                this.delivererIDField = value;
            }
        }
    }
    
    /// <summary>
    /// StockInfo wraps a single StockStruct. A null StockData is left out and reads back as null,
    /// so each entry in a Stocks array may hold no data.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class StockInfo {
        private StockStruct stockDataField;
        
        public StockStruct StockData {
            get {
                return this.stockDataField;
            }
            set {
                this.stockDataField = value;
            }
        }
    }
    
    /// <summary>
    /// GetStocksToBeUpdated_Return has no XmlArrayItem on Stocks, so default array settings apply
    /// and each item element is named StockInfo.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class GetStocksToBeUpdated_Return {
        
        private StockInfo[] stocksField;
        
        private string errorField;
        
        /// <summary>
        /// A null Stocks array and an empty one read back differently: null for a missing element,
        /// a zero-length array for an empty wrapper element.
        /// </summary>
        public StockInfo[] Stocks {
            get {
                return this.stocksField;
            }
            set {
                this.stocksField = value;
            }
        }
        
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    /// <summary>
    /// StocksDataReturnInfo carries plain integers. With no XmlArrayItem attribute, each item is
    /// written as an element named int.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class StocksDataReturnInfo {
        
        private int[] stocksField;
        
        private string errorField;
        
        public int[] Stocks {
            get {
                return this.stocksField;
            }
            set {
                this.stocksField = value;
            }
        }
        
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    /// <summary>
    /// BoolResult: a missing Result element reads back as false, the same as an explicit false.
    /// Error is the only other signal carried.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class BoolResult {
        
        private bool resultField;
        
        private string errorField;
        
        public bool Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    /// <summary>
    /// IntResult: a missing Result element reads back as 0, which cannot be told apart from a real
    /// 0.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class IntResult {
        
        private int resultField;
        
        private string errorField;
        
        public int Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <summary>
    /// UnPayedDocumentsInfo carries DocSum, Payed and UnPayed as three independent doubles. Nothing
    /// here keeps UnPayed equal to DocSum minus Payed. In double arithmetic 100.3 minus 100 gives
    /// 0.29999999999999716, so recomputing the difference need not match the sent value exactly.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class UnPayedDocumentsInfo {
        
        private long docIDField;
        
        private double docSumField;
        
        private double payedField;
        
        private double unPayedField;
        
        private DocType vidField;
        
        private System.DateTime docDateField;
        
        private string errorField;
        
        private string docNumberField;
        
        private int documentTypeField;
        
        /// <summary>
        /// DocID is a long (xs:long). Copying it into an int loses values above 2147483647.
        /// </summary>
        public long DocID {
            get {
                return this.docIDField;
            }
            set {
                this.docIDField = value;
            }
        }
        
        public double DocSum {
            get {
                return this.docSumField;
            }
            set {
                this.docSumField = value;
            }
        }
        
        public double Payed {
            get {
                return this.payedField;
            }
            set {
                this.payedField = value;
            }
        }
        
        public double UnPayed {
            get {
                return this.unPayedField;
            }
            set {
                this.unPayedField = value;
            }
        }
        
        public DocType Vid {
            get {
                return this.vidField;
            }
            set {
                this.vidField = value;
            }
        }
        
        /// <summary>
        /// DocDate follows the same DateTime rules as BestBefore: it is always sent, defaults to
        /// 0001-01-01, and the offset suffix depends on Kind.
        /// </summary>
        public System.DateTime DocDate {
            get {
                return this.docDateField;
            }
            set {
                this.docDateField = value;
            }
        }
        
        /// <summary>
        /// This Error belongs to a single document entry, so an array of these can mix good and
        /// failed entries.
        /// </summary>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        public string DocNumber {
            get {
                return this.docNumberField;
            }
            set {
                this.docNumberField = value;
            }
        }
        
        public int DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }
    }
    
    /// <summary>
    /// TStockItem_Server is one stock line with pack, serial-number, currency and amount members.
    /// NoDDS, OnlyDDS, WithDDS and Sum are sent as separate values, and nothing in this type keeps
    /// them consistent with each other or with Quantity.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class TStockItem_Server {
        
        private int sTK_IDNUMBField;
        
        private string stkBarCField;
        
        private int pP_IDNUMBField;
        
        private int warrantyField;
        
        private string articleNoField;
        
        private string stkNameField;
        
        private string measureField;
        
        private string packNameField;
        
        private string[] serNumbsField;
        
        private double quantityField;
        
        private double quantInPackField;
        
        private double noDDSField;
        
        private double onlyDDSField;
        
        private double withDDSField;
        
        private double sumField;
        
        private double pDiscountField;
        
        private int vIDNumbField;
        
        private int mainVIDNumbField;
        
        private double vCursField;
        
        private string vSignField;
        
        private char dDSGroupIDField;
        
        private double dDSPercentField;
        
        private string kAT_NUMBERField;
        
        public int STK_IDNUMB {
            get {
                return this.sTK_IDNUMBField;
            }
            set {
                this.sTK_IDNUMBField = value;
            }
        }
        
        public string StkBarC {
            get {
                return this.stkBarCField;
            }
            set {
                this.stkBarCField = value;
            }
        }
        
        public int PP_IDNUMB {
            get {
                return this.pP_IDNUMBField;
            }
            set {
                this.pP_IDNUMBField = value;
            }
        }
        
        public int Warranty {
            get {
                return this.warrantyField;
            }
            set {
                this.warrantyField = value;
            }
        }
        
        public string ArticleNo {
            get {
                return this.articleNoField;
            }
            set {
                this.articleNoField = value;
            }
        }
        
        public string StkName {
            get {
                return this.stkNameField;
            }
            set {
                this.stkNameField = value;
            }
        }
        
        public string Measure {
            get {
                return this.measureField;
            }
            set {
                this.measureField = value;
            }
        }
        
        public string PackName {
            get {
                return this.packNameField;
            }
            set {
                this.packNameField = value;
            }
        }
        
        /// <summary>
        /// SerNumbs has no XmlArrayItem attribute, so each item is an element named string. A null
        /// array is left out, and an empty one reads back as a zero-length array.
        /// </summary>
        public string[] SerNumbs {
            get {
                return this.serNumbsField;
            }
            set {
                this.serNumbsField = value;
            }
        }
        
        public double Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <summary>
        /// QuantInPack is not checked here. A value of 0 is sent as is, and any code that divides
        /// by it gets Infinity or NaN for doubles rather than an exception.
        /// </summary>
        public double QuantInPack {
            get {
                return this.quantInPackField;
            }
            set {
                this.quantInPackField = value;
            }
        }
        
        public double NoDDS {
            get {
                return this.noDDSField;
            }
            set {
                this.noDDSField = value;
            }
        }
        
        public double OnlyDDS {
            get {
                return this.onlyDDSField;
            }
            set {
                this.onlyDDSField = value;
            }
        }
        
        public double WithDDS {
            get {
                return this.withDDSField;
            }
            set {
                this.withDDSField = value;
            }
        }
        
        public double Sum {
            get {
                return this.sumField;
            }
            set {
                this.sumField = value;
            }
        }
        
        public double PDiscount {
            get {
                return this.pDiscountField;
            }
            set {
                this.pDiscountField = value;
            }
        }
        
        public int VIDNumb {
            get {
                return this.vIDNumbField;
            }
            set {
                this.vIDNumbField = value;
            }
        }
        
        public int MainVIDNumb {
            get {
                return this.mainVIDNumbField;
            }
            set {
                this.mainVIDNumbField = value;
            }
        }
        
        public double VCurs {
            get {
                return this.vCursField;
            }
            set {
                this.vCursField = value;
            }
        }
        
        public string VSign {
            get {
                return this.vSignField;
            }
            set {
                this.vSignField = value;
            }
        }
        
        /// <summary>
        /// XmlSerializer writes a char as its numeric UTF-16 code, not as a letter. 'B' is sent as
        /// 66, and an unset '\0' is sent as 0.
        /// </summary>
        public char DDSGroupID {
            get {
                return this.dDSGroupIDField;
            }
            set {
                this.dDSGroupIDField = value;
            }
        }
        
        public double DDSPercent {
            get {
                return this.dDSPercentField;
            }
            set {
                this.dDSPercentField = value;
            }
        }
        
        public string KAT_NUMBER {
            get {
                return this.kAT_NUMBERField;
            }
            set {
                this.kAT_NUMBERField = value;
            }
        }
    }
    
    /// <summary>
    /// TExtraKasaData_Server is a large block of payment and document values. All bool, short, int
    /// and double members are always written. A sender that never sets them transmits false or 0,
    /// and the receiver cannot tell that from a chosen value.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class TExtraKasaData_Server {
        
        private double cashSumField;
        
        private double cashSumFirstVField;
        
        private double cashSumSecondVField;
        
        private double cashSumThirdVField;
        
        private double cashSumFourthVField;
        
        private string signFirstVField;
        
        private string signSecondVField;
        
        private string signThirdVField;
        
        private string signFourthVField;
        
        private double cashDDSField;
        
        private double cashByBasicSellField;
        
        private string resultMsgField;
        
        private bool invoiceField;
        
        private string invoiceNumbField;
        
        private string firmNameField;
        
        private string danNumbField;
        
        private string molField;
        
        private double restoField;
        
        private double paySumField;
        
        private string userNameField;
        
        private int roundField;
        
        private bool showDatecsDiscountField;
        
        private short addPayTypeField;
        
        private double addPaySumField;
        
        private short payTypeField;
        
        private string objectFirmNameField;
        
        private string clientAddressField;
        
        private int nonFiscalCopiesCountField;
        
        private bool needConfirmationField;
        
        private double predplatenoField;
        
        private double paySumNoRestoField;
        
        private bool fiscalPrintField;
        
        private string firm_IdNumberField;
        
        private double dDS_Percent_BField;
        
        private string firmDanNumberField;
        
        public double CashSum {
            get {
                return this.cashSumField;
            }
            set {
                this.cashSumField = value;
            }
        }
        
        public double CashSumFirstV {
            get {
                return this.cashSumFirstVField;
            }
            set {
                this.cashSumFirstVField = value;
            }
        }
        
        public double CashSumSecondV {
            get {
                return this.cashSumSecondVField;
            }
            set {
                this.cashSumSecondVField = value;
            }
        }
        
        public double CashSumThirdV {
            get {
                return this.cashSumThirdVField;
            }
            set {
                this.cashSumThirdVField = value;
            }
        }
        
        public double CashSumFourthV {
            get {
                return this.cashSumFourthVField;
            }
            set {
                this.cashSumFourthVField = value;
            }
        }
        
        public string SignFirstV {
            get {
                return this.signFirstVField;
            }
            set {
                this.signFirstVField = value;
            }
        }
        
        public string SignSecondV {
            get {
                return this.signSecondVField;
            }
            set {
                this.signSecondVField = value;
            }
        }
        
        public string SignThirdV {
            get {
                return this.signThirdVField;
            }
            set {
                this.signThirdVField = value;
            }
        }
        
        public string SignFourthV {
            get {
                return this.signFourthVField;
            }
            set {
                this.signFourthVField = value;
            }
        }
        
        public double CashDDS {
            get {
                return this.cashDDSField;
            }
            set {
                this.cashDDSField = value;
            }
        }
        
        public double CashByBasicSell {
            get {
                return this.cashByBasicSellField;
            }
            set {
                this.cashByBasicSellField = value;
            }
        }
        
        public string ResultMsg {
            get {
                return this.resultMsgField;
            }
            set {
                this.resultMsgField = value;
            }
        }
        
        public bool Invoice {
            get {
                return this.invoiceField;
            }
            set {
                this.invoiceField = value;
            }
        }
        
        public string InvoiceNumb {
            get {
                return this.invoiceNumbField;
            }
            set {
                this.invoiceNumbField = value;
            }
        }
        
        public string FirmName {
            get {
                return this.firmNameField;
            }
            set {
                this.firmNameField = value;
            }
        }
        
        public string DanNumb {
            get {
                return this.danNumbField;
            }
            set {
                this.danNumbField = value;
            }
        }
        
        public string Mol {
            get {
                return this.molField;
            }
            set {
                this.molField = value;
            }
        }
        
        /// <summary>
        /// Resto, PaySum and PaySumNoResto are independent doubles. Nothing here derives one from
        /// the others, so any relation between them has to be kept by whoever fills the object.
        /// </summary>
        public double Resto {
            get {
                return this.restoField;
            }
            set {
                this.restoField = value;
            }
        }
        
        public double PaySum {
            get {
                return this.paySumField;
            }
            set {
                this.paySumField = value;
            }
        }
        
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        public int Round {
            get {
                return this.roundField;
            }
            set {
                this.roundField = value;
            }
        }
        
        public bool ShowDatecsDiscount {
            get {
                return this.showDatecsDiscountField;
            }
            set {
                this.showDatecsDiscountField = value;
            }
        }
        
        /// <summary>
        /// AddPayType and PayType are short (xs:short, -32768 to 32767). An unchecked cast from int
        /// wraps, so (short)40000 becomes -25536.
        /// </summary>
        public short AddPayType {
            get {
                return this.addPayTypeField;
            }
            set {
                this.addPayTypeField = value;
            }
        }
        
        public double AddPaySum {
            get {
                return this.addPaySumField;
            }
            set {
                this.addPaySumField = value;
            }
        }
        
        public short PayType {
            get {
                return this.payTypeField;
            }
            set {
                this.payTypeField = value;
            }
        }
        
        public string ObjectFirmName {
            get {
                return this.objectFirmNameField;
            }
            set {
                this.objectFirmNameField = value;
            }
        }
        
        public string ClientAddress {
            get {
                return this.clientAddressField;
            }
            set {
                this.clientAddressField = value;
            }
        }
        
        /// <summary>
        /// NonFiscalCopiesCount is a plain int. Negative values are not rejected here.
        /// </summary>
        public int NonFiscalCopiesCount {
            get {
                return this.nonFiscalCopiesCountField;
            }
            set {
                this.nonFiscalCopiesCountField = value;
            }
        }
        
        public bool NeedConfirmation {
            get {
                return this.needConfirmationField;
            }
            set {
                this.needConfirmationField = value;
            }
        }
        
        public double Predplateno {
            get {
                return this.predplatenoField;
            }
            set {
                this.predplatenoField = value;
            }
        }
        
        public double PaySumNoResto {
            get {
                return this.paySumNoRestoField;
            }
            set {
                this.paySumNoRestoField = value;
            }
        }
        
        public bool FiscalPrint {
            get {
                return this.fiscalPrintField;
            }
            set {
                this.fiscalPrintField = value;
            }
        }
        
        public string Firm_IdNumber {
            get {
                return this.firm_IdNumberField;
            }
            set {
                this.firm_IdNumberField = value;
            }
        }
        
        public double DDS_Percent_B {
            get {
                return this.dDS_Percent_BField;
            }
            set {
                this.dDS_Percent_BField = value;
            }
        }
        
        public string FirmDanNumber {
            get {
                return this.firmDanNumberField;
            }
            set {
                this.firmDanNumberField = value;
            }
        }
    }
    
    /// <summary>
    /// PriceCheckInfo is a price-check result: a single Price plus an optional StkPrices breakdown.
    /// A null AllPrices is left out and reads back as null, so readers must not assume it is
    /// present.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class PriceCheckInfo {
        
        private int stkIDField;
        
        private string barcodeField;
        
        private string stkNameField;
        
        private double quantityField;
        
        private double priceField;
        
        private string signField;
        
        private int gr_IDField;
        
        private string errorField;
        
        private StkPrices allPricesField;
        
        private int delivererField;
        
        public int StkID {
            get {
                return this.stkIDField;
            }
            set {
                this.stkIDField = value;
            }
        }
        
        public string Barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public string StkName {
            get {
                return this.stkNameField;
            }
            set {
                this.stkNameField = value;
            }
        }
        
        public double Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public double Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        public string Sign {
            get {
                return this.signField;
            }
            set {
                this.signField = value;
            }
        }
        
        public int Gr_ID {
            get {
                return this.gr_IDField;
            }
            set {
                this.gr_IDField = value;
            }
        }
        
        /// <summary>
        /// Error sits next to the data members. A failed check can still carry default values such
        /// as StkID 0 and Price 0 in the other fields.
        /// </summary>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        public StkPrices AllPrices {
            get {
                return this.allPricesField;
            }
            set {
                this.allPricesField = value;
            }
        }
        
        public int Deliverer {
            get {
                return this.delivererField;
            }
            set {
                this.delivererField = value;
            }
        }
    }
    
    /// <summary>
    /// StkPrices uses lowerCamel property names, and the element names follow them exactly. The
    /// sell prices are zero-padded, sellPrice_01 to sellPrice_10, unlike the Sell_Price_N names in
    /// StockStruct.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class StkPrices {
        
        private double basicBuyPriceField;
        
        private double lastBuyPriceField;
        
        private double avgBuyPriceField;
        
        private double sellPrice_01Field;
        
        private double sellPrice_02Field;
        
        private double sellPrice_03Field;
        
        private double sellPrice_04Field;
        
        private double sellPrice_05Field;
        
        private double sellPrice_06Field;
        
        private double sellPrice_07Field;
        
        private double sellPrice_08Field;
        
        private double sellPrice_09Field;
        
        private double sellPrice_10Field;
        
        public double basicBuyPrice {
            get {
                return this.basicBuyPriceField;
            }
            set {
                this.basicBuyPriceField = value;
            }
        }
        
        public double lastBuyPrice {
            get {
                return this.lastBuyPriceField;
            }
            set {
                this.lastBuyPriceField = value;
            }
        }
        
        public double avgBuyPrice {
            get {
                return this.avgBuyPriceField;
            }
            set {
                this.avgBuyPriceField = value;
            }
        }
        
        public double sellPrice_01 {
            get {
                return this.sellPrice_01Field;
            }
            set {
                this.sellPrice_01Field = value;
            }
        }
        
        public double sellPrice_02 {
            get {
                return this.sellPrice_02Field;
            }
            set {
                this.sellPrice_02Field = value;
            }
        }
        
        public double sellPrice_03 {
            get {
                return this.sellPrice_03Field;
            }
            set {
                this.sellPrice_03Field = value;
            }
        }
        
        public double sellPrice_04 {
            get {
                return this.sellPrice_04Field;
            }
            set {
                this.sellPrice_04Field = value;
            }
        }
        
        public double sellPrice_05 {
            get {
                return this.sellPrice_05Field;
            }
            set {
                this.sellPrice_05Field = value;
            }
        }
        
        public double sellPrice_06 {
            get {
                return this.sellPrice_06Field;
            }
            set {
                this.sellPrice_06Field = value;
            }
        }
        
        public double sellPrice_07 {
            get {
                return this.sellPrice_07Field;
            }
            set {
                this.sellPrice_07Field = value;
            }
        }
        
        public double sellPrice_08 {
            get {
                return this.sellPrice_08Field;
            }
            set {
                this.sellPrice_08Field = value;
            }
        }
        
        public double sellPrice_09 {
            get {
                return this.sellPrice_09Field;
            }
            set {
                this.sellPrice_09Field = value;
            }
        }
        
        public double sellPrice_10 {
            get {
                return this.sellPrice_10Field;
            }
            set {
                this.sellPrice_10Field = value;
            }
        }
    }
    
    /// <summary>
    /// PriceCheckIn is a price-check request. stkId and subId are always sent, as 0 when unset. A
    /// null barcode is left out.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class PriceCheckIn {
        
        private string barcodeField;
        
        private int stkIdField;
        
        private byte priceInfoField;
        
        private int subIdField;
        
        public string barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public int stkId {
            get {
                return this.stkIdField;
            }
            set {
                this.stkIdField = value;
            }
        }
        
        /// <summary>
        /// priceInfo is a byte (xs:unsignedByte, 0 to 255). An unchecked cast from a larger int
        /// wraps, so (byte)300 becomes 44.
        /// </summary>
        public byte priceInfo {
            get {
                return this.priceInfoField;
            }
            set {
                this.priceInfoField = value;
            }
        }
        
        public int subId {
            get {
                return this.subIdField;
            }
            set {
                this.subIdField = value;
            }
        }
    }
    
    /// <summary>
    /// BasicBarcodeInfo pairs a barcode with a mask. Either string may be null, in which case its
    /// element is left out.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class BasicBarcodeInfo {
        
        private string barcodeField;
        
        private string maskField;
        
        public string barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public string mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
    }
    
    /// <summary>
    /// TOrderInfo is one order line. quantity and orderedQuantity are separate doubles, and nothing
    /// here ties them together. recordFound and errorMessage travel with the line, so a line can
    /// come back with recordFound false and default values elsewhere.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class TOrderInfo {
        
        private int stkIDField;
        
        private string stkNameField;
        
        private bool stkIsMeasurableField;
        
        private BasicBarcodeInfo[] barcodesField;
        
        private double quantityField;
        
        private int clientIDField;
        
        private bool recordFoundField;
        
        private string errorMessageField;
        
        private double orderedQuantityField;
        
        public int stkID {
            get {
                return this.stkIDField;
            }
            set {
                this.stkIDField = value;
            }
        }
        
        public string stkName {
            get {
                return this.stkNameField;
            }
            set {
                this.stkNameField = value;
            }
        }
        
        public bool stkIsMeasurable {
            get {
                return this.stkIsMeasurableField;
            }
            set {
                this.stkIsMeasurableField = value;
            }
        }
        
        /// <summary>
        /// With IsNullable=false, null entries are skipped on write, so the receiver may see fewer
        /// barcodes than the array length here.
        /// </summary>
        [XmlArrayItem(IsNullable=false)]
        public BasicBarcodeInfo[] barcodes {
            get {
                return this.barcodesField;
            }
            set {
                this.barcodesField = value;
            }
        }
        
        public double quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public int clientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }
        
        public bool recordFound {
            get {
                return this.recordFoundField;
            }
            set {
                this.recordFoundField = value;
            }
        }
        
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        public double orderedQuantity {
            get {
                return this.orderedQuantityField;
            }
            set {
                this.orderedQuantityField = value;
            }
        }
    }
    
    /// <summary>
    /// ZaqvkaInfo is an order header holding its lines, a customer record and lookup status.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class ZaqvkaInfo {

        private TOrderInfo[] orderInfoField;

        private ClientInfo clientInfoField;

        private double orderNumberField;

        private int zaqvkaIDField;

        private bool recordFoundField;

        private string errorMessageField;

        /// <summary>
        /// Null orderInfo entries are skipped on write, as with the other IsNullable=false arrays.
        /// A null array is left out entirely.
        /// </summary>
        [XmlArrayItem(IsNullable=false)]
        public TOrderInfo[] orderInfo {
            get {
                return this.orderInfoField;
            }
            set {
                this.orderInfoField = value;
            }
        }
        
        /// <summary>
        /// A null clientInfo is left out and reads back as null, so an order can arrive without
        /// customer data.
        /// </summary>
        public ClientInfo clientInfo {
            get {
                return this.clientInfoField;
            }
            set {
                this.clientInfoField = value;
            }
        }
        
        /// <summary>
        /// orderNumber is a double. Integers above 2^53 (9007199254740992) are not all
        /// representable: 9007199254740993 stored here reads back as 9007199254740992.
        /// </summary>
        public double orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
            }
        }
        
        public int zaqvkaID {
            get {
                return this.zaqvkaIDField;
            }
            set {
                this.zaqvkaIDField = value;
            }
        }
        
        public bool recordFound {
            get {
                return this.recordFoundField;
            }
            set {
                this.recordFoundField = value;
            }
        }
        
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
}

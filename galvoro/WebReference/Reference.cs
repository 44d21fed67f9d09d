/*
 * Defines plain data classes that XmlSerializer turns into XML elements and reads back, all under
 * the one XML namespace given in their XmlType attributes. Each class is a set of private backing
 * fields behind public get/set properties with no logic. The property names, their types and their
 * declaration order decide the XML shape, and the debugger steps over the accessors. Several
 * classes nest others: GetLoginDatabases_Return holds LoginDatabasesInfo items,
 * GetStocksToBeUpdated_Return holds StockInfo wrappers around StockStruct, PriceCheckInfo holds a
 * StkPrices, ZaqvkaInfo holds TOrderInfo items (each with BasicBarcodeInfo items) and a
 * ClientInfo, and BasicClientInfo holds ClientInfo items. Many result classes pair their data with
 * an Error or errorMessage string, and no class checks or links its values, so any consistency
 * between fields rests on the code that fills them.
 */
namespace galvoro.WebReference {
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ParamInfo {
        
        /// <summary>
        /// The field is enum-typed, so XmlSerializer writes the value as text rather than as a
        /// number, and renaming an FbDbType member changes what is sent and read. An instance that
        /// never sets it carries the enum's zero value.
        /// </summary>
        private FbDbType paramTypeField;
        
        /// <summary>
        /// Left null, this element is not written at all, so the other side sees no name rather
        /// than an empty one; an empty string is written as an empty element instead.
        /// </summary>
        private string paramNameField;
        
        /// <summary>
        /// The field is declared as object, so XmlSerializer tags the value with an xsi:type
        /// attribute taken from its runtime type. A type the serializer does not know makes
        /// serialization throw InvalidOperationException. An incoming element whose xsi:type it
        /// cannot map is read back as an XmlNode array instead of a typed value.
        /// </summary>
        private object paramValueField;
        
        /// <remarks/>
        public FbDbType paramType {
            // The XML element name comes from this property name, not from the backing field, so
            // renaming the property changes the wire format while renaming the field does not; the
            // same holds for every property in these classes.
            get {
                return this.paramTypeField;
            }
            set {
                this.paramTypeField = value;
            }
        }
        
        /// <remarks/>
        public string paramName {
            get {
                return this.paramNameField;
            }
            set {
                this.paramNameField = value;
            }
        }
        
        /// <remarks/>
        public object paramValue {
            get {
                return this.paramValueField;
            }
            // No check happens here; an unsupported value is accepted and only fails once the
            // whole object is serialized.
            set {
                this.paramValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class LoginDatabasesInfo {
        
        /// <summary>
        /// An int defaults to 0, so a record read from XML that lacks this element cannot be told
        /// apart from one whose code really is 0.
        /// </summary>
        private int codeField;
        
        private string nameField;
        
        /// <summary>
        /// Path and Name are independent strings; nothing here checks that either is non-empty.
        /// </summary>
        private string pathField;
        
        /// <remarks/>
        public int Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLoginDatabases_Return {
        
        /// <summary>
        /// A null array leaves the DatabaseInfo element out. After reading, a missing element
        /// leaves this null while an empty one gives a zero-length array, so callers should check
        /// both before indexing. IsNullable=false marks the items as non-nillable, so a null entry
        /// is not written as an xsi:nil element.
        /// </summary>
        private LoginDatabasesInfo[] databaseInfoField;
        
        /// <summary>
        /// Nothing ties Error to DatabaseInfo: both can be set at once, or neither, so a reader has
        /// to decide from the values which one to trust.
        /// </summary>
        private string errorField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public LoginDatabasesInfo[] DatabaseInfo {
            get {
                return this.databaseInfoField;
            }
            set {
                // Stores the caller's array reference as is, so later changes to that array show
                // through this property.
                this.databaseInfoField = value;
            }
        }
        
        /// <remarks/>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StockStruct {
        
        /// <summary>
        /// Every value-type field in this class starts at its default (0, 0.0 or
        /// DateTime.MinValue). XmlSerializer writes those defaults out like any other value, so a
        /// receiver cannot tell an unset field from a real zero.
        /// </summary>
        private int iDField;
        
        private string barCodeField;
        
        private string nameField;
        
        /// <summary>
        /// Quantity is a double, so fractional amounts such as 2.5 pass through unchanged; no sign
        /// or range check keeps it non-negative.
        /// </summary>
        private double quantityField;
        
        /// <summary>
        /// Delivery_Price and the ten Sell_Price_N values below are separate doubles with no rule
        /// between them, so a sell price lower than Delivery_Price is stored as given.
        /// </summary>
        private double delivery_PriceField;
        
        /// <summary>
        /// The sell prices are ten named properties rather than an array, so code that picks one by
        /// number needs an explicit mapping; for example, level 3 must read Sell_Price_3, and level
        /// 11 has no property at all.
        /// </summary>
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
        
        /// <summary>
        /// The value is stored as given with no scale enforced, so 20 and 0.2 are both accepted;
        /// whatever code fills it decides which form the other side gets.
        /// </summary>
        private double dDS_PercentField;
        
        /// <summary>
        /// GR_ID here and Gr_ID in PriceCheckInfo differ in case, and XML names are case-sensitive,
        /// so they produce different element names even though both hold an int.
        /// </summary>
        private int gR_IDField;
        
        /// <summary>
        /// Color and Size are free strings; null omits the element, and no list of allowed values
        /// is checked.
        /// </summary>
        private string colorField;
        
        private string sizeField;
        
        /// <summary>
        /// WorkPlace and StkAction are plain ints; any int, negative ones included, is accepted and
        /// written.
        /// </summary>
        private int workPlaceField;
        
        private int stkActionField;
        
        /// <summary>
        /// Partida is a free string like Color and Size, carried without any format rule.
        /// </summary>
        private string partidaField;
        
        /// <summary>
        /// BestBefore is not nullable, so an unset value is DateTime.MinValue and is still written.
        /// XmlSerializer writes it in xs:dateTime form, and a Local-kind value carries the
        /// machine's offset, so the same instant can read back shifted if the two sides treat Kind
        /// differently.
        /// </summary>
        private System.DateTime bestBeforeField;
        
        /// <summary>
        /// DelivererID is named differently from Deliverer in PriceCheckInfo, so values moved
        /// between the two types need an explicit copy.
        /// </summary>
        private int delivererIDField;
        
        /// <remarks/>
        public int ID {
            get {
                return this.iDField;
            }
            set {
                this.iDField = value;
            }
        }
        
        /// <remarks/>
        public string BarCode {
            get {
                return this.barCodeField;
            }
            set {
                this.barCodeField = value;
            }
        }
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public double Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        public double Delivery_Price {
            get {
                return this.delivery_PriceField;
            }
            set {
                this.delivery_PriceField = value;
            }
        }
        
        /// <remarks/>
        public double Sell_Price_1 {
            get {
                return this.sell_Price_1Field;
            }
            set {
                this.sell_Price_1Field = value;
            }
        }
        
        /// <remarks/>
        public double Sell_Price_2 {
            get {
                return this.sell_Price_2Field;
            }
            set {
                this.sell_Price_2Field = value;
            }
        }
        
        /// <remarks/>
        public double Sell_Price_3 {
            get {
                return this.sell_Price_3Field;
            }
            set {
                this.sell_Price_3Field = value;
            }
        }
        
        /// <remarks/>
        public double Sell_Price_4 {
            get {
                return this.sell_Price_4Field;
            }
            set {
                this.sell_Price_4Field = value;
            }
        }
        
        /// <remarks/>
        public double Sell_Price_5 {
            get {
                return this.sell_Price_5Field;
            }
            set {
                this.sell_Price_5Field = value;
            }
        }
        
        /// <remarks/>
        public double Sell_Price_6 {
            get {
                return this.sell_Price_6Field;
            }
            set {
                this.sell_Price_6Field = value;
            }
        }
        
        /// <remarks/>
        public double Sell_Price_7 {
            get {
                return this.sell_Price_7Field;
            }
            set {
                this.sell_Price_7Field = value;
            }
        }
        
        /// <remarks/>
        public double Sell_Price_8 {
            get {
                return this.sell_Price_8Field;
            }
            set {
                this.sell_Price_8Field = value;
            }
        }
        
        /// <remarks/>
        public double Sell_Price_9 {
            get {
                return this.sell_Price_9Field;
            }
            set {
                this.sell_Price_9Field = value;
            }
        }
        
        /// <remarks/>
        public double Sell_Price_10 {
            get {
                return this.sell_Price_10Field;
            }
            set {
                this.sell_Price_10Field = value;
            }
        }
        
        /// <remarks/>
        public double DDS_Percent {
            get {
                return this.dDS_PercentField;
            }
            set {
                this.dDS_PercentField = value;
            }
        }
        
        /// <remarks/>
        public int GR_ID {
            get {
                return this.gR_IDField;
            }
            set {
                this.gR_IDField = value;
            }
        }
        
        /// <remarks/>
        public string Color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        /// <remarks/>
        public string Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        public int WorkPlace {
            get {
                return this.workPlaceField;
            }
            set {
                this.workPlaceField = value;
            }
        }
        
        /// <remarks/>
        public int StkAction {
            get {
                return this.stkActionField;
            }
            set {
                this.stkActionField = value;
            }
        }
        
        /// <remarks/>
        public string Partida {
            get {
                return this.partidaField;
            }
            set {
                this.partidaField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime BestBefore {
            get {
                return this.bestBeforeField;
            }
            set {
                this.bestBeforeField = value;
            }
        }
        
        /// <remarks/>
        public int DelivererID {
            get {
                return this.delivererIDField;
            }
            set {
                this.delivererIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StockInfo {
        
        /// <summary>
        /// Each StockInfo wraps one StockStruct, so in XML each item nests a StockData element
        /// inside its StockInfo element; a null StockData leaves that inner element out and reads
        /// back as null.
        /// </summary>
        private StockStruct stockDataField;
        
        /// <remarks/>
        public StockStruct StockData {
            // Callers reaching a stock record go through Stocks[i].StockData and must expect null
            // at either step.
            get {
                return this.stockDataField;
            }
            set {
                this.stockDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetStocksToBeUpdated_Return {
        
        /// <summary>
        /// Unlike DatabaseInfo, this array carries no XmlArrayItem attribute, so items are written
        /// under the default item name taken from the StockInfo type. A null array omits the Stocks
        /// element; an empty one writes it with no items.
        /// </summary>
        private StockInfo[] stocksField;
        
        /// <summary>
        /// As in the other result types, Error sits beside the payload without any flag saying
        /// which one is valid.
        /// </summary>
        private string errorField;
        
        /// <remarks/>
        public StockInfo[] Stocks {
            get {
                return this.stocksField;
            }
            set {
                this.stocksField = value;
            }
        }
        
        /// <remarks/>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StocksDataReturnInfo {
        
        /// <summary>
        /// The array carries bare ints, each written as its own int item inside Stocks. Duplicates
        /// and order are kept exactly as set, and nothing removes repeated values.
        /// </summary>
        private int[] stocksField;
        
        private string errorField;
        
        /// <remarks/>
        public int[] Stocks {
            get {
                return this.stocksField;
            }
            set {
                this.stocksField = value;
            }
        }
        
        /// <remarks/>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BoolResult {
        
        /// <summary>
        /// Result defaults to false, so a false Result with a null Error and a false Result with a
        /// message differ only in Error; check Error before treating false as a real answer.
        /// </summary>
        private bool resultField;
        
        private string errorField;
        
        /// <remarks/>
        public bool Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IntResult {
        
        /// <summary>
        /// Result defaults to 0, so, as with BoolResult, a zero next to a non-null Error should not
        /// be read as a real value.
        /// </summary>
        private int resultField;
        
        private string errorField;
        
        /// <remarks/>
        public int Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UnPayedDocumentsInfo {
        
        /// <summary>
        /// DocID is a long, wider than the int IDs in the other types; narrowing it to int with an
        /// unchecked cast silently wraps, so 4294967297 becomes 1.
        /// </summary>
        private long docIDField;
        
        /// <summary>
        /// DocSum, Payed and UnPayed are three independent doubles, and setting one does not update
        /// the others. An instance with 100, 30 and 50 is stored as given, even though 100 minus 30
        /// is 70.
        /// </summary>
        private double docSumField;
        
        private double payedField;
        
        /// <summary>
        /// Because these are doubles, a sum such as 0.1 + 0.2 is not exactly 0.3, so equality
        /// checks between UnPayed and a computed difference need a tolerance.
        /// </summary>
        private double unPayedField;
        
        /// <summary>
        /// Vid holds a DocType enum, while DocumentType below holds a plain int; nothing here keeps
        /// the two consistent, and Vid starts at the enum's zero value when not set.
        /// </summary>
        private DocType vidField;
        
        /// <summary>
        /// DocDate follows the same DateTime rules as BestBefore in StockStruct: unset means
        /// DateTime.MinValue, and Kind affects the offset written.
        /// </summary>
        private System.DateTime docDateField;
        
        /// <summary>
        /// The error travels on each record rather than on a wrapper, so a list of these can mix
        /// failed and filled entries.
        /// </summary>
        private string errorField;
        
        /// <summary>
        /// DocNumber is a string alongside the numeric DocID, so leading zeros or letters survive
        /// in it but could not be held in DocID.
        /// </summary>
        private string docNumberField;
        
        /// <summary>
        /// DocumentType is an int, so any value, including ones with no DocType counterpart, is
        /// accepted.
        /// </summary>
        private int documentTypeField;
        
        /// <remarks/>
        public long DocID {
            get {
                return this.docIDField;
            }
            set {
                this.docIDField = value;
            }
        }
        
        /// <remarks/>
        public double DocSum {
            get {
                return this.docSumField;
            }
            set {
                this.docSumField = value;
            }
        }
        
        /// <remarks/>
        public double Payed {
            get {
                return this.payedField;
            }
            set {
                this.payedField = value;
            }
        }
        
        /// <remarks/>
        public double UnPayed {
            get {
                return this.unPayedField;
            }
            set {
                this.unPayedField = value;
            }
        }
        
        /// <remarks/>
        public DocType Vid {
            get {
                return this.vidField;
            }
            set {
                this.vidField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DocDate {
            get {
                return this.docDateField;
            }
            set {
                this.docDateField = value;
            }
        }
        
        /// <remarks/>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        public string DocNumber {
            get {
                return this.docNumberField;
            }
            set {
                this.docNumberField = value;
            }
        }
        
        /// <remarks/>
        public int DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TStockItem_Server {
        
        /// <summary>
        /// STK_IDNUMB, PP_IDNUMB, VIDNumb and MainVIDNumb are plain ints with no link to each
        /// other; 0 is both the unset value and a valid int.
        /// </summary>
        private int sTK_IDNUMBField;
        
        /// <summary>
        /// StkBarC is a single string, unlike the BasicBarcodeInfo array in TOrderInfo, so only one
        /// code fits per item here.
        /// </summary>
        private string stkBarCField;
        
        private int pP_IDNUMBField;
        
        /// <summary>
        /// Warranty is an int whose unit this class does not fix; negative values are accepted.
        /// </summary>
        private int warrantyField;
        
        private string articleNoField;
        
        private string stkNameField;
        
        /// <summary>
        /// Measure and PackName are free strings; null leaves each element out.
        /// </summary>
        private string measureField;
        
        private string packNameField;
        
        /// <summary>
        /// SerNumbs has no XmlArrayItem attribute, so its items use the default string item name. A
        /// null array is not written and reads back as null, while an empty array reads back with
        /// length zero.
        /// </summary>
        private string[] serNumbsField;
        
        /// <summary>
        /// Quantity and QuantInPack are separate doubles, and nothing here divides one by the
        /// other. A caller that does so with QuantInPack at 0 gets Infinity rather than an
        /// exception; for example, 12 divided by 0.0 is Infinity.
        /// </summary>
        private double quantityField;
        
        private double quantInPackField;
        
        /// <summary>
        /// No arithmetic links NoDDS, OnlyDDS, WithDDS or Sum; each holds exactly what was
        /// assigned, so values such as 10, 2 and 13 are all kept as given.
        /// </summary>
        private double noDDSField;
        
        private double onlyDDSField;
        
        private double withDDSField;
        
        private double sumField;
        
        /// <summary>
        /// PDiscount is a double with no range check, so negative values are stored unchanged.
        /// </summary>
        private double pDiscountField;
        
        private int vIDNumbField;
        
        private int mainVIDNumbField;
        
        /// <summary>
        /// VCurs is paired with VSign only by name; nothing stops one being set without the other.
        /// </summary>
        private double vCursField;
        
        private string vSignField;
        
        /// <summary>
        /// XmlSerializer writes a char as its numeric code rather than as text, so 'A' goes out as
        /// 65 and an unset '\0' goes out as 0; the other side has to read a number here.
        /// </summary>
        private char dDSGroupIDField;
        
        /// <summary>
        /// DDSPercent carries no scale rule, like DDS_Percent in StockStruct; that name differs by
        /// an underscore and so maps to a different element.
        /// </summary>
        private double dDSPercentField;
        
        /// <summary>
        /// KAT_NUMBER is written under that exact upper-case element name, since the property name
        /// is used as is.
        /// </summary>
        private string kAT_NUMBERField;
        
        /// <remarks/>
        public int STK_IDNUMB {
            get {
                return this.sTK_IDNUMBField;
            }
            set {
                this.sTK_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public string StkBarC {
            get {
                return this.stkBarCField;
            }
            set {
                this.stkBarCField = value;
            }
        }
        
        /// <remarks/>
        public int PP_IDNUMB {
            get {
                return this.pP_IDNUMBField;
            }
            set {
                this.pP_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public int Warranty {
            get {
                return this.warrantyField;
            }
            set {
                this.warrantyField = value;
            }
        }
        
        /// <remarks/>
        public string ArticleNo {
            get {
                return this.articleNoField;
            }
            set {
                this.articleNoField = value;
            }
        }
        
        /// <remarks/>
        public string StkName {
            get {
                return this.stkNameField;
            }
            set {
                this.stkNameField = value;
            }
        }
        
        /// <remarks/>
        public string Measure {
            get {
                return this.measureField;
            }
            set {
                this.measureField = value;
            }
        }
        
        /// <remarks/>
        public string PackName {
            get {
                return this.packNameField;
            }
            set {
                this.packNameField = value;
            }
        }
        
        /// <remarks/>
        public string[] SerNumbs {
            get {
                return this.serNumbsField;
            }
            set {
                this.serNumbsField = value;
            }
        }
        
        /// <remarks/>
        public double Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        public double QuantInPack {
            get {
                return this.quantInPackField;
            }
            set {
                this.quantInPackField = value;
            }
        }
        
        /// <remarks/>
        public double NoDDS {
            get {
                return this.noDDSField;
            }
            set {
                this.noDDSField = value;
            }
        }
        
        /// <remarks/>
        public double OnlyDDS {
            get {
                return this.onlyDDSField;
            }
            set {
                this.onlyDDSField = value;
            }
        }
        
        /// <remarks/>
        public double WithDDS {
            get {
                return this.withDDSField;
            }
            set {
                this.withDDSField = value;
            }
        }
        
        /// <remarks/>
        public double Sum {
            get {
                return this.sumField;
            }
            set {
                this.sumField = value;
            }
        }
        
        /// <remarks/>
        public double PDiscount {
            get {
                return this.pDiscountField;
            }
            set {
                this.pDiscountField = value;
            }
        }
        
        /// <remarks/>
        public int VIDNumb {
            get {
                return this.vIDNumbField;
            }
            set {
                this.vIDNumbField = value;
            }
        }
        
        /// <remarks/>
        public int MainVIDNumb {
            get {
                return this.mainVIDNumbField;
            }
            set {
                this.mainVIDNumbField = value;
            }
        }
        
        /// <remarks/>
        public double VCurs {
            get {
                return this.vCursField;
            }
            set {
                this.vCursField = value;
            }
        }
        
        /// <remarks/>
        public string VSign {
            get {
                return this.vSignField;
            }
            set {
                this.vSignField = value;
            }
        }
        
        /// <remarks/>
        public char DDSGroupID {
            get {
                return this.dDSGroupIDField;
            }
            set {
                this.dDSGroupIDField = value;
            }
        }
        
        /// <remarks/>
        public double DDSPercent {
            get {
                return this.dDSPercentField;
            }
            set {
                this.dDSPercentField = value;
            }
        }
        
        /// <remarks/>
        public string KAT_NUMBER {
            get {
                return this.kAT_NUMBERField;
            }
            set {
                this.kAT_NUMBERField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TExtraKasaData_Server {
        
        /// <summary>
        /// CashSum and the four CashSum*V amounts are independent doubles; nothing sums the four
        /// into CashSum.
        /// </summary>
        private double cashSumField;
        
        /// <summary>
        /// Each CashSum*V amount pairs with the Sign*V string of the same ordinal only through
        /// naming, so code that walks them has to handle first through fourth explicitly.
        /// </summary>
        private double cashSumFirstVField;
        
        private double cashSumSecondVField;
        
        private double cashSumThirdVField;
        
        private double cashSumFourthVField;
        
        /// <summary>
        /// The sign strings may be null, which omits the element, even when the matching amount is
        /// non-zero.
        /// </summary>
        private string signFirstVField;
        
        private string signSecondVField;
        
        private string signThirdVField;
        
        private string signFourthVField;
        
        private double cashDDSField;
        
        private double cashByBasicSellField;
        
        /// <summary>
        /// ResultMsg is the only free-text message in this class; there is no Error property like
        /// the one in the result types.
        /// </summary>
        private string resultMsgField;
        
        /// <summary>
        /// Invoice and InvoiceNumb are not linked: Invoice can be false with a number set, or true
        /// with InvoiceNumb null.
        /// </summary>
        private bool invoiceField;
        
        private string invoiceNumbField;
        
        /// <summary>
        /// FirmName, DanNumb and Mol are free strings copied as given, with no format check.
        /// </summary>
        private string firmNameField;
        
        private string danNumbField;
        
        private string molField;
        
        /// <summary>
        /// Resto, PaySum and PaySumNoResto are three separate doubles; none is derived from another
        /// here, so any relation between them has to be kept by whoever fills them.
        /// </summary>
        private double restoField;
        
        private double paySumField;
        
        private string userNameField;
        
        /// <summary>
        /// Round is an int, not a bool, so values other than 0 and 1 are accepted and written.
        /// </summary>
        private int roundField;
        
        /// <summary>
        /// This flag defaults to false when it is not set or when the element is missing on read.
        /// </summary>
        private bool showDatecsDiscountField;
        
        /// <summary>
        /// AddPayType and PayType are shorts, so they hold -32768 to 32767; assigning a larger int
        /// needs a cast, and an unchecked cast of 32768 wraps to -32768.
        /// </summary>
        private short addPayTypeField;
        
        /// <summary>
        /// AddPaySum is a separate double with no link to AddPayType; a non-zero sum with a zero
        /// type is stored as given.
        /// </summary>
        private double addPaySumField;
        
        private short payTypeField;
        
        private string objectFirmNameField;
        
        private string clientAddressField;
        
        /// <summary>
        /// NonFiscalCopiesCount is a signed int, so a negative count is accepted here, and any
        /// lower bound must be applied by the code that uses it.
        /// </summary>
        private int nonFiscalCopiesCountField;
        
        /// <summary>
        /// NeedConfirmation and FiscalPrint are plain flags that default to false.
        /// </summary>
        private bool needConfirmationField;
        
        /// <summary>
        /// Predplateno is a double with no link to the pay sums above.
        /// </summary>
        private double predplatenoField;
        
        private double paySumNoRestoField;
        
        private bool fiscalPrintField;
        
        /// <summary>
        /// Firm_IdNumber is a string, so leading zeros in it survive the round trip.
        /// </summary>
        private string firm_IdNumberField;
        
        /// <summary>
        /// DDS_Percent_B is a second percentage double, separate from any other in this class; no
        /// scale is enforced.
        /// </summary>
        private double dDS_Percent_BField;
        
        /// <summary>
        /// FirmDanNumber here and firmDanNumber in ClientInfo differ only in case. XML element
        /// names are case-sensitive, so they are different elements and cannot stand in for each
        /// other.
        /// </summary>
        private string firmDanNumberField;
        
        /// <remarks/>
        public double CashSum {
            get {
                return this.cashSumField;
            }
            set {
                this.cashSumField = value;
            }
        }
        
        /// <remarks/>
        public double CashSumFirstV {
            get {
                return this.cashSumFirstVField;
            }
            set {
                this.cashSumFirstVField = value;
            }
        }
        
        /// <remarks/>
        public double CashSumSecondV {
            get {
                return this.cashSumSecondVField;
            }
            set {
                this.cashSumSecondVField = value;
            }
        }
        
        /// <remarks/>
        public double CashSumThirdV {
            get {
                return this.cashSumThirdVField;
            }
            set {
                this.cashSumThirdVField = value;
            }
        }
        
        /// <remarks/>
        public double CashSumFourthV {
            get {
                return this.cashSumFourthVField;
            }
            set {
                this.cashSumFourthVField = value;
            }
        }
        
        /// <remarks/>
        public string SignFirstV {
            get {
                return this.signFirstVField;
            }
            set {
                this.signFirstVField = value;
            }
        }
        
        /// <remarks/>
        public string SignSecondV {
            get {
                return this.signSecondVField;
            }
            set {
                this.signSecondVField = value;
            }
        }
        
        /// <remarks/>
        public string SignThirdV {
            get {
                return this.signThirdVField;
            }
            set {
                this.signThirdVField = value;
            }
        }
        
        /// <remarks/>
        public string SignFourthV {
            get {
                return this.signFourthVField;
            }
            set {
                this.signFourthVField = value;
            }
        }
        
        /// <remarks/>
        public double CashDDS {
            get {
                return this.cashDDSField;
            }
            set {
                this.cashDDSField = value;
            }
        }
        
        /// <remarks/>
        public double CashByBasicSell {
            get {
                return this.cashByBasicSellField;
            }
            set {
                this.cashByBasicSellField = value;
            }
        }
        
        /// <remarks/>
        public string ResultMsg {
            get {
                return this.resultMsgField;
            }
            set {
                this.resultMsgField = value;
            }
        }
        
        /// <remarks/>
        public bool Invoice {
            get {
                return this.invoiceField;
            }
            set {
                this.invoiceField = value;
            }
        }
        
        /// <remarks/>
        public string InvoiceNumb {
            get {
                return this.invoiceNumbField;
            }
            set {
                this.invoiceNumbField = value;
            }
        }
        
        /// <remarks/>
        public string FirmName {
            get {
                return this.firmNameField;
            }
            set {
                this.firmNameField = value;
            }
        }
        
        /// <remarks/>
        public string DanNumb {
            get {
                return this.danNumbField;
            }
            set {
                this.danNumbField = value;
            }
        }
        
        /// <remarks/>
        public string Mol {
            get {
                return this.molField;
            }
            set {
                this.molField = value;
            }
        }
        
        /// <remarks/>
        public double Resto {
            get {
                return this.restoField;
            }
            set {
                this.restoField = value;
            }
        }
        
        /// <remarks/>
        public double PaySum {
            get {
                return this.paySumField;
            }
            set {
                this.paySumField = value;
            }
        }
        
        /// <remarks/>
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        public int Round {
            get {
                return this.roundField;
            }
            set {
                this.roundField = value;
            }
        }
        
        /// <remarks/>
        public bool ShowDatecsDiscount {
            get {
                return this.showDatecsDiscountField;
            }
            set {
                this.showDatecsDiscountField = value;
            }
        }
        
        /// <remarks/>
        public short AddPayType {
            get {
                return this.addPayTypeField;
            }
            set {
                this.addPayTypeField = value;
            }
        }
        
        /// <remarks/>
        public double AddPaySum {
            get {
                return this.addPaySumField;
            }
            set {
                this.addPaySumField = value;
            }
        }
        
        /// <remarks/>
        public short PayType {
            get {
                return this.payTypeField;
            }
            set {
                this.payTypeField = value;
            }
        }
        
        /// <remarks/>
        public string ObjectFirmName {
            get {
                return this.objectFirmNameField;
            }
            set {
                this.objectFirmNameField = value;
            }
        }
        
        /// <remarks/>
        public string ClientAddress {
            get {
                return this.clientAddressField;
            }
            set {
                this.clientAddressField = value;
            }
        }
        
        /// <remarks/>
        public int NonFiscalCopiesCount {
            get {
                return this.nonFiscalCopiesCountField;
            }
            set {
                this.nonFiscalCopiesCountField = value;
            }
        }
        
        /// <remarks/>
        public bool NeedConfirmation {
            get {
                return this.needConfirmationField;
            }
            set {
                this.needConfirmationField = value;
            }
        }
        
        /// <remarks/>
        public double Predplateno {
            get {
                return this.predplatenoField;
            }
            set {
                this.predplatenoField = value;
            }
        }
        
        /// <remarks/>
        public double PaySumNoResto {
            get {
                return this.paySumNoRestoField;
            }
            set {
                this.paySumNoRestoField = value;
            }
        }
        
        /// <remarks/>
        public bool FiscalPrint {
            get {
                return this.fiscalPrintField;
            }
            set {
                this.fiscalPrintField = value;
            }
        }
        
        /// <remarks/>
        public string Firm_IdNumber {
            get {
                return this.firm_IdNumberField;
            }
            set {
                this.firm_IdNumberField = value;
            }
        }
        
        /// <remarks/>
        public double DDS_Percent_B {
            get {
                return this.dDS_Percent_BField;
            }
            set {
                this.dDS_Percent_BField = value;
            }
        }
        
        /// <remarks/>
        public string FirmDanNumber {
            get {
                return this.firmDanNumberField;
            }
            set {
                this.firmDanNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PriceCheckInfo {
        
        /// <summary>
        /// StkID and Barcode are independent; nothing checks that they describe the same item.
        /// </summary>
        private int stkIDField;
        
        private string barcodeField;
        
        private string stkNameField;
        
        /// <summary>
        /// Quantity and Price are doubles with no link to AllPrices, so Price need not equal any
        /// value held there.
        /// </summary>
        private double quantityField;
        
        private double priceField;
        
        /// <summary>
        /// Sign is a free string with no link to Price.
        /// </summary>
        private string signField;
        
        private int gr_IDField;
        
        /// <summary>
        /// Error sits beside the lookup values; when it is set, the other fields still hold
        /// whatever was assigned or their defaults.
        /// </summary>
        private string errorField;
        
        /// <summary>
        /// AllPrices nests a whole StkPrices element; a null value leaves it out and reads back as
        /// null, so callers must check it before reading any price.
        /// </summary>
        private StkPrices allPricesField;
        
        /// <summary>
        /// Deliverer is an int that starts at 0 like every other int here.
        /// </summary>
        private int delivererField;
        
        /// <remarks/>
        public int StkID {
            get {
                return this.stkIDField;
            }
            set {
                this.stkIDField = value;
            }
        }
        
        /// <remarks/>
        public string Barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        /// <remarks/>
        public string StkName {
            get {
                return this.stkNameField;
            }
            set {
                this.stkNameField = value;
            }
        }
        
        /// <remarks/>
        public double Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        public double Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        public string Sign {
            get {
                return this.signField;
            }
            set {
                this.signField = value;
            }
        }
        
        /// <remarks/>
        public int Gr_ID {
            get {
                return this.gr_IDField;
            }
            set {
                this.gr_IDField = value;
            }
        }
        
        /// <remarks/>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        public StkPrices AllPrices {
            get {
                return this.allPricesField;
            }
            set {
                this.allPricesField = value;
            }
        }
        
        /// <remarks/>
        public int Deliverer {
            get {
                return this.delivererField;
            }
            set {
                this.delivererField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StkPrices {
        
        /// <summary>
        /// The three buy prices are separate doubles; nothing computes avgBuyPrice from the other
        /// two.
        /// </summary>
        private double basicBuyPriceField;
        
        private double lastBuyPriceField;
        
        private double avgBuyPriceField;
        
        /// <summary>
        /// Sell prices here use lower-case names padded to two digits, sellPrice_01 to
        /// sellPrice_10, while StockStruct uses Sell_Price_1 to Sell_Price_10, so copying between
        /// them needs a property-by-property mapping.
        /// </summary>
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
        
        /// <remarks/>
        public double basicBuyPrice {
            // Lower-case property names here produce lower-case element names, which the other
            // side must match exactly.
            get {
                return this.basicBuyPriceField;
            }
            set {
                this.basicBuyPriceField = value;
            }
        }
        
        /// <remarks/>
        public double lastBuyPrice {
            get {
                return this.lastBuyPriceField;
            }
            set {
                this.lastBuyPriceField = value;
            }
        }
        
        /// <remarks/>
        public double avgBuyPrice {
            get {
                return this.avgBuyPriceField;
            }
            set {
                this.avgBuyPriceField = value;
            }
        }
        
        /// <remarks/>
        public double sellPrice_01 {
            get {
                return this.sellPrice_01Field;
            }
            set {
                this.sellPrice_01Field = value;
            }
        }
        
        /// <remarks/>
        public double sellPrice_02 {
            get {
                return this.sellPrice_02Field;
            }
            set {
                this.sellPrice_02Field = value;
            }
        }
        
        /// <remarks/>
        public double sellPrice_03 {
            get {
                return this.sellPrice_03Field;
            }
            set {
                this.sellPrice_03Field = value;
            }
        }
        
        /// <remarks/>
        public double sellPrice_04 {
            get {
                return this.sellPrice_04Field;
            }
            set {
                this.sellPrice_04Field = value;
            }
        }
        
        /// <remarks/>
        public double sellPrice_05 {
            get {
                return this.sellPrice_05Field;
            }
            set {
                this.sellPrice_05Field = value;
            }
        }
        
        /// <remarks/>
        public double sellPrice_06 {
            get {
                return this.sellPrice_06Field;
            }
            set {
                this.sellPrice_06Field = value;
            }
        }
        
        /// <remarks/>
        public double sellPrice_07 {
            get {
                return this.sellPrice_07Field;
            }
            set {
                this.sellPrice_07Field = value;
            }
        }
        
        /// <remarks/>
        public double sellPrice_08 {
            get {
                return this.sellPrice_08Field;
            }
            set {
                this.sellPrice_08Field = value;
            }
        }
        
        /// <remarks/>
        public double sellPrice_09 {
            get {
                return this.sellPrice_09Field;
            }
            set {
                this.sellPrice_09Field = value;
            }
        }
        
        /// <remarks/>
        public double sellPrice_10 {
            get {
                return this.sellPrice_10Field;
            }
            set {
                this.sellPrice_10Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PriceCheckIn {
        
        /// <summary>
        /// barcode and stkId are both carried; nothing here says which one takes priority when both
        /// are set.
        /// </summary>
        private string barcodeField;
        
        private int stkIdField;
        
        /// <summary>
        /// priceInfo is a byte with range 0 to 255; assigning an int needs a cast, and an unchecked
        /// cast of 256 wraps to 0.
        /// </summary>
        private byte priceInfoField;
        
        /// <summary>
        /// subId is an int that defaults to 0 when not set.
        /// </summary>
        private int subIdField;
        
        /// <remarks/>
        public string barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        /// <remarks/>
        public int stkId {
            get {
                return this.stkIdField;
            }
            set {
                this.stkIdField = value;
            }
        }
        
        /// <remarks/>
        public byte priceInfo {
            get {
                return this.priceInfoField;
            }
            set {
                this.priceInfoField = value;
            }
        }
        
        /// <remarks/>
        public int subId {
            get {
                return this.subIdField;
            }
            set {
                this.subIdField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BasicBarcodeInfo {
        
        /// <summary>
        /// XmlType on these classes sets only the namespace, so each class name is itself the XML
        /// type name, and renaming a class changes the schema type it maps to.
        /// </summary>
        private string barcodeField;
        
        /// <summary>
        /// barcode and mask are both free strings; no check ties the barcode's length or characters
        /// to the mask.
        /// </summary>
        private string maskField;
        
        /// <remarks/>
        public string barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        /// <remarks/>
        public string mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TOrderInfo {
        
        /// <summary>
        /// stkID and stkName are carried side by side with no check that they match.
        /// </summary>
        private int stkIDField;
        
        private string stkNameField;
        
        /// <summary>
        /// stkIsMeasurable defaults to false, so a missing element reads back as not measurable.
        /// </summary>
        private bool stkIsMeasurableField;
        
        /// <summary>
        /// barcodes follows the same array rules as DatabaseInfo: items are marked
        /// IsNullable=false, a null array is omitted, and an empty array is written as an empty
        /// element.
        /// </summary>
        private BasicBarcodeInfo[] barcodesField;
        
        /// <summary>
        /// quantity and orderedQuantity are separate doubles; neither is derived from the other, so
        /// any difference between them is only what was assigned.
        /// </summary>
        private double quantityField;
        
        /// <summary>
        /// clientID is an int here while the full client record lives in ClientInfo; nothing links
        /// the two.
        /// </summary>
        private int clientIDField;
        
        /// <summary>
        /// recordFound and errorMessage use different names from the Error property of the other
        /// result types, so generic error handling cannot read one property across all of them.
        /// </summary>
        private bool recordFoundField;
        
        private string errorMessageField;
        
        private double orderedQuantityField;
        
        /// <remarks/>
        public int stkID {
            get {
                return this.stkIDField;
            }
            set {
                this.stkIDField = value;
            }
        }
        
        /// <remarks/>
        public string stkName {
            get {
                return this.stkNameField;
            }
            set {
                this.stkNameField = value;
            }
        }
        
        /// <remarks/>
        public bool stkIsMeasurable {
            get {
                return this.stkIsMeasurableField;
            }
            set {
                this.stkIsMeasurableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public BasicBarcodeInfo[] barcodes {
            get {
                return this.barcodesField;
            }
            set {
                this.barcodesField = value;
            }
        }
        
        /// <remarks/>
        public double quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        /// <remarks/>
        public int clientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }
        
        /// <remarks/>
        public bool recordFound {
            get {
                return this.recordFoundField;
            }
            set {
                this.recordFoundField = value;
            }
        }
        
        /// <remarks/>
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public double orderedQuantity {
            get {
                return this.orderedQuantityField;
            }
            set {
                this.orderedQuantityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ZaqvkaInfo {
        
        /// <summary>
        /// orderInfo holds TOrderInfo items, and each item carries its own recordFound and
        /// errorMessage alongside the ones on this object.
        /// </summary>
        private TOrderInfo[] orderInfoField;
        
        /// <summary>
        /// clientInfo nests one ClientInfo element; null leaves it out and reads back as null.
        /// </summary>
        private ClientInfo clientInfoField;
        
        /// <summary>
        /// orderNumber is a double, so whole numbers above 2^53 lose exactness: 9007199254740993 is
        /// stored as 9007199254740992.
        /// </summary>
        private double orderNumberField;
        
        /// <summary>
        /// zaqvkaID is an int, separate from the double orderNumber, and no code here relates them.
        /// </summary>
        private int zaqvkaIDField;
        
        /// <summary>
        /// recordFound defaults to false, so an absent element reads back as not found.
        /// </summary>
        private bool recordFoundField;
        
        private string errorMessageField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TOrderInfo[] orderInfo {
            get {
                return this.orderInfoField;
            }
            set {
                this.orderInfoField = value;
            }
        }
        
        /// <remarks/>
        public ClientInfo clientInfo {
            get {
                return this.clientInfoField;
            }
            set {
                this.clientInfoField = value;
            }
        }
        
        /// <remarks/>
        public double orderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
            }
        }
        
        /// <remarks/>
        public int zaqvkaID {
            get {
                return this.zaqvkaIDField;
            }
            set {
                this.zaqvkaIDField = value;
            }
        }
        
        /// <remarks/>
        public bool recordFound {
            get {
                return this.recordFoundField;
            }
            set {
                this.recordFoundField = value;
            }
        }
        
        /// <remarks/>
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ClientInfo {
        
        /// <summary>
        /// clientID is the only int key here; clientCode and clientBulstat are strings kept as
        /// given.
        /// </summary>
        private int clientIDField;
        
        private string clientNameField;
        
        private string clientBulstatField;
        
        private string clientCodeField;
        
        private string clientAddressField;
        
        /// <summary>
        /// saldo is a signed double, so negative values pass through unchanged.
        /// </summary>
        private double saldoField;
        
        private string molField;
        
        /// <summary>
        /// discount is a double with no range check.
        /// </summary>
        private double discountField;
        
        /// <summary>
        /// plFound and the three pl* ints are independent; nothing clears plStockID, plGroupsID or
        /// plClients when plFound is false.
        /// </summary>
        private bool plFoundField;
        
        private int plStockIDField;
        
        private int plGroupsIDField;
        
        private int plClientsField;
        
        /// <summary>
        /// workWithPrice is a byte from 0 to 255, so an int assigned to it needs a cast and wraps
        /// past 255 under an unchecked cast.
        /// </summary>
        private byte workWithPriceField;
        
        private string firmDanNumberField;
        
        /// <remarks/>
        public int clientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }
        
        /// <remarks/>
        public string clientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        /// <remarks/>
        public string clientBulstat {
            get {
                return this.clientBulstatField;
            }
            set {
                this.clientBulstatField = value;
            }
        }
        
        /// <remarks/>
        public string clientCode {
            get {
                return this.clientCodeField;
            }
            set {
                this.clientCodeField = value;
            }
        }
        
        /// <remarks/>
        public string clientAddress {
            get {
                return this.clientAddressField;
            }
            set {
                this.clientAddressField = value;
            }
        }
        
        /// <remarks/>
        public double saldo {
            get {
                return this.saldoField;
            }
            set {
                this.saldoField = value;
            }
        }
        
        /// <remarks/>
        public string mol {
            get {
                return this.molField;
            }
            set {
                this.molField = value;
            }
        }
        
        /// <remarks/>
        public double discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        /// <remarks/>
        public bool plFound {
            get {
                return this.plFoundField;
            }
            set {
                this.plFoundField = value;
            }
        }
        
        /// <remarks/>
        public int plStockID {
            get {
                return this.plStockIDField;
            }
            set {
                this.plStockIDField = value;
            }
        }
        
        /// <remarks/>
        public int plGroupsID {
            get {
                return this.plGroupsIDField;
            }
            set {
                this.plGroupsIDField = value;
            }
        }
        
        /// <remarks/>
        public int plClients {
            get {
                return this.plClientsField;
            }
            set {
                this.plClientsField = value;
            }
        }
        
        /// <remarks/>
        public byte workWithPrice {
            get {
                return this.workWithPriceField;
            }
            set {
                this.workWithPriceField = value;
            }
        }
        
        /// <remarks/>
        public string firmDanNumber {
            get {
                return this.firmDanNumberField;
            }
            set {
                this.firmDanNumberField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class BasicClientInfo {
        
        /// <summary>
        /// clientInfo can hold several ClientInfo records; callers reading one client must still
        /// check for null and zero length.
        /// </summary>
        private ClientInfo[] clientInfoField;
        
        /// <summary>
        /// recordFound, errorMessage and delivered are independent; delivered can be true while
        /// recordFound is false.
        /// </summary>
        private bool recordFoundField;
        
        private string errorMessageField;
        
        private bool deliveredField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public ClientInfo[] clientInfo {
            get {
                return this.clientInfoField;
            }
            set {
                this.clientInfoField = value;
            }
        }
        
        /// <remarks/>
        public bool recordFound {
            get {
                return this.recordFoundField;
            }
            set {
                this.recordFoundField = value;
            }
        }
        
        /// <remarks/>
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public bool delivered {
            get {
                return this.deliveredField;
            }
            set {
                this.deliveredField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ClientSearchOptins {
        
        /// <summary>
        /// Mode, Pattern and Type are enums written as text, so an unset one carries its enum's
        /// zero value.
        /// </summary>
        private SearchClientMode modeField;
        
        private SearchPattern patternField;
        
        private SearchClientType typeField;
        
        /// <summary>
        /// Value is the only non-enum member; it holds an int that defaults to 0 when not set.
        /// </summary>
        private int valueField;
        
        /// <remarks/>
        public SearchClientMode Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        /// <remarks/>
        public SearchPattern Pattern {
            get {
                return this.patternField;
            }
            set {
                this.patternField = value;
            }
        }
        
        /// <remarks/>
        public SearchClientType Type {
            // Inside this class the name Type refers to this property, so code here that needs
            // System.Type must qualify it.
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        public int Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}

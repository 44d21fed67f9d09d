// The web-reference types that 005's own proxy files lacked, taken member for member from 002's web
// reference (002_serveropt/src/server_opt/WebReference). The XML names are the same, so both clients
// exchange the same data with the service.
namespace LanlaTra.WebReference {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

  /// <summary>
  /// Member names are matched by text in XML, so renaming or removing one breaks values sent by the
  /// service.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
  public enum FbDbType {

    Array,

    BigInt,

    Binary,

    Boolean,

    Char,

    Date,

    Decimal,

    Double,

    Float,

    Guid,

    Integer,

    Numeric,

    SmallInt,

    Text,

    Time,

    TimeStamp,

    VarChar,
  }

  /// <summary>
  /// Types the web service proxy uses; the Namespace must match the service's XML namespace or SOAP
  /// values will not deserialize.
  /// </summary>
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
  public enum DocType { None, Prihoden, Razhoden }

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

    /// <summary>
    /// ClientInfo is one customer record. The lowerCamel property names are the element names on
    /// the wire. All int, double, bool and byte members are always written, as 0 or false when
    /// unset.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class ClientInfo {
        
        private int clientIDField;
        
        private string clientNameField;
        
        private string clientBulstatField;
        
        private string clientCodeField;
        
        private string clientAddressField;
        
        private double saldoField;
        
        private string molField;
        
        private double discountField;
        
        private bool plFoundField;
        
        private int plStockIDField;
        
        private int plGroupsIDField;
        
        private int plClientsField;
        
        private byte workWithPriceField;
        
        private string firmDanNumberField;
        
        public int clientID {
            get {
                return this.clientIDField;
            }
            set {
                this.clientIDField = value;
            }
        }
        
        public string clientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        public string clientBulstat {
            get {
                return this.clientBulstatField;
            }
            set {
                this.clientBulstatField = value;
            }
        }
        
        public string clientCode {
            get {
                return this.clientCodeField;
            }
            set {
                this.clientCodeField = value;
            }
        }
        
        public string clientAddress {
            get {
                return this.clientAddressField;
            }
            set {
                this.clientAddressField = value;
            }
        }
        
        public double saldo {
            get {
                return this.saldoField;
            }
            set {
                this.saldoField = value;
            }
        }
        
        public string mol {
            get {
                return this.molField;
            }
            set {
                this.molField = value;
            }
        }
        
        public double discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }
        
        public bool plFound {
            get {
                return this.plFoundField;
            }
            set {
                this.plFoundField = value;
            }
        }
        
        public int plStockID {
            get {
                return this.plStockIDField;
            }
            set {
                this.plStockIDField = value;
            }
        }
        
        public int plGroupsID {
            get {
                return this.plGroupsIDField;
            }
            set {
                this.plGroupsIDField = value;
            }
        }
        
        public int plClients {
            get {
                return this.plClientsField;
            }
            set {
                this.plClientsField = value;
            }
        }
        
        /// <summary>
        /// workWithPrice is a byte (xs:unsignedByte). Only 0 to 255 fit, and an unchecked cast from
        /// int wraps, so (byte)256 becomes 0.
        /// </summary>
        public byte workWithPrice {
            get {
                return this.workWithPriceField;
            }
            set {
                this.workWithPriceField = value;
            }
        }
        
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
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class PayDocumentInfo {
		/// <summary>
		/// XmlSerializer writes each public read/write property as an element named exactly like
		/// the property, and never writes private fields like this one. Renaming DocID,
		/// PayedWithDoc or Payed therefore renames the element in the message. These ids are long,
		/// so values above 2,147,483,647 fit here but not in the int id properties of the other
		/// types.
		/// </summary>
		private long docIDField;

		private long payedWithDocField;

		/// <summary>
		/// Payed is a binary double, so most decimal amounts are not exact: 0.1 + 0.2 gives
		/// 0.30000000000000004. Round to the currency's decimals before comparing or totalling. The
		/// serializer always writes a point as the decimal separator, whatever the device culture.
		/// </summary>
		private double payedField;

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
		public long PayedWithDoc {
			get {
				return this.payedWithDocField;
			}
			set {
				this.payedWithDocField = value;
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
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TSafe_Result {
		/// <summary>
		/// ORDER_NUMB1 and ORDER_NUMB2 are doubles, so whole numbers stay exact only up to
		/// 9,007,199,254,740,992 (2 to the 53rd). Above that, neighbouring integers collapse:
		/// 9,007,199,254,740,993 reads back as 9,007,199,254,740,992.
		/// </summary>
		private double oRDER_NUMB1Field;

		private double oRDER_NUMB2Field;

		private long sTK_IDNUMB_PRIHODField;

		private long sTK_IDNUMB_RAZHODField;

		/// <summary>
		/// A null string is left out of the message rather than sent as empty text. When the
		/// element is missing on reading, ERROR stays null, so test for null as well as for empty.
		/// </summary>
		private string eRRORField;

		/// <remarks/>
		public double ORDER_NUMB1 {
			get {
				return this.oRDER_NUMB1Field;
			}
			set {
				this.oRDER_NUMB1Field = value;
			}
		}

		/// <remarks/>
		public double ORDER_NUMB2 {
			get {
				return this.oRDER_NUMB2Field;
			}
			set {
				this.oRDER_NUMB2Field = value;
			}
		}

		/// <remarks/>
		public long STK_IDNUMB_PRIHOD {
			get {
				return this.sTK_IDNUMB_PRIHODField;
			}
			set {
				this.sTK_IDNUMB_PRIHODField = value;
			}
		}

		/// <remarks/>
		public long STK_IDNUMB_RAZHOD {
			get {
				return this.sTK_IDNUMB_RAZHODField;
			}
			set {
				this.sTK_IDNUMB_RAZHODField = value;
			}
		}

		/// <remarks/>
		public string ERROR {
			get {
				return this.eRRORField;
			}
			set {
				this.eRRORField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class Safe_Info {
		/// <summary>
		/// Value-type properties have no absent state and are always written. An Office, UID or
		/// Sub_ID that was never set goes out as 0, and FData goes out as false. XmlSerializer
		/// needs a parameterless constructor to create instances. Adding a constructor with
		/// parameters removes the implicit one, so declare a parameterless one alongside it.
		/// </summary>
		private int clientIDField;

		private double sumaField;

		private int officeField;

		/// <summary>
		/// A null PC is left out of the message. When the element is missing on reading, PC stays
		/// null.
		/// </summary>
		private string pcField;

		private int uIDField;

		private int sub_IDField;

		private string safeNoteField;

		private bool fDataField;

		/// <remarks/>
		public int ClientID {
			get {
				return this.clientIDField;
			}
			set {
				this.clientIDField = value;
			}
		}

		/// <remarks/>
		public double Suma {
			get {
				return this.sumaField;
			}
			set {
				this.sumaField = value;
			}
		}

		/// <remarks/>
		public int Office {
			get {
				return this.officeField;
			}
			set {
				this.officeField = value;
			}
		}

		/// <remarks/>
		public string PC {
			get {
				return this.pcField;
			}
			set {
				this.pcField = value;
			}
		}

		/// <remarks/>
		public int UID {
			get {
				return this.uIDField;
			}
			set {
				this.uIDField = value;
			}
		}

		/// <remarks/>
		public int Sub_ID {
			get {
				return this.sub_IDField;
			}
			set {
				this.sub_IDField = value;
			}
		}

		/// <remarks/>
		public string SafeNote {
			get {
				return this.safeNoteField;
			}
			set {
				this.safeNoteField = value;
			}
		}

		/// <remarks/>
		public bool FData {
			get {
				return this.fDataField;
			}
			set {
				this.fDataField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TPriemaneNaStoka_Result {
		/// <summary>
		/// error is null when the reply leaves it out. A missing PROTOCOL_ID reads as 0.
		/// </summary>
		private string errorField;

		private int pROTOCOL_IDField;

		/// <remarks/>
		public string error {
			get {
				return this.errorField;
			}
			set {
				this.errorField = value;
			}
		}

		/// <remarks/>
		public int PROTOCOL_ID {
			get {
				return this.pROTOCOL_IDField;
			}
			set {
				this.pROTOCOL_IDField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class PriemaneNaStoka {
		/// <summary>
		/// TERMINAL, OFFICE and ORDER_ID are ints and are always sent. Leaving one unset sends 0,
		/// not an empty element.
		/// </summary>
		private int kONTRAGENT_IDField;

		private string pcField;

		private int uIDField;

		private int tERMINALField;

		private int oFFICEField;

		private int oRDER_IDField;

		/// <remarks/>
		public int KONTRAGENT_ID {
			get {
				return this.kONTRAGENT_IDField;
			}
			set {
				this.kONTRAGENT_IDField = value;
			}
		}

		/// <remarks/>
		public string PC {
			get {
				return this.pcField;
			}
			set {
				this.pcField = value;
			}
		}

		/// <remarks/>
		public int UID {
			get {
				return this.uIDField;
			}
			set {
				this.uIDField = value;
			}
		}

		/// <remarks/>
		public int TERMINAL {
			get {
				return this.tERMINALField;
			}
			set {
				this.tERMINALField = value;
			}
		}

		/// <remarks/>
		public int OFFICE {
			get {
				return this.oFFICEField;
			}
			set {
				this.oFFICEField = value;
			}
		}

		/// <remarks/>
		public int ORDER_ID {
			get {
				return this.oRDER_IDField;
			}
			set {
				this.oRDER_IDField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class Priemane_Stoka_Buff {
		/// <summary>
		/// QUANTITY and ORDERED_QUANTITY are independent doubles. Nothing in this type keeps one
		/// within any bound of the other.
		/// </summary>
		private int idField;

		private int sTK_IDField;

		private string bARCODEField;

		private string sTK_NAMEField;

		private double qUANTITYField;

		private string pC_NAMEField;

		private int uSER_IDField;

		private int tERMINALField;

		/// <summary>
		/// Quantities are doubles, so fractional amounts such as 0.5 are allowed, with the same
		/// rounding caveats as other amounts.
		/// </summary>
		private double oRDERED_QUANTITYField;

		/// <remarks/>
		public int ID {
			get {
				return this.idField;
			}
			set {
				this.idField = value;
			}
		}

		/// <remarks/>
		public int STK_ID {
			get {
				return this.sTK_IDField;
			}
			set {
				this.sTK_IDField = value;
			}
		}

		/// <remarks/>
		public string BARCODE {
			get {
				return this.bARCODEField;
			}
			set {
				this.bARCODEField = value;
			}
		}

		/// <remarks/>
		public string STK_NAME {
			get {
				return this.sTK_NAMEField;
			}
			set {
				this.sTK_NAMEField = value;
			}
		}

		/// <remarks/>
		public double QUANTITY {
			get {
				return this.qUANTITYField;
			}
			set {
				this.qUANTITYField = value;
			}
		}

		/// <remarks/>
		public string PC_NAME {
			get {
				return this.pC_NAMEField;
			}
			set {
				this.pC_NAMEField = value;
			}
		}

		/// <remarks/>
		public int USER_ID {
			get {
				return this.uSER_IDField;
			}
			set {
				this.uSER_IDField = value;
			}
		}

		/// <remarks/>
		public int TERMINAL {
			get {
				return this.tERMINALField;
			}
			set {
				this.tERMINALField = value;
			}
		}

		/// <remarks/>
		public double ORDERED_QUANTITY {
			get {
				return this.oRDERED_QUANTITYField;
			}
			set {
				this.oRDERED_QUANTITYField = value;
			}
		}
	}
}

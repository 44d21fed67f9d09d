using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

#if LANLATRA
namespace LanlaTra.WebReference {
#else
namespace server_opt.WebReference {
#endif
	#pragma warning disable 1591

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
	public class TransferStocksPriceList {
		/// <summary>
		/// stk_idnumb starts lower-case and Price upper-case. Both must match the element names in
		/// the message exactly, including case.
		/// </summary>
		private int stk_idnumbField;

		private double priceField;

		/// <remarks/>
		public int stk_idnumb {
			get {
				return this.stk_idnumbField;
			}
			set {
				this.stk_idnumbField = value;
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
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TInfoTransferStocksDoc {
		/// <summary>
		/// The serializer writes elements in the order the properties are declared. Moving a
		/// property here changes the element order in the message.
		/// </summary>
		private int user_idnumbField;

		private string pcnameField;

		private int type_quantityField;

		private int sub_id_inField;

		private int sub_id_outField;

		/// <summary>
		/// A DateTime is a value type and is always written. A doc_date that is never assigned goes
		/// out as DateTime.MinValue rather than being omitted.
		/// </summary>
		private System.DateTime doc_dateField;

		private int price_out_indexField;

		/// <summary>
		/// Nothing here derives priceWDDS from priceNoDDS or the reverse. Setting one never updates
		/// the other, so the sender has to fill both.
		/// </summary>
		private double priceNoDDSField;

		private double priceWDDSField;

		private double sumNoDDS_OutField;

		private double sumWithDDS_OutField;

		/// <remarks/>
		public int user_idnumb {
			get {
				return this.user_idnumbField;
			}
			set {
				this.user_idnumbField = value;
			}
		}

		/// <remarks/>
		public string pcname {
			get {
				return this.pcnameField;
			}
			set {
				this.pcnameField = value;
			}
		}

		/// <remarks/>
		public int type_quantity {
			get {
				return this.type_quantityField;
			}
			set {
				this.type_quantityField = value;
			}
		}

		/// <remarks/>
		public int sub_id_in {
			get {
				return this.sub_id_inField;
			}
			set {
				this.sub_id_inField = value;
			}
		}

		/// <remarks/>
		public int sub_id_out {
			get {
				return this.sub_id_outField;
			}
			set {
				this.sub_id_outField = value;
			}
		}

		/// <remarks/>
		public System.DateTime doc_date {
			get {
				return this.doc_dateField;
			}
			set {
				this.doc_dateField = value;
			}
		}

		/// <remarks/>
		public int price_out_index {
			get {
				return this.price_out_indexField;
			}
			set {
				this.price_out_indexField = value;
			}
		}

		/// <remarks/>
		public double priceNoDDS {
			get {
				return this.priceNoDDSField;
			}
			set {
				this.priceNoDDSField = value;
			}
		}

		/// <remarks/>
		public double priceWDDS {
			get {
				return this.priceWDDSField;
			}
			set {
				this.priceWDDSField = value;
			}
		}

		/// <remarks/>
		public double sumNoDDS_Out {
			get {
				return this.sumNoDDS_OutField;
			}
			set {
				// sumNoDDS_Out and sumWithDDS_Out are independent doubles with no rule tying them
				// to the price properties in this type.
				this.sumNoDDS_OutField = value;
			}
		}

		/// <remarks/>
		public double sumWithDDS_Out {
			get {
				return this.sumWithDDS_OutField;
			}
			set {
				this.sumWithDDS_OutField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TInfoTransferStocksBuff {
		/// <summary>
		/// Instances are written with properties in declaration order: stk_idnumb_stocks, then
		/// sub_id_in, sub_id_out, quantity and pcname.
		/// </summary>
		private int stk_idnumb_stocksField;

		private int sub_id_inField;

		private int sub_id_outField;

		private double quantityField;

		/// <summary>
		/// A null pcname is left out of the message instead of being sent as empty text.
		/// </summary>
		private string pcnameField;

		/// <remarks/>
		public int stk_idnumb_stocks {
			get {
				return this.stk_idnumb_stocksField;
			}
			set {
				this.stk_idnumb_stocksField = value;
			}
		}

		/// <remarks/>
		public int sub_id_in {
			get {
				return this.sub_id_inField;
			}
			set {
				this.sub_id_inField = value;
			}
		}

		/// <remarks/>
		public int sub_id_out {
			get {
				return this.sub_id_outField;
			}
			set {
				this.sub_id_outField = value;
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
		public string pcname {
			get {
				return this.pcnameField;
			}
			set {
				this.pcnameField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TinsTransferStocks {
		/// <summary>
		/// This type and TinsRevisionBuff share most property names, but they are distinct types.
		/// An instance of one cannot be passed where the other is expected; copy the values
		/// property by property.
		/// </summary>
		private int stock_idField;

		private string stock_NameField;

		private double stock_QuantityField;

		private int sub_idField;

		private double actualQuantityField;

		private string codeField;

		/// <summary>
		/// complexCode starts lower-case while its neighbours start upper-case. The element name
		/// follows this spelling exactly.
		/// </summary>
		private bool complexCodeField;

		private double priceField;

		private int price_typeField;

		private double bCQuantityField;

		/// <remarks/>
		public int Stock_id {
			get {
				return this.stock_idField;
			}
			set {
				this.stock_idField = value;
			}
		}

		/// <remarks/>
		public string Stock_Name {
			get {
				return this.stock_NameField;
			}
			set {
				this.stock_NameField = value;
			}
		}

		/// <remarks/>
		public double Stock_Quantity {
			get {
				return this.stock_QuantityField;
			}
			set {
				this.stock_QuantityField = value;
			}
		}

		/// <remarks/>
		public int Sub_id {
			get {
				return this.sub_idField;
			}
			set {
				this.sub_idField = value;
			}
		}

		/// <remarks/>
		public double ActualQuantity {
			get {
				return this.actualQuantityField;
			}
			set {
				this.actualQuantityField = value;
			}
		}

		/// <remarks/>
		public string Code {
			get {
				return this.codeField;
			}
			set {
				this.codeField = value;
			}
		}

		/// <remarks/>
		public bool complexCode {
			get {
				return this.complexCodeField;
			}
			set {
				this.complexCodeField = value;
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
		public int Price_type {
			get {
				return this.price_typeField;
			}
			set {
				this.price_typeField = value;
			}
		}

		/// <remarks/>
		public double BCQuantity {
			get {
				return this.bCQuantityField;
			}
			set {
				this.bCQuantityField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class StockInformation {
		/// <summary>
		/// A missing quantity element reads back as 0, which cannot be told apart from a reported
		/// quantity of zero.
		/// </summary>
		private double quantityField;

		/// <remarks/>
		public double quantity {
			get {
				return this.quantityField;
			}
			set {
				this.quantityField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class StockListInfo {
		/// <summary>
		/// The three sell prices are separate properties. STK_SELLPRICE has no suffix while the
		/// others end in _2 and _3, and each name is its own element.
		/// </summary>
		private int sTK_IDNUMBField;

		private int gR_IDField;

		private string sTK_NAMEField;

		private double sTK_SELLPRICEField;

		private double sTK_SELLPRICE_2Field;

		private double sTK_SELLPRICE_3Field;

		private string aRTICLE_SIZE_STRField;

		private string aRTICLE_COLORField;

		private int sTK_PPIDNUMBField;

		private double sTK_LASTBUYPRICEField;

		private double dDS_GRPERCENTField;

		private string dEFAULTPARTIDAField;

		private string cODEField;

		private double aLLQField;

		private int delivererIDField;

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
		public int GR_ID {
			get {
				return this.gR_IDField;
			}
			set {
				this.gR_IDField = value;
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
		public double STK_SELLPRICE {
			get {
				return this.sTK_SELLPRICEField;
			}
			set {
				this.sTK_SELLPRICEField = value;
			}
		}

		/// <remarks/>
		public double STK_SELLPRICE_2 {
			get {
				return this.sTK_SELLPRICE_2Field;
			}
			set {
				this.sTK_SELLPRICE_2Field = value;
			}
		}

		/// <remarks/>
		public double STK_SELLPRICE_3 {
			get {
				return this.sTK_SELLPRICE_3Field;
			}
			set {
				this.sTK_SELLPRICE_3Field = value;
			}
		}

		/// <remarks/>
		public string ARTICLE_SIZE_STR {
			get {
				return this.aRTICLE_SIZE_STRField;
			}
			set {
				this.aRTICLE_SIZE_STRField = value;
			}
		}

		/// <remarks/>
		public string ARTICLE_COLOR {
			get {
				return this.aRTICLE_COLORField;
			}
			set {
				this.aRTICLE_COLORField = value;
			}
		}

		/// <remarks/>
		public int STK_PPIDNUMB {
			get {
				return this.sTK_PPIDNUMBField;
			}
			set {
				this.sTK_PPIDNUMBField = value;
			}
		}

		/// <remarks/>
		public double STK_LASTBUYPRICE {
			get {
				return this.sTK_LASTBUYPRICEField;
			}
			set {
				this.sTK_LASTBUYPRICEField = value;
			}
		}

		/// <remarks/>
		public double DDS_GRPERCENT {
			get {
				return this.dDS_GRPERCENTField;
			}
			set {
				this.dDS_GRPERCENTField = value;
			}
		}

		/// <remarks/>
		public string DEFAULTPARTIDA {
			get {
				return this.dEFAULTPARTIDAField;
			}
			set {
				this.dEFAULTPARTIDAField = value;
			}
		}

		/// <remarks/>
		public string CODE {
			get {
				return this.cODEField;
			}
			set {
				this.cODEField = value;
			}
		}

		/// <remarks/>
		public double ALLQ {
			get {
				return this.aLLQField;
			}
			set {
				this.aLLQField = value;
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
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class PriceList {
		/// <summary>
		/// PriceListFound is false both when the service sends false and when the element is
		/// missing. In either case Price and Discount stay 0 unless their own elements arrive.
		/// </summary>
		private int id_StockField;

		private double priceField;

		private double discountField;

		private bool priceListFoundField;

		/// <remarks/>
		public int id_Stock {
			get {
				return this.id_StockField;
			}
			set {
				this.id_StockField = value;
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
		public double Discount {
			get {
				return this.discountField;
			}
			set {
				this.discountField = value;
			}
		}

		/// <remarks/>
		public bool PriceListFound {
			get {
				return this.priceListFoundField;
			}
			set {
				this.priceListFoundField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TStock_Group {
		/// <summary>
		/// Name starts upper-case while stk_idnumb starts lower-case, and each must match its
		/// element name as written.
		/// </summary>
		private int stk_idnumbField;

		private string nameField;

		/// <remarks/>
		public int stk_idnumb {
			get {
				return this.stk_idnumbField;
			}
			set {
				this.stk_idnumbField = value;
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
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TStock_Pages {
		/// <summary>
		/// stk_idnumb and stk_name are both lower-case. A change of case on either side stops the
		/// value from arriving.
		/// </summary>
		private int stk_idnumbField;

		private string stk_nameField;

		/// <remarks/>
		public int stk_idnumb {
			get {
				return this.stk_idnumbField;
			}
			set {
				this.stk_idnumbField = value;
			}
		}

		/// <remarks/>
		public string stk_name {
			get {
				return this.stk_nameField;
			}
			set {
				this.stk_nameField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class Touch_item_info {
		/// <summary>
		/// The ten sell prices are separate properties, sell_price_1 through sell_price_10, not an
		/// array. Picking one by number needs explicit branching, and adding an eleventh changes
		/// the message shape.
		/// </summary>
		private int stk_idnumbField;

		private string nameField;

		private double sell_price_1Field;

		private double sell_price_2Field;

		private double sell_price_3Field;

		private double sell_price_4Field;

		private double sell_price_5Field;

		private double sell_price_6Field;

		private double sell_price_7Field;

		private double sell_price_8Field;

		private double sell_price_9Field;

		private double sell_price_10Field;

		private string colorField;

		private string sizeField;

		private int pp_idnumbField;

		private double delivery_priceField;

		private double dDS_PercentField;

		private string partidaField;

		private string barCodeField;

		private int gr_idField;

		private int actionInfoField;

		private double allQField;

		private int delivererIDField;

		/// <remarks/>
		public int stk_idnumb {
			get {
				return this.stk_idnumbField;
			}
			set {
				this.stk_idnumbField = value;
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
		public double sell_price_1 {
			get {
				return this.sell_price_1Field;
			}
			set {
				this.sell_price_1Field = value;
			}
		}

		/// <remarks/>
		public double sell_price_2 {
			get {
				return this.sell_price_2Field;
			}
			set {
				this.sell_price_2Field = value;
			}
		}

		/// <remarks/>
		public double sell_price_3 {
			get {
				return this.sell_price_3Field;
			}
			set {
				this.sell_price_3Field = value;
			}
		}

		/// <remarks/>
		public double sell_price_4 {
			get {
				return this.sell_price_4Field;
			}
			set {
				this.sell_price_4Field = value;
			}
		}

		/// <remarks/>
		public double sell_price_5 {
			get {
				return this.sell_price_5Field;
			}
			set {
				this.sell_price_5Field = value;
			}
		}

		/// <remarks/>
		public double sell_price_6 {
			get {
				return this.sell_price_6Field;
			}
			set {
				this.sell_price_6Field = value;
			}
		}

		/// <remarks/>
		public double sell_price_7 {
			get {
				return this.sell_price_7Field;
			}
			set {
				this.sell_price_7Field = value;
			}
		}

		/// <remarks/>
		public double sell_price_8 {
			get {
				return this.sell_price_8Field;
			}
			set {
				this.sell_price_8Field = value;
			}
		}

		/// <remarks/>
		public double sell_price_9 {
			get {
				return this.sell_price_9Field;
			}
			set {
				this.sell_price_9Field = value;
			}
		}

		/// <remarks/>
		public double sell_price_10 {
			get {
				return this.sell_price_10Field;
			}
			set {
				this.sell_price_10Field = value;
			}
		}

		/// <remarks/>
		public string color {
			get {
				return this.colorField;
			}
			set {
				this.colorField = value;
			}
		}

		/// <remarks/>
		public string size {
			get {
				return this.sizeField;
			}
			set {
				this.sizeField = value;
			}
		}

		/// <remarks/>
		public int pp_idnumb {
			get {
				return this.pp_idnumbField;
			}
			set {
				this.pp_idnumbField = value;
			}
		}

		/// <remarks/>
		public double Delivery_price {
			get {
				return this.delivery_priceField;
			}
			set {
				this.delivery_priceField = value;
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
		public string partida {
			get {
				return this.partidaField;
			}
			set {
				this.partidaField = value;
			}
		}

		/// <remarks/>
		public string barCode {
			get {
				return this.barCodeField;
			}
			set {
				this.barCodeField = value;
			}
		}

		/// <remarks/>
		public int gr_id {
			get {
				return this.gr_idField;
			}
			set {
				this.gr_idField = value;
			}
		}

		/// <remarks/>
		public int ActionInfo {
			get {
				return this.actionInfoField;
			}
			set {
				this.actionInfoField = value;
			}
		}

		
		/// <summary>
		/// allQ differs in case from ALLQ in StockListInfo. Element names are case-sensitive, so
		/// the two are different elements and nothing maps one onto the other.
		/// </summary>
		public double allQ {
			get {
				return this.allQField;
			}
			set {
				this.allQField = value;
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
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class Touch_folder_info {
		/// <summary>
		/// type_data is an int and reads as 0 when the element is missing.
		/// </summary>
		private string nameField;

		private int type_dataField;

		/// <summary>
		/// The serializer writes the array as one wrapper element holding a child element per
		/// entry. A null array is left out of the message. When the element is missing on reading,
		/// list_items stays null, so check it before iterating.
		/// </summary>
		private Touch_item_info[] list_itemsField;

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
		public int type_data {
			get {
				return this.type_dataField;
			}
			set {
				this.type_dataField = value;
			}
		}

		/// <remarks/>
		public Touch_item_info[] list_items {
			get {
				return this.list_itemsField;
			}
			set {
				this.list_itemsField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class kasInfo {

		/// <summary>
		/// The class name starts lower-case. Its XML type name follows the class name as written,
		/// so renaming the class changes that name.
		/// </summary>
		private int stk_idnumbField;

		private int kas_idField;

		private string kasa_nameField;

		private int kasa_codeField;
		
		/// <summary>
		/// These properties carry no XML comments. The warning 1591 suppression at the top of the
		/// namespace keeps that from raising build warnings.
		/// </summary>
		public int Stk_idnumb {
			get {
				return this.stk_idnumbField;
			}
			set {
				this.stk_idnumbField = value;
			}
		}

		public int Kas_id {
			get {
				return this.kas_idField;
			}
			set {
				this.kas_idField = value;
			}
		}

		public string Kasa_name {
			get {
				return this.kasa_nameField;
			}
			set {
				this.kasa_nameField = value;
			}
		}

		public int Kasa_code {
			get {
				return this.kasa_codeField;
			}
			set {
				this.kasa_codeField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class userRight {
		/// <summary>
		/// Access defaults to false. An entry whose Access element is missing therefore reads as
		/// denied.
		/// </summary>
		private string propertyNameField;

		private bool accessField;

		/// <remarks/>
		public string PropertyName {
			get {
				return this.propertyNameField;
			}
			set {
				this.propertyNameField = value;
			}
		}

		/// <remarks/>
		public bool Access {
			get {
				return this.accessField;
			}
			set {
				this.accessField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TInfoGroup {
		/// <summary>
		/// Idnumb reads as 0 and Name as null when their elements are missing from a reply.
		/// </summary>
		private int idnumbField;

		private string nameField;

		/// <remarks/>
		public int Idnumb {
			get {
				return this.idnumbField;
			}
			set {
				this.idnumbField = value;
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
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TInfoDostavkiExecute {
		/// <summary>
		/// ExitNumber is a double, so a whole number stays exact only up to 2 to the 53rd.
		/// </summary>
		private int sub_idField;

		private int selbuy_idnumbField;

		private int tipdostavkaField;

		private double totalsumField;

		private double paysumField;

		private string pCNameField;

		private int userIdnumbField;

		private int docTypeField;

		private System.DateTime docDateField;

		/// <summary>
		/// A missing ExitNumber element reads back as 0.
		/// </summary>
		private double exitNumberField;

		/// <remarks/>
		public int Sub_id {
			get {
				return this.sub_idField;
			}
			set {
				this.sub_idField = value;
			}
		}

		/// <remarks/>
		public int Selbuy_idnumb {
			get {
				return this.selbuy_idnumbField;
			}
			set {
				this.selbuy_idnumbField = value;
			}
		}

		/// <remarks/>
		public int Tipdostavka {
			get {
				return this.tipdostavkaField;
			}
			set {
				this.tipdostavkaField = value;
			}
		}

		/// <remarks/>
		public double Totalsum {
			get {
				return this.totalsumField;
			}
			set {
				this.totalsumField = value;
			}
		}

		/// <remarks/>
		public double Paysum {
			get {
				return this.paysumField;
			}
			set {
				this.paysumField = value;
			}
		}

		/// <remarks/>
		public string PCName {
			get {
				return this.pCNameField;
			}
			set {
				this.pCNameField = value;
			}
		}

		/// <remarks/>
		public int UserIdnumb {
			get {
				return this.userIdnumbField;
			}
			set {
				this.userIdnumbField = value;
			}
		}

		/// <remarks/>
		public int DocType {
			get {
				return this.docTypeField;
			}
			set {
				this.docTypeField = value;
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
		public double ExitNumber {
			get {
				return this.exitNumberField;
			}
			set {
				this.exitNumberField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TInfoDostavkiBuff {
		/// <summary>
		/// StockIdnumb, Quantity and Price are always written. An unset line goes out with zeros,
		/// not as missing elements.
		/// </summary>
		private int stockIdnumbField;

		private double quantityField;

		private double priceField;

		/// <summary>
		/// SrokGodnost cannot be null. An unset value is sent as DateTime.MinValue, and a missing
		/// element reads back as DateTime.MinValue too.
		/// </summary>
		private System.DateTime srokGodnostField;

		private string partidaField;

		private double sellPriceField;

		private double sellPriceNoDDSField;

		/// <remarks/>
		public int StockIdnumb {
			get {
				return this.stockIdnumbField;
			}
			set {
				this.stockIdnumbField = value;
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
		public System.DateTime SrokGodnost {
			get {
				return this.srokGodnostField;
			}
			set {
				this.srokGodnostField = value;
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
		public double SellPrice {
			get {
				return this.sellPriceField;
			}
			set {
				this.sellPriceField = value;
			}
		}

		/// <remarks/>
		public double SellPriceNoDDS {
			get {
				return this.sellPriceNoDDSField;
			}
			set {
				this.sellPriceNoDDSField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TSelbuyInfo {
		/// <summary>
		/// Saldo and sb_percentDiscount are doubles and inherit binary rounding, for example 0.1 +
		/// 0.2 giving 0.30000000000000004.
		/// </summary>
		private int stk_idnumbField;

		private string nameField;

		private double saldoField;

		private string bulstatField;

		private string danNumberField;

		private string firmAddrField;

		private string molField;

		private double sb_percentDiscountField;

		/// <summary>
		/// sb_prileListFound is the element name as spelled. Changing the spelling here without the
		/// same change on the service side means the value no longer arrives and reads as false.
		/// </summary>
		private bool sb_prileListFoundField;

		private int priceListField;

		private int priceList_StocksField;

		private string idNomerField;

		private int workWithPriceField;

		/// <remarks/>
		public int Stk_idnumb {
			get {
				return this.stk_idnumbField;
			}
			set {
				this.stk_idnumbField = value;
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
		public double Saldo {
			get {
				return this.saldoField;
			}
			set {
				this.saldoField = value;
			}
		}

		/// <remarks/>
		public string Bulstat {
			get {
				return this.bulstatField;
			}
			set {
				this.bulstatField = value;
			}
		}

		/// <remarks/>
		public string DanNumber {
			get {
				return this.danNumberField;
			}
			set {
				this.danNumberField = value;
			}
		}

		/// <remarks/>
		public string FirmAddr {
			get {
				return this.firmAddrField;
			}
			set {
				this.firmAddrField = value;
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
		public double sb_percentDiscount {
			get {
				return this.sb_percentDiscountField;
			}
			set {
				this.sb_percentDiscountField = value;
			}
		}

		/// <remarks/>
		public bool sb_prileListFound {
			get {
				return this.sb_prileListFoundField;
			}
			set {
				this.sb_prileListFoundField = value;
			}
		}

		/// <remarks/>
		public int priceList {
			get {
				return this.priceListField;
			}
			set {
				this.priceListField = value;
			}
		}

		/// <remarks/>
		public int priceList_Stocks {
			get {
				return this.priceList_StocksField;
			}
			set {
				this.priceList_StocksField = value;
			}
		}

		/// <remarks/>
		public string IdNomer {
			get {
				return this.idNomerField;
			}
			set {
				this.idNomerField = value;
			}
		}

		/// <remarks/>
		public int workWithPrice {
			get {
				return this.workWithPriceField;
			}
			set {
				this.workWithPriceField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TinsRevisionBuff {
		/// <summary>
		/// The property names and types repeat those of TinsTransferStocks without Price and
		/// Price_type. The serializer still treats the two as unrelated types.
		/// </summary>
		private int stock_idField;

		private string stock_NameField;

		private double stock_QuantityField;

		private int sub_idField;

		private double actualQuantityField;

		private string codeField;

		private bool complexCodeField;

		private double bCQuantityField;

		/// <remarks/>
		public int Stock_id {
			get {
				return this.stock_idField;
			}
			set {
				this.stock_idField = value;
			}
		}

		/// <remarks/>
		public string Stock_Name {
			get {
				return this.stock_NameField;
			}
			set {
				this.stock_NameField = value;
			}
		}

		/// <remarks/>
		public double Stock_Quantity {
			get {
				return this.stock_QuantityField;
			}
			set {
				this.stock_QuantityField = value;
			}
		}

		/// <remarks/>
		public int Sub_id {
			get {
				return this.sub_idField;
			}
			set {
				this.sub_idField = value;
			}
		}

		/// <remarks/>
		public double ActualQuantity {
			get {
				return this.actualQuantityField;
			}
			set {
				this.actualQuantityField = value;
			}
		}

		/// <remarks/>
		public string Code {
			get {
				return this.codeField;
			}
			set {
				this.codeField = value;
			}
		}

		/// <remarks/>
		public bool complexCode {
			get {
				return this.complexCodeField;
			}
			set {
				this.complexCodeField = value;
			}
		}

		/// <remarks/>
		public double BCQuantity {
			get {
				return this.bCQuantityField;
			}
			set {
				this.bCQuantityField = value;
			}
		}
	}

	/// <remarks/>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public class TUserInfoUse {
		/// <summary>
		/// UserSafeID, User_Idnumb and User_id are separate ints. Nothing here derives one from
		/// another.
		/// </summary>
		private int userSafeIDField;

		private bool accessField;

		private int user_IdnumbField;

		private int user_idField;

		/// <summary>
		/// User_isOperator is a short, limited to -32,768 through 32,767. A reply carrying a value
		/// outside that range makes deserialization fail for the whole object.
		/// </summary>
		private short user_isOperatorField;

		private string user_NameField;

		/// <remarks/>
		public int UserSafeID {
			get {
				return this.userSafeIDField;
			}
			set {
				this.userSafeIDField = value;
			}
		}

		/// <remarks/>
		public bool Access {
			get {
				return this.accessField;
			}
			set {
				this.accessField = value;
			}
		}

		/// <remarks/>
		public int User_Idnumb {
			get {
				return this.user_IdnumbField;
			}
			set {
				this.user_IdnumbField = value;
			}
		}

		/// <remarks/>
		public int User_id {
			get {
				return this.user_idField;
			}
			set {
				this.user_idField = value;
			}
		}

		/// <remarks/>
		public short User_isOperator {
			get {
				return this.user_isOperatorField;
			}
			set {
				this.user_isOperatorField = value;
			}
		}

		/// <remarks/>
		public string User_Name {
			get {
				return this.user_NameField;
			}
			set {
				this.user_NameField = value;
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

#pragma warning restore 1591

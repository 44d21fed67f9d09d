/*
 * Declares plain data types. Each one keeps its values in private fields and exposes them through
 * public get/set properties, with no logic of its own. XmlSerializer, the serializer the
 * System.Web.Services stack uses, creates and fills these objects through the public parameterless
 * constructor that every class gets by default. It reads and writes each public read/write
 * property as a child element named exactly after the property. So the property names and the
 * shared XmlType namespace are the wire format, and renaming a member or class changes what is
 * sent and accepted. The types share no state; the only link between them is Touch_folder_info
 * holding an array of Touch_item_info.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LanlaTra.WebReference {

    /// <summary>
    /// Holds one record as ten independent values. Nothing checks that ActualQuantity,
    /// Stock_Quantity and BCQuantity agree, or that Price is non-negative, so any combination a
    /// caller sets is serialized unchanged. DebuggerStepThrough makes the debugger step over these
    /// accessors, so stopping in one needs a breakpoint inside it. DesignerCategory("code") makes
    /// the IDE open the class as code rather than in a designer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TinsTransferStocks {
        
        /// <summary>
        /// Backing fields start at their type defaults: 0 for int and double, false for bool, null
        /// for string. When XML is read, a missing element leaves its field at that default, so an
        /// absent Stock_id and a sent 0 read back the same. Private fields are not serialized, so
        /// renaming one changes nothing on the wire.
        /// </summary>
        private int stock_idField;
        
        /// <summary>
        /// XmlSerializer leaves a null string out of the output instead of writing an empty
        /// element, so the receiver sees no Stock_Name element at all; an empty string is written
        /// as an empty element.
        /// </summary>
        private string stock_NameField;
        
        /// <summary>
        /// Doubles are written through XmlConvert, which is culture-invariant: the decimal
        /// separator is always a point, whatever the culture of the machine, and NaN and infinities
        /// appear as NaN, INF and -INF.
        /// </summary>
        private double stock_QuantityField;
        
        /// <summary>
        /// Sub_id is an int with no range check; negative values are accepted and serialized like
        /// any other.
        /// </summary>
        private int sub_idField;
        
        private double actualQuantityField;
        
        private string codeField;
        
        /// <summary>
        /// The flag defaults to false, so a record whose XML has no complexCode element reads as
        /// false, the same as one that sent false explicitly.
        /// </summary>
        private bool complexCodeField;
        
        private double priceField;
        
        private int price_typeField;
        
        private double bCQuantityField;
        
        public int Stock_id {
            get {
                return this.stock_idField;
            }
            set {
                this.stock_idField = value;
            }
        }
        
        public string Stock_Name {
            get {
                return this.stock_NameField;
            }
            set {
                this.stock_NameField = value;
            }
        }
        
        public double Stock_Quantity {
            get {
                return this.stock_QuantityField;
            }
            set {
                this.stock_QuantityField = value;
            }
        }
        
        public int Sub_id {
            get {
                return this.sub_idField;
            }
            set {
                this.sub_idField = value;
            }
        }
        
        public double ActualQuantity {
            get {
                return this.actualQuantityField;
            }
            set {
                this.actualQuantityField = value;
            }
        }
        
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <summary>
        /// Unlike its neighbours, this property name starts in lower case. The serializer matches
        /// element names case-sensitively, so the other side must use this exact spelling for the
        /// value to be picked up.
        /// </summary>
        public bool complexCode {
            get {
                return this.complexCodeField;
            }
            set {
                this.complexCodeField = value;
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
        
        /// <summary>
        /// Any int is accepted here; no enum or lookup limits Price_type, so an unknown value
        /// passes straight through to the XML.
        /// </summary>
        public int Price_type {
            get {
                return this.price_typeField;
            }
            set {
                this.price_typeField = value;
            }
        }
        
        public double BCQuantity {
            get {
                return this.bCQuantityField;
            }
            set {
                this.bCQuantityField = value;
            }
        }
    }

    /// <summary>
    /// Wraps a single double so it travels as a structured XML type rather than a bare number. An
    /// instance whose quantity was never set serializes as 0, the same as a real zero.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class StockInformation {
        
        private double quantityField;
        
        /// <summary>
        /// The lower-case property name is the element name; a capitalised Quantity on the other
        /// side would not bind to it.
        /// </summary>
        public double quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
    }

    /// <summary>
    /// Nothing here links PriceListFound to Price or Discount. A false flag leaves both at whatever
    /// was set, 0 by default, so it is the reading code that decides whether to check the flag
    /// before using the numbers.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class PriceList {
        
        private int id_StockField;
        
        private double priceField;
        
        /// <summary>
        /// Discount is stored as given with no range enforced: values such as 150 or -5 pass
        /// through unchanged, and nothing here applies it to Price.
        /// </summary>
        private double discountField;

        /// <summary>
        /// Defaults to false, so XML that lacks this element deserializes as not found even when
        /// Price and Discount are present.
        /// </summary>
        private bool priceListFoundField;
        
        public int id_Stock {
            get {
                return this.id_StockField;
            }
            set {
                this.id_StockField = value;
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
        
        public double Discount {
            get {
                return this.discountField;
            }
            set {
                this.discountField = value;
            }
        }

        public bool PriceListFound {
            get {
                return this.priceListFoundField;
            }
            set {
                this.priceListFoundField = value;
            }
        }
    }

    /// <summary>
    /// Has the same two members as TStock_Pages, but the two are distinct C# types with distinct
    /// XML type names. C# will not convert one to the other, so moving data between them means
    /// copying stk_idnumb and Name by hand.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TStock_Group {
        
        private int stk_idnumbField;
        
        private string nameField;
        
        public int stk_idnumb {
            get {
                return this.stk_idnumbField;
            }
            set {
                this.stk_idnumbField = value;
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
    }

    /// <summary>
    /// Same shape as TStock_Group. An instance of one cannot be passed where the other is expected,
    /// in code or on the wire, because the XML type name comes from the class name.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TStock_Pages {
        
        private int stk_idnumbField;
        
        private string nameField;
        
        public int stk_idnumb {
            get {
                return this.stk_idnumbField;
            }
            set {
                this.stk_idnumbField = value;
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
    }

    /// <summary>
    /// Describes one item with three separate sell price properties rather than an array. Another
    /// price level would need a new property, which changes the XML on both ends. All twelve
    /// members are independent; nothing here derives one price from another or from Delivery_price.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Touch_item_info {
        
        private int stk_idnumbField;
        
        private string nameField;
        
        /// <summary>
        /// sell_price_1, sell_price_2 and sell_price_3 default to 0, so an item whose XML carries
        /// only the first price reads back with 0 in the other two rather than copies of the first.
        /// </summary>
        private double sell_price_1Field;
        
        private double sell_price_2Field;
        
        private double sell_price_3Field;
        
        private string colorField;
        
        private string sizeField;
        
        /// <summary>
        /// pp_idnumb is an int like stk_idnumb, but the two are separate elements; setting one
        /// never sets the other.
        /// </summary>
        private int pp_idnumbField;
        
        private double delivery_priceField;
        
        /// <summary>
        /// DDS_Percent is stored as the number sent. Nothing here applies it to any price, so the
        /// effect of a value such as 20 on sell_price_1 is left to calling code.
        /// </summary>
        private double dDS_PercentField;
        
        /// <summary>
        /// partida, like color, size and barCode, is a string that is left out of the XML when
        /// null.
        /// </summary>
        private string partidaField;
        
        private string barCodeField;
        
        public int stk_idnumb {
            get {
                return this.stk_idnumbField;
            }
            set {
                this.stk_idnumbField = value;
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
        
        public double sell_price_1 {
            get {
                return this.sell_price_1Field;
            }
            set {
                this.sell_price_1Field = value;
            }
        }
        
        public double sell_price_2 {
            get {
                return this.sell_price_2Field;
            }
            set {
                this.sell_price_2Field = value;
            }
        }
        
        public double sell_price_3 {
            get {
                return this.sell_price_3Field;
            }
            set {
                this.sell_price_3Field = value;
            }
        }
        
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        public string size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        public int pp_idnumb {
            get {
                return this.pp_idnumbField;
            }
            set {
                this.pp_idnumbField = value;
            }
        }
        
        public double Delivery_price {
            get {
                return this.delivery_priceField;
            }
            set {
                this.delivery_priceField = value;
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
        
        public string partida {
            get {
                return this.partidaField;
            }
            set {
                this.partidaField = value;
            }
        }
        
        public string barCode {
            get {
                return this.barCodeField;
            }
            set {
                this.barCodeField = value;
            }
        }
    }

    /// <summary>
    /// Groups a Name and a type_data number with an array of Touch_item_info. This is the only type
    /// in the file that holds other types here, so serializing a folder also serializes every item
    /// in list_items.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Touch_folder_info {
        
        private string nameField;
        
        /// <summary>
        /// type_data is a plain int with no enum behind it, so any value, including ones no caller
        /// expects, is written and read unchanged.
        /// </summary>
        private int type_dataField;
        
        /// <summary>
        /// Serialized as a wrapper element holding one child element per array entry; a null array
        /// is left out, and an empty one is written as an empty wrapper. The getter returns the
        /// stored array itself, not a copy, so a change to an entry through one reference is seen
        /// through every other.
        /// </summary>
        private Touch_item_info[] list_itemsField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public int type_data {
            get {
                return this.type_dataField;
            }
            set {
                this.type_dataField = value;
            }
        }
        
        public Touch_item_info[] list_items {
            get {
                return this.list_itemsField;
            }
            set {
                this.list_itemsField = value;
            }
        }
    }

    /// <summary>
    /// Because XmlType gives no TypeName, the lower-case class name is also the XML type name. Its
    /// four members are independent: nothing ties Kas_id to Kasa_code or Stk_idnumb, and all three
    /// ints default to 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class kasInfo {
        
        private int stk_idnumbField;
        
        private int kas_idField;
        
        /// <summary>
        /// Kasa_name follows the same rule as other strings: null is left out of the XML, and an
        /// empty string is written as an empty element.
        /// </summary>
        private string kasa_nameField;
        
        private int kasa_codeField;
        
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

    /// <summary>
    /// Each instance is one name paired with a flag. Access defaults to false, so an object with
    /// only PropertyName set, or XML missing the Access element, reads as false. Nothing here stops
    /// two objects from carrying the same PropertyName with different flags.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class userRight {
        
        private string propertyNameField;
        
        private bool accessField;
        
        public string PropertyName {
            get {
                return this.propertyNameField;
            }
            set {
                this.propertyNameField = value;
            }
        }
        
        public bool Access {
            get {
                return this.accessField;
            }
            set {
                this.accessField = value;
            }
        }
    }

    /// <summary>
    /// Same shape as TStock_Group, but its elements are named Idnumb and Name rather than
    /// stk_idnumb and Name. XML from one therefore does not fill the other: Idnumb stays 0.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TInfoGroup {
        
        private int idnumbField;
        
        private string nameField;
        
        public int Idnumb {
            get {
                return this.idnumbField;
            }
            set {
                this.idnumbField = value;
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
    }

    /// <summary>
    /// Carries a mix of ints, doubles, a string and a DateTime. No property checks or derives
    /// another, so the values are serialized exactly as the caller set them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TInfoDostavkiExecute {
        
        private int sub_idField;
        
        private int selbuy_idnumbField;
        
        private int tipdostavkaField;
        
        /// <summary>
        /// Totalsum and Paysum are independent doubles; nothing compares them, so Paysum may be
        /// larger or smaller than Totalsum.
        /// </summary>
        private double totalsumField;
        
        private double paysumField;
        
        /// <summary>
        /// PCName is a free string with no length or format check; null leaves the element out.
        /// </summary>
        private string pCNameField;
        
        private int userIdnumbField;
        
        private int docTypeField;
        
        /// <summary>
        /// An unset DocDate keeps DateTime's default value and is written as 0001-01-01T00:00:00.
        /// The DateTime Kind affects the text: Utc adds a Z, Local adds the machine's offset, and
        /// Unspecified adds neither. Readers in other time zones can therefore see different
        /// instants for the same local time.
        /// </summary>
        private System.DateTime docDateField;
        
        /// <summary>
        /// ExitNumber is a double, unlike the int identifiers beside it, so a fractional value such
        /// as 3.5 is kept and sent as it is.
        /// </summary>
        private double exitNumberField;
        
        public int Sub_id {
            get {
                return this.sub_idField;
            }
            set {
                this.sub_idField = value;
            }
        }
        
        public int Selbuy_idnumb {
            get {
                return this.selbuy_idnumbField;
            }
            set {
                this.selbuy_idnumbField = value;
            }
        }
        
        public int Tipdostavka {
            get {
                return this.tipdostavkaField;
            }
            set {
                this.tipdostavkaField = value;
            }
        }
        
        public double Totalsum {
            get {
                return this.totalsumField;
            }
            set {
                this.totalsumField = value;
            }
        }
        
        public double Paysum {
            get {
                return this.paysumField;
            }
            set {
                this.paysumField = value;
            }
        }
        
        public string PCName {
            get {
                return this.pCNameField;
            }
            set {
                this.pCNameField = value;
            }
        }
        
        public int UserIdnumb {
            get {
                return this.userIdnumbField;
            }
            set {
                this.userIdnumbField = value;
            }
        }
        
        public int DocType {
            get {
                return this.docTypeField;
            }
            set {
                this.docTypeField = value;
            }
        }
        
        public System.DateTime DocDate {
            get {
                return this.docDateField;
            }
            set {
                this.docDateField = value;
            }
        }
        
        public double ExitNumber {
            get {
                return this.exitNumberField;
            }
            set {
                this.exitNumberField = value;
            }
        }
    }

    /// <summary>
    /// Holds one entry with its own quantity, prices and date. SellPrice and SellPriceNoDDS are set
    /// separately; nothing here computes one from the other or from Price.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TInfoDostavkiBuff {
        
        private int stockIdnumbField;
        
        private double quantityField;
        
        private double priceField;
        
        /// <summary>
        /// SrokGodnost follows the same DateTime rules as elsewhere here: unset means
        /// 0001-01-01T00:00:00, and its Kind decides whether an offset is written.
        /// </summary>
        private System.DateTime srokGodnostField;
        
        private string partidaField;
        
        /// <summary>
        /// Setting SellPrice leaves SellPriceNoDDS unchanged, so a caller that changes one has to
        /// update the other itself if the two are meant to agree.
        /// </summary>
        private double sellPriceField;
        
        private double sellPriceNoDDSField;
        
        public int StockIdnumb {
            get {
                return this.stockIdnumbField;
            }
            set {
                this.stockIdnumbField = value;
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
        
        public System.DateTime SrokGodnost {
            get {
                return this.srokGodnostField;
            }
            set {
                this.srokGodnostField = value;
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
        
        public double SellPrice {
            get {
                return this.sellPriceField;
            }
            set {
                this.sellPriceField = value;
            }
        }
        
        public double SellPriceNoDDS {
            get {
                return this.sellPriceNoDDSField;
            }
            set {
                this.sellPriceNoDDSField = value;
            }
        }
    }

    /// <summary>
    /// Holds one record with numbers, strings and a flag. All eight members are independent, and no
    /// value is checked for range or format.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TSelbuyInfo {
        
        private int stk_idnumbField;
        
        private string nameField;
        
        /// <summary>
        /// Saldo has no sign restriction; negative balances and zero travel the same way.
        /// </summary>
        private double saldoField;
        
        /// <summary>
        /// Bulstat, FirmAddr and Mol are plain strings stored without validation; null values are
        /// left out of the XML.
        /// </summary>
        private string bulstatField;
        
        private string firmAddrField;
        
        private string molField;
        
        private double sb_percentDiscountField;
        
        /// <summary>
        /// sb_prileListFound is spelled exactly as it stands, and that spelling is the element name
        /// the serializer matches. It defaults to false, so an absent element reads as false.
        /// </summary>
        private bool sb_prileListFoundField;
        
        public int Stk_idnumb {
            get {
                return this.stk_idnumbField;
            }
            set {
                this.stk_idnumbField = value;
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
        
        public double Saldo {
            get {
                return this.saldoField;
            }
            set {
                this.saldoField = value;
            }
        }
        
        public string Bulstat {
            get {
                return this.bulstatField;
            }
            set {
                this.bulstatField = value;
            }
        }
        
        public string FirmAddr {
            get {
                return this.firmAddrField;
            }
            set {
                this.firmAddrField = value;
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
        
        public double sb_percentDiscount {
            get {
                return this.sb_percentDiscountField;
            }
            set {
                this.sb_percentDiscountField = value;
            }
        }
        
        public bool sb_prileListFound {
            get {
                return this.sb_prileListFoundField;
            }
            set {
                this.sb_prileListFoundField = value;
            }
        }
    }

    /// <summary>
    /// Has the same members as TinsTransferStocks except Price and Price_type, but it is a separate
    /// type. One cannot be assigned to the other, so converting between them means copying the
    /// eight shared properties one by one.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TinsRevisionBuff {
        
        private int stock_idField;
        
        private string stock_NameField;
        
        private double stock_QuantityField;
        
        private int sub_idField;
        
        private double actualQuantityField;
        
        private string codeField;
        
        private bool complexCodeField;
        
        /// <summary>
        /// BCQuantity is independent of Stock_Quantity and ActualQuantity; nothing here sums or
        /// compares them.
        /// </summary>
        private double bCQuantityField;
        
        public int Stock_id {
            get {
                return this.stock_idField;
            }
            set {
                this.stock_idField = value;
            }
        }
        
        public string Stock_Name {
            get {
                return this.stock_NameField;
            }
            set {
                this.stock_NameField = value;
            }
        }
        
        public double Stock_Quantity {
            get {
                return this.stock_QuantityField;
            }
            set {
                this.stock_QuantityField = value;
            }
        }
        
        public int Sub_id {
            get {
                return this.sub_idField;
            }
            set {
                this.sub_idField = value;
            }
        }
        
        public double ActualQuantity {
            get {
                return this.actualQuantityField;
            }
            set {
                this.actualQuantityField = value;
            }
        }
        
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        public bool complexCode {
            get {
                return this.complexCodeField;
            }
            set {
                this.complexCodeField = value;
            }
        }
        
        public double BCQuantity {
            get {
                return this.bCQuantityField;
            }
            set {
                this.bCQuantityField = value;
            }
        }
    }

    /// <summary>
    /// Five independent values: an access flag, two integer identifiers, a short and a name.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TUserInfoUse {
        
        /// <summary>
        /// Access defaults to false, so a response missing this element reads the same as one that
        /// denies it.
        /// </summary>
        private bool accessField;
        
        /// <summary>
        /// User_Idnumb and User_id are separate ints under different element names; setting one
        /// does not fill the other.
        /// </summary>
        private int user_IdnumbField;
        
        private int user_idField;
        
        /// <summary>
        /// This is a short, not a bool. It is serialized as an xs:short, so any value from -32768
        /// to 32767 can arrive, not just 0 and 1, and code that tests it decides for itself how to
        /// read values other than those two.
        /// </summary>
        private short user_isOperatorField;
        
        private string user_NameField;
        
        public bool Access {
            get {
                return this.accessField;
            }
            set {
                this.accessField = value;
            }
        }
        
        public int User_Idnumb {
            get {
                return this.user_IdnumbField;
            }
            set {
                this.user_IdnumbField = value;
            }
        }
        
        public int User_id {
            get {
                return this.user_idField;
            }
            set {
                this.user_idField = value;
            }
        }
        
        public short User_isOperator {
            get {
                return this.user_isOperatorField;
            }
            set {
                this.user_isOperatorField = value;
            }
        }
        
        public string User_Name {
            get {
                return this.user_NameField;
            }
            set {
                this.user_NameField = value;
            }
        }
    }

    /// <summary>
    /// Holds twelve independent values for one record. Stock_Price, Stock_Percent and Sell_price
    /// are set separately; nothing here derives Sell_price from the other two.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TinsStocksBuff {
        
        private int stock_idField;
        
        private string stock_NameField;
        
        private double stock_QuantityField;
        
        private double stock_PriceField;
        
        private double stock_PercentField;
        
        private string stock_PartidaField;
        
        private string stock_SizeField;
        
        private string stock_ColorField;
        
        private double sell_priceField;
        
        private int pP_IdnumbField;
        
        /// <summary>
        /// The flag here is named complexStock, whereas TinsTransferStocks and TinsRevisionBuff use
        /// complexCode. The element names therefore differ, and XML for one type will not fill this
        /// flag.
        /// </summary>
        private bool complexStockField;
        
        /// <summary>
        /// BCQuantity defaults to 0 and is not checked against Stock_Quantity.
        /// </summary>
        private double bCQuantityField;
        
        public int Stock_id {
            get {
                return this.stock_idField;
            }
            set {
                this.stock_idField = value;
            }
        }
        
        public string Stock_Name {
            get {
                return this.stock_NameField;
            }
            set {
                this.stock_NameField = value;
            }
        }
        
        public double Stock_Quantity {
            get {
                return this.stock_QuantityField;
            }
            set {
                this.stock_QuantityField = value;
            }
        }

        public double Stock_Price {
            get {
                return this.stock_PriceField;
            }
            set {
                this.stock_PriceField = value;
            }
        }
        
        public double Stock_Percent {
            get {
                return this.stock_PercentField;
            }
            set {
                this.stock_PercentField = value;
            }
        }
        
        public string Stock_Partida {
            get {
                return this.stock_PartidaField;
            }
            set {
                this.stock_PartidaField = value;
            }
        }
        
        public string Stock_Size {
            get {
                return this.stock_SizeField;
            }
            set {
                this.stock_SizeField = value;
            }
        }
        
        public string Stock_Color {
            get {
                return this.stock_ColorField;
            }
            set {
                this.stock_ColorField = value;
            }
        }
        
        public double Sell_price {
            get {
                return this.sell_priceField;
            }
            set {
                this.sell_priceField = value;
            }
        }
        
        public int PP_Idnumb {
            get {
                return this.pP_IdnumbField;
            }
            set {
                this.pP_IdnumbField = value;
            }
        }
        
        public bool complexStock {
            get {
                return this.complexStockField;
            }
            set {
                this.complexStockField = value;
            }
        }
        
        public double BCQuantity {
            get {
                return this.bCQuantityField;
            }
            set {
                this.bCQuantityField = value;
            }
        }
    }

    /// <summary>
    /// Carries only an error string. When it is null, the element is left out and the result
    /// serializes as an empty element. Nothing here throws, so a caller learns of a reported error
    /// only by reading this property.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TEndInspectionResult {
        
        private string errorField;
        
        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
    }

    /// <summary>
    /// Most property names are all upper case, and sub_id is all lower case. Each exact spelling is
    /// its element name, so the case must match on the other side for the value to bind.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TInspectionOptions {
        
        private int qUANTITYTYPEField;
        
        /// <summary>
        /// V2, V3 and V4 are plain doubles with no range check, each defaulting to 0 when unset or
        /// absent from the XML.
        /// </summary>
        private double v2Field;
        
        private double v3Field;
        
        private double v4Field;
        
        private int uSER_IDNUMBField;
        
        private int pRICETYPEField;
        
        /// <summary>
        /// PCNAME is a free string; null leaves the element out.
        /// </summary>
        private string pCNAMEField;
        
        private int oFFICENUMBERField;
        
        /// <summary>
        /// CONNECTION_DOCID, like the other ints here, defaults to 0, so a missing element cannot
        /// be told apart from an explicit 0.
        /// </summary>
        private int cONNECTION_DOCIDField;
        
        private int sub_idField;
        
        public int QUANTITYTYPE {
            get {
                return this.qUANTITYTYPEField;
            }
            set {
                this.qUANTITYTYPEField = value;
            }
        }
        
        public double V2 {
            get {
                return this.v2Field;
            }
            set {
                this.v2Field = value;
            }
        }
        
        public double V3 {
            get {
                return this.v3Field;
            }
            set {
                this.v3Field = value;
            }
        }
        
        public double V4 {
            get {
                return this.v4Field;
            }
            set {
                this.v4Field = value;
            }
        }
        
        public int USER_IDNUMB {
            get {
                return this.uSER_IDNUMBField;
            }
            set {
                this.uSER_IDNUMBField = value;
            }
        }
        
        public int PRICETYPE {
            get {
                return this.pRICETYPEField;
            }
            set {
                this.pRICETYPEField = value;
            }
        }
        
        public string PCNAME {
            get {
                return this.pCNAMEField;
            }
            set {
                this.pCNAMEField = value;
            }
        }
        
        public int OFFICENUMBER {
            get {
                return this.oFFICENUMBERField;
            }
            set {
                this.oFFICENUMBERField = value;
            }
        }
        
        public int CONNECTION_DOCID {
            get {
                return this.cONNECTION_DOCIDField;
            }
            set {
                this.cONNECTION_DOCIDField = value;
            }
        }
        
        public int sub_id {
            get {
                return this.sub_idField;
            }
            set {
                this.sub_idField = value;
            }
        }
    }

    /// <summary>
    /// Describes one entry with an identifier, a barcode, a name and three quantities. The three
    /// quantities are stored as given and never recomputed.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class Inspection_Buff {
        
        private int stock_IdnumbField;
        
        private string barcodeField;
        
        private string stock_NameField;
        
        private double qBeforeField;
        
        private double qNowField;
        
        /// <summary>
        /// QDifference is not derived from QBefore and QNow. For example, with QBefore 10 and QNow
        /// 7, QDifference stays at whatever was set, 0 by default, not -3 or 3, until a caller
        /// assigns it.
        /// </summary>
        private double qDifferenceField;
        
        public int Stock_Idnumb {
            get {
                return this.stock_IdnumbField;
            }
            set {
                this.stock_IdnumbField = value;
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
        
        public string Stock_Name {
            get {
                return this.stock_NameField;
            }
            set {
                this.stock_NameField = value;
            }
        }
        
        public double QBefore {
            get {
                return this.qBeforeField;
            }
            set {
                this.qBeforeField = value;
            }
        }
        
        public double QNow {
            get {
                return this.qNowField;
            }
            set {
                this.qNowField = value;
            }
        }
        
        public double QDifference {
            get {
                return this.qDifferenceField;
            }
            set {
                this.qDifferenceField = value;
            }
        }
    }

    /// <summary>
    /// Pairs an error string with three int identifiers. Each int defaults to 0, and a null error
    /// is left out of the XML. Nothing here makes the identifiers depend on error, so a caller
    /// decides how to read them when an error is present.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class TEndPriceResult {
        
        private string errorField;
        
        private int p_pricenumbField;
        
        private int stk_doc_idnumbField;
        
        /// <summary>
        /// doc_idnumb_price_corection is spelled as it stands, and that spelling is the element
        /// name the serializer matches.
        /// </summary>
        private int doc_idnumb_price_corectionField;
        
        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        public int p_pricenumb {
            get {
                return this.p_pricenumbField;
            }
            set {
                this.p_pricenumbField = value;
            }
        }
        
        public int stk_doc_idnumb {
            get {
                return this.stk_doc_idnumbField;
            }
            set {
                this.stk_doc_idnumbField = value;
            }
        }
        
        public int doc_idnumb_price_corection {
            get {
                return this.doc_idnumb_price_corectionField;
            }
            set {
                this.doc_idnumb_price_corectionField = value;
            }
        }
    }
}

#if LANLATRA
namespace LanlaTra.WebReference {
#else
namespace server_opt.WebReference {
#endif
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TinsStocksBuff {
        
        /// <summary>
        /// XmlSerializer maps each public read/write property of this class to an XML element with
        /// exactly the same name in the tempuri.org namespace. The private fields are never written
        /// themselves. Renaming a property, changing the case of any letter, or removing its setter
        /// therefore changes or drops that element in the messages exchanged with the service.
        /// Element names are case-sensitive, so the mixed casing across this file (Stock_id,
        /// complexStock, gr_id, BCQuantity) has to stay exactly as it is.
        /// </summary>
        private int stock_idField;
        
        private string stock_NameField;
        
        /// <summary>
        /// Quantities and prices in this file are binary doubles, so fractions are allowed and sums
        /// carry rounding error: 0.1 + 0.2 gives 0.30000000000000004. Round before comparing two
        /// amounts for equality or before showing a total.
        /// </summary>
        private double stock_QuantityField;
        
        private double stock_PriceField;
        
        private double stock_PercentField;
        
        private string stock_PartidaField;
        
        private string stock_SizeField;
        
        private string stock_ColorField;
        
        private double sell_priceField;
        
        private int pP_IdnumbField;
        
        private bool complexStockField;
        
        private double bCQuantityField;
        
        private double first_priceField;
        
        private int gr_idField;
        
        private int vhodqshtControlField;
        
        private int partidnostField;
        
        private int stk_Action_InfoField;
        
        private double price_With_Client_DiscountField;
        
        private double totalQuantityField;
        
        /// <summary>
        /// Held as a string, so leading zeros are kept. "0012" stays four characters, where a
        /// numeric type would turn it into 12.
        /// </summary>
        private string barcodeField;
        
        private double orderedQuantityField;
        
        private StkPrices stk_PricesField;
        
        private int delivererIDField;
        
        /// <summary>
        /// An int cannot be null, so an id that is never assigned holds 0 and goes out as 0. A
        /// receiver cannot tell an unset id from a real id of 0.
        /// </summary>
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
        
        /// <summary>
        /// A bool goes out as true or false and is false when never set. The lower-case name has to
        /// stay as it is for the element to match.
        /// </summary>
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
        
        public double first_price {
            get {
                return this.first_priceField;
            }
            set {
                this.first_priceField = value;
            }
        }
        
        public int gr_id {
            get {
                return this.gr_idField;
            }
            set {
                this.gr_idField = value;
            }
        }
        
        public int vhodqshtControl {
            get {
                return this.vhodqshtControlField;
            }
            set {
                this.vhodqshtControlField = value;
            }
        }
        
        public int partidnost {
            get {
                return this.partidnostField;
            }
            set {
                this.partidnostField = value;
            }
        }
        
        public int Stk_Action_Info {
            get {
                return this.stk_Action_InfoField;
            }
            set {
                this.stk_Action_InfoField = value;
            }
        }
        
        public double Price_With_Client_Discount {
            get {
                return this.price_With_Client_DiscountField;
            }
            set {
                this.price_With_Client_DiscountField = value;
            }
        }
        
        /// <summary>
        /// TotalQuantity, OrderedQuantity, Stock_Quantity and BCQuantity are independent stored
        /// values. Setting one never changes another.
        /// </summary>
        public double TotalQuantity {
            get {
                return this.totalQuantityField;
            }
            set {
                this.totalQuantityField = value;
            }
        }
        
        public string barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public double OrderedQuantity {
            get {
                return this.orderedQuantityField;
            }
            set {
                this.orderedQuantityField = value;
            }
        }
        
        /// <summary>
        /// A reference member. When it is null the serializer leaves its element out, and a
        /// response that lacks the element leaves this null. Check it before reading any of its
        /// members.
        /// </summary>
        public StkPrices Stk_Prices {
            get {
                return this.stk_PricesField;
            }
            set {
                this.stk_PricesField = value;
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TEndInspectionResult {
        
        /// <summary>
        /// The only member of this type. If the response has no error element this stays null,
        /// while an empty element gives an empty string; the two are different values when a caller
        /// tests the result.
        /// </summary>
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TInspectionOptions {
        
        /// <summary>
        /// Every member except PCNAME is a value type. A member left unset is sent as 0 rather than
        /// omitted. A null PCNAME leaves its element out.
        /// </summary>
        private int qUANTITYTYPEField;
        
        private double v2Field;
        
        private double v3Field;
        
        private double v4Field;
        
        private int uSER_IDNUMBField;

        private int pRICETYPEField;

        private string pCNAMEField;
        
        private int oFFICENUMBERField;
        
        /// <summary>
        /// The only long in this class. An unchecked cast to int, for example when copying it into
        /// sub_id or an int id elsewhere, wraps any value above 2,147,483,647 to a negative number.
        /// </summary>
        private long cONNECTION_DOCIDField;
        
        private int sub_idField;
        
        public int QUANTITYTYPE {
            get {
                return this.qUANTITYTYPEField;
            }
            set {
                this.qUANTITYTYPEField = value;
            }
        }
        
        /// <summary>
        /// These upper-case V2 to V4 are different element names from the lower-case v2 to v4 in
        /// add_price_param. A case-sensitive lookup of one name will not find the other.
        /// </summary>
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
        
        public long CONNECTION_DOCID {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Inspection_Buff {
        
        /// <summary>
        /// QDifference is stored, not computed. Setting QBefore or QNow leaves it unchanged, so it
        /// holds whatever was last assigned or read from the XML. Nothing in this class checks it
        /// against the other two.
        /// </summary>
        private int stock_IdnumbField;
        
        private string barcodeField;
        
        private string stock_NameField;
        
        private double qBeforeField;
        
        private double qNowField;
        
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
        
        /// <summary>
        /// A value read from a response may differ from a subtraction done on the device, because
        /// doubles round. For example, 10.1 - 10 gives 0.09999999999999964.
        /// </summary>
        public double QDifference {
            get {
                return this.qDifferenceField;
            }
            set {
                this.qDifferenceField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TEndPriceResult {
        
        /// <summary>
        /// The three int members read as 0 when the response omits them, the same value as an
        /// explicit 0.
        /// </summary>
        private string errorField;
        
        private int p_pricenumbField;
        
        private int stk_doc_idnumbField;
        
        /// <summary>
        /// The element name is spelled corection. The property must keep that spelling, because
        /// correcting it breaks the match with the XML.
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class add_price_param {
        
        /// <summary>
        /// A DateTime cannot be null. A date that is never set holds DateTime.MinValue, 0001-01-01
        /// 00:00:00, and is sent like any other date. This applies to docdata, p_shortdate,
        /// paytodate and lastdate.
        /// </summary>
        private System.DateTime docdataField;
        
        private System.DateTime p_shortdateField;
        
        private System.DateTime paytodateField;
        
        private int p_docsubtypeField;
        
        private double v2Field;
        
        private double v3Field;
        
        private double v4Field;
        
        private int paytypeField;
        
        private int user_idnumbField;
        
        private string user_nameField;
        
        private double p_paysumField;
        
        private double p_cashddsField;
        
        private double p_cashsumField;
        
        private int stk_idnumb_selbuyField;
        
        /// <summary>
        /// A number held as a double. Whole values are exact only up to 2^53 =
        /// 9,007,199,254,740,992. Converting to int truncates toward zero, so 12.9 becomes 12.
        /// </summary>
        private double p_docnumbField;
        
        private int p_doctypeField;
        
        private string pcnameField;
        
        /// <summary>
        /// The suma_ members and the plateno_ members come as two parallel sets sharing the same
        /// suffixes. Nothing in this class ties a suma_ value to its plateno_ counterpart or totals
        /// them. Any check between them belongs to the code that fills the object.
        /// </summary>
        private double suma_parva_valutaField;
        
        private double suma_vtora_valutaField;
        
        private double suma_treta_valutaField;
        
        private double suma_chetvarta_valutaField;
        
        private double plateno_parva_valutaField;
        
        private double plateno_vtora_valutaField;
        
        private double plateno_treta_valutaField;
        
        private double plateno_chetvarta_valutaField;
        
        /// <summary>
        /// The selbuy_ ints start at selbuy_2 and run to selbuy_5. Each one is a separate element
        /// that stays 0 unless it is set.
        /// </summary>
        private int selbuy_2Field;
        
        private int selbuy_3Field;
        
        private int selbuy_4Field;
        
        private int selbuy_5Field;
        
        /// <summary>
        /// suma_mito, suma_akciz, suma_razhod and suma_dds are stored exactly as assigned. They are
        /// not derived from the other sums in this class.
        /// </summary>
        private double suma_mitoField;
        
        private double suma_akcizField;
        
        private double suma_razhodField;
        
        private double suma_ddsField;
        
        private string molnameField;
        
        private string safenoteField;
        
        private int officenumberField;
        
        private int alldocumentddsField;
        
        private int usersafeField;
        
        private int gr_razhodField;
        
        private string descriptionField;
        
        private System.DateTime lastdateField;
        
        private int otlplashtaneField;
        
        private int stk_idnumb_edit_documentField;
        
        private int rezimdostavkaField;
        
        private int changedostavchikstocksField;
        
        private int sub_id_docField;
        
        public System.DateTime docdata {
            get {
                return this.docdataField;
            }
            set {
                this.docdataField = value;
            }
        }
        
        public System.DateTime p_shortdate {
            get {
                return this.p_shortdateField;
            }
            set {
                this.p_shortdateField = value;
            }
        }
        
        public System.DateTime paytodate {
            get {
                return this.paytodateField;
            }
            set {
                this.paytodateField = value;
            }
        }
        
        public int p_docsubtype {
            get {
                return this.p_docsubtypeField;
            }
            set {
                this.p_docsubtypeField = value;
            }
        }
        
        /// <summary>
        /// Lower-case here, unlike V2 to V4 in TInspectionOptions.
        /// </summary>
        public double v2 {
            get {
                return this.v2Field;
            }
            set {
                this.v2Field = value;
            }
        }
        
        public double v3 {
            get {
                return this.v3Field;
            }
            set {
                this.v3Field = value;
            }
        }
        
        public double v4 {
            get {
                return this.v4Field;
            }
            set {
                this.v4Field = value;
            }
        }
        
        public int paytype {
            get {
                return this.paytypeField;
            }
            set {
                this.paytypeField = value;
            }
        }
        
        public int user_idnumb {
            get {
                return this.user_idnumbField;
            }
            set {
                this.user_idnumbField = value;
            }
        }
        
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        public double p_paysum {
            get {
                return this.p_paysumField;
            }
            set {
                this.p_paysumField = value;
            }
        }
        
        public double p_cashdds {
            get {
                return this.p_cashddsField;
            }
            set {
                this.p_cashddsField = value;
            }
        }
        
        public double p_cashsum {
            get {
                return this.p_cashsumField;
            }
            set {
                this.p_cashsumField = value;
            }
        }
        
        public int stk_idnumb_selbuy {
            get {
                return this.stk_idnumb_selbuyField;
            }
            set {
                this.stk_idnumb_selbuyField = value;
            }
        }
        
        public double p_docnumb {
            get {
                return this.p_docnumbField;
            }
            set {
                this.p_docnumbField = value;
            }
        }
        
        public int p_doctype {
            get {
                return this.p_doctypeField;
            }
            set {
                this.p_doctypeField = value;
            }
        }
        
        public string pcname {
            get {
                return this.pcnameField;
            }
            set {
                this.pcnameField = value;
            }
        }

        public double suma_parva_valuta {
            get {
                return this.suma_parva_valutaField;
            }
            set {
                this.suma_parva_valutaField = value;
            }
        }
        
        public double suma_vtora_valuta {
            get {
                return this.suma_vtora_valutaField;
            }
            set {
                this.suma_vtora_valutaField = value;
            }
        }
        
        public double suma_treta_valuta {
            get {
                return this.suma_treta_valutaField;
            }
            set {
                this.suma_treta_valutaField = value;
            }
        }
        
        public double suma_chetvarta_valuta {
            get {
                return this.suma_chetvarta_valutaField;
            }
            set {
                this.suma_chetvarta_valutaField = value;
            }
        }

        public double plateno_parva_valuta {
            get {
                return this.plateno_parva_valutaField;
            }
            set {
                this.plateno_parva_valutaField = value;
            }
        }
        
        public double plateno_vtora_valuta {
            get {
                return this.plateno_vtora_valutaField;
            }
            set {
                this.plateno_vtora_valutaField = value;
            }
        }
        
        public double plateno_treta_valuta {
            get {
                return this.plateno_treta_valutaField;
            }
            set {
                this.plateno_treta_valutaField = value;
            }
        }
        
        public double plateno_chetvarta_valuta {
            get {
                return this.plateno_chetvarta_valutaField;
            }
            set {
                this.plateno_chetvarta_valutaField = value;
            }
        }

        public int selbuy_2 {
            get {
                return this.selbuy_2Field;
            }
            set {
                this.selbuy_2Field = value;
            }
        }
        
        public int selbuy_3 {
            get {
                return this.selbuy_3Field;
            }
            set {
                this.selbuy_3Field = value;
            }
        }
        
        public int selbuy_4 {
            get {
                return this.selbuy_4Field;
            }
            set {
                this.selbuy_4Field = value;
            }
        }
        
        public int selbuy_5 {
            get {
                return this.selbuy_5Field;
            }
            set {
                this.selbuy_5Field = value;
            }
        }

        public double suma_mito {
            get {
                return this.suma_mitoField;
            }
            set {
                this.suma_mitoField = value;
            }
        }
        
        public double suma_akciz {
            get {
                return this.suma_akcizField;
            }
            set {
                this.suma_akcizField = value;
            }
        }
        
        public double suma_razhod {
            get {
                return this.suma_razhodField;
            }
            set {
                this.suma_razhodField = value;
            }
        }
        
        public double suma_dds {
            get {
                return this.suma_ddsField;
            }
            set {
                this.suma_ddsField = value;
            }
        }

        /// <summary>
        /// molname, safenote, description, user_name and pcname are strings. Each is left out of
        /// the request when null and sent as an empty element when it is an empty string.
        /// </summary>
        public string molname {
            get {
                return this.molnameField;
            }
            set {
                this.molnameField = value;
            }
        }

        public string safenote {
            get {
                return this.safenoteField;
            }
            set {
                this.safenoteField = value;
            }
        }
        
        public int officenumber {
            get {
                return this.officenumberField;
            }
            set {
                this.officenumberField = value;
            }
        }
        
        public int alldocumentdds {
            get {
                return this.alldocumentddsField;
            }
            set {
                this.alldocumentddsField = value;
            }
        }
        
        public int usersafe {
            get {
                return this.usersafeField;
            }
            set {
                this.usersafeField = value;
            }
        }
        
        public int gr_razhod {
            get {
                return this.gr_razhodField;
            }
            set {
                this.gr_razhodField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public System.DateTime lastdate {
            get {
                return this.lastdateField;
            }
            set {
                this.lastdateField = value;
            }
        }
        
        public int otlplashtane {
            get {
                return this.otlplashtaneField;
            }
            set {
                this.otlplashtaneField = value;
            }
        }
        
        public int stk_idnumb_edit_document {
            get {
                return this.stk_idnumb_edit_documentField;
            }
            set {
                this.stk_idnumb_edit_documentField = value;
            }
        }
        
        public int rezimdostavka {
            get {
                return this.rezimdostavkaField;
            }
            set {
                this.rezimdostavkaField = value;
            }
        }
        
        public int changedostavchikstocks {
            get {
                return this.changedostavchikstocksField;
            }
            set {
                this.changedostavchikstocksField = value;
            }
        }

        /// <summary>
        /// sub_id_doc is sent as 0 when never set, like every other int here.
        /// </summary>
        public int sub_id_doc {
            get {
                return this.sub_id_docField;
            }
            set {
                this.sub_id_docField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DostavkaBuf {
        
        /// <summary>
        /// Every member is a plain stored value with no calculation in its setter. The per-unit
        /// values (cena, razhod, mito, akciz, nodds, dds, withdds), their sum counterparts, and the
        /// three selling-price groups agree only if the code filling them keeps them in step.
        /// Assigning one never updates another.
        /// </summary>
        private int stk_idnumbField;
        
        private string barcodeField;
        
        private string sTK_NAMEField;
        
        private double kolichestvoField;
        
        private double bazova_cenaField;
        
        private double cenaField;
        
        private double razhodField;
        
        private double mitoField;
        
        private double akcizField;
        
        private double noddsField;
        
        private double ddsField;
        
        /// <summary>
        /// Stored independently of nodds and dds. Their sum is not enforced and may differ by
        /// binary rounding even when computed.
        /// </summary>
        private double withddsField;
        
        private double kursField;
        
        private double korekcionenprocentField;
        
        private double sumcenaField;
        
        private double sumrazhodField;
        
        private double summitoField;
        
        private double sumakcizField;
        
        private double sumnoddsField;
        
        private double sumddsField;
        
        private double sumwithddsField;
        
        private double parvaprodaznapechalbaField;
        
        private double parvaprodaznanadcenkaField;
        
        private double parvaprodaznanoddsField;
        
        private double pARVAPRODAZNAWITHDDSField;
        
        private double vTORAPRODAZNAPECHALBAField;
        
        private double vTORAPRODAZNANADCENKAField;
        
        private double vTORAPRODAZNANODDSField;
        
        private double vTORAPRODAZNAWITHDDSField;
        
        private double tRETAPRODAZNAPECHALBAField;
        
        private double tRETAPRODAZNANADCENKAField;
        
        private double tRETAPRODAZNANODDSField;
        
        private double tRETAPRODAZNAWITHDDSField;
        
        private double pROCENTDDSField;
        
        private int aCTIVNICENIField;
        
        private int sUB_IDField;
        
        private string pARTIDANUMBERField;
        
        /// <summary>
        /// GODNOST is free text, not a DateTime. The serializer neither parses nor checks its
        /// format, unlike DATEDNEVNIK.
        /// </summary>
        private string gODNOSTField;
        
        private string sERTIFNOField;
        
        private string sAHRANENIEField;
        
        private string tRANSPORTField;
        
        private string dOSTAVCHIKField;
        
        private string pRODUCERField;
        
        private string vIDPRODUCTField;
        
        /// <summary>
        /// Holds DateTime.MinValue, 0001-01-01 00:00:00, when never set, and is still sent.
        /// </summary>
        private System.DateTime dATEDNEVNIKField;
        
        private string p_NUMBERField;
        
        private string sERNUMBField;
        
        private int tIPOPERATIONField;
        
        private string pCNAMEField;
        
        private int dOCTYPEField;
        
        private int sTK_TYPEField;
        
        private int dBVALUTI_SELLField;
        
        /// <summary>
        /// The prefixes SB and DB differ between this member and DBVALUTI_SELL. Element names are
        /// matched exactly, so the two must not be made consistent with each other.
        /// </summary>
        private int sBVALUTI_BUYField;
        
        /// <summary>
        /// stk_idnumb and STOCK_IDNUMB are two separate elements with independent values. Setting
        /// one leaves the other at 0.
        /// </summary>
        private int sTOCK_IDNUMBField;
        
        private int rRAZHODField;
        
        private int dDSPRODAZNACENAField;
        
        private int sELBUY_IDNUMBField;
        
        private double rRAZHODSUMAField;
        
        private int rAZHOD_GROUPS_IDField;
        
        private string kAT_NUMBERField;
        
        private string nUMBERPARTIDAHRANIField;
        
        private string sTATEPACKINGField;
        
        private string nAMEDATAFIRMField;
        
        private string nUMBDATEVETERINARYDOCField;
        
        private string nAMESIGNATUREFACEField;
        
        private string wITHINTEMPERATUREField;
        
        /// <summary>
        /// A short holds only -32,768 to 32,767. Assigning an int needs a cast, and an unchecked
        /// cast wraps, so 40,000 becomes -25,536.
        /// </summary>
        private short sENDDATAFILEField;
        
        private string aRTICLE_SIZE_STRField;
        
        private string aRTICLE_COLORField;
        
        private int mEASUREIDNUMBField;
        
        /// <summary>
        /// Same short range as SENDDATAFILE.
        /// </summary>
        private short tRANSFERField;
        
        /// <summary>
        /// The lower-case names here (stk_idnumb, barcode, kolichestvo and the others) sit beside
        /// upper-case ones like STK_NAME. Each property name is the element name itself, so casing
        /// cannot be unified.
        /// </summary>
        public int stk_idnumb {
            get {
                return this.stk_idnumbField;
            }
            set {
                this.stk_idnumbField = value;
            }
        }
        
        public string barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public string STK_NAME {
            get {
                return this.sTK_NAMEField;
            }
            set {
                this.sTK_NAMEField = value;
            }
        }
        
        public double kolichestvo {
            get {
                return this.kolichestvoField;
            }
            set {
                this.kolichestvoField = value;
            }
        }
        
        public double bazova_cena {
            get {
                return this.bazova_cenaField;
            }
            set {
                this.bazova_cenaField = value;
            }
        }
        
        /// <summary>
        /// cena and bazova_cena are separate stored prices. Changing one does not change the other.
        /// </summary>
        public double cena {
            get {
                return this.cenaField;
            }
            set {
                this.cenaField = value;
            }
        }
        
        public double razhod {
            get {
                return this.razhodField;
            }
            set {
                this.razhodField = value;
            }
        }
        
        public double mito {
            get {
                return this.mitoField;
            }
            set {
                this.mitoField = value;
            }
        }
        
        public double akciz {
            get {
                return this.akcizField;
            }
            set {
                this.akcizField = value;
            }
        }
        
        public double nodds {
            get {
                return this.noddsField;
            }
            set {
                this.noddsField = value;
            }
        }
        
        public double dds {
            get {
                return this.ddsField;
            }
            set {
                this.ddsField = value;
            }
        }
        
        public double withdds {
            get {
                return this.withddsField;
            }
            set {
                this.withddsField = value;
            }
        }
        
        public double kurs {
            get {
                return this.kursField;
            }
            set {
                this.kursField = value;
            }
        }
        
        /// <summary>
        /// Stored as given. Nothing in this class applies it to cena or bazova_cena.
        /// </summary>
        public double korekcionenprocent {
            get {
                return this.korekcionenprocentField;
            }
            set {
                this.korekcionenprocentField = value;
            }
        }
        
        /// <summary>
        /// The sum fields are stored as given. Nothing multiplies a per-unit value by kolichestvo
        /// here, so a sum may disagree with per-unit × quantity.
        /// </summary>
        public double sumcena {
            get {
                return this.sumcenaField;
            }
            set {
                this.sumcenaField = value;
            }
        }
        
        public double sumrazhod {
            get {
                return this.sumrazhodField;
            }
            set {
                this.sumrazhodField = value;
            }
        }
        
        public double summito {
            get {
                return this.summitoField;
            }
            set {
                this.summitoField = value;
            }
        }
        
        public double sumakciz {
            get {
                return this.sumakcizField;
            }
            set {
                this.sumakcizField = value;
            }
        }
        
        public double sumnodds {
            get {
                return this.sumnoddsField;
            }
            set {
                this.sumnoddsField = value;
            }
        }
        
        public double sumdds {
            get {
                return this.sumddsField;
            }
            set {
                this.sumddsField = value;
            }
        }
        
        public double sumwithdds {
            get {
                return this.sumwithddsField;
            }
            set {
                this.sumwithddsField = value;
            }
        }
        
        public double parvaprodaznapechalba {
            get {
                return this.parvaprodaznapechalbaField;
            }
            set {
                this.parvaprodaznapechalbaField = value;
            }
        }
        
        public double parvaprodaznanadcenka {
            get {
                return this.parvaprodaznanadcenkaField;
            }
            set {
                this.parvaprodaznanadcenkaField = value;
            }
        }
        
        public double parvaprodaznanodds {
            get {
                return this.parvaprodaznanoddsField;
            }
            set {
                this.parvaprodaznanoddsField = value;
            }
        }
        
        /// <summary>
        /// The PARVA names start lower-case on three members and upper-case on this one. Each
        /// spelling is its own element name and has to be kept as is.
        /// </summary>
        public double PARVAPRODAZNAWITHDDS {
            get {
                return this.pARVAPRODAZNAWITHDDSField;
            }
            set {
                this.pARVAPRODAZNAWITHDDSField = value;
            }
        }
        
        public double VTORAPRODAZNAPECHALBA {
            get {
                return this.vTORAPRODAZNAPECHALBAField;
            }
            set {
                this.vTORAPRODAZNAPECHALBAField = value;
            }
        }
        
        public double VTORAPRODAZNANADCENKA {
            get {
                return this.vTORAPRODAZNANADCENKAField;
            }
            set {
                this.vTORAPRODAZNANADCENKAField = value;
            }
        }
        
        public double VTORAPRODAZNANODDS {
            get {
                return this.vTORAPRODAZNANODDSField;
            }
            set {
                this.vTORAPRODAZNANODDSField = value;
            }
        }
        
        public double VTORAPRODAZNAWITHDDS {
            get {
                return this.vTORAPRODAZNAWITHDDSField;
            }
            set {
                this.vTORAPRODAZNAWITHDDSField = value;
            }
        }
        
        public double TRETAPRODAZNAPECHALBA {
            get {
                return this.tRETAPRODAZNAPECHALBAField;
            }
            set {
                this.tRETAPRODAZNAPECHALBAField = value;
            }
        }
        
        public double TRETAPRODAZNANADCENKA {
            get {
                return this.tRETAPRODAZNANADCENKAField;
            }
            set {
                this.tRETAPRODAZNANADCENKAField = value;
            }
        }
        
        public double TRETAPRODAZNANODDS {
            get {
                return this.tRETAPRODAZNANODDSField;
            }
            set {
                this.tRETAPRODAZNANODDSField = value;
            }
        }
        
        public double TRETAPRODAZNAWITHDDS {
            get {
                return this.tRETAPRODAZNAWITHDDSField;
            }
            set {
                this.tRETAPRODAZNAWITHDDSField = value;
            }
        }
        
        public double PROCENTDDS {
            get {
                return this.pROCENTDDSField;
            }
            set {
                this.pROCENTDDSField = value;
            }
        }
        
        public int ACTIVNICENI {
            get {
                return this.aCTIVNICENIField;
            }
            set {
                this.aCTIVNICENIField = value;
            }
        }
        
        /// <summary>
        /// SUB_ID here, sub_id in TInspectionOptions and sub_id_doc in add_price_param are three
        /// different element names in three types.
        /// </summary>
        public int SUB_ID {
            get {
                return this.sUB_IDField;
            }
            set {
                this.sUB_IDField = value;
            }
        }
        
        public string PARTIDANUMBER {
            get {
                return this.pARTIDANUMBERField;
            }
            set {
                this.pARTIDANUMBERField = value;
            }
        }
        
        public string GODNOST {
            get {
                return this.gODNOSTField;
            }
            set {
                this.gODNOSTField = value;
            }
        }
        
        public string SERTIFNO {
            get {
                return this.sERTIFNOField;
            }
            set {
                this.sERTIFNOField = value;
            }
        }
        
        public string SAHRANENIE {
            get {
                return this.sAHRANENIEField;
            }
            set {
                this.sAHRANENIEField = value;
            }
        }
        
        public string TRANSPORT {
            get {
                return this.tRANSPORTField;
            }
            set {
                this.tRANSPORTField = value;
            }
        }
        
        public string DOSTAVCHIK {
            get {
                return this.dOSTAVCHIKField;
            }
            set {
                this.dOSTAVCHIKField = value;
            }
        }
        
        public string PRODUCER {
            get {
                return this.pRODUCERField;
            }
            set {
                this.pRODUCERField = value;
            }
        }
        
        public string VIDPRODUCT {
            get {
                return this.vIDPRODUCTField;
            }
            set {
                this.vIDPRODUCTField = value;
            }
        }
        
        public System.DateTime DATEDNEVNIK {
            get {
                return this.dATEDNEVNIKField;
            }
            set {
                this.dATEDNEVNIKField = value;
            }
        }
        
        public string P_NUMBER {
            get {
                return this.p_NUMBERField;
            }
            set {
                this.p_NUMBERField = value;
            }
        }
        
        public string SERNUMB {
            get {
                return this.sERNUMBField;
            }
            set {
                this.sERNUMBField = value;
            }
        }
        
        public int TIPOPERATION {
            get {
                return this.tIPOPERATIONField;
            }
            set {
                this.tIPOPERATIONField = value;
            }
        }
        
        /// <summary>
        /// A null PCNAME is left out of the XML, while an empty string still produces an empty
        /// element.
        /// </summary>
        public string PCNAME {
            get {
                return this.pCNAMEField;
            }
            set {
                this.pCNAMEField = value;
            }
        }
        
        public int DOCTYPE {
            get {
                return this.dOCTYPEField;
            }
            set {
                this.dOCTYPEField = value;
            }
        }
        
        public int STK_TYPE {
            get {
                return this.sTK_TYPEField;
            }
            set {
                this.sTK_TYPEField = value;
            }
        }
        
        public int DBVALUTI_SELL {
            get {
                return this.dBVALUTI_SELLField;
            }
            set {
                this.dBVALUTI_SELLField = value;
            }
        }
        
        public int SBVALUTI_BUY {
            get {
                return this.sBVALUTI_BUYField;
            }
            set {
                this.sBVALUTI_BUYField = value;
            }
        }
        
        public int STOCK_IDNUMB {
            get {
                return this.sTOCK_IDNUMBField;
            }
            set {
                this.sTOCK_IDNUMBField = value;
            }
        }
        
        public int RRAZHOD {
            get {
                return this.rRAZHODField;
            }
            set {
                this.rRAZHODField = value;
            }
        }
        
        public int DDSPRODAZNACENA {
            get {
                return this.dDSPRODAZNACENAField;
            }
            set {
                this.dDSPRODAZNACENAField = value;
            }
        }
        
        public int SELBUY_IDNUMB {
            get {
                return this.sELBUY_IDNUMBField;
            }
            set {
                this.sELBUY_IDNUMBField = value;
            }
        }
        
        public double RRAZHODSUMA {
            get {
                return this.rRAZHODSUMAField;
            }
            set {
                this.rRAZHODSUMAField = value;
            }
        }
        
        public int RAZHOD_GROUPS_ID {
            get {
                return this.rAZHOD_GROUPS_IDField;
            }
            set {
                this.rAZHOD_GROUPS_IDField = value;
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
        
        public string NUMBERPARTIDAHRANI {
            get {
                return this.nUMBERPARTIDAHRANIField;
            }
            set {
                this.nUMBERPARTIDAHRANIField = value;
            }
        }
        
        public string STATEPACKING {
            get {
                return this.sTATEPACKINGField;
            }
            set {
                this.sTATEPACKINGField = value;
            }
        }
        
        public string NAMEDATAFIRM {
            get {
                return this.nAMEDATAFIRMField;
            }
            set {
                this.nAMEDATAFIRMField = value;
            }
        }
        
        public string NUMBDATEVETERINARYDOC {
            get {
                return this.nUMBDATEVETERINARYDOCField;
            }
            set {
                this.nUMBDATEVETERINARYDOCField = value;
            }
        }
        
        public string NAMESIGNATUREFACE {
            get {
                return this.nAMESIGNATUREFACEField;
            }
            set {
                this.nAMESIGNATUREFACEField = value;
            }
        }
        
        public string WITHINTEMPERATURE {
            get {
                return this.wITHINTEMPERATUREField;
            }
            set {
                this.wITHINTEMPERATUREField = value;
            }
        }
        
        public short SENDDATAFILE {
            get {
                return this.sENDDATAFILEField;
            }
            set {
                this.sENDDATAFILEField = value;
            }
        }
        
        public string ARTICLE_SIZE_STR {
            get {
                return this.aRTICLE_SIZE_STRField;
            }
            set {
                this.aRTICLE_SIZE_STRField = value;
            }
        }
        
        public string ARTICLE_COLOR {
            get {
                return this.aRTICLE_COLORField;
            }
            set {
                this.aRTICLE_COLORField = value;
            }
        }
        
        public int MEASUREIDNUMB {
            get {
                return this.mEASUREIDNUMBField;
            }
            set {
                this.mEASUREIDNUMBField = value;
            }
        }
        
        public short TRANSFER {
            get {
                return this.tRANSFERField;
            }
            set {
                this.tRANSFERField = value;
            }
        }
    }
}

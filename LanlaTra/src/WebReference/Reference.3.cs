/*
 * Defines two plain data classes that XmlSerializer turns into XML elements and reads back,
 * qualified by the namespace in each class's XmlType attribute, for the web-service calls in this
 * namespace. add_price_param gathers dates, integer codes, doubles and strings for one call, and
 * DostavkaBuf holds a wider record of doubles, integer codes, dates and text. Neither class
 * computes anything: each public property only reads or writes its own private field, so any
 * totals or cross-field consistency must come from the caller before serialization. The element
 * names come from the property names, so they are part of the message contract. Both classes are
 * partial, so other files in this namespace may add members.
 */
namespace LanlaTra.WebReference {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class add_price_param {
        
        /// <summary>
        /// Every value-type field starts at its default (DateTime.MinValue, 0 or 0.0), and since no
        /// companion Specified member exists, XmlSerializer always writes it; a caller that never
        /// sets docdata sends 0001-01-01T00:00:00 rather than leaving the element out.
        /// </summary>
        private System.DateTime docdataField;
        
        private System.DateTime p_shortdateField;
        
        private System.DateTime paytodateField;
        
        /// <summary>
        /// Integer fields go out as plain decimal text, e.g. 3 becomes a p_docsubtype element
        /// containing 3; on reading, a number outside the Int32 range makes deserialization throw
        /// rather than wrap.
        /// </summary>
        private int p_docsubtypeField;
        
        /// <summary>
        /// v2, v3 and v4 are stored as given; the serializer writes doubles in round-trip form, so
        /// 0.1 goes out as 0.1 and NaN as the text NaN, and reading accepts the same forms back.
        /// </summary>
        private double v2Field;
        
        private double v3Field;
        
        private double v4Field;
        
        private int paytypeField;
        
        private int user_idnumbField;
        
        /// <summary>
        /// String fields start null; XmlSerializer leaves a null string out of the message
        /// entirely, and on reading, an absent element leaves the field null, so receivers must
        /// handle absence as well as values.
        /// </summary>
        private string user_nameField;
        
        private double p_paysumField;
        
        private double p_cashddsField;
        
        private double p_cashsumField;
        
        private int stk_idnumb_selbuyField;
        
        /// <summary>
        /// Held as a double: integral values up to 2^53 (9,007,199,254,740,992) round-trip exactly,
        /// larger ones are rounded to the nearest representable double, and a fraction such as 12.5
        /// is accepted with no complaint.
        /// </summary>
        private double p_docnumbField;
        
        private int p_doctypeField;
        
        private string pcnameField;
        
        /// <summary>
        /// The four suma_*_valuta fields and the four plateno_*_valuta fields below are independent
        /// doubles; nothing here links a plateno value to its suma partner or checks that one stays
        /// within the other.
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
        /// selbuy_2 through selbuy_5 are separate ints with no ordering check; setting selbuy_4
        /// while leaving selbuy_2 unset is possible, and every unset one is still written as 0.
        /// </summary>
        private int selbuy_2Field;
        
        private int selbuy_3Field;
        
        private int selbuy_4Field;
        
        private int selbuy_5Field;
        
        /// <summary>
        /// These suma fields are not computed from DostavkaBuf records or from each other; whoever
        /// fills the object must supply each total before it is sent.
        /// </summary>
        private double suma_mitoField;
        
        private double suma_akcizField;
        
        private double suma_razhodField;
        
        private double suma_ddsField;
        
        private string molnameField;
        
        private string safenoteField;
        
        private int officenumberField;
        
        /// <summary>
        /// Held as an int rather than a bool, so any integer passes through unchanged and the
        /// serializer writes the number itself, never true or false.
        /// </summary>
        private int alldocumentddsField;
        
        private int usersafeField;
        
        private int gr_razhodField;
        
        private string descriptionField;
        
        /// <summary>
        /// DateTime values are written in xs:dateTime form and the DateTime.Kind picks the suffix:
        /// Utc adds Z, Local adds the machine's offset and Unspecified adds none, so clients in
        /// different time zones can send the same wall-clock time differently.
        /// </summary>
        private System.DateTime lastdateField;
        
        private int otlplashtaneField;
        
        private int stk_idnumb_edit_documentField;
        
        private int rezimdostavkaField;
        
        private int changedostavchikstocksField;

        /// <summary>
        /// Declared last; with the serializer's usual member order its element follows
        /// changedostavchikstocks, so moving declarations can change the sequence the service
        /// receives.
        /// </summary>
        private int sub_id_docField;

        /// <remarks/>
        public System.DateTime docdata {
            // Accessors in this class only read or write the matching field, with no validation,
            // change notification or locking, so an instance shared between threads needs outside
            // synchronisation; DebuggerStepThrough on the class makes the debugger step over these
            // accessors.
            get {
                return this.docdataField;
            }
            set {
                this.docdataField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime p_shortdate {
            // Separate from docdata; the setter does not strip the time of day, so whatever time
            // is assigned is serialized too.
            get {
                return this.p_shortdateField;
            }
            set {
                this.p_shortdateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime paytodate {
            // No ordering check against docdata: a paytodate earlier than docdata is stored and
            // sent exactly as given.
            get {
                return this.paytodateField;
            }
            set {
                this.paytodateField = value;
            }
        }
        
        /// <remarks/>
        public int p_docsubtype {
            get {
                return this.p_docsubtypeField;
            }
            set {
                this.p_docsubtypeField = value;
            }
        }
        
        /// <remarks/>
        public double v2 {
            // Returns exactly what was last assigned, 0.0 if never set, which the serializer
            // cannot tell apart from an explicit zero.
            get {
                return this.v2Field;
            }
            set {
                this.v2Field = value;
            }
        }
        
        /// <remarks/>
        public double v3 {
            get {
                return this.v3Field;
            }
            set {
                this.v3Field = value;
            }
        }
        
        /// <remarks/>
        public double v4 {
            get {
                return this.v4Field;
            }
            set {
                this.v4Field = value;
            }
        }
        
        /// <remarks/>
        public int paytype {
            get {
                return this.paytypeField;
            }
            set {
                this.paytypeField = value;
            }
        }
        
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
        public string user_name {
            // Returns null until assigned, in which case the user_name element does not appear in
            // the XML at all.
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        /// <remarks/>
        public double p_paysum {
            // p_paysum, p_cashdds and p_cashsum are assigned independently; changing one never
            // recomputes the others.
            get {
                return this.p_paysumField;
            }
            set {
                this.p_paysumField = value;
            }
        }
        
        /// <remarks/>
        public double p_cashdds {
            get {
                return this.p_cashddsField;
            }
            set {
                this.p_cashddsField = value;
            }
        }
        
        /// <remarks/>
        public double p_cashsum {
            get {
                return this.p_cashsumField;
            }
            set {
                this.p_cashsumField = value;
            }
        }
        
        /// <remarks/>
        public int stk_idnumb_selbuy {
            get {
                return this.stk_idnumb_selbuyField;
            }
            set {
                this.stk_idnumb_selbuyField = value;
            }
        }
        
        /// <remarks/>
        public double p_docnumb {
            // Read back as a double, so a caller that needs an integer has to convert it and
            // decide how to treat any fractional part.
            get {
                return this.p_docnumbField;
            }
            set {
                this.p_docnumbField = value;
            }
        }
        
        /// <remarks/>
        public int p_doctype {
            get {
                return this.p_doctypeField;
            }
            set {
                this.p_doctypeField = value;
            }
        }
        
        /// <remarks/>
        public string pcname {
            // The element name is the lowercase property name pcname; XML names are case
            // sensitive, so this is a different element from DostavkaBuf.PCNAME.
            get {
                return this.pcnameField;
            }
            set {
                this.pcnameField = value;
            }
        }
        
        /// <remarks/>
        public double suma_parva_valuta {
            get {
                return this.suma_parva_valutaField;
            }
            set {
                this.suma_parva_valutaField = value;
            }
        }
        
        /// <remarks/>
        public double suma_vtora_valuta {
            get {
                return this.suma_vtora_valutaField;
            }
            set {
                this.suma_vtora_valutaField = value;
            }
        }
        
        /// <remarks/>
        public double suma_treta_valuta {
            get {
                return this.suma_treta_valutaField;
            }
            set {
                this.suma_treta_valutaField = value;
            }
        }
        
        /// <remarks/>
        public double suma_chetvarta_valuta {
            get {
                return this.suma_chetvarta_valutaField;
            }
            set {
                this.suma_chetvarta_valutaField = value;
            }
        }
        
        /// <remarks/>
        public double plateno_parva_valuta {
            get {
                return this.plateno_parva_valutaField;
            }
            set {
                this.plateno_parva_valutaField = value;
            }
        }
        
        /// <remarks/>
        public double plateno_vtora_valuta {
            get {
                return this.plateno_vtora_valutaField;
            }
            set {
                this.plateno_vtora_valutaField = value;
            }
        }
        
        /// <remarks/>
        public double plateno_treta_valuta {
            get {
                return this.plateno_treta_valutaField;
            }
            set {
                this.plateno_treta_valutaField = value;
            }
        }
        
        /// <remarks/>
        public double plateno_chetvarta_valuta {
            get {
                return this.plateno_chetvarta_valutaField;
            }
            set {
                this.plateno_chetvarta_valutaField = value;
            }
        }
        
        /// <remarks/>
        public int selbuy_2 {
            get {
                return this.selbuy_2Field;
            }
            set {
                this.selbuy_2Field = value;
            }
        }
        
        /// <remarks/>
        public int selbuy_3 {
            get {
                return this.selbuy_3Field;
            }
            set {
                this.selbuy_3Field = value;
            }
        }
        
        /// <remarks/>
        public int selbuy_4 {
            get {
                return this.selbuy_4Field;
            }
            set {
                this.selbuy_4Field = value;
            }
        }
        
        /// <remarks/>
        public int selbuy_5 {
            get {
                return this.selbuy_5Field;
            }
            set {
                this.selbuy_5Field = value;
            }
        }
        
        /// <remarks/>
        public double suma_mito {
            get {
                return this.suma_mitoField;
            }
            set {
                this.suma_mitoField = value;
            }
        }
        
        /// <remarks/>
        public double suma_akciz {
            get {
                return this.suma_akcizField;
            }
            set {
                this.suma_akcizField = value;
            }
        }
        
        /// <remarks/>
        public double suma_razhod {
            get {
                return this.suma_razhodField;
            }
            set {
                this.suma_razhodField = value;
            }
        }
        
        /// <remarks/>
        public double suma_dds {
            get {
                return this.suma_ddsField;
            }
            set {
                this.suma_ddsField = value;
            }
        }
        
        /// <remarks/>
        public string molname {
            // Null stays null through a round trip, because the element is omitted on the way out
            // and not restored on the way in.
            get {
                return this.molnameField;
            }
            set {
                this.molnameField = value;
            }
        }
        
        /// <remarks/>
        public string safenote {
            get {
                return this.safenoteField;
            }
            set {
                this.safenoteField = value;
            }
        }
        
        /// <remarks/>
        public int officenumber {
            get {
                return this.officenumberField;
            }
            set {
                this.officenumberField = value;
            }
        }
        
        /// <remarks/>
        public int alldocumentdds {
            get {
                return this.alldocumentddsField;
            }
            set {
                this.alldocumentddsField = value;
            }
        }
        
        /// <remarks/>
        public int usersafe {
            get {
                return this.usersafeField;
            }
            set {
                this.usersafeField = value;
            }
        }
        
        /// <remarks/>
        public int gr_razhod {
            get {
                return this.gr_razhodField;
            }
            set {
                this.gr_razhodField = value;
            }
        }
        
        /// <remarks/>
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime lastdate {
            // A value read back from XML keeps the Kind implied by its suffix, so lastdate may
            // come back as Utc or Local even if it was built as Unspecified.
            get {
                return this.lastdateField;
            }
            set {
                this.lastdateField = value;
            }
        }
        
        /// <remarks/>
        public int otlplashtane {
            get {
                return this.otlplashtaneField;
            }
            set {
                this.otlplashtaneField = value;
            }
        }
        
        /// <remarks/>
        public int stk_idnumb_edit_document {
            // Separate from stk_idnumb_selbuy; both ints are sent, and nothing here keeps them
            // related.
            get {
                return this.stk_idnumb_edit_documentField;
            }
            set {
                this.stk_idnumb_edit_documentField = value;
            }
        }
        
        /// <remarks/>
        public int rezimdostavka {
            get {
                return this.rezimdostavkaField;
            }
            set {
                this.rezimdostavkaField = value;
            }
        }
        
        /// <remarks/>
        public int changedostavchikstocks {
            get {
                return this.changedostavchikstocksField;
            }
            set {
                this.changedostavchikstocksField = value;
            }
        }

        /// <summary>
        /// Like every other public read/write property here it is serialized by name, so renaming
        /// it or changing its type alters the XML the service receives.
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
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DostavkaBuf {
        
        /// <summary>
        /// Backing fields keep a lowercase first letter even where the property is uppercase, e.g.
        /// sTK_NAMEField behind STK_NAME; only the property name reaches the XML, so renaming a
        /// field alone changes nothing on the wire.
        /// </summary>
        private int stk_idnumbField;
        
        private string barcodeField;
        
        private string sTK_NAMEField;
        
        /// <summary>
        /// kolichestvo and the other double fields use binary floating point, so 0.1 + 0.2 is
        /// stored as 0.30000000000000004 and serialized that way; any rounding is left to the
        /// caller.
        /// </summary>
        private double kolichestvoField;
        
        private double bazova_cenaField;
        
        private double cenaField;
        
        private double razhodField;
        
        private double mitoField;
        
        private double akcizField;
        
        private double noddsField;
        
        private double ddsField;
        
        private double withddsField;
        
        /// <summary>
        /// kurs and korekcionenprocent are stored with no range check; zero, negative or NaN values
        /// are kept and sent as given.
        /// </summary>
        private double kursField;
        
        private double korekcionenprocentField;
        
        /// <summary>
        /// The sum fields are stored, not computed: setting kolichestvo or cena leaves sumcena
        /// untouched, and the same holds for every sum field below.
        /// </summary>
        private double sumcenaField;
        
        private double sumrazhodField;
        
        private double summitoField;
        
        private double sumakcizField;
        
        private double sumnoddsField;
        
        private double sumddsField;
        
        private double sumwithddsField;
        
        /// <summary>
        /// Three tiers of four doubles follow, parva, VTORA and TRETA, in differing letter case;
        /// since element names come from property names, the first tier goes out partly lowercase
        /// and partly uppercase, e.g. parvaprodaznanodds beside PARVAPRODAZNAWITHDDS.
        /// </summary>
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
        
        /// <summary>
        /// A plain double with no range check; nothing here derives dds or withdds from it or from
        /// any other field.
        /// </summary>
        private double pROCENTDDSField;
        
        private int aCTIVNICENIField;
        
        /// <summary>
        /// SUB_ID is an int named in uppercase, so its element is distinct from
        /// add_price_param.sub_id_doc even where callers give both the same value.
        /// </summary>
        private int sUB_IDField;
        
        private string pARTIDANUMBERField;
        
        private string gODNOSTField;
        
        private string sERTIFNOField;
        
        private string sAHRANENIEField;
        
        private string tRANSPORTField;
        
        private string dOSTAVCHIKField;
        
        private string pRODUCERField;
        
        private string vIDPRODUCTField;
        
        /// <summary>
        /// The only DateTime in DostavkaBuf, so an unset record still sends 0001-01-01T00:00:00
        /// here.
        /// </summary>
        private System.DateTime dATEDNEVNIKField;
        
        /// <summary>
        /// P_NUMBER and SERNUMB are strings, not numbers, so leading zeros or letters pass through
        /// unchanged and nothing checks their format.
        /// </summary>
        private string p_NUMBERField;
        
        private string sERNUMBField;
        
        private int tIPOPERATIONField;
        
        private string pCNAMEField;
        
        private int dOCTYPEField;
        
        private int sTK_TYPEField;
        
        /// <summary>
        /// DBVALUTI_SELL and SBVALUTI_BUY are separate ints that are both always sent; nothing here
        /// validates either one.
        /// </summary>
        private int dBVALUTI_SELLField;
        
        private int sBVALUTI_BUYField;
        
        /// <summary>
        /// Separate from stk_idnumb at the top of the class; both are serialized, and nothing here
        /// keeps them equal.
        /// </summary>
        private int sTOCK_IDNUMBField;
        
        /// <summary>
        /// RRAZHOD is an int while razhod and RRAZHODSUMA are doubles; each is a distinct element,
        /// and setting one does not touch the others.
        /// </summary>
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
        /// A short, so it holds -32768 to 32767; assigning an int needs an explicit cast, which
        /// wraps silently in unchecked code (40000 becomes -25536), while a larger number in
        /// incoming XML makes deserialization throw.
        /// </summary>
        private short sENDDATAFILEField;
        
        private string aRTICLE_SIZE_STRField;
        
        private string aRTICLE_COLORField;
        
        private int mEASUREIDNUMBField;
        
        /// <summary>
        /// Also a short, with the same range and overflow behaviour as SENDDATAFILE.
        /// </summary>
        private short tRANSFERField;
        
        /// <remarks/>
        public int stk_idnumb {
            // As in add_price_param, each accessor here only reads or writes its field; a fresh
            // DostavkaBuf reports 0 here until a value is assigned.
            get {
                return this.stk_idnumbField;
            }
            set {
                this.stk_idnumbField = value;
            }
        }
        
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
        public string STK_NAME {
            // Returns null until assigned, and a null STK_NAME is left out of the XML rather than
            // sent as an empty element.
            get {
                return this.sTK_NAMEField;
            }
            set {
                this.sTK_NAMEField = value;
            }
        }
        
        /// <remarks/>
        public double kolichestvo {
            get {
                return this.kolichestvoField;
            }
            set {
                this.kolichestvoField = value;
            }
        }
        
        /// <remarks/>
        public double bazova_cena {
            get {
                return this.bazova_cenaField;
            }
            set {
                this.bazova_cenaField = value;
            }
        }
        
        /// <remarks/>
        public double cena {
            get {
                return this.cenaField;
            }
            set {
                this.cenaField = value;
            }
        }
        
        /// <remarks/>
        public double razhod {
            get {
                return this.razhodField;
            }
            set {
                this.razhodField = value;
            }
        }
        
        /// <remarks/>
        public double mito {
            get {
                return this.mitoField;
            }
            set {
                this.mitoField = value;
            }
        }
        
        /// <remarks/>
        public double akciz {
            get {
                return this.akcizField;
            }
            set {
                this.akcizField = value;
            }
        }
        
        /// <remarks/>
        public double nodds {
            get {
                return this.noddsField;
            }
            set {
                this.noddsField = value;
            }
        }
        
        /// <remarks/>
        public double dds {
            get {
                return this.ddsField;
            }
            set {
                this.ddsField = value;
            }
        }
        
        /// <remarks/>
        public double withdds {
            get {
                return this.withddsField;
            }
            set {
                this.withddsField = value;
            }
        }
        
        /// <remarks/>
        public double kurs {
            get {
                return this.kursField;
            }
            set {
                this.kursField = value;
            }
        }
        
        /// <remarks/>
        public double korekcionenprocent {
            get {
                return this.korekcionenprocentField;
            }
            set {
                this.korekcionenprocentField = value;
            }
        }
        
        /// <remarks/>
        public double sumcena {
            // Reports only what was last assigned, so after kolichestvo or cena changes, sumcena
            // keeps its old value until the caller sets it again.
            get {
                return this.sumcenaField;
            }
            set {
                this.sumcenaField = value;
            }
        }
        
        /// <remarks/>
        public double sumrazhod {
            get {
                return this.sumrazhodField;
            }
            set {
                this.sumrazhodField = value;
            }
        }
        
        /// <remarks/>
        public double summito {
            get {
                return this.summitoField;
            }
            set {
                this.summitoField = value;
            }
        }
        
        /// <remarks/>
        public double sumakciz {
            get {
                return this.sumakcizField;
            }
            set {
                this.sumakcizField = value;
            }
        }
        
        /// <remarks/>
        public double sumnodds {
            get {
                return this.sumnoddsField;
            }
            set {
                this.sumnoddsField = value;
            }
        }
        
        /// <remarks/>
        public double sumdds {
            get {
                return this.sumddsField;
            }
            set {
                this.sumddsField = value;
            }
        }
        
        /// <remarks/>
        public double sumwithdds {
            get {
                return this.sumwithddsField;
            }
            set {
                this.sumwithddsField = value;
            }
        }
        
        /// <remarks/>
        public double parvaprodaznapechalba {
            get {
                return this.parvaprodaznapechalbaField;
            }
            set {
                this.parvaprodaznapechalbaField = value;
            }
        }
        
        /// <remarks/>
        public double parvaprodaznanadcenka {
            get {
                return this.parvaprodaznanadcenkaField;
            }
            set {
                this.parvaprodaznanadcenkaField = value;
            }
        }
        
        /// <remarks/>
        public double parvaprodaznanodds {
            get {
                return this.parvaprodaznanoddsField;
            }
            set {
                this.parvaprodaznanoddsField = value;
            }
        }
        
        /// <remarks/>
        public double PARVAPRODAZNAWITHDDS {
            // Uppercase name, so the element is PARVAPRODAZNAWITHDDS exactly; a receiver matching
            // parvaprodaznawithdds in lowercase would not find it.
            get {
                return this.pARVAPRODAZNAWITHDDSField;
            }
            set {
                this.pARVAPRODAZNAWITHDDSField = value;
            }
        }
        
        /// <remarks/>
        public double VTORAPRODAZNAPECHALBA {
            get {
                return this.vTORAPRODAZNAPECHALBAField;
            }
            set {
                this.vTORAPRODAZNAPECHALBAField = value;
            }
        }
        
        /// <remarks/>
        public double VTORAPRODAZNANADCENKA {
            get {
                return this.vTORAPRODAZNANADCENKAField;
            }
            set {
                this.vTORAPRODAZNANADCENKAField = value;
            }
        }
        
        /// <remarks/>
        public double VTORAPRODAZNANODDS {
            get {
                return this.vTORAPRODAZNANODDSField;
            }
            set {
                this.vTORAPRODAZNANODDSField = value;
            }
        }
        
        /// <remarks/>
        public double VTORAPRODAZNAWITHDDS {
            get {
                return this.vTORAPRODAZNAWITHDDSField;
            }
            set {
                this.vTORAPRODAZNAWITHDDSField = value;
            }
        }
        
        /// <remarks/>
        public double TRETAPRODAZNAPECHALBA {
            get {
                return this.tRETAPRODAZNAPECHALBAField;
            }
            set {
                this.tRETAPRODAZNAPECHALBAField = value;
            }
        }
        
        /// <remarks/>
        public double TRETAPRODAZNANADCENKA {
            get {
                return this.tRETAPRODAZNANADCENKAField;
            }
            set {
                this.tRETAPRODAZNANADCENKAField = value;
            }
        }
        
        /// <remarks/>
        public double TRETAPRODAZNANODDS {
            get {
                return this.tRETAPRODAZNANODDSField;
            }
            set {
                this.tRETAPRODAZNANODDSField = value;
            }
        }
        
        /// <remarks/>
        public double TRETAPRODAZNAWITHDDS {
            get {
                return this.tRETAPRODAZNAWITHDDSField;
            }
            set {
                this.tRETAPRODAZNAWITHDDSField = value;
            }
        }
        
        /// <remarks/>
        public double PROCENTDDS {
            // Whatever percentage is stored here is sent as is; 20 and 0.2 are both accepted, and
            // nothing checks which form the service expects.
            get {
                return this.pROCENTDDSField;
            }
            set {
                this.pROCENTDDSField = value;
            }
        }
        
        /// <remarks/>
        public int ACTIVNICENI {
            get {
                return this.aCTIVNICENIField;
            }
            set {
                this.aCTIVNICENIField = value;
            }
        }
        
        /// <remarks/>
        public int SUB_ID {
            get {
                return this.sUB_IDField;
            }
            set {
                this.sUB_IDField = value;
            }
        }
        
        /// <remarks/>
        public string PARTIDANUMBER {
            get {
                return this.pARTIDANUMBERField;
            }
            set {
                this.pARTIDANUMBERField = value;
            }
        }
        
        /// <remarks/>
        public string GODNOST {
            get {
                return this.gODNOSTField;
            }
            set {
                this.gODNOSTField = value;
            }
        }
        
        /// <remarks/>
        public string SERTIFNO {
            get {
                return this.sERTIFNOField;
            }
            set {
                this.sERTIFNOField = value;
            }
        }
        
        /// <remarks/>
        public string SAHRANENIE {
            get {
                return this.sAHRANENIEField;
            }
            set {
                this.sAHRANENIEField = value;
            }
        }
        
        /// <remarks/>
        public string TRANSPORT {
            get {
                return this.tRANSPORTField;
            }
            set {
                this.tRANSPORTField = value;
            }
        }
        
        /// <remarks/>
        public string DOSTAVCHIK {
            get {
                return this.dOSTAVCHIKField;
            }
            set {
                this.dOSTAVCHIKField = value;
            }
        }
        
        /// <remarks/>
        public string PRODUCER {
            get {
                return this.pRODUCERField;
            }
            set {
                this.pRODUCERField = value;
            }
        }
        
        /// <remarks/>
        public string VIDPRODUCT {
            get {
                return this.vIDPRODUCTField;
            }
            set {
                this.vIDPRODUCTField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DATEDNEVNIK {
            // Read back with the Kind implied by the incoming suffix, the same rule as the
            // add_price_param dates.
            get {
                return this.dATEDNEVNIKField;
            }
            set {
                this.dATEDNEVNIKField = value;
            }
        }
        
        /// <remarks/>
        public string P_NUMBER {
            get {
                return this.p_NUMBERField;
            }
            set {
                this.p_NUMBERField = value;
            }
        }
        
        /// <remarks/>
        public string SERNUMB {
            get {
                return this.sERNUMBField;
            }
            set {
                this.sERNUMBField = value;
            }
        }
        
        /// <remarks/>
        public int TIPOPERATION {
            get {
                return this.tIPOPERATIONField;
            }
            set {
                this.tIPOPERATIONField = value;
            }
        }
        
        /// <remarks/>
        public string PCNAME {
            get {
                return this.pCNAMEField;
            }
            set {
                this.pCNAMEField = value;
            }
        }
        
        /// <remarks/>
        public int DOCTYPE {
            get {
                return this.dOCTYPEField;
            }
            set {
                this.dOCTYPEField = value;
            }
        }
        
        /// <remarks/>
        public int STK_TYPE {
            get {
                return this.sTK_TYPEField;
            }
            set {
                this.sTK_TYPEField = value;
            }
        }
        
        /// <remarks/>
        public int DBVALUTI_SELL {
            get {
                return this.dBVALUTI_SELLField;
            }
            set {
                this.dBVALUTI_SELLField = value;
            }
        }
        
        /// <remarks/>
        public int SBVALUTI_BUY {
            get {
                return this.sBVALUTI_BUYField;
            }
            set {
                this.sBVALUTI_BUYField = value;
            }
        }
        
        /// <remarks/>
        public int STOCK_IDNUMB {
            // Any int is accepted, including 0 and negatives, and written as decimal text.
            get {
                return this.sTOCK_IDNUMBField;
            }
            set {
                this.sTOCK_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public int RRAZHOD {
            get {
                return this.rRAZHODField;
            }
            set {
                this.rRAZHODField = value;
            }
        }
        
        /// <remarks/>
        public int DDSPRODAZNACENA {
            get {
                return this.dDSPRODAZNACENAField;
            }
            set {
                this.dDSPRODAZNACENAField = value;
            }
        }
        
        /// <remarks/>
        public int SELBUY_IDNUMB {
            get {
                return this.sELBUY_IDNUMBField;
            }
            set {
                this.sELBUY_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public double RRAZHODSUMA {
            get {
                return this.rRAZHODSUMAField;
            }
            set {
                this.rRAZHODSUMAField = value;
            }
        }
        
        /// <remarks/>
        public int RAZHOD_GROUPS_ID {
            get {
                return this.rAZHOD_GROUPS_IDField;
            }
            set {
                this.rAZHOD_GROUPS_IDField = value;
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
        
        /// <remarks/>
        public string NUMBERPARTIDAHRANI {
            get {
                return this.nUMBERPARTIDAHRANIField;
            }
            set {
                this.nUMBERPARTIDAHRANIField = value;
            }
        }
        
        /// <remarks/>
        public string STATEPACKING {
            get {
                return this.sTATEPACKINGField;
            }
            set {
                this.sTATEPACKINGField = value;
            }
        }
        
        /// <remarks/>
        public string NAMEDATAFIRM {
            get {
                return this.nAMEDATAFIRMField;
            }
            set {
                this.nAMEDATAFIRMField = value;
            }
        }
        
        /// <remarks/>
        public string NUMBDATEVETERINARYDOC {
            get {
                return this.nUMBDATEVETERINARYDOCField;
            }
            set {
                this.nUMBDATEVETERINARYDOCField = value;
            }
        }
        
        /// <remarks/>
        public string NAMESIGNATUREFACE {
            get {
                return this.nAMESIGNATUREFACEField;
            }
            set {
                this.nAMESIGNATUREFACEField = value;
            }
        }
        
        /// <remarks/>
        public string WITHINTEMPERATURE {
            get {
                return this.wITHINTEMPERATUREField;
            }
            set {
                this.wITHINTEMPERATUREField = value;
            }
        }

        /// <remarks/>
        public short SENDDATAFILE {
            // Returns the stored short; reading code that widens it to int sees the same value,
            // including negative numbers.
            get {
                return this.sENDDATAFILEField;
            }
            set {
                // Only a short can be assigned here, so int arithmetic results must be cast first,
                // and an out-of-range result wraps unless the cast is checked.
                this.sENDDATAFILEField = value;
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
        public int MEASUREIDNUMB {
            // Any integer code passes through; the serializer writes it as decimal text and
            // nothing here looks it up.
            get {
                return this.mEASUREIDNUMBField;
            }
            set {
                this.mEASUREIDNUMBField = value;
            }
        }

        /// <remarks/>
        public short TRANSFER {
            // Returns the stored short, 0 if never set, which is written out as 0 like every other
            // unset value-type member.
            get {
                return this.tRANSFERField;
            }
            set {
                // No range check beyond the short type itself, so callers must keep TRANSFER
                // within -32768 to 32767 before the cast.
                this.tRANSFERField = value;
            }
        }
    }
}

/*
 * Holds plain data classes that XmlSerializer turns into and out of XML elements under the
 * namespace set by each XmlTypeAttribute. Each public property reads or writes exactly one private
 * backing field, with no checks, conversion or shared state, so a value set on an object is the
 * value serialized. The byte[] properties marked base64Binary travel as base64 text, and every
 * other property uses the serializer's default mapping for its CLR type. Each class is partial, so
 * further members may be declared elsewhere, and DebuggerStepThrough keeps the debugger from
 * stopping inside these accessors.
 */
namespace LanlaTra.RegService {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class listActiveStation {
        
        /// <summary>
        /// Every field here backs exactly one property of the same name plus the suffix Field. The
        /// property name, not the field name, becomes the XML element name, so renaming a property
        /// changes the XML this class reads and writes.
        /// </summary>
        private int stk_idnumbField;
        
        /// <summary>
        /// A string is a reference type, so this stays null until something sets it; XmlSerializer
        /// leaves out a null element rather than writing an empty one.
        /// </summary>
        private string pc_nameField;
        
        /// <summary>
        /// The four allow_ flags are plain ints with no range check, so any int, including
        /// negatives, is stored and serialized unchanged.
        /// </summary>
        private int allow_transferServerField;
        
        private int allow_etiketField;
        
        private int allow_hotelField;
        
        private int allow_accauntantField;
        
        /// <summary>
        /// DateTime is a value type, so an activation date that is never set holds
        /// DateTime.MinValue rather than null. It is still written, because the class has no
        /// matching Specified property to suppress it.
        /// </summary>
        private System.DateTime activatedate_transferServerField;
        
        private System.DateTime activatedate_etiketField;
        
        private System.DateTime activatedate_hotelField;
        
        private System.DateTime activatedate_accauntantField;
        
        /// <summary>
        /// This class keeps the value exactly as it is set or read. It does no comparison with the
        /// local clock and no time-zone adjustment.
        /// </summary>
        private System.DateTime serverdateField;
        
        /// <summary>
        /// Both doubles default to 0.0 when not set. They are serialized as XML numbers, so
        /// fractional values survive the round trip.
        /// </summary>
        private double allowChangefirstdateField;
        
        private double notChangedayField;
        
        /// <remarks/>
        public int stk_idnumb {
            get {
                // Returns the stored int directly; reading it never changes state.
                return this.stk_idnumbField;
            }
            set {
                this.stk_idnumbField = value;
            }
        }
        
        /// <remarks/>
        public string pc_name {
            get {
                // Returns the same string reference that was stored, or null if it was never
                // assigned.
                return this.pc_nameField;
            }
            set {
                this.pc_nameField = value;
            }
        }
        
        /// <remarks/>
        public int allow_transferServer {
            get {
                // Each allow_ getter returns the raw int, so a caller decides what a given value
                // means; nothing in this class interprets it.
                return this.allow_transferServerField;
            }
            set {
                this.allow_transferServerField = value;
            }
        }
        
        /// <remarks/>
        public int allow_etiket {
            get {
                return this.allow_etiketField;
            }
            set {
                this.allow_etiketField = value;
            }
        }
        
        /// <remarks/>
        public int allow_hotel {
            get {
                return this.allow_hotelField;
            }
            set {
                this.allow_hotelField = value;
            }
        }
        
        /// <remarks/>
        public int allow_accauntant {
            get {
                return this.allow_accauntantField;
            }
            set {
                this.allow_accauntantField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime activatedate_transferServer {
            get {
                // Returns the stored DateTime by value, so a caller cannot change this object
                // through the returned value.
                return this.activatedate_transferServerField;
            }
            set {
                this.activatedate_transferServerField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime activatedate_etiket {
            get {
                return this.activatedate_etiketField;
            }
            set {
                this.activatedate_etiketField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime activatedate_hotel {
            get {
                return this.activatedate_hotelField;
            }
            set {
                this.activatedate_hotelField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime activatedate_accauntant {
            get {
                return this.activatedate_accauntantField;
            }
            set {
                this.activatedate_accauntantField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime serverdate {
            get {
                // Has the same MinValue default as the activation dates when the XML carries no
                // element for it.
                return this.serverdateField;
            }
            set {
                this.serverdateField = value;
            }
        }
        
        /// <remarks/>
        public double allowChangefirstdate {
            get {
                // The value arrives as a double, so code that compares it with a whole day count
                // has to handle fractions itself.
                return this.allowChangefirstdateField;
            }
            set {
                this.allowChangefirstdateField = value;
            }
        }
        
        /// <remarks/>
        public double notChangeday {
            get {
                return this.notChangedayField;
            }
            set {
                this.notChangedayField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RegInformation {
        
        /// <summary>
        /// The four string fields default to null and the four int fields to 0, so an instance
        /// filled from XML that lacks an element keeps that default.
        /// </summary>
        private string pc_idField;
        
        private string pcnameField;
        
        private string informationField;
        
        /// <summary>
        /// The two day-warning ints and outregflag are stored without validation; any meaning given
        /// to 0 or to other values lies with the code that reads them.
        /// </summary>
        private int daywarningregField;
        
        private int daywarningmessageField;
        
        private int outregflagField;
        
        /// <summary>
        /// abonament is an int here, unlike the double monthly amounts in cInfoInvoice and
        /// cREGISTRATIONHISTORY_EX.
        /// </summary>
        private int abonamentField;
        
        /// <summary>
        /// Kept as a string, so its content passes through unchanged and unparsed.
        /// </summary>
        private string uniqinfoField;
        
        /// <remarks/>
        public string pc_id {
            get {
                // The element name for this property is pc_id, which differs from the pcname
                // property below, so the two must not be confused when the XML is matched.
                return this.pc_idField;
            }
            set {
                this.pc_idField = value;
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
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        /// <remarks/>
        public int daywarningreg {
            get {
                return this.daywarningregField;
            }
            set {
                this.daywarningregField = value;
            }
        }
        
        /// <remarks/>
        public int daywarningmessage {
            get {
                return this.daywarningmessageField;
            }
            set {
                this.daywarningmessageField = value;
            }
        }
        
        /// <remarks/>
        public int outregflag {
            get {
                return this.outregflagField;
            }
            set {
                this.outregflagField = value;
            }
        }
        
        /// <remarks/>
        public int abonament {
            get {
                return this.abonamentField;
            }
            set {
                // The setter replaces the stored int with no side effects; no other field changes.
                this.abonamentField = value;
            }
        }
        
        /// <remarks/>
        public string uniqinfo {
            get {
                return this.uniqinfoField;
            }
            set {
                this.uniqinfoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class newRegResult {
        
        /// <summary>
        /// codeFirm and subcodeFirm are strings carried next to a binary invoice payload and a text
        /// result, all of them independent of one another.
        /// </summary>
        private string codeFirmField;
        
        private string subcodeFirmField;
        
        /// <summary>
        /// Serialized as base64 text. For example, a 3-byte array becomes 4 base64 characters and a
        /// 6-byte array becomes 8, while an empty array gives an empty element.
        /// </summary>
        private byte[] proforInvoiceField;
        
        private string finalTextField;
        
        /// <remarks/>
        public string codeFirm {
            get {
                return this.codeFirmField;
            }
            set {
                this.codeFirmField = value;
            }
        }
        
        /// <remarks/>
        public string subcodeFirm {
            get {
                return this.subcodeFirmField;
            }
            set {
                this.subcodeFirmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] ProforInvoice {
            get {
                // Returns the stored array itself, not a copy, so changing its bytes changes this
                // object's content as well.
                return this.proforInvoiceField;
            }
            set {
                this.proforInvoiceField = value;
            }
        }
        
        /// <remarks/>
        public string FinalText {
            // The capitalised property names ProforInvoice and FinalText are the element names the
            // serializer uses, so their case matters for matching.
            get {
                return this.finalTextField;
            }
            set {
                this.finalTextField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class selbuyInfo {
        
        /// <summary>
        /// Every field in this class is a byte[] serialized as base64. The class itself never turns
        /// text into bytes or back, so the caller picks the text encoding and must use the same one
        /// on both sides.
        /// </summary>
        private byte[] firmNameField;
        
        private byte[] idNumberField;
        
        private byte[] vatNumberField;
        
        private byte[] addressField;
        
        private byte[] molField;
        
        private byte[] telefoneField;
        
        private byte[] emailField;
        
        /// <summary>
        /// Kept as raw bytes like the other fields, so it is not checked or transformed here.
        /// </summary>
        private byte[] parolaActiveRegField;
        
        private byte[] codTyrgovskiPredstavitelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] firmName {
            get {
                // Returns the same array reference that was set; a later change to the caller's
                // array is visible through this property.
                return this.firmNameField;
            }
            set {
                // Stores the reference without copying it; null is accepted and leads to the
                // element being left out when serialized.
                this.firmNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] idNumber {
            get {
                return this.idNumberField;
            }
            set {
                this.idNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] vatNumber {
            get {
                return this.vatNumberField;
            }
            set {
                this.vatNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] mol {
            get {
                return this.molField;
            }
            set {
                this.molField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] telefone {
            get {
                return this.telefoneField;
            }
            set {
                this.telefoneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] parolaActiveReg {
            get {
                return this.parolaActiveRegField;
            }
            set {
                this.parolaActiveRegField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] codTyrgovskiPredstavitel {
            get {
                return this.codTyrgovskiPredstavitelField;
            }
            set {
                this.codTyrgovskiPredstavitelField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class cInfoInvoice {
        
        /// <summary>
        /// Combines a base64 byte[] Name with two doubles. The doubles default to 0.0 and are
        /// written even when never set.
        /// </summary>
        private byte[] nameField;
        
        private double taksaField;
        
        private double mesechenAbonamentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Name {
            // The element name is Name, with a capital letter, taken from the property.
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public double taksa {
            // A plain double getter; there is no rounding, so any precision the service sends is
            // kept.
            get {
                return this.taksaField;
            }
            set {
                this.taksaField = value;
            }
        }
        
        /// <remarks/>
        public double mesechenAbonament {
            get {
                return this.mesechenAbonamentField;
            }
            set {
                this.mesechenAbonamentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class cREGISTRATIONHISTORY_EX {
        
        /// <summary>
        /// Mixes base64 byte[] fields, doubles, strings, a DateTime and ints in one record. Only
        /// the byte[] and string members can be null, while the rest always hold a value and are
        /// always written.
        /// </summary>
        private int oPERATION_TYPEField;
        
        /// <summary>
        /// PC_NAME and PC_HARDUERNUMBER are raw byte arrays, unlike the string pc_name in
        /// listActiveStation, so a caller has to decode them to compare the two.
        /// </summary>
        private byte[] pC_NAMEField;
        
        private byte[] pC_HARDUERNUMBERField;
        
        private double tAKSAField;
        
        private double mESECHEN_ABONAMENTField;
        
        private string nR_PC_IDField;
        
        private string nR_INFORMATIONField;
        
        /// <summary>
        /// NR_LASTVISIT defaults to DateTime.MinValue, as the other DateTime fields do, when it is
        /// not set.
        /// </summary>
        private System.DateTime nR_LASTVISITField;
        
        private int nR_DAYWARNINGREGField;
        
        private int nR_DAYWARNINGMESSAGEField;
        
        /// <summary>
        /// The NR_ ints mirror names found in RegInformation and listActiveStation but are separate
        /// fields, and nothing here keeps them in step with those classes.
        /// </summary>
        private int nR_OUTREGFLAGField;
        
        private int nR_ALLOW_TRSERVERField;
        
        private int nR_ALLOW_HOTELField;
        
        private int nR_ALLOW_ETIKETField;
        
        private int nR_ALLOW_ACCOUNTANTField;
        
        /// <remarks/>
        public int OPERATION_TYPE {
            // OPERATION_TYPE is returned as a raw int; the class defines no set of allowed values.
            get {
                return this.oPERATION_TYPEField;
            }
            set {
                this.oPERATION_TYPEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PC_NAME {
            get {
                // Returns the stored array reference directly, so callers share that array with
                // this object.
                return this.pC_NAMEField;
            }
            set {
                this.pC_NAMEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PC_HARDUERNUMBER {
            get {
                return this.pC_HARDUERNUMBERField;
            }
            set {
                this.pC_HARDUERNUMBERField = value;
            }
        }
        
        /// <remarks/>
        public double TAKSA {
            get {
                return this.tAKSAField;
            }
            set {
                this.tAKSAField = value;
            }
        }
        
        /// <remarks/>
        public double MESECHEN_ABONAMENT {
            get {
                return this.mESECHEN_ABONAMENTField;
            }
            set {
                this.mESECHEN_ABONAMENTField = value;
            }
        }
        
        /// <remarks/>
        public string NR_PC_ID {
            get {
                return this.nR_PC_IDField;
            }
            set {
                this.nR_PC_IDField = value;
            }
        }
        
        /// <remarks/>
        public string NR_INFORMATION {
            get {
                return this.nR_INFORMATIONField;
            }
            set {
                this.nR_INFORMATIONField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime NR_LASTVISIT {
            get {
                return this.nR_LASTVISITField;
            }
            set {
                this.nR_LASTVISITField = value;
            }
        }
        
        /// <remarks/>
        public int NR_DAYWARNINGREG {
            get {
                return this.nR_DAYWARNINGREGField;
            }
            set {
                this.nR_DAYWARNINGREGField = value;
            }
        }
        
        /// <remarks/>
        public int NR_DAYWARNINGMESSAGE {
            get {
                return this.nR_DAYWARNINGMESSAGEField;
            }
            set {
                this.nR_DAYWARNINGMESSAGEField = value;
            }
        }
        
        /// <remarks/>
        public int NR_OUTREGFLAG {
            get {
                return this.nR_OUTREGFLAGField;
            }
            set {
                this.nR_OUTREGFLAGField = value;
            }
        }
        
        /// <remarks/>
        public int NR_ALLOW_TRSERVER {
            get {
                return this.nR_ALLOW_TRSERVERField;
            }
            set {
                this.nR_ALLOW_TRSERVERField = value;
            }
        }
        
        /// <remarks/>
        public int NR_ALLOW_HOTEL {
            // Each NR_ALLOW_ getter returns the stored int without interpreting it.
            get {
                return this.nR_ALLOW_HOTELField;
            }
            set {
                this.nR_ALLOW_HOTELField = value;
            }
        }
        
        /// <remarks/>
        public int NR_ALLOW_ETIKET {
            get {
                return this.nR_ALLOW_ETIKETField;
            }
            set {
                this.nR_ALLOW_ETIKETField = value;
            }
        }
        
        /// <remarks/>
        public int NR_ALLOW_ACCOUNTANT {
            get {
                return this.nR_ALLOW_ACCOUNTANTField;
            }
            set {
                // The last setter, like every setter in this namespace, only overwrites its one
                // backing field.
                this.nR_ALLOW_ACCOUNTANTField = value;
            }
        }
    }
}

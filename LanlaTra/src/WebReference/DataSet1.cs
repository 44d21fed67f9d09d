/*
 * Holds three data classes whose public properties each read and write one private backing field,
 * with no checks, conversions or side effects. The XmlType attributes tie each class to one XML
 * namespace. The XmlSerializer maps every public read/write property to an XML element of the same
 * name, so the property names, their types and their order make up the XML shape. Nothing here
 * calls other code: values enter only through setters, leave only through getters, and live only
 * in each instance's fields. No call order is required, and a property that is never set keeps its
 * type's default.
 */
namespace LanlaTra.WebReference {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// XmlType keeps the class name as the serialized type name and places it in the namespace
    /// shown, so both ends of an exchange must use that same namespace for elements to match.
    /// DesignerCategory and DebuggerStepThrough change only how the IDE opens the file and how the
    /// debugger steps through the accessors; they do not touch the data.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    public class EndKasaPrice {
        
        /// <summary>
        /// Each private field backs exactly one public property and is touched nowhere else in its
        /// class, so a property setter is the only way a value gets in. The XmlSerializer skips
        /// private fields and works through the properties. It needs a parameterless constructor,
        /// which here is the implicit one, so adding only a parameterized constructor would stop it
        /// from creating instances.
        /// </summary>
        private int iN_KASAIDField;
        
        /// <summary>
        /// Int fields start at 0, and the serializer always writes value-type properties, so a zero
        /// is sent like any other number. A receiver cannot tell an IN_SUBID that was never set
        /// from one set to 0.
        /// </summary>
        private int iN_SUBIDField;
        
        private int iN_KASAIDNUMBField;
        
        private int iN_DOCTYPEField;
        
        private int iN_STKIDNUMB_SELBUYField;
        
        private int iN_USER_IDNUMBField;
        
        /// <summary>
        /// These double fields store binary floating-point values exactly as given, so sums built
        /// from them can carry tiny errors: 0.1 + 0.2 gives 0.30000000000000004. Nothing in this
        /// class rounds, so any rounding to fixed decimals has to happen where the values are set
        /// or read.
        /// </summary>
        private double iN_CASHSUMField;
        
        private double iN_CASHSUM2Field;
        
        private double iN_CASHSUM3Field;
        
        private double iN_CASHSUM4Field;
        
        private double iN_CASHDDSField;
        
        private double iN_CASHDDS2Field;
        
        private double iN_CASHDDS3Field;
        
        private double iN_CASHDDS4Field;
        
        private double iN_PAYSUMField;
        
        private double iN_PAYSUM2Field;
        
        private double iN_PAYSUM3Field;
        
        private double iN_PAYSUM4Field;
        
        /// <summary>
        /// Short fields only hold -32768 to 32767. An int cast into them beforehand wraps in an
        /// unchecked context, so (short)40000 is stored as -25536 without error, and the XML then
        /// carries that negative value.
        /// </summary>
        private short iN_S_TO_KField;
        
        private int iN_PAYTYPEField;
        
        private short iN_PAYMENTTYPEField;
        
        /// <summary>
        /// Reference-type fields such as this string start as null. With default XmlSerializer
        /// settings, a null string property produces no element at all, so the receiver sees the
        /// element missing.
        /// </summary>
        private string iN_SB_SUBMOLNAMEField;
        
        /// <summary>
        /// The char field starts as '\0'. The XmlSerializer writes a char as its numeric UTF-16
        /// code, so 'Y' travels as 89 and is read back as the same character. Code that builds or
        /// parses this XML by hand must expect a number here, not a letter.
        /// </summary>
        private char iN_WARPRINTField;
        
        private int iN_DOCSUBTYPEField;
        
        private short iN_ALLOWNEGATIVEQField;
        
        private short iN_ALLOWNEGATIVEFQField;
        
        /// <summary>
        /// ACT_PCNAME is an int while PCNAME is a string. They are separate properties with
        /// separate elements, and nothing here keeps them in step.
        /// </summary>
        private int aCT_PCNAMEField;
        
        private string pCNAMEField;
        
        private string iN_PRICENOTEField;
        
        private string iN_CHKPRICEAFTERNOWField;
        
        private int dISTRIB_IDField;
        
        private int oBJECT_IDField;
        
        private int iN_DOCUMENT_QField;
        
        private double iN_PAYEDINBONUSPOINTSField;
        
        private int iN_SELECTEDSHIFTField;
        
        private int sENDTOUSER_IDField;
        
        private int pLASIOR_IDField;
        
        private double iN_LIZINGDOCNUMBField;
        
        private double iN_LIZING_PERCENTOSKYPIAVANEField;
        
        private int iN_LIZINGSESSIONIDField;
        
        private string iN_ADDPAYTYPENUMBERField;
        
        private string iN_ADDPAYTYPECLIENTNAMEField;
        
        private string iN_ADDPAYTYPEBANKNAMEField;
        
        private string iN_ADDPAYTYPEEXPDATEField;
        
        private double iN_LIZINGOVERPAYSUMField;
        
        private double iN_LIZINGOVERPAYPERCENTField;
        
        private short iN_ALLOWOUTDATEField;
        
        /// <summary>
        /// DateTime is a value type, so an unset IN_OUTDOCDATE holds DateTime.MinValue
        /// (0001-01-01T00:00:00) and is still written to the XML. This class never leaves the
        /// element out, so a receiver has to treat that value specially if it should mean no date.
        /// </summary>
        private System.DateTime iN_OUTDOCDATEField;
        
        private short iN_CALCAVGBUYField;
        
        private short iN_ADDPAYTYPEField;
        
        private double iN_ADDPAYSUMField;
        
        private short iN_SENDTOPLASIORField;
        
        /// <summary>
        /// The serializer writes a DateTime according to its Kind: a Local value carries the
        /// machine's offset, a Utc value ends in Z and an Unspecified value has no zone. The same
        /// clock time set with different Kinds therefore produces different XML and may be read
        /// back as a different instant.
        /// </summary>
        private System.DateTime iN_LASTPAYDAYField;
        
        private short iN_SEPARATESTORNOINVOICEField;
        
        private string iN_METRO_IN_STOCKNUMBERField;
        
        private string iN_METRO_NUMB_ORDERField;
        
        private string iN_METRO_NUMB_POSTField;
        
        private string iN_METRO_PYLN_NOMField;
        
        private string iN_STOCK_OPERATION_IN_CHARGEField;
        
        private short iN_CLIENT_INVOICE_TYPEField;
        
        private int iN_STK_IDNUMB_EDIT_DOCUMENTField;
        
        private int iN_ACTIVE_KAS_ACCOUNTField;
        
        private int iN_PAYTYPE_INFOField;
        
        private int iN_CHECK_DOKUMENTField;
        
        /// <summary>
        /// From here the property names start with a lower-case "in_". XML element names are case
        /// sensitive and match the property names exactly, so renaming in_ReserveStock_subid to an
        /// upper-case spelling would change its element, and the other side would no longer match
        /// it.
        /// </summary>
        private int in_ReserveStock_subidField;
        
        private int in_id_hotelroomField;

        private short in_hotel_finishField;
        
        /// <remarks/>
        public int IN_KASAID {
            // Each getter returns its field unchanged, with no lazy loading or fallback. Reading
            // IN_KASAID before it is set yields 0, and reading it any number of times leaves the
            // object as it was.
            get {
                return this.iN_KASAIDField;
            }
            // Each setter overwrites its field with no validation, event or change tracking.
            // Negatives, zero and repeated values are all stored as given and the last write wins,
            // so keeping values meaningful is up to the code that fills the object.
            set {
                this.iN_KASAIDField = value;
            }
        }
        
        /// <remarks/>
        public int IN_SUBID {
            get {
                return this.iN_SUBIDField;
            }
            set {
                this.iN_SUBIDField = value;
            }
        }
        
        /// <remarks/>
        public int IN_KASAIDNUMB {
            get {
                return this.iN_KASAIDNUMBField;
            }
            set {
                this.iN_KASAIDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public int IN_DOCTYPE {
            get {
                return this.iN_DOCTYPEField;
            }
            set {
                this.iN_DOCTYPEField = value;
            }
        }
        
        /// <remarks/>
        public int IN_STKIDNUMB_SELBUY {
            get {
                return this.iN_STKIDNUMB_SELBUYField;
            }
            set {
                this.iN_STKIDNUMB_SELBUYField = value;
            }
        }
        
        /// <remarks/>
        public int IN_USER_IDNUMB {
            get {
                return this.iN_USER_IDNUMBField;
            }
            set {
                this.iN_USER_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public double IN_CASHSUM {
            // IN_CASHSUM to IN_CASHSUM4, IN_CASHDDS to IN_CASHDDS4 and IN_PAYSUM to IN_PAYSUM4 are
            // twelve independent doubles. Nothing here sums them or checks one group against
            // another, so setting one never changes the others.
            get {
                return this.iN_CASHSUMField;
            }
            set {
                this.iN_CASHSUMField = value;
            }
        }
        
        /// <remarks/>
        public double IN_CASHSUM2 {
            get {
                return this.iN_CASHSUM2Field;
            }
            set {
                this.iN_CASHSUM2Field = value;
            }
        }
        
        /// <remarks/>
        public double IN_CASHSUM3 {
            get {
                return this.iN_CASHSUM3Field;
            }
            set {
                this.iN_CASHSUM3Field = value;
            }
        }
        
        /// <remarks/>
        public double IN_CASHSUM4 {
            get {
                return this.iN_CASHSUM4Field;
            }
            set {
                this.iN_CASHSUM4Field = value;
            }
        }
        
        /// <remarks/>
        public double IN_CASHDDS {
            get {
                return this.iN_CASHDDSField;
            }
            set {
                this.iN_CASHDDSField = value;
            }
        }
        
        /// <remarks/>
        public double IN_CASHDDS2 {
            get {
                return this.iN_CASHDDS2Field;
            }
            set {
                this.iN_CASHDDS2Field = value;
            }
        }
        
        /// <remarks/>
        public double IN_CASHDDS3 {
            get {
                return this.iN_CASHDDS3Field;
            }
            set {
                this.iN_CASHDDS3Field = value;
            }
        }
        
        /// <remarks/>
        public double IN_CASHDDS4 {
            get {
                return this.iN_CASHDDS4Field;
            }
            set {
                this.iN_CASHDDS4Field = value;
            }
        }
        
        /// <remarks/>
        public double IN_PAYSUM {
            get {
                return this.iN_PAYSUMField;
            }
            set {
                this.iN_PAYSUMField = value;
            }
        }
        
        /// <remarks/>
        public double IN_PAYSUM2 {
            get {
                return this.iN_PAYSUM2Field;
            }
            set {
                this.iN_PAYSUM2Field = value;
            }
        }
        
        /// <remarks/>
        public double IN_PAYSUM3 {
            get {
                return this.iN_PAYSUM3Field;
            }
            set {
                this.iN_PAYSUM3Field = value;
            }
        }
        
        /// <remarks/>
        public double IN_PAYSUM4 {
            get {
                return this.iN_PAYSUM4Field;
            }
            set {
                this.iN_PAYSUM4Field = value;
            }
        }
        
        /// <remarks/>
        public short IN_S_TO_K {
            // IN_S_TO_K and the other short properties map to the XML short type. If incoming XML
            // holds a number outside -32768 to 32767 in one of these elements, deserialization
            // fails with an exception rather than wrapping the value.
            get {
                return this.iN_S_TO_KField;
            }
            set {
                this.iN_S_TO_KField = value;
            }
        }
        
        /// <remarks/>
        public int IN_PAYTYPE {
            // IN_PAYTYPE is an int while IN_PAYMENTTYPE is a short. They are independent, and each
            // one's type decides which XML value range is accepted for it.
            get {
                return this.iN_PAYTYPEField;
            }
            set {
                this.iN_PAYTYPEField = value;
            }
        }
        
        /// <remarks/>
        public short IN_PAYMENTTYPE {
            get {
                return this.iN_PAYMENTTYPEField;
            }
            set {
                this.iN_PAYMENTTYPEField = value;
            }
        }
        
        /// <remarks/>
        public string IN_SB_SUBMOLNAME {
            // When the IN_SB_SUBMOLNAME element is absent from incoming XML, the deserialized
            // property stays null. Callers reading it must handle null as well as text.
            get {
                return this.iN_SB_SUBMOLNAMEField;
            }
            set {
                this.iN_SB_SUBMOLNAMEField = value;
            }
        }
        
        /// <remarks/>
        public char IN_WARPRINT {
            // IN_WARPRINT is the only char property across these three classes. An unset value is
            // '\0', which the serializer writes as 0.
            get {
                return this.iN_WARPRINTField;
            }
            set {
                this.iN_WARPRINTField = value;
            }
        }
        
        /// <remarks/>
        public int IN_DOCSUBTYPE {
            get {
                return this.iN_DOCSUBTYPEField;
            }
            set {
                this.iN_DOCSUBTYPEField = value;
            }
        }
        
        /// <remarks/>
        public short IN_ALLOWNEGATIVEQ {
            // IN_ALLOWNEGATIVEQ and IN_ALLOWNEGATIVEFQ are shorts, not bools, so any value in the
            // short range can be stored. Nothing restricts them to 0 and 1.
            get {
                return this.iN_ALLOWNEGATIVEQField;
            }
            set {
                this.iN_ALLOWNEGATIVEQField = value;
            }
        }
        
        /// <remarks/>
        public short IN_ALLOWNEGATIVEFQ {
            get {
                return this.iN_ALLOWNEGATIVEFQField;
            }
            set {
                this.iN_ALLOWNEGATIVEFQField = value;
            }
        }
        
        /// <remarks/>
        public int ACT_PCNAME {
            get {
                return this.aCT_PCNAMEField;
            }
            set {
                this.aCT_PCNAMEField = value;
            }
        }
        
        /// <remarks/>
        public string PCNAME {
            // PCNAME appears as a string in both EndKasaPrice and PriceBuff. Each instance keeps
            // its own copy, and nothing here copies one to the other.
            get {
                return this.pCNAMEField;
            }
            set {
                this.pCNAMEField = value;
            }
        }
        
        /// <remarks/>
        public string IN_PRICENOTE {
            get {
                return this.iN_PRICENOTEField;
            }
            set {
                this.iN_PRICENOTEField = value;
            }
        }
        
        /// <remarks/>
        public string IN_CHKPRICEAFTERNOW {
            get {
                return this.iN_CHKPRICEAFTERNOWField;
            }
            set {
                this.iN_CHKPRICEAFTERNOWField = value;
            }
        }
        
        /// <remarks/>
        public int DISTRIB_ID {
            get {
                return this.dISTRIB_IDField;
            }
            set {
                this.dISTRIB_IDField = value;
            }
        }
        
        /// <remarks/>
        public int OBJECT_ID {
            get {
                return this.oBJECT_IDField;
            }
            set {
                this.oBJECT_IDField = value;
            }
        }
        
        /// <remarks/>
        public int IN_DOCUMENT_Q {
            // IN_DOCUMENT_Q is an int, so a value coming from a double must be converted first. An
            // explicit cast truncates toward zero: (int)2.9 gives 2 and (int)-2.9 gives -2.
            get {
                return this.iN_DOCUMENT_QField;
            }
            set {
                this.iN_DOCUMENT_QField = value;
            }
        }
        
        /// <remarks/>
        public double IN_PAYEDINBONUSPOINTS {
            get {
                return this.iN_PAYEDINBONUSPOINTSField;
            }
            set {
                this.iN_PAYEDINBONUSPOINTSField = value;
            }
        }
        
        /// <remarks/>
        public int IN_SELECTEDSHIFT {
            get {
                return this.iN_SELECTEDSHIFTField;
            }
            set {
                this.iN_SELECTEDSHIFTField = value;
            }
        }
        
        /// <remarks/>
        public int SENDTOUSER_ID {
            get {
                return this.sENDTOUSER_IDField;
            }
            set {
                this.sENDTOUSER_IDField = value;
            }
        }
        
        /// <remarks/>
        public int PLASIOR_ID {
            get {
                return this.pLASIOR_IDField;
            }
            set {
                this.pLASIOR_IDField = value;
            }
        }
        
        /// <remarks/>
        public double IN_LIZINGDOCNUMB {
            // IN_LIZINGDOCNUMB is a double, so whole numbers such as 1234567 round-trip unchanged.
            // A double holds integers exactly only up to 2^53, so larger values lose their last
            // digits.
            get {
                return this.iN_LIZINGDOCNUMBField;
            }
            set {
                this.iN_LIZINGDOCNUMBField = value;
            }
        }
        
        /// <remarks/>
        public double IN_LIZING_PERCENTOSKYPIAVANE {
            get {
                return this.iN_LIZING_PERCENTOSKYPIAVANEField;
            }
            set {
                this.iN_LIZING_PERCENTOSKYPIAVANEField = value;
            }
        }
        
        /// <remarks/>
        public int IN_LIZINGSESSIONID {
            get {
                return this.iN_LIZINGSESSIONIDField;
            }
            set {
                this.iN_LIZINGSESSIONIDField = value;
            }
        }
        
        /// <remarks/>
        public string IN_ADDPAYTYPENUMBER {
            // The four IN_ADDPAYTYPE string properties are stored independently and each may be
            // null. IN_ADDPAYTYPEEXPDATE is plain text rather than a DateTime, so no date format
            // is checked or converted here.
            get {
                return this.iN_ADDPAYTYPENUMBERField;
            }
            set {
                this.iN_ADDPAYTYPENUMBERField = value;
            }
        }
        
        /// <remarks/>
        public string IN_ADDPAYTYPECLIENTNAME {
            get {
                return this.iN_ADDPAYTYPECLIENTNAMEField;
            }
            set {
                this.iN_ADDPAYTYPECLIENTNAMEField = value;
            }
        }
        
        /// <remarks/>
        public string IN_ADDPAYTYPEBANKNAME {
            get {
                return this.iN_ADDPAYTYPEBANKNAMEField;
            }
            set {
                this.iN_ADDPAYTYPEBANKNAMEField = value;
            }
        }
        
        /// <remarks/>
        public string IN_ADDPAYTYPEEXPDATE {
            get {
                return this.iN_ADDPAYTYPEEXPDATEField;
            }
            set {
                this.iN_ADDPAYTYPEEXPDATEField = value;
            }
        }
        
        /// <remarks/>
        public double IN_LIZINGOVERPAYSUM {
            get {
                return this.iN_LIZINGOVERPAYSUMField;
            }
            set {
                this.iN_LIZINGOVERPAYSUMField = value;
            }
        }
        
        /// <remarks/>
        public double IN_LIZINGOVERPAYPERCENT {
            get {
                return this.iN_LIZINGOVERPAYPERCENTField;
            }
            set {
                this.iN_LIZINGOVERPAYPERCENTField = value;
            }
        }
        
        /// <remarks/>
        public short IN_ALLOWOUTDATE {
            get {
                return this.iN_ALLOWOUTDATEField;
            }
            set {
                this.iN_ALLOWOUTDATEField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime IN_OUTDOCDATE {
            // DateTime is a struct, so the getter hands back a copy. Changing the returned value
            // never changes the stored one; a new date only takes effect through the setter.
            get {
                return this.iN_OUTDOCDATEField;
            }
            set {
                this.iN_OUTDOCDATEField = value;
            }
        }
        
        /// <remarks/>
        public short IN_CALCAVGBUY {
            get {
                return this.iN_CALCAVGBUYField;
            }
            set {
                this.iN_CALCAVGBUYField = value;
            }
        }
        
        /// <remarks/>
        public short IN_ADDPAYTYPE {
            get {
                return this.iN_ADDPAYTYPEField;
            }
            set {
                this.iN_ADDPAYTYPEField = value;
            }
        }
        
        /// <remarks/>
        public double IN_ADDPAYSUM {
            get {
                return this.iN_ADDPAYSUMField;
            }
            set {
                this.iN_ADDPAYSUMField = value;
            }
        }
        
        /// <remarks/>
        public short IN_SENDTOPLASIOR {
            get {
                return this.iN_SENDTOPLASIORField;
            }
            set {
                this.iN_SENDTOPLASIORField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime IN_LASTPAYDAY {
            get {
                return this.iN_LASTPAYDAYField;
            }
            set {
                this.iN_LASTPAYDAYField = value;
            }
        }
        
        /// <remarks/>
        public short IN_SEPARATESTORNOINVOICE {
            get {
                return this.iN_SEPARATESTORNOINVOICEField;
            }
            set {
                this.iN_SEPARATESTORNOINVOICEField = value;
            }
        }
        
        /// <remarks/>
        public string IN_METRO_IN_STOCKNUMBER {
            // Each IN_METRO property is a string and is never parsed here. Values such as 00123
            // keep their leading zeros, and text that is not a number is accepted too.
            get {
                return this.iN_METRO_IN_STOCKNUMBERField;
            }
            set {
                this.iN_METRO_IN_STOCKNUMBERField = value;
            }
        }
        
        /// <remarks/>
        public string IN_METRO_NUMB_ORDER {
            get {
                return this.iN_METRO_NUMB_ORDERField;
            }
            set {
                this.iN_METRO_NUMB_ORDERField = value;
            }
        }
        
        /// <remarks/>
        public string IN_METRO_NUMB_POST {
            get {
                return this.iN_METRO_NUMB_POSTField;
            }
            set {
                this.iN_METRO_NUMB_POSTField = value;
            }
        }
        
        /// <remarks/>
        public string IN_METRO_PYLN_NOM {
            get {
                return this.iN_METRO_PYLN_NOMField;
            }
            set {
                this.iN_METRO_PYLN_NOMField = value;
            }
        }
        
        /// <remarks/>
        public string IN_STOCK_OPERATION_IN_CHARGE {
            get {
                return this.iN_STOCK_OPERATION_IN_CHARGEField;
            }
            set {
                this.iN_STOCK_OPERATION_IN_CHARGEField = value;
            }
        }
        
        /// <remarks/>
        public short IN_CLIENT_INVOICE_TYPE {
            get {
                return this.iN_CLIENT_INVOICE_TYPEField;
            }
            set {
                this.iN_CLIENT_INVOICE_TYPEField = value;
            }
        }
        
        /// <remarks/>
        public int IN_STK_IDNUMB_EDIT_DOCUMENT {
            get {
                return this.iN_STK_IDNUMB_EDIT_DOCUMENTField;
            }
            set {
                this.iN_STK_IDNUMB_EDIT_DOCUMENTField = value;
            }
        }
        
        /// <remarks/>
        public int IN_ACTIVE_KAS_ACCOUNT {
            get {
                return this.iN_ACTIVE_KAS_ACCOUNTField;
            }
            set {
                this.iN_ACTIVE_KAS_ACCOUNTField = value;
            }
        }
        
        /// <remarks/>
        public int IN_PAYTYPE_INFO {
            get {
                return this.iN_PAYTYPE_INFOField;
            }
            set {
                this.iN_PAYTYPE_INFOField = value;
            }
        }
        
        /// <remarks/>
        public int IN_CHECK_DOKUMENT {
            get {
                return this.iN_CHECK_DOKUMENTField;
            }
            set {
                this.iN_CHECK_DOKUMENTField = value;
            }
        }
        
        /// <remarks/>
        public int in_ReserveStock_subid {
            get {
                return this.in_ReserveStock_subidField;
            }
            set {
                this.in_ReserveStock_subidField = value;
            }
        }
        
        /// <remarks/>
        public int in_id_hotelroom {
            // in_id_hotelroom starts at 0 like the other ints and is written even when unset. A
            // receiver sees 0 for an object that never had it assigned.
            get {
                return this.in_id_hotelroomField;
            }
            set {
                this.in_id_hotelroomField = value;
            }
        }
        
        /// <remarks/>
        public short in_hotel_finish
        {
            // in_hotel_finish is declared last, so it is normally written last. The XmlSerializer
            // in practice orders elements by property declaration, and a receiver whose schema
            // uses a sequence expects that order, so moving or inserting properties can change
            // what it accepts.
            get
            {
                return this.in_hotel_finishField;
            }
            // The setter stores any short, including negatives, with no range check beyond the
            // type itself.
            set
            {
                this.in_hotel_finishField = value;
            }
        }
    }
    
    /// <remarks/>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PriceBuff {        
        /// <summary>
        /// PriceBuff follows the same one-field-per-property pattern as EndKasaPrice. Neither class
        /// overrides Equals or GetHashCode, so two instances with identical values still compare
        /// unequal and collections match them by reference.
        /// </summary>
        private int sTK_IDNUMBField;
        private int kASA_IDNUMBField;
        /// <summary>
        /// INSERT_DATE behaves like the DateTime properties above: unset means DateTime.MinValue,
        /// and it is always written.
        /// </summary>
        private System.DateTime iNSERT_DATEField;
        private int sTK_IDNUMB_STOCKSField;
        /// <summary>
        /// STK_SELLQ is a double, so fractional quantities are kept. Nothing here checks it against
        /// STK_INTEGERQFLAG.
        /// </summary>
        private double sTK_SELLQField;
        /// <summary>
        /// STK_INTEGERQFLAG is a string rather than a bool, so any text or null can be held and no
        /// particular values are enforced.
        /// </summary>
        private string sTK_INTEGERQFLAGField;
        private double sTK_DDSField;
        /// <summary>
        /// STK_PRICE_NODDS, STK_PRICE_ONLYDDS and STK_SUM are stored separately. Nothing recomputes
        /// STK_SUM from quantity and prices, so changing one leaves the others as they were until
        /// the caller updates them.
        /// </summary>
        private double sTK_PRICE_NODDSField;
        private double sTK_PRICE_ONLYDDSField;
        private double sTK_SUMField;
        private int bASICSELLACTIVEField;
        private double bASICSELLPRICE_NODDSField;
        private double bASICSELLPRICEField;
        private int pRICESTATUSField;
        private int pRICECODEField;
        private string pARTIDAField;
        private int sUB_IDField;
        private int kASA_IDField;
        private double sTK_LASTBUYPRICEField;
        private int sTOCK_SERVICEField;
        private string sTK_NAMEField;
        private string sTK_FACTURNAMEField;
        /// <summary>
        /// PRICE_WITHDDS is a string, unlike the double price fields around it. No parsing happens
        /// here, so whatever number format it holds stays as text.
        /// </summary>
        private string pRICE_WITHDDSField;
        private int sTK_DDSGROUPField;
        private short pRICINGField;
        private double pRICEFACTORField;
        private string vSIGNField;
        /// <summary>
        /// VCURS is a double and VSIGN a string, set and read independently of each other and of
        /// VALUTI_IDNUMB.
        /// </summary>
        private double vCURSField;
        private int sTKWARRANTYField;
        private int vALUTI_IDNUMBField;
        private double pRINTQField;
        private int oRDERNUMBField;
        private int cONSIGNEX_IDNUMBField;
        private int uSERIDField;
        private string pCNAMEField;
        private int pP_IDNUMBField;
        private int kASBUF_IDNUMBField;
        private double sTK_ACTIONField;
        private double bONUSPOINTField;
        private double bONUS_PRICEField;
        /// <summary>
        /// BARCODE here is a single string, while StocksClass keeps barcode as a string array. The
        /// two are not linked in any way.
        /// </summary>
        private string bARCODEField;
        private double sTK_QINPACKField;
        /// <summary>
        /// SELL1 to SELL3 and QNT2 and QNT3 are five independent doubles; there is no QNT1. Nothing
        /// orders or compares them.
        /// </summary>
        private double sELL1Field;
        private double sELL2Field;
        private double sELL3Field;
        private double qNT2Field;
        private double qNT3Field;
        private int mEASURE_IDNUMBField;
        private string mEASURE_NAMEField;
        private double pDISCOUNTField;
        private int sTOREPOSField;
        private string sERTIFNOField;
        private string gODNOSTField;
        private short rECORD_TYPEField;
        private double sTK_SUMBASICSELLField;
        private int hOTELRESERVATION_IDField;
        private short fREEPRICEACTIVATEDField;
        private short cOUNTERACTIVATEDField;
        private string iN_MPField;
        private int aCTIVE_KAS_ACCOUNTField;
        private string aRTICLE_COLORField;
        private string aRTICLE_SIZE_STRField;
        private string kAT_NUMBERField;
        /// <summary>
        /// subQuantityField starts lower case like the other fields, but its property SubQuantity
        /// is Pascal-cased. Its XML element is therefore SubQuantity, unlike the upper-case
        /// elements of the other PriceBuff members.
        /// </summary>
        private double subQuantityField;

        /// <remarks/>
        public int STK_IDNUMB {
            // STK_IDNUMB and STK_IDNUMB_STOCKS are separate ints, so setting one says nothing
            // about the other.
            get {
                return this.sTK_IDNUMBField;
            }
            set {
                this.sTK_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public int KASA_IDNUMB {
            get {
                return this.kASA_IDNUMBField;
            }
            set {
                this.kASA_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime INSERT_DATE {
            get {
                return this.iNSERT_DATEField;
            }
            set {
                this.iNSERT_DATEField = value;
            }
        }
        
        /// <remarks/>
        public int STK_IDNUMB_STOCKS {
            get {
                return this.sTK_IDNUMB_STOCKSField;
            }
            set {
                this.sTK_IDNUMB_STOCKSField = value;
            }
        }
        
        /// <remarks/>
        public double STK_SELLQ {
            get {
                return this.sTK_SELLQField;
            }
            set {
                this.sTK_SELLQField = value;
            }
        }
        
        /// <remarks/>
        public string STK_INTEGERQFLAG {
            // The getter can return null if STK_INTEGERQFLAG was never set or its element was
            // missing from incoming XML.
            get {
                return this.sTK_INTEGERQFLAGField;
            }
            set {
                this.sTK_INTEGERQFLAGField = value;
            }
        }
        
        /// <remarks/>
        public double STK_DDS {
            get {
                return this.sTK_DDSField;
            }
            set {
                this.sTK_DDSField = value;
            }
        }
        
        /// <remarks/>
        public double STK_PRICE_NODDS {
            get {
                return this.sTK_PRICE_NODDSField;
            }
            set {
                this.sTK_PRICE_NODDSField = value;
            }
        }
        
        /// <remarks/>
        public double STK_PRICE_ONLYDDS {
            get {
                return this.sTK_PRICE_ONLYDDSField;
            }
            set {
                this.sTK_PRICE_ONLYDDSField = value;
            }
        }
        
        /// <remarks/>
        public double STK_SUM {
            get {
                return this.sTK_SUMField;
            }
            set {
                this.sTK_SUMField = value;
            }
        }
        
        /// <remarks/>
        public int BASICSELLACTIVE {
            get {
                return this.bASICSELLACTIVEField;
            }
            set {
                this.bASICSELLACTIVEField = value;
            }
        }
        
        /// <remarks/>
        public double BASICSELLPRICE_NODDS {
            get {
                return this.bASICSELLPRICE_NODDSField;
            }
            set {
                this.bASICSELLPRICE_NODDSField = value;
            }
        }
        
        /// <remarks/>
        public double BASICSELLPRICE {
            get {
                return this.bASICSELLPRICEField;
            }
            set {
                this.bASICSELLPRICEField = value;
            }
        }
        
        /// <remarks/>
        public int PRICESTATUS {
            get {
                return this.pRICESTATUSField;
            }
            set {
                this.pRICESTATUSField = value;
            }
        }
        
        /// <remarks/>
        public int PRICECODE {
            get {
                return this.pRICECODEField;
            }
            set {
                this.pRICECODEField = value;
            }
        }
        
        /// <remarks/>
        public string PARTIDA {
            get {
                return this.pARTIDAField;
            }
            set {
                this.pARTIDAField = value;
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
        public int KASA_ID {
            get {
                return this.kASA_IDField;
            }
            set {
                this.kASA_IDField = value;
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
        public int STOCK_SERVICE {
            get {
                return this.sTOCK_SERVICEField;
            }
            set {
                this.sTOCK_SERVICEField = value;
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
        public string STK_FACTURNAME {
            get {
                return this.sTK_FACTURNAMEField;
            }
            set {
                this.sTK_FACTURNAMEField = value;
            }
        }
        
        /// <remarks/>
        public string PRICE_WITHDDS {
            get {
                return this.pRICE_WITHDDSField;
            }
            set {
                this.pRICE_WITHDDSField = value;
            }
        }
        
        /// <remarks/>
        public int STK_DDSGROUP {
            get {
                return this.sTK_DDSGROUPField;
            }
            set {
                this.sTK_DDSGROUPField = value;
            }
        }
        
        /// <remarks/>
        public short PRICING {
            get {
                return this.pRICINGField;
            }
            set {
                this.pRICINGField = value;
            }
        }
        
        /// <remarks/>
        public double PRICEFACTOR {
            get {
                return this.pRICEFACTORField;
            }
            set {
                this.pRICEFACTORField = value;
            }
        }
        
        /// <remarks/>
        public string VSIGN {
            get {
                return this.vSIGNField;
            }
            set {
                this.vSIGNField = value;
            }
        }
        
        /// <remarks/>
        public double VCURS {
            get {
                return this.vCURSField;
            }
            set {
                this.vCURSField = value;
            }
        }
        
        /// <remarks/>
        public int STKWARRANTY {
            get {
                return this.sTKWARRANTYField;
            }
            set {
                this.sTKWARRANTYField = value;
            }
        }
        
        /// <remarks/>
        public int VALUTI_IDNUMB {
            get {
                return this.vALUTI_IDNUMBField;
            }
            set {
                this.vALUTI_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public double PRINTQ {
            get {
                return this.pRINTQField;
            }
            set {
                this.pRINTQField = value;
            }
        }
        
        /// <remarks/>
        public int ORDERNUMB {
            get {
                return this.oRDERNUMBField;
            }
            set {
                this.oRDERNUMBField = value;
            }
        }
        
        /// <remarks/>
        public int CONSIGNEX_IDNUMB {
            get {
                return this.cONSIGNEX_IDNUMBField;
            }
            set {
                this.cONSIGNEX_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public int USERID {
            get {
                return this.uSERIDField;
            }
            set {
                this.uSERIDField = value;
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
        public int PP_IDNUMB {
            get {
                return this.pP_IDNUMBField;
            }
            set {
                this.pP_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public int KASBUF_IDNUMB {
            get {
                return this.kASBUF_IDNUMBField;
            }
            set {
                this.kASBUF_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public double STK_ACTION {
            get {
                return this.sTK_ACTIONField;
            }
            set {
                this.sTK_ACTIONField = value;
            }
        }
        
        /// <remarks/>
        public double BONUSPOINT {
            get {
                return this.bONUSPOINTField;
            }
            set {
                this.bONUSPOINTField = value;
            }
        }

        /// <remarks/>
        public double BONUS_PRICE {
            get {
                return this.bONUS_PRICEField;
            }
            set {
                this.bONUS_PRICEField = value;
            }
        }
        
        /// <remarks/>
        public string BARCODE {
            // The getter returns the stored string reference. Strings are immutable, so callers
            // cannot change the stored text through it; only the setter replaces it.
            get {
                return this.bARCODEField;
            }
            set {
                this.bARCODEField = value;
            }
        }
        
        /// <remarks/>
        public double STK_QINPACK {
            get {
                return this.sTK_QINPACKField;
            }
            set {
                this.sTK_QINPACKField = value;
            }
        }
        
        /// <remarks/>
        public double SELL1 {
            get {
                return this.sELL1Field;
            }
            set {
                this.sELL1Field = value;
            }
        }
        
        /// <remarks/>
        public double SELL2 {
            get {
                return this.sELL2Field;
            }
            set {
                this.sELL2Field = value;
            }
        }
        
        /// <remarks/>
        public double SELL3 {
            get {
                return this.sELL3Field;
            }
            set {
                this.sELL3Field = value;
            }
        }
        
        /// <remarks/>
        public double QNT2 {
            get {
                return this.qNT2Field;
            }
            set {
                this.qNT2Field = value;
            }
        }
        
        /// <remarks/>
        public double QNT3 {
            get {
                return this.qNT3Field;
            }
            set {
                this.qNT3Field = value;
            }
        }
        
        /// <remarks/>
        public int MEASURE_IDNUMB {
            get {
                return this.mEASURE_IDNUMBField;
            }
            set {
                this.mEASURE_IDNUMBField = value;
            }
        }
        
        /// <remarks/>
        public string MEASURE_NAME {
            get {
                return this.mEASURE_NAMEField;
            }
            set {
                this.mEASURE_NAMEField = value;
            }
        }
        
        /// <remarks/>
        public double PDISCOUNT {
            get {
                return this.pDISCOUNTField;
            }
            set {
                this.pDISCOUNTField = value;
            }
        }
        
        /// <remarks/>
        public int STOREPOS {
            get {
                return this.sTOREPOSField;
            }
            set {
                this.sTOREPOSField = value;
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
        public string GODNOST {
            get {
                return this.gODNOSTField;
            }
            set {
                this.gODNOSTField = value;
            }
        }
        
        /// <remarks/>
        public short RECORD_TYPE {
            get {
                return this.rECORD_TYPEField;
            }
            set {
                this.rECORD_TYPEField = value;
            }
        }
        
        /// <remarks/>
        public double STK_SUMBASICSELL {
            get {
                return this.sTK_SUMBASICSELLField;
            }
            set {
                this.sTK_SUMBASICSELLField = value;
            }
        }
        
        /// <remarks/>
        public int HOTELRESERVATION_ID {
            get {
                return this.hOTELRESERVATION_IDField;
            }
            set {
                this.hOTELRESERVATION_IDField = value;
            }
        }
        
        /// <remarks/>
        public short FREEPRICEACTIVATED {
            get {
                return this.fREEPRICEACTIVATEDField;
            }
            set {
                this.fREEPRICEACTIVATEDField = value;
            }
        }
        
        /// <remarks/>
        public short COUNTERACTIVATED {
            get {
                return this.cOUNTERACTIVATEDField;
            }
            set {
                this.cOUNTERACTIVATEDField = value;
            }
        }
        
        /// <remarks/>
        public string IN_MP {
            get {
                return this.iN_MPField;
            }
            set {
                this.iN_MPField = value;
            }
        }
        
        /// <remarks/>
        public int ACTIVE_KAS_ACCOUNT {
            get {
                return this.aCTIVE_KAS_ACCOUNTField;
            }
            set {
                this.aCTIVE_KAS_ACCOUNTField = value;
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
        public string ARTICLE_SIZE_STR {
            get {
                return this.aRTICLE_SIZE_STRField;
            }
            set {
                this.aRTICLE_SIZE_STRField = value;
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
        public double SubQuantity {
            // Returns 0 when SubQuantity was never set, the same as an explicit zero.
            get {
                return this.subQuantityField;
            }
            set {
                // Stores any double, including negative, NaN or infinity. The serializer writes
                // NaN and infinities as NaN, INF and -INF.
                this.subQuantityField = value;
            }
        }
    }
    
    /// <remarks/>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class StocksClass {
        
        /// <remarks/>
        private int stkIDField;
        
        /// <remarks/>
        private string nameField;
        
        /// <remarks/>
        private double currentQuantityField;
        
        /// <remarks/>
        private double currentFQuantityField;
        
        /// <remarks/>
        private double priceWDDS1Field;
        
        /// <remarks/>
        private double priceWDDS2Field;
        
        /// <remarks/>
        private double priceWDDS3Field;
        
        /// <remarks/>
        private string mainCodeField;
        
        /// <remarks/>
        private string[] barcodeField;
        
        /// <remarks/>
        private string[] katNumberField;
        
        /// <remarks/>
        private string dEFAULTPARTIDAField;
        
        /// <remarks/>
        private int sTK_PARTIDAField;
        
        /// <remarks/>
        private double quantityInBarcodeField;
        
        /// <remarks/>
        private bool isQuantityInBarcodeField;
        
        /// <remarks/>
        private string sizeField;
        
        /// <remarks/>
        private string colorField;
        
        /// <remarks/>
        public int stkID {
            // StocksClass mixes lower-case, upper-case and Pascal-cased property names, such as
            // stkID, DEFAULTPARTIDA and QuantityInBarcode. Each element name follows its
            // property's spelling exactly.
            get {
                return this.stkIDField;
            }
            set {
                this.stkIDField = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public double currentQuantity {
            // currentQuantity and currentFQuantity are independent doubles. Nothing here keeps one
            // in relation to the other.
            get {
                return this.currentQuantityField;
            }
            set {
                this.currentQuantityField = value;
            }
        }
        
        /// <remarks/>
        public double currentFQuantity {
            get {
                return this.currentFQuantityField;
            }
            set {
                this.currentFQuantityField = value;
            }
        }
        
        /// <remarks/>
        public double priceWDDS1 {
            // priceWDDS1, priceWDDS2 and priceWDDS3 are three separate doubles. Nothing here picks
            // between them or checks their order.
            get {
                return this.priceWDDS1Field;
            }
            set {
                this.priceWDDS1Field = value;
            }
        }
        
        /// <remarks/>
        public double priceWDDS2 {
            get {
                return this.priceWDDS2Field;
            }
            set {
                this.priceWDDS2Field = value;
            }
        }
        
        /// <remarks/>
        public double priceWDDS3 {
            get {
                return this.priceWDDS3Field;
            }
            set {
                this.priceWDDS3Field = value;
            }
        }
        
        /// <remarks/>
        public string mainCode {
            get {
                return this.mainCodeField;
            }
            set {
                this.mainCodeField = value;
            }
        }
        
        /// <remarks/>
        public string[] barcode {
            // The getter returns the stored array itself, not a copy. A caller that changes
            // barcode[0] changes this object's data, and a caller that keeps the array sees later
            // changes made through it.
            get {
                return this.barcodeField;
            }
            set {
                // The setter keeps the caller's array reference. The XmlSerializer writes a
                // string[] property as a wrapper element named after the property, with one child
                // per item; a null array produces no element, while a zero-length array produces
                // an empty wrapper.
                this.barcodeField = value;
            }
        }
        
        /// <remarks/>
        public string[] katNumber {
            // katNumber shares the behaviour of barcode: the getter exposes the stored array, and
            // the setter keeps the reference it is given.
            get {
                return this.katNumberField;
            }
            set {
                this.katNumberField = value;
            }
        }
        
        /// <remarks/>
        public string DEFAULTPARTIDA {
            // DEFAULTPARTIDA is a string and STK_PARTIDA an int. They are stored independently,
            // and nothing converts or compares them.
            get {
                return this.dEFAULTPARTIDAField;
            }
            set {
                this.dEFAULTPARTIDAField = value;
            }
        }
        
        /// <remarks/>
        public int STK_PARTIDA {
            get {
                return this.sTK_PARTIDAField;
            }
            set {
                this.sTK_PARTIDAField = value;
            }
        }
        
        /// <remarks/>
        public double QuantityInBarcode {
            // QuantityInBarcode is a double and isQuantityInBarcode a bool, and nothing here ties
            // them together. Setting QuantityInBarcode leaves isQuantityInBarcode false unless
            // that is set too.
            get {
                return this.quantityInBarcodeField;
            }
            set {
                this.quantityInBarcodeField = value;
            }
        }
        
        /// <remarks/>
        public bool isQuantityInBarcode {
            // The bool starts as false and is always written, as true or false, so a missing value
            // and false look the same to a receiver.
            get {
                return this.isQuantityInBarcodeField;
            }
            set {
                this.isQuantityInBarcodeField = value;
            }
        }
        
        /// <remarks/>
        public string size {
            // size is plain text that may be null.
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        /// <remarks/>
        public string color {
            // color is plain text that may be null.
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
    }
}

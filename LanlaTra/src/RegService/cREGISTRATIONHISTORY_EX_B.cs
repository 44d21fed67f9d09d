/*
 * Carries one registration-history record between the application and an XML web service. Each
 * public property wraps a private backing field with no checks, and XmlSerializer reads and writes
 * these properties by name. The two byte-array properties travel as base64 text. The rest are
 * ints, doubles, two strings, a DateTime and a bool, all serialized with the serializer's default
 * rules.
 */
namespace LanlaTra.RegService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services;
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these one-line accessors. XmlType places
    /// the serialized element in the given XML namespace, which has to match what the service sends
    /// and expects.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class cREGISTRATIONHISTORY_EX_B {
        /// <summary>
        /// Every backing field starts at its type default (0, null, false, DateTime.MinValue) until
        /// it is set. That default is what gets serialized for any property the caller leaves
        /// alone.
        /// </summary>
        private int oPERATION_TYPEField;
        private byte[] pC_NAMEField;
        private byte[] pC_HARDUERNUMBERField;
        private double tAKSAField;
        private double mESECHEN_ABONAMENTField;
        private string nR_PC_IDField;
        private string nR_INFORMATIONField;
        private System.DateTime nR_LASTVISITField;
        private int nR_DAYWARNINGREGField;
        private int nR_DAYWARNINGMESSAGEField;
        private int nR_OUTREGFLAGField;
        private int nR_ALLOW_TRSERVERField;
        private int nR_ALLOW_HOTELField;
        private int nR_ALLOW_ETIKETField;
        private int nR_ALLOW_ACCOUNTANTField;
        private bool buyStationField;
        public int OPERATION_TYPE {
            get {
                return this.oPERATION_TYPEField;
            }
            set {
                this.oPERATION_TYPEField = value;
            }
        }
        /// <summary>
        /// DataType base64Binary makes XmlSerializer write the whole array as one base64 string. A
        /// null array is left out of the output.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PC_NAME {
            get {
                return this.pC_NAMEField;
            }
            set {
                this.pC_NAMEField = value;
            }
        }
        /// <summary>
        /// Uses the same base64 encoding as PC_NAME. The property holds raw bytes, so any text
        /// placed here has to be turned into bytes by the caller before it is assigned.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] PC_HARDUERNUMBER {
            get {
                return this.pC_HARDUERNUMBERField;
            }
            set {
                this.pC_HARDUERNUMBERField = value;
            }
        }
        /// <summary>
        /// Doubles are written through XmlConvert in invariant culture, so a comma decimal
        /// separator in the user's locale does not change the XML. The same holds for
        /// MESECHEN_ABONAMENT.
        /// </summary>
        public double TAKSA {
            get {
                return this.tAKSAField;
            }
            set {
                this.tAKSAField = value;
            }
        }
        public double MESECHEN_ABONAMENT {
            get {
                return this.mESECHEN_ABONAMENTField;
            }
            set {
                this.mESECHEN_ABONAMENTField = value;
            }
        }
        public string NR_PC_ID {
            get {
                return this.nR_PC_IDField;
            }
            set {
                this.nR_PC_IDField = value;
            }
        }
        public string NR_INFORMATION {
            get {
                return this.nR_INFORMATIONField;
            }
            set {
                this.nR_INFORMATIONField = value;
            }
        }
        /// <summary>
        /// DateTime is a value type, so a record whose date is never set still serializes an
        /// element holding DateTime.MinValue.
        /// </summary>
        public System.DateTime NR_LASTVISIT {
            get {
                return this.nR_LASTVISITField;
            }
            set {
                this.nR_LASTVISITField = value;
            }
        }
        public int NR_DAYWARNINGREG {
            get {
                return this.nR_DAYWARNINGREGField;
            }
            set {
                this.nR_DAYWARNINGREGField = value;
            }
        }
        public int NR_DAYWARNINGMESSAGE {
            get {
                return this.nR_DAYWARNINGMESSAGEField;
            }
            set {
                this.nR_DAYWARNINGMESSAGEField = value;
            }
        }
        public int NR_OUTREGFLAG {
            get {
                return this.nR_OUTREGFLAGField;
            }
            set {
                this.nR_OUTREGFLAGField = value;
            }
        }
        public int NR_ALLOW_TRSERVER {
            get {
                return this.nR_ALLOW_TRSERVERField;
            }
            set {
                this.nR_ALLOW_TRSERVERField = value;
            }
        }
        public int NR_ALLOW_HOTEL {
            get {
                return this.nR_ALLOW_HOTELField;
            }
            set {
                this.nR_ALLOW_HOTELField = value;
            }
        }
        public int NR_ALLOW_ETIKET {
            get {
                return this.nR_ALLOW_ETIKETField;
            }
            set {
                this.nR_ALLOW_ETIKETField = value;
            }
        }
        public int NR_ALLOW_ACCOUNTANT {
            get {
                return this.nR_ALLOW_ACCOUNTANTField;
            }
            set {
                this.nR_ALLOW_ACCOUNTANTField = value;
            }
        }
        /// <summary>
        /// This is the only property with a lower-case first letter. XmlSerializer uses the
        /// property name verbatim as the element name, so renaming it changes the wire format.
        /// </summary>
        public bool buyStation {
            get {
                return this.buyStationField;
            }
            set {
                this.buyStationField = value;
            }
        }
    }
}

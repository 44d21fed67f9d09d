/*
 * Defines two plain data classes that XmlSerializer writes to and reads from XML for the web
 * service proxy, under the namespace set in each XmlType attribute. Each public property is only a
 * get/set over a private backing field, with no checks or conversions. Property names become the
 * XML element names, so renaming one changes what is sent and expected on the wire.
 */
namespace LanlaTra.RegService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class AllowSelbuyPriceList {
        
        /// <summary>
        /// Backing field for first; as a bool it starts false, so a reply that omits the element
        /// leaves this flag false.
        /// </summary>
        private bool firstField;
        
        private bool secondField;
        
        private bool thirthField;
        
        /// <summary>
        /// XmlSerializer writes bool properties on every serialization, so all three flags are
        /// always present in outgoing XML, even when false.
        /// </summary>
        public bool first {
            get {
                return this.firstField;
            }
            set {
                this.firstField = value;
            }
        }
        
        public bool second {
            get {
                return this.secondField;
            }
            set {
                this.secondField = value;
            }
        }
        
        /// <summary>
        /// The spelling thirth is the element name itself; correcting it would stop this property
        /// matching the element the service uses.
        /// </summary>
        public bool thirth {
            get {
                return this.thirthField;
            }
            set {
                this.thirthField = value;
            }
        }
    }
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class selbuyData {
        
        /// <summary>
        /// All eight string fields start null and no property checks length or format, so any value
        /// set here goes out unchanged.
        /// </summary>
        private string firmNameField;
        
        private string idNumberField;
        
        private string vatNumberField;
        
        private string addressField;
        
        private string molField;
        
        private string telefoneField;
        
        private string emailField;
        
        private string parolaActiveRegField;
        
        /// <summary>
        /// A string property left null is omitted from the serialized XML rather than sent as an
        /// empty element.
        /// </summary>
        public string firmName {
            get {
                return this.firmNameField;
            }
            set {
                this.firmNameField = value;
            }
        }
        
        public string idNumber {
            get {
                return this.idNumberField;
            }
            set {
                this.idNumberField = value;
            }
        }
        
        public string vatNumber {
            get {
                return this.vatNumberField;
            }
            set {
                this.vatNumberField = value;
            }
        }
        
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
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
        
        public string telefone {
            get {
                return this.telefoneField;
            }
            set {
                this.telefoneField = value;
            }
        }
        
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <summary>
        /// Holds parolaActiveReg as plain text in memory, and it is serialized as plain text like
        /// the other fields.
        /// </summary>
        public string parolaActiveReg {
            get {
                return this.parolaActiveRegField;
            }
            set {
                this.parolaActiveRegField = value;
            }
        }
    }
}

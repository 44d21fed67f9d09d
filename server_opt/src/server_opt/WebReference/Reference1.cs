#if LANLATRA
namespace LanlaTra.WebReference {
#else
namespace server_opt.WebReference {
#endif
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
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
    
    /// <summary>
    /// BasicClientInfo is a customer list plus status flags. Nothing here keeps recordFound
    /// consistent with whether clientInfo has entries, so readers should check both.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class BasicClientInfo {

        private ClientInfo[] clientInfoField;

        private bool recordFoundField;

        private string errorMessageField;

        private bool deliveredField;

        /// <summary>
        /// Null entries are skipped on write because IsNullable=false. A null array reads back as
        /// null, and an empty one as a zero-length array.
        /// </summary>
        [XmlArrayItem(IsNullable=false)]
        public ClientInfo[] clientInfo {
            get {
                return this.clientInfoField;
            }
            set {
                this.clientInfoField = value;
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
        
        public bool delivered {
            get {
                return this.deliveredField;
            }
            set {
                this.deliveredField = value;
            }
        }
    }

    /// <summary>
    /// ClientSearchOptins describes a customer search. Value is always sent, as 0 when unset, even
    /// for modes that may not use it.
    /// </summary>
    [XmlType(Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [DebuggerStepThroughAttribute()]
    public class ClientSearchOptins {
        
        private SearchClientMode modeField;
        
        private SearchPattern patternField;
        
        private SearchClientType typeField;
        
        private int valueField;
        
        public SearchClientMode Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        public SearchPattern Pattern {
            get {
                return this.patternField;
            }
            set {
                this.patternField = value;
            }
        }
        
        public SearchClientType Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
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

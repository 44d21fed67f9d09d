namespace LanlaTra.RegService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class sell_media {
        
        /// <summary>
        /// sell_media carries two text values and three integers; no range checks are applied, so
        /// any int from the XML is accepted and an unset value is indistinguishable from 0.
        /// </summary>
        private int media_typeField;
        
        private string captionField;
        
        private string textField;
        
        private int tagField;
        
        private int autoplayField;
        
        /// <summary>
        /// The serialized element name is the property name exactly, so renaming a property changes
        /// the XML it reads and writes.
        /// </summary>
        public int media_type {
            get {
                return this.media_typeField;
            }
            set {
                this.media_typeField = value;
            }
        }
        
        public string caption {
            get {
                return this.captionField;
            }
            set {
                this.captionField = value;
            }
        }
        
        public string text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        public int tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        public int autoplay {
            get {
                return this.autoplayField;
            }
            set {
                this.autoplayField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Update_Sell_Price {
        
        /// <summary>
        /// Update_Sell_Price pairs an integer key and two strings with a double and a string;
        /// nothing here validates or rounds, so a price of 12.5 goes out as 12.5.
        /// </summary>
        private int stk_idnumbField;
        
        private string pC_NameField;
        
        private string name_serviceField;
        
        private double priceField;
        
        private string valutaField;
        
        public int stk_idnumb {
            get {
                return this.stk_idnumbField;
            }
            set {
                this.stk_idnumbField = value;
            }
        }
        
        /// <summary>
        /// Element names follow the properties, not the fields, so this one is PC_Name while
        /// listActiveStation_B uses pc_name; XML names are case-sensitive, so the two are distinct
        /// elements.
        /// </summary>
        public string PC_Name {
            get {
                return this.pC_NameField;
            }
            set {
                this.pC_NameField = value;
            }
        }
        
        public string Name_service {
            get {
                return this.name_serviceField;
            }
            set {
                this.name_serviceField = value;
            }
        }
        
        /// <summary>
        /// A double keeps binary floating-point precision, so a value such as 0.1 may not
        /// round-trip as an exact decimal.
        /// </summary>
        public double price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        public string valuta {
            get {
                return this.valutaField;
            }
            set {
                this.valutaField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class listActiveStation_B {
        
        /// <summary>
        /// listActiveStation_B holds four integer allow_ values, each with a matching activatedate_
        /// DateTime, plus a server date, two doubles, a bool and one more integer; nothing in this
        /// class links a value to its date.
        /// </summary>
        private int stk_idnumbField;
        
        private string pc_nameField;
        
        private int allow_transferServerField;
        
        private int allow_etiketField;
        
        private int allow_hotelField;
        
        private int allow_accauntantField;
        
        /// <summary>
        /// An unset DateTime stays DateTime.MinValue, so a missing date element cannot be told
        /// apart from that date.
        /// </summary>
        private System.DateTime activatedate_transferServerField;
        
        private System.DateTime activatedate_etiketField;
        
        private System.DateTime activatedate_hotelField;
        
        private System.DateTime activatedate_accauntantField;
        
        /// <summary>
        /// Carried as received; this class does no comparison with local time.
        /// </summary>
        private System.DateTime serverdateField;
        
        /// <summary>
        /// Stored as double, so fractional values survive; nothing constrains the sign.
        /// </summary>
        private double allowChangefirstdateField;
        
        private double notChangedayField;
        
        private bool sell_stationField;
        
        private int allow_update_yearField;
        
        public int stk_idnumb {
            get {
                return this.stk_idnumbField;
            }
            set {
                this.stk_idnumbField = value;
            }
        }
        
        public string pc_name {
            get {
                return this.pc_nameField;
            }
            set {
                this.pc_nameField = value;
            }
        }
        
        public int allow_transferServer {
            get {
                return this.allow_transferServerField;
            }
            set {
                this.allow_transferServerField = value;
            }
        }
        
        public int allow_etiket {
            get {
                return this.allow_etiketField;
            }
            set {
                this.allow_etiketField = value;
            }
        }
        
        public int allow_hotel {
            get {
                return this.allow_hotelField;
            }
            set {
                this.allow_hotelField = value;
            }
        }
        
        public int allow_accauntant {
            get {
                return this.allow_accauntantField;
            }
            set {
                this.allow_accauntantField = value;
            }
        }
        
        public System.DateTime activatedate_transferServer {
            get {
                return this.activatedate_transferServerField;
            }
            set {
                this.activatedate_transferServerField = value;
            }
        }
        
        public System.DateTime activatedate_etiket {
            get {
                return this.activatedate_etiketField;
            }
            set {
                this.activatedate_etiketField = value;
            }
        }
        
        public System.DateTime activatedate_hotel {
            get {
                return this.activatedate_hotelField;
            }
            set {
                this.activatedate_hotelField = value;
            }
        }
        
        public System.DateTime activatedate_accauntant {
            get {
                return this.activatedate_accauntantField;
            }
            set {
                this.activatedate_accauntantField = value;
            }
        }
        
        public System.DateTime serverdate {
            get {
                return this.serverdateField;
            }
            set {
                this.serverdateField = value;
            }
        }
        
        public double allowChangefirstdate {
            get {
                return this.allowChangefirstdateField;
            }
            set {
                this.allowChangefirstdateField = value;
            }
        }
        
        public double notChangeday {
            get {
                return this.notChangedayField;
            }
            set {
                this.notChangedayField = value;
            }
        }
        
        /// <summary>
        /// Serialized as xs:boolean, so the XML holds true or false.
        /// </summary>
        public bool sell_station {
            get {
                return this.sell_stationField;
            }
            set {
                this.sell_stationField = value;
            }
        }
        
        /// <summary>
        /// An integer like the allow_ values, but it has no matching date field.
        /// </summary>
        public int allow_update_year {
            get {
                return this.allow_update_yearField;
            }
            set {
                this.allow_update_yearField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class cInfoInvoice_B {
        
        /// <summary>
        /// cInfoInvoice_B carries Name as raw bytes rather than a string, plus two doubles and a
        /// bool.
        /// </summary>
        private byte[] nameField;
        
        private double taksaField;
        
        private double mesechenAbonamentField;
        
        private bool sellStationField;
        
        /// <summary>
        /// The base64Binary type makes XmlSerializer write the array as base64 text, so the three
        /// bytes 0x41 0x42 0x43 become QUJD; decoding the bytes into text is left to the caller.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public double taksa {
            get {
                return this.taksaField;
            }
            set {
                this.taksaField = value;
            }
        }
        
        /// <summary>
        /// Another plain double with no rounding or validation.
        /// </summary>
        public double mesechenAbonament {
            get {
                return this.mesechenAbonamentField;
            }
            set {
                this.mesechenAbonamentField = value;
            }
        }
        
        /// <summary>
        /// The element here is sellStation, which differs from sell_station in listActiveStation_B,
        /// so the two types do not share a name for this value.
        /// </summary>
        public bool sellStation {
            get {
                return this.sellStationField;
            }
            set {
                this.sellStationField = value;
            }
        }
    }
}

#pragma warning disable 1591

namespace LanlaTra.WebReference {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these trivial accessors.
    /// DesignerCategory("code") makes Visual Studio open the file in the code editor, not a
    /// designer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    public class ParamInfo {
        
        /// <summary>
        /// This FbDbType is the enum in LanlaTra.WebReference, not the Firebird provider's type.
        /// XmlSerializer writes enum values by name, so both sides must share the same member
        /// names.
        /// </summary>
        private LanlaTra.WebReference.FbDbType paramTypeField;
        
        private string paramNameField;
        
        /// <summary>
        /// Holds any object. XmlSerializer writes the runtime type as an xsi:type attribute, so the
        /// value must be of a type the serializer can handle, or serialization fails.
        /// </summary>
        private object paramValueField;
        
        public LanlaTra.WebReference.FbDbType paramType {
            get {
                return this.paramTypeField;
            }
            set {
                this.paramTypeField = value;
            }
        }
        
        public string paramName {
            get {
                return this.paramNameField;
            }
            set {
                this.paramNameField = value;
            }
        }
        
        /// <summary>
        /// A null value or a paramName left null is simply written with no content. Nothing in this
        /// class checks that the value matches paramType.
        /// </summary>
        public object paramValue {
            get {
                return this.paramValueField;
            }
            set {
                this.paramValueField = value;
            }
        }
    }

    /// <summary>
    /// The property names become the XML element names, and those names are case-sensitive.
    /// Renaming stk_idnumb or Price changes what goes over the wire, and the other side must change
    /// to match.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    public class TransferStocksPriceList {
        
        private int stk_idnumbField;
        
        private double priceField;
        
        public int stk_idnumb {
            get {
                return this.stk_idnumbField;
            }
            set {
                this.stk_idnumbField = value;
            }
        }
        
        /// <summary>
        /// If the element is missing on deserialization, the property keeps the double default of 0
        /// and raises no error.
        /// </summary>
        public double Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
    }

    /// <summary>
    /// By default XmlSerializer leaves out a string member that is null. It writes the int and
    /// DateTime members every time, even when they hold 0 or the default date.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    public class TInfoTransferStocksDoc {
        
        private int user_idnumbField;
        
        private string pcnameField;
        
        private int type_quantityField;
        
        private int sub_id_inField;
        
        private int sub_id_outField;
        
        private System.DateTime doc_dateField;
        
        private int price_out_indexField;
        
        public int user_idnumb {
            get {
                return this.user_idnumbField;
            }
            set {
                this.user_idnumbField = value;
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
        
        public int type_quantity {
            get {
                return this.type_quantityField;
            }
            set {
                this.type_quantityField = value;
            }
        }
        
        public int sub_id_in {
            get {
                return this.sub_id_inField;
            }
            set {
                this.sub_id_inField = value;
            }
        }
        
        public int sub_id_out {
            get {
                return this.sub_id_outField;
            }
            set {
                this.sub_id_outField = value;
            }
        }
        
        /// <summary>
        /// XmlSerializer writes this as an xs:dateTime value. The DateTime Kind decides whether an
        /// offset or a Z suffix is added, so local and UTC values look different on the other side.
        /// </summary>
        public System.DateTime doc_date {
            get {
                return this.doc_dateField;
            }
            set {
                this.doc_dateField = value;
            }
        }
        
        public int price_out_index {
            get {
                return this.price_out_indexField;
            }
            set {
                this.price_out_indexField = value;
            }
        }
    }

    /// <summary>
    /// Its sub_id_in, sub_id_out and pcname properties share names with TInfoTransferStocksDoc. The
    /// XML element names come from these property names, so the two classes produce matching
    /// element names for them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlType(Namespace="http://tempuri.org/")]
    public class TInfoTransferStocksBuff {
        
        private int stk_idnumb_stocksField;
        
        private int sub_id_inField;
        
        private int sub_id_outField;
        
        private double quantityField;
        
        private string pcnameField;
        
        public int stk_idnumb_stocks {
            get {
                return this.stk_idnumb_stocksField;
            }
            set {
                this.stk_idnumb_stocksField = value;
            }
        }
        
        public int sub_id_in {
            get {
                return this.sub_id_inField;
            }
            set {
                this.sub_id_inField = value;
            }
        }
        
        public int sub_id_out {
            get {
                return this.sub_id_outField;
            }
            set {
                this.sub_id_outField = value;
            }
        }
        
        /// <summary>
        /// The quantity is a double here, while TInfoTransferStocksDoc.type_quantity is an int.
        /// Changing either type changes how its XML value must be written and parsed.
        /// </summary>
        public double quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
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
    }
}

#pragma warning restore 1591

// Moved unchanged from Reference.3.cs (excluded): the end-of-sale result only LanlaTra's web reference has.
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
    public partial class TEndKasaResult {
        
        /// <summary>
        /// error is the only reference-typed member. When the reply has no error element it stays
        /// null, while every other member falls back to its type's default.
        /// </summary>
        private string errorField;
        
        /// <summary>
        /// A DateTime cannot be null, so a missing out_doc_date element leaves DateTime.MinValue
        /// here, and no null check can show that the value is absent.
        /// </summary>
        private System.DateTime out_doc_dateField;
        
        /// <summary>
        /// Of the numeric out_ members, out_kpidnumb, out_firstlizingdoc and out_stornodocidnumb
        /// are int and out_stornodoctype is short; the rest are double, so whole numbers read from
        /// them need a conversion.
        /// </summary>
        private int out_kpidnumbField;
        
        /// <summary>
        /// Typed double, so a number such as 1042 arrives as 1042.0; casting to int gives 1042.
        /// </summary>
        private double out_knumbField;
        
        private double out_pricenumbField;
        
        private double out_invoicenumbField;
        
        private double out_vouchernumbField;
        
        private double out_warnumberField;
        
        private double out_commercialsnumbField;
        
        private double out_repnumbField;
        
        private int out_firstlizingdocField;
        
        /// <summary>
        /// storno_cashsum, storno_cashsum2, storno_cashsum3 and storno_cashsum4 are four separate
        /// members, the first one without a suffix; code that handles all four must name each one.
        /// </summary>
        private double storno_cashsumField;
        
        private double storno_cashsum2Field;
        
        private double storno_cashsum3Field;
        
        private double storno_cashsum4Field;
        
        /// <summary>
        /// The storno_cash_dds members follow the same naming as the storno_cashsum ones: no
        /// suffix, then 2 to 4.
        /// </summary>
        private double storno_cash_ddsField;
        
        private double storno_cash_dds2Field;
        
        private double storno_cash_dds3Field;
        
        private double storno_cash_dds4Field;
        
        private int out_stornodocidnumbField;
        
        /// <summary>
        /// A short, unlike the int and double members around it; a reply value outside
        /// -32768..32767 makes deserialization fail.
        /// </summary>
        private short out_stornodoctypeField;
        
        /// <remarks/>
        public string error {
            // The XmlSerializer reads and writes the properties, not the fields: each public
            // get/set pair maps to an element of the same name in the type's namespace, so
            // renaming a property changes the element name it expects.
            get {
                return this.errorField;
            }
            // Setters store the value with no check, so any string, including null, is kept.
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime out_doc_date {
            get {
                return this.out_doc_dateField;
            }
            // A DateTime set here keeps its Kind, and the serializer writes it with or without a
            // time-zone offset to match.
            set {
                this.out_doc_dateField = value;
            }
        }
        
        /// <remarks/>
        public int out_kpidnumb {
            get {
                return this.out_kpidnumbField;
            }
            set {
                this.out_kpidnumbField = value;
            }
        }
        
        /// <remarks/>
        public double out_knumb {
            get {
                return this.out_knumbField;
            }
            set {
                this.out_knumbField = value;
            }
        }
        
        /// <remarks/>
        public double out_pricenumb {
            get {
                return this.out_pricenumbField;
            }
            set {
                this.out_pricenumbField = value;
            }
        }
        
        /// <remarks/>
        public double out_invoicenumb {
            get {
                return this.out_invoicenumbField;
            }
            set {
                this.out_invoicenumbField = value;
            }
        }
        
        /// <remarks/>
        public double out_vouchernumb {
            get {
                return this.out_vouchernumbField;
            }
            set {
                this.out_vouchernumbField = value;
            }
        }
        
        /// <remarks/>
        public double out_warnumber {
            get {
                return this.out_warnumberField;
            }
            set {
                this.out_warnumberField = value;
            }
        }
        
        /// <remarks/>
        public double out_commercialsnumb {
            get {
                return this.out_commercialsnumbField;
            }
            set {
                this.out_commercialsnumbField = value;
            }
        }
        
        /// <remarks/>
        public double out_repnumb {
            get {
                return this.out_repnumbField;
            }
            set {
                this.out_repnumbField = value;
            }
        }
        
        /// <remarks/>
        public int out_firstlizingdoc {
            get {
                return this.out_firstlizingdocField;
            }
            set {
                this.out_firstlizingdocField = value;
            }
        }
        
        /// <remarks/>
        public double storno_cashsum {
            // Reading returns the last value stored, whether the serializer or other code stored
            // it.
            get {
                return this.storno_cashsumField;
            }
            set {
                this.storno_cashsumField = value;
            }
        }
        
        /// <remarks/>
        public double storno_cashsum2 {
            get {
                return this.storno_cashsum2Field;
            }
            set {
                this.storno_cashsum2Field = value;
            }
        }
        
        /// <remarks/>
        public double storno_cashsum3 {
            get {
                return this.storno_cashsum3Field;
            }
            set {
                this.storno_cashsum3Field = value;
            }
        }
        
        /// <remarks/>
        public double storno_cashsum4 {
            get {
                return this.storno_cashsum4Field;
            }
            set {
                this.storno_cashsum4Field = value;
            }
        }
        
        /// <remarks/>
        public double storno_cash_dds {
            // Reads the unsuffixed storno_cash_dds member; the 2, 3 and 4 variants have their own
            // properties below.
            get {
                return this.storno_cash_ddsField;
            }
            set {
                this.storno_cash_ddsField = value;
            }
        }
        
        /// <remarks/>
        public double storno_cash_dds2 {
            get {
                return this.storno_cash_dds2Field;
            }
            set {
                this.storno_cash_dds2Field = value;
            }
        }
        
        /// <remarks/>
        public double storno_cash_dds3 {
            get {
                return this.storno_cash_dds3Field;
            }
            set {
                this.storno_cash_dds3Field = value;
            }
        }
        
        /// <remarks/>
        public double storno_cash_dds4 {
            get {
                return this.storno_cash_dds4Field;
            }
            set {
                this.storno_cash_dds4Field = value;
            }
        }
        
        /// <remarks/>
        public int out_stornodocidnumb {
            // An int, while out_stornodoctype beside it is a short.
            get {
                return this.out_stornodocidnumbField;
            }
            set {
                this.out_stornodocidnumbField = value;
            }
        }
        
        /// <remarks/>
        public short out_stornodoctype {
            get {
                return this.out_stornodoctypeField;
            }
            // The setter accepts any short value, negative ones included.
            set {
                this.out_stornodoctypeField = value;
            }
        }
    }
}

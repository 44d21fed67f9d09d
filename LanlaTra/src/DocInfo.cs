/*
 * Holds four independent values, an int Tip, a string DocName, a double Number and a DateTime
 * DocDate, each exposed through a get/set property with no validation. The parameterless
 * constructor gives every field a starting value.
 */
using System;
using System.Windows.Forms;


namespace LanlaTra
{
    public class DocInfo
    {
        private int tip;
        private string docName;
        private double number;
        private DateTime docDate;

        public int Tip
        {
            get
            {
                return tip;
            }
            set
            {
                tip = value;
            }
        }

        public string DocName
        {
            get
            {
                return docName;
            }
            set
            {
                docName = value;
            }
        }
        public double Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }

        public DateTime DocDate
        {
            get
            {
                return docDate;
            }
            set
            {
                docDate = value;
            }
        }

        public DocInfo()
        {
            this.tip = 0;
            this.docName = "";
            this.number = 0;
            // DocDate defaults to local clock time when the object is built, so it differs between
            // instances even if nothing else is set.
            this.docDate = DateTime.Now;
        }
    }
}

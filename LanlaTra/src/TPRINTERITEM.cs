/*
 * Holds a printer model number and a display name, and ToString returns Name for display.
 */
using System;
using System.Windows.Forms;


namespace LanlaTra
{
    public class TPrinterItem
    {
        private int fModel;
        public int Model
        {
            get { return fModel; }
            set { fModel = value; }
        }
        public String Name = "";
        /// <summary>
        /// Only the model is set here, and Name stays empty until assigned.
        /// </summary>
        public TPrinterItem(int PrinterModel)
        {
            Model = PrinterModel;
        }
        public override String ToString()
        {
            return Name;
        }
    }
}

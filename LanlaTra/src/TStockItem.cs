/*
 * Holds one stock line as plain public fields with no behaviour: identifiers, texts, serial
 * numbers, quantities, amounts, a discount and rate values, all read and written directly by
 * callers.
 */
namespace LanlaTra
{
    public class TStockItem
    {
        public int STK_IDNUMB;
        public string StkBarC;  
        public int PP_IDNUMB;                 // ПАРТИДНО ЗАПИСВАНЕ 04.10.2011 V1
        public int Warranty;
        public string ArticleNo;
        public string StkName;
        public string Measure;
        public string PackName;
        /// <summary>
        /// The constructor does not allocate this array, so it stays null until a caller assigns
        /// one.
        /// </summary>
        public string[] SerNumbs;
        public double Quantity;
        public double QuantInPack;
        public double NoDDS;
        public double OnlyDDS;
        public double WithDDS;
        public double Sum;
        public double PDiscount;
        public int VIDNumb;
        public int MainVIDNumb;
        public double VCurs;
        public string VSign;
        public char DDSGroupID;
        public double DDSPercent;
        public string KAT_NUMBER;

        /// <summary>
        /// Leaves every field at its default: strings and the array null, numbers zero, and
        /// DDSGroupID the '\0' character.
        /// </summary>
        public TStockItem()
        {

        }
    }
}

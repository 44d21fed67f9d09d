/*
 * Carries one stock line's identity, names, quantities and price amounts as public fields with no
 * logic. SerNumbs is an array that stays null until it is assigned, and DDSGroupID is a single
 * char.
 */
using LanlaTra.Static;

namespace meltavan
{
    public class TStockItem_Server
    {
        public int STK_IDNUMB;
        public string StkBarC;
        public int PP_IDNUMB;
        public int Warranty;
        public string ArticleNo;
        public string StkName;
        public string Measure;
        public string PackName;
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
    }
}

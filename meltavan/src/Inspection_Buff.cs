/*
 * Holds one stock's earlier and current quantities with a difference field that nothing here
 * computes.
 */
namespace meltavan
{
    public class Inspection_Buff
    {
        public int Stock_Idnumb;
        public string Barcode;
        public string Stock_Name;
        public double QBefore;
        public double QNow;
        public double QDifference;
    }
}

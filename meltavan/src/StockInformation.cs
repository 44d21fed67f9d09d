/*
 * Holds a single quantity for one stock, starting at zero.
 */
namespace meltavan
{
    public class StockInformation
    {
        public double quantity = 0;
    }
}

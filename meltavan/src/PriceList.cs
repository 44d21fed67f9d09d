/*
 * Carries a stock's price and discount with a flag that stays false until a lookup sets it.
 */
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;
namespace meltavan
{
    public class PriceList
    {
        public int id_Stock = 0;
        public double Price = 0;
        public double Discount = 0;
        public bool PriceListFound = false;
    }
}

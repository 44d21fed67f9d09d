/*
 * Pairs a stock array with an error text; the two-argument constructor stores both exactly as
 * given, null included.
 */
using System;
namespace meltavan
{
    public class GetStocksToBeUpdated_Return
    {

        public StockInfo[] Stocks = null;
        public string Error = String.Empty;

        public GetStocksToBeUpdated_Return()
        {
        }

        public GetStocksToBeUpdated_Return(StockInfo[] arr, string error)
        {
            Stocks = arr;
            Error = error;
        }
    }
}

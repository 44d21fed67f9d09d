/*
 * Returns an array of stock ids together with an error text.
 */
using System;

namespace meltavan
{
    public class StocksDataReturnInfo
    {
        public int[] Stocks = null;
        public string Error = String.Empty;

        public StocksDataReturnInfo()
        {
            Stocks = null;
            Error = String.Empty;
        }

        public StocksDataReturnInfo(int[] stocks, string error)
        {
            // Both branches end with Stocks equal to the argument, null included.
            if (stocks != null) Stocks = stocks; else Stocks = null;
            // A null error argument replaces the empty default.
            Error = error;
        }
    }
}

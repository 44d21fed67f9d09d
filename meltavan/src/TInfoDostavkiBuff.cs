/*
 * Holds one stock entry as a struct: id, quantity, price, a SrokGodnost date, partida and two sell
 * prices. Each property reads and writes its private field directly, with no checks or rounding.
 * Being a value type, it is copied on assignment and when passed by value, so changes made to a
 * copy do not reach the original. A default instance has 0 numbers, null Partida and
 * DateTime.MinValue for SrokGodnost.
 */
using System;
using System.Xml.Serialization;

namespace meltavan
{
    public struct TInfoDostavkiBuff
    {
        private int pStockIdnumb;
        private double pQuantity;
        private double pPrice;
        private DateTime pSrokGodnost;
        private string pPartida;
        private double pSellPrice;
        private double pSellPriceNoDDS;
        
        public int StockIdnumb
        {
            get { return pStockIdnumb; }
            set { pStockIdnumb = value; }
        }
        
        public double Quantity
        {
            get { return pQuantity; }
            set { pQuantity = value; }
        }
       
        public double Price
        {
            get { return pPrice; }
            set { pPrice = value; }
        }
        public DateTime SrokGodnost
        {
            get { return pSrokGodnost; }
            set { pSrokGodnost = value; }
        }

        public string Partida
        {
            get { return pPartida; }
            set { pPartida = value; }
        }
        
        public double SellPrice
        {
            get { return pSellPrice; }
            set { pSellPrice = value; }
        }
        
        public double SellPriceNoDDS
        {
            get { return pSellPriceNoDDS; }
            set { pSellPriceNoDDS = value; }
        }



    }
}

/*
 * Wraps one StockStruct with a flag that says whether the record is new or changed since it was
 * last handed on. The flag starts true, CheckForUpdate sets it from a field-by-field comparison
 * with another StockInfo, and Updated clears it. StocksData uses the flag to pick which records to
 * return.
 */
using LanlaTra;
using FirebirdSql.Data.FirebirdClient;
using System;

namespace meltavan
{
    [Serializable]
    public class StockInfo
    {
        /// <summary>
        /// StockData is a public field, not a property, so callers can assign StockData.ID and the
        /// other members directly on the embedded struct.
        /// </summary>
        public StockStruct StockData;

        /// <summary>
        /// The flag is not marked NonSerialized, so it survives serialization along with StockData.
        /// </summary>
        private bool FNeedUpdate = true;
        public bool NeedUpdate 
        { 
            get 
            { 
                return FNeedUpdate;
            } 
        }

        public StockInfo() { }

        //Проверка и връщане дали този запис е нов или е променен
        public bool CheckForUpdate(StockInfo data)
        {
            // Doubles and strings are compared exactly, so 1.10 against 1.1000001 counts as a
            // change. GR_ID is checked in a second step, but a difference there also sets the
            // flag. The result is stored on this instance, not on data, and returned.
            if (StockData.ID == data.StockData.ID &&
                StockData.BarCode == data.StockData.BarCode &&
                StockData.Name == data.StockData.Name &&
                StockData.Quantity == data.StockData.Quantity &&
                StockData.Delivery_Price == data.StockData.Delivery_Price &&
                StockData.Sell_Price_1 == data.StockData.Sell_Price_1 &&
                StockData.Sell_Price_2 == data.StockData.Sell_Price_2 &&
                StockData.Sell_Price_3 == data.StockData.Sell_Price_3 &&
                StockData.Sell_Price_4 == data.StockData.Sell_Price_4 &&
                StockData.Sell_Price_5 == data.StockData.Sell_Price_5 &&
                StockData.Sell_Price_6 == data.StockData.Sell_Price_6 &&
                StockData.Sell_Price_7 == data.StockData.Sell_Price_7 &&
                StockData.Sell_Price_8 == data.StockData.Sell_Price_8 &&
                StockData.Sell_Price_9 == data.StockData.Sell_Price_9 &&
                StockData.Sell_Price_10 == data.StockData.Sell_Price_10 &&
                StockData.DDS_Percent == data.StockData.DDS_Percent &&
                StockData.Color == data.StockData.Color &&
                StockData.Size == data.StockData.Size &&
                StockData.WorkPlace == data.StockData.WorkPlace && 
                StockData.StkAction == data.StockData.StkAction &&
                StockData.Partida == data.StockData.Partida &&
                StockData.BestBefore.ToString("dd.MM.yyyy") == data.StockData.BestBefore.ToString("dd.MM.yyyy") && 
                StockData.DelivererID == data.StockData.DelivererID
            )
            {
                if (StockData.GR_ID == data.StockData.GR_ID)
                    FNeedUpdate = false;
                else
                    FNeedUpdate = true;
            }
            else
            {
                FNeedUpdate = true;
            }

            return FNeedUpdate;
        }

        public void Updated()
        {
            FNeedUpdate = false;
        }
    }
}

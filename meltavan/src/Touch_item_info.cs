/*
 * Touch_item_info holds one item with ten sell price slots, color, size, partida, barcode,
 * delivery price and DDS percent. TDocumentsPayment maps document ids to amounts with a shared
 * note; the dictionary is created with the object.
 */
using System;
using System.Collections.Generic;

namespace meltavan
{
    public class Touch_item_info
    {
        public int stk_idnumb = 0;
        public string Name = "";
        public double sell_price_1 = 0;
        public double sell_price_2 = 0;
        public double sell_price_3 = 0;
        public double sell_price_4 = 0;
        public double sell_price_5 = 0;
        public double sell_price_6 = 0;
        public double sell_price_7 = 0;
        public double sell_price_8 = 0;
        public double sell_price_9 = 0;
        public double sell_price_10 = 0;
        public string color = "";
        public string size = "";
        public int pp_idnumb = 0;
        public double Delivery_price = 0;
        public double DDS_Percent = 0;
        public string partida = "";
        public string barCode = "";
        public int gr_id = 0;
        /// <summary>
        /// Starts at 1, unlike the other numeric fields, which start at 0.
        /// </summary>
        public int ActionInfo = 1;
        public double allQ = 0;
        public int DelivererID = 0;
    }

    public class TDocumentsPayment
    { 
        /// <summary>
        /// Keys are unique: Add with an existing id throws, while assigning through the indexer
        /// replaces that id's amount.
        /// </summary>
        public Dictionary<Int32, double> docInfo = new Dictionary<Int32, double>();
        public string safeNote;

        public TDocumentsPayment()
        { 
            safeNote = ""; 
        } 
    }
}

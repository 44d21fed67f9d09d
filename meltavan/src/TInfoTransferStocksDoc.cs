/*
 * Holds document-level data with incoming and outgoing sub ids, a price index, unit prices and
 * outgoing sums. No field is initialized, so pcname is null and doc_date is DateTime.MinValue
 * until set.
 */
using System;

namespace meltavan
{
    public class TInfoTransferStocksDoc
    {
        public int user_idnumb;
        public string pcname;
        public int type_quantity;
        public int sub_id_in;
        public int sub_id_out;
        public DateTime doc_date;
        public int price_out_index;
        public double priceNoDDS;
        public double priceWDDS;
        public double sumNoDDS_Out;
        public double sumWithDDS_Out;
    }
}

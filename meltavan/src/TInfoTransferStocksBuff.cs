/*
 * Holds a stock id, an incoming and an outgoing sub id, a quantity and a PC name.
 */
namespace meltavan
{
    public class TInfoTransferStocksBuff
    {
        public int stk_idnumb_stocks;
        public int sub_id_in;
        public int sub_id_out;
        public double quantity;
        public string pcname;
    }
}

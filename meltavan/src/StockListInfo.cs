/*
 * Holds one stock's list data: ids, name, three sell prices, size, color, last buy price, DDS
 * percent, default partida, code, total quantity and deliverer id. Every field is initialized, so
 * unfilled numbers read 0 and strings read empty, never null.
 */
namespace meltavan
{
    public class StockListInfo
    {
        public int STK_IDNUMB = 0;
        public int GR_ID = 0;
        public string STK_NAME = string.Empty;
        public double STK_SELLPRICE = 0;
        public double STK_SELLPRICE_2 = 0;
        public double STK_SELLPRICE_3 = 0;
        public string ARTICLE_SIZE_STR = string.Empty;
        public string ARTICLE_COLOR = string.Empty;
        public int STK_PPIDNUMB = 0;
        public double STK_LASTBUYPRICE = 0;
        public double DDS_GRPERCENT = 0;
        public string DEFAULTPARTIDA = string.Empty;
        public string CODE = string.Empty;
        public double ALLQ = 0;
        public int DelivererID = 0;
    }
}

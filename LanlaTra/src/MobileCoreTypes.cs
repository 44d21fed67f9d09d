using System.Collections.Generic;

namespace LanlaTra
{
    /// <summary>
    /// Which customers the mobile lists show: active_type 0 = all, 1 = the group sub_id, 2 = the distributor sub_id.
    /// </summary>
    public class AktivniKlienti
    {
        public int active_type = 0;
        public int sub_id = -1;
        public int font_size = 12;
    }

    /// <summary>
    /// How a module shows its goods (variant) and in what font size.
    /// </summary>
    public class AktivniStoki
    {
        public int variant = 1;
        public int font_size = 12;
    }

    /// <summary>
    /// A customer (SELBUY row) as the mobile lists hold it.
    /// </summary>
    public class TKlientInfo
    {
        public int id;
        public string name = "";
        public double saldo;
        public string sb_bulstat = "";
        public string sb_firmAddr = "";
        public string sb_subMolName = "";
        public double sb_percentDiscount;
        public bool sb_priceListFound;
        public int price_list;
        public int price_list_stocks;
        public string sb_IdNomer = "";
        public int workWithPrice = 1;
    }

    /// <summary>
    /// A customer group (KONTKIND row).
    /// </summary>
    public class TKlientGroup
    {
        public int id;
        public string name = "";
    }

    /// <summary>
    /// A distributor: a SELBUY row marked DISTRIB = 1.
    /// </summary>
    public class TTyrgovskiPredstavitel
    {
        public int id;
        public string name = "";
    }

    /// <summary>
    /// A customer's card: its SELBUY data and its delivery sites (KADDADDR).
    /// </summary>
    public class TKlientFullInfo
    {
        public int id;
        public string clientnumb = "";
        public string name = "";
        public string address = "";
        public string mol = "";
        public double saldo;
        public List<TKlientObjectsInfo> listObjects = new List<TKlientObjectsInfo>();
    }

    /// <summary>
    /// A customer's delivery site.
    /// </summary>
    public class TKlientObjectsInfo
    {
        public string name = "";
        public string city = "";
        public string address = "";
    }

    /// <summary>
    /// One line of the day's sales: a document type for a customer, its sum and the paid sum.
    /// </summary>
    public class TSellInfo
    {
        public int docType;
        public string firmName = "";
        public double suma;
        public double paysum;
        public string nameDocument = "";
    }
}

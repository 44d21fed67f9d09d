using System.Collections.Generic;

namespace LanlaTra
{
    /// <summary>
    /// One client of mobile_core.listSelbuys, as read from SELBUY.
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
        public int workWithPrice;
    }

    /// <summary>
    /// Which clients are loaded: active_type 0 all, 1 by group, 2 by distributor (sub_id).
    /// </summary>
    public class AktivniKlienti
    {
        public int active_type = 0;
        public int sub_id = -1;
        public int font_size = 12;
    }

    public class AktivniStoki
    {
        public int variant = 1;
        public int font_size = 12;
    }

    public class TKlientGroup
    {
        public int id;
        public string name = "";
    }

    public class TTyrgovskiPredstavitel
    {
        public int id;
        public string name = "";
    }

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

    public class TKlientObjectsInfo
    {
        public string name = "";
        public string city = "";
        public string address = "";
    }

    public class TSellInfo
    {
        public int docType;
        public string firmName = "";
        public double suma;
        public double paysum;
        public string nameDocument = "";
    }
}

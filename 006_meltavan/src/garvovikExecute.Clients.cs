using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    /// <summary>
    /// Clients: the pages of client groups and a client's details by id (beside getSelbuy_Group
    /// and GetSelbuyInfo).
    /// </summary>
    public partial class garvovikExecute
    {
        /// <summary>
        /// The pages (tabs) of client groups: the KONTKIND rows with pid = 0, which getSelbuy_Group
        /// leaves out. Idnumb is the page's ACTIVETABINDEX, the PageIndex getSelbuy_Group takes.
        /// </summary>
        public static TInfoGroup[] getSelbuy_Page(string connectionstring)
        {
            var ret = new List<TInfoGroup>();
            DataSet dsp = DataClass.SelectSQL("select activetabindex, kk_kind from KONTKIND where (pid = 0) and ((deleted = 0) or (deleted is null)) order by activetabindex", connectionstring);
            foreach (DataRow dr in dsp.Tables[0].Rows)
            {
                var dro = new ysDataRow(dr);
                var gi = new TInfoGroup();
                gi.Idnumb = dro["activetabindex"].AsInt();
                gi.Name = dro["kk_kind"].AsString();
                ret.Add(gi);
            }
            return ret.ToArray();
        }

        /// <summary>
        /// A client's details by its id (SELBUY.STK_IDNUMB), as GetSelbuyInfo gives them by BULSTAT:
        /// Stk_idnumb -1 when not found, -2 with the message in Name on an error.
        /// </summary>
        public static TSelbuyInfo getSelbuyOtherInfo(int Selbuy_idnumb, string connectionstring)
        {
            TSelbuyInfo selbuyInfo = new TSelbuyInfo();
            try
            {
                FbConnection cnInformer = new FbConnection(connectionstring);
                cnInformer.Open();
                try
                {
                    FbCommand com = new FbCommand("SELECT S.STK_IDNUMB, S.SB_FIRMNAME, S.SB_MONEY, S.SB_FIRMBULSTAT, S.SB_FIRMDANNUMB, S.SB_FIRMADDR, S.SB_SUBMOLNAME, " +
                        "S.SB_PERCENT_OTS, S.PRICE_LIST, S.PRICE_LIST_FOR_STOCK, S.SUB_ID, (SELECT COUNT(*) FROM SB_PRICES SP WHERE SP.PRICE_LIST_ID = S.PRICE_LIST_FOR_STOCK " +
                        "AND ((SP.DELETED = 0) OR (SP.DELETED IS NULL))) PRICES FROM SELBUY S WHERE ((S.DELETED = 'N') OR (S.DELETED IS NULL)) AND S.STK_IDNUMB = @STK_IDNUMB", cnInformer);
                    com.Parameters.Add("@STK_IDNUMB", FbDbType.Integer).Value = Selbuy_idnumb;
                    DataSet ds = new DataSet();
                    new FbDataAdapter(com).Fill(ds);
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        selbuyInfo.Stk_idnumb = -1;
                        selbuyInfo.Name = "";
                        selbuyInfo.workWithPrice = 1;
                        return selbuyInfo;
                    }
                    ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);
                    selbuyInfo.Stk_idnumb = row["STK_IDNUMB"].AsInt();
                    selbuyInfo.Name = row["SB_FIRMNAME"].AsString();
                    selbuyInfo.Saldo = row["SB_MONEY"].AsDouble();
                    selbuyInfo.Bulstat = row["SB_FIRMBULSTAT"].AsString();
                    selbuyInfo.DanNumber = row["SB_FIRMDANNUMB"].AsString();
                    selbuyInfo.FirmAddr = row["SB_FIRMADDR"].AsString();
                    selbuyInfo.Mol = row["SB_SUBMOLNAME"].AsString();
                    selbuyInfo.sb_percentDiscount = row["SB_PERCENT_OTS"].AsDouble();
                    selbuyInfo.priceList = row["PRICE_LIST"].AsInt();
                    selbuyInfo.priceList_Stocks = row["PRICE_LIST_FOR_STOCK"].AsInt();
                    selbuyInfo.sb_prileListFound = selbuyInfo.priceList_Stocks > 0 && row["PRICES"].AsInt() > 0;
                    selbuyInfo.IdNomer = row["SB_FIRMDANNUMB"].AsString();
                    selbuyInfo.workWithPrice = GetWorkPrice(row["SUB_ID"].AsInt());
                    return selbuyInfo;
                }
                finally
                {
                    cnInformer.Close();
                }
            }
            catch (Exception e)
            {
                selbuyInfo.Stk_idnumb = -2;
                selbuyInfo.Name = e.Message;
                return selbuyInfo;
            }
        }
    }
}

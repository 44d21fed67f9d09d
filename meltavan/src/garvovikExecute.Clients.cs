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
            return GetSelbuyInfo("STK_IDNUMB = @ID", FbDbType.Integer, Selbuy_idnumb, connectionstring);
        }
    }
}

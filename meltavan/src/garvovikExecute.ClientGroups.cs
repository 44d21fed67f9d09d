/*
 * Reads client groups, a filtered slice of clients within one kind, and one client's SB_MONEY
 * value from a Firebird database. Each method opens its own connection from the given connection
 * string and runs one query with parameters. It copies the result into a DataSet and reads rows
 * through ysDataRow. A finally block closes the connection even when the query or a conversion
 * throws. No state is shared between calls, so they can run in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using LanlaTra;

namespace meltavan
{
    public partial class garvovikExecute
    {
        /// <summary>
        /// Returns KONTKIND rows whose activetabindex equals PageIndex, sorted by kk_kind. Rows
        /// with pid 0 are skipped, and a row counts as live when deleted is 0 or null. The result
        /// is an empty array when nothing matches.
        /// </summary>
        public static TInfoGroup[] getSelbuy_Group(int PageIndex, string connectionstring)
        {
            var ret = new List<TInfoGroup>();
            var Conn = new FbConnection(connectionstring);
            Conn.Open();
            try
            {
                var s = new FbCommand("select KK_IDNUMB, kk_kind from KONTKIND where not(pid = 0) and (activetabindex = @activetabindex) and ((deleted = 0) or ((deleted is null))) order by kk_kind", Conn);
                var prm = new FbParameter("@activetabindex", FbDbType.Integer);
                prm.Value = PageIndex;
                s.Parameters.Add(prm);
                var da = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(s);
                var dsp = new DataSet();
                da.Fill(dsp);
                foreach (DataRow dr in dsp.Tables[0].Rows)
                {
                    var dro = new ysDataRow(dr);
                    var gi = new TInfoGroup();
                    gi.Idnumb = dro["KK_IDNUMB"].AsInt();
                    gi.Name = dro["kk_kind"].AsString();
                    ret.Add(gi);
                }

                return ret.ToArray();
            }
            finally
            {
                Conn.Close();
            }
        }


        /// <summary>
        /// PageIndex goes straight to skip, so it is a row offset, not a page number. For example,
        /// PageIndex 20 with PageRows 10 returns at most rows 21 to 30 of the result.
        /// </summary>
        public static TInfoGroup[] getListSelbuy(int PageIndex, int PageRows, string wherestr, int Group, string connectionstring)
        {
            var ret = new List<TInfoGroup>();
            var Conn = new FbConnection(connectionstring);
            Conn.Open();
            try
            {
                // Live clients here have deleted 'N' or null, unlike the numeric 0 that KONTKIND
                // uses. Group is compared against SB_CLIENTKIND.
                var s = new FbCommand("select first " + PageRows.ToString() + " skip " + PageIndex.ToString() + " stk_idnumb, selbuy.sb_firmname from selbuy where ((deleted = 'N') or (deleted is null)) and upper(sb_firmname) like @wherestr and SB_CLIENTKIND = " + Group.ToString(), Conn);
                var wprm = new FbParameter("@wherestr", FbDbType.VarChar);
                // Upper-casing both sides and wrapping the text in % makes the match
                // case-insensitive and lets it occur anywhere in sb_firmname. wherestr must not be
                // null, or ToUpper throws before the query runs.
                wprm.Value = "%" + wherestr.ToUpper() + "%";
                s.Parameters.Add(wprm);
                var da = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(s);
                var dsp = new DataSet();
                da.Fill(dsp);
                foreach (DataRow dr in dsp.Tables[0].Rows)
                {
                    var dro = new ysDataRow(dr);
                    var gi = new TInfoGroup();
                    gi.Idnumb = dro["stk_idnumb"].AsInt();
                    gi.Name = dro["sb_firmname"].AsString();
                    ret.Add(gi);
                }

                return ret.ToArray();
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// Returns SB_MONEY from the first live selbuy row with the given stk_idnumb.
        /// </summary>
        public static double getSaldoSelbuy(int Selbuy_idnumb, string connectionstring)
        {
            var Conn = new FbConnection(connectionstring);
            Conn.Open();
            try
            {
                var s = new FbCommand("select SB_MONEY  from selbuy where (stk_idnumb = @stk_idnumb) and ((deleted = 'N') or (deleted is null))", Conn);
                var prm = new FbParameter("@stk_idnumb", FbDbType.Integer);
                prm.Value = Selbuy_idnumb;
                s.Parameters.Add(prm);
                var da = new FirebirdSql.Data.FirebirdClient.FbDataAdapter(s);
                var dst = new DataSet();
                da.Fill(dst);
                // A missing or deleted client raises a plain Exception instead of returning a
                // default, so a zero amount is never returned for a client that was not found.
                if (dst.Tables[0].Rows.Count > 0)
                {
                    var dr = new ysDataRow(dst.Tables[0].Rows[0]);
                    return dr["SB_MONEY"].AsDouble();
                }
                else throw new Exception("Не е намерена информация за контрагента");
            }
            finally
            {
                Conn.Close();
            }
        }
    }

}

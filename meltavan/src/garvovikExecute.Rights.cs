using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    /// <summary>
    /// Sign-in and rights: the rights of a user (USERRIGHTS), the tills of a warehouse
    /// (KASADESCR) and the warehouse the open bills of a warehouse draw on (SUBOBJ).
    /// </summary>
    public partial class garvovikExecute
    {
        /// <summary>
        /// True when the user (USERS.USER_IDNUMB; -1 = the firm's administrator) holds the right
        /// accessName, in whatever folder of rights. Errors go to the caller (AccessCheck shows them).
        /// </summary>
        public static bool CheckAccess(string accessName, int userID, string connectionstring)
        {
            FbConnection Conn = new FbConnection(connectionstring);
            Conn.Open();
            try
            {
                FbCommand s = new FbCommand("select count(*) cn from USERRIGHTS where USER_IDNUMB = @USER_IDNUMB and PROPERTYNAME = @PROPERTYNAME and ACCESS = 1", Conn);
                s.Parameters.Add("@USER_IDNUMB", FbDbType.Integer).Value = userID;
                s.Parameters.Add("@PROPERTYNAME", FbDbType.VarChar).Value = accessName;
                DataSet ds = new DataSet();
                new FbDataAdapter(s).Fill(ds);
                return new ysDataRow(ds.Tables[0].Rows[0])["cn"].AsInt() > 0;
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// One entry per asked right, in the order asked, each granted only when the user holds
        /// it in virtualFolder.
        /// </summary>
        public static userRight[] getUserRight(int User_id, string virtualFolder, string[] rights, string connectionstring)
        {
            FbConnection Conn = new FbConnection(connectionstring);
            Conn.Open();
            try
            {
                FbCommand s = new FbCommand("select PROPERTYNAME from USERRIGHTS where USER_IDNUMB = @USER_IDNUMB and VIRTUALFOLDER = @VIRTUALFOLDER and ACCESS = 1", Conn);
                s.Parameters.Add("@USER_IDNUMB", FbDbType.Integer).Value = User_id;
                s.Parameters.Add("@VIRTUALFOLDER", FbDbType.VarChar).Value = virtualFolder;
                DataSet ds = new DataSet();
                new FbDataAdapter(s).Fill(ds);
                List<string> granted = new List<string>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                    granted.Add(new ysDataRow(dr)["PROPERTYNAME"].AsString());

                List<userRight> ret = new List<userRight>();
                foreach (string right in rights)
                {
                    userRight ur = new userRight();
                    ur.PropertyName = right;
                    ur.Access = granted.Contains(right);
                    ret.Add(ur);
                }
                return ret.ToArray();
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// The tills of warehouse sub_idnumb, by till number.
        /// </summary>
        public static kasInfo[] getKasInfo(int sub_idnumb, string connectionstring)
        {
            List<kasInfo> ret = new List<kasInfo>();
            FbConnection Conn = new FbConnection(connectionstring);
            Conn.Open();
            try
            {
                FbCommand s = new FbCommand("select STK_IDNUMB, KASA_ID, KASA_NAME, KASA_CODE from KASADESCR where SUB_ID = @SUB_ID order by KASA_ID", Conn);
                s.Parameters.Add("@SUB_ID", FbDbType.Integer).Value = sub_idnumb;
                DataSet ds = new DataSet();
                new FbDataAdapter(s).Fill(ds);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ysDataRow row = new ysDataRow(dr);
                    kasInfo ki = new kasInfo();
                    ki.Stk_idnumb = row["STK_IDNUMB"].AsInt();
                    ki.Kas_id = row["KASA_ID"].AsInt();
                    ki.Kasa_name = row["KASA_NAME"].AsString();
                    ki.Kasa_code = row["KASA_CODE"].AsInt();
                    ret.Add(ki);
                }
                return ret.ToArray();
            }
            finally
            {
                Conn.Close();
            }
        }

        /// <summary>
        /// The warehouse whose goods the open bills of warehouse sub_id use: SUBOBJ.SMETKI_SUB_ID,
        /// else the warehouse itself; -1 when there is no such warehouse.
        /// </summary>
        public static int getStorageSmetki(int sub_id, string connectionstring)
        {
            FbConnection Conn = new FbConnection(connectionstring);
            Conn.Open();
            try
            {
                FbCommand s = new FbCommand("select coalesce(SMETKI_SUB_ID, SUB_ID) SMETKI_SUB_ID from SUBOBJ where SUB_ID = @SUB_ID", Conn);
                s.Parameters.Add("@SUB_ID", FbDbType.Integer).Value = sub_id;
                DataSet ds = new DataSet();
                new FbDataAdapter(s).Fill(ds);
                if (ds.Tables[0].Rows.Count == 0)
                    return -1;
                return new ysDataRow(ds.Tables[0].Rows[0])["SMETKI_SUB_ID"].AsInt();
            }
            finally
            {
                Conn.Close();
            }
        }
    }
}

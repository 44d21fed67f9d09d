using System.Collections;
using System.Data;
using LanlaTra.WebReference;
using System.Windows.Forms;
using System.Collections.Generic;
namespace LanlaTra
{
    /// <summary>
    /// Holds the loaded user records, the signed-in user and a login flag; Login picks ActualUser
    /// from fInfo and ChangePassword writes for that user.
    /// </summary>
    public class TUserInfo
    {
        private Global dataModule;
        public List<SUserInfo> fInfo = new List<SUserInfo>();
        public SUserInfo ActualUser = new SUserInfo();
        public bool isLogin = false;

        /// <summary>
        /// ActualUser starts with USER_IDNUMB 0 and empty strings, which ChangePassword refuses
        /// until a successful Login replaces it.
        /// </summary>
        public TUserInfo(Global dModule)
        {
            dataModule = dModule;
            ActualUser.USER_IDNUMB = 0;
            ActualUser.USER_ID = 0;
            ActualUser.USER_CODE = "";
            ActualUser.ISOPERATOR = 0;
            ActualUser.USER_NAME = "";
            ActualUser.USER_RIGHTS = "";
        }

        public SUserInfo this[int stk_idnumb]
        {
            get
            {
                // With no users loaded, the indexer returns a placeholder whose ids are -1000
                // instead of searching.
                if (fInfo.Count == 0)
                {
                    return new SUserInfo
                    {
                        USER_IDNUMB = -1000,
                        USER_ID = -1000,
                        USER_NAME = "",
                        USER_CODE = "",
                        USER_RIGHTS = "",
                        ISOPERATOR = 0
                    };
                }
                else
                {
                    // Returns the first record with a matching USER_IDNUMB, or the type's default
                    // value when none matches.
                    return fInfo.Find(item => item.USER_IDNUMB == stk_idnumb);
                }

            }

        }
        public bool Login(int stk_idnumb, string password, bool errorMessage)
        {
            SUserInfo qryRec = fInfo.Find(item => item.USER_IDNUMB == stk_idnumb);
            {
                // Decrypts the stored USER_CODE and compares it with the typed password under the
                // current culture; a result of 0 signs the user in.
                if ((new Comparer(System.Globalization.CultureInfo.CurrentCulture)).Compare(dataModule.DecryptUserPassword(qryRec.USER_CODE), password) == 0)
                {

                    ActualUser = qryRec;
                    isLogin = true;
                    return true;
                }
                else
                    if (errorMessage) MessageBox.Show("Невалидна парола");
                // A mismatch leaves ActualUser and isLogin as they were.
                return false;
            }
        }
        public bool ChangePassword(string newPassword)
        {
            if (!isLogin) return false;
            if (ActualUser.USER_IDNUMB == 0) return false;
            QueryExecuter Qry = new QueryExecuter(dataModule);
            // For USER_IDNUMB -1 the code goes to OBJ_PASSCODE, and since that update has no WHERE
            // clause, every objects row gets it.
            if (ActualUser.USER_IDNUMB == -1)
            {
                Qry.SqlText = "update objects set OBJ_PASSCODE = @CODE";
            }
            else
            {
                Qry.SqlText = "update Users set USER_CODE = @CODE where USER_IDNUMB = @IDNUMB";
                Qry.AddParam(FbDbType.Integer, "IDNUMB", ActualUser.USER_IDNUMB);
            }
            // The new password is encrypted before storage, and the CODE parameter serves both
            // statements.
            Qry.AddParam(FbDbType.VarChar, "CODE", meltavan.garvovikExecute.EncryptUserPassword(newPassword));
            DataSet qrySet = Qry.GetDataSet();
            // Returns true once the query has run; the returned DataSet is not inspected.
            return true;

        }
    }
}

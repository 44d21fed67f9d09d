/*
 * Describes a user's session rights as a struct: an access flag, two separate ids (User_Idnumb and
 * User_id), an operator flag, a name and a safe id. Each property passes straight through to its
 * field. As a value type it is copied on assignment, so a changed copy does not update the
 * original; a default instance is false, 0 and null.
 */
namespace meltavan
{
    public struct TUserInfoUse
    {
        private bool pAccess;
        public bool Access
        {
            get { return pAccess; }
            set { pAccess = value; }
        }

        private int pUser_Idnumb;
        public int User_Idnumb
        {
            get { return pUser_Idnumb; }
            set { pUser_Idnumb = value; }
        }

        private int pUser_id;
        public int User_id
        {
            get { return pUser_id; }
            set { pUser_id = value; }
        }
        /// <summary>
        /// A short, not a bool, so values other than 0 and 1 can be stored.
        /// </summary>
        private short pUser_isOperator;
        public short User_isOperator
        {
            get { return pUser_isOperator; }
            set { pUser_isOperator = value; }
        }

        private string pUser_Name;
        public string User_Name
        {
            get { return pUser_Name; }
            set { pUser_Name = value; }
        }

        private int pUserSafeID;
        public int UserSafeID
        {
            get { return pUserSafeID; }
            set { pUserSafeID = value; }
        }
    }
}

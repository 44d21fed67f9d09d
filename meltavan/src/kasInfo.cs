/*
 * Identifies one cash register as a struct: stock id, register id, name and code, each property
 * passing straight through to its field. Being a value type, it is copied on assignment and when
 * passed by value. A default instance has zeros and a null Kasa_name.
 */
namespace meltavan
{
    public struct kasInfo
    {
        private int pStk_idnumb;
        private int pKas_id;
        private string pKasa_name;
        private int pKasa_code;
        public int Stk_idnumb
        {
            get { return pStk_idnumb; }
            set { pStk_idnumb = value; }
        }

        public int Kas_id
        {
            get { return pKas_id; }
            set { pKas_id = value; }
        }

        public string Kasa_name
        {
            get { return pKasa_name; }
            set { pKasa_name = value; }
        }

        public int Kasa_code 
        {
            get { return pKasa_code; }
            set { pKasa_code = value; }
        }

    }
}

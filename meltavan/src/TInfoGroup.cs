/*
 * Pairs a group id with a name as a struct; both properties pass straight through, and a default
 * instance holds 0 and null.
 */
namespace meltavan
{
    public struct TInfoGroup
    {
        private int pIdnumb;
        public int Idnumb
        {
            get { return pIdnumb; }
            set { pIdnumb = value; }
        }

        private string pName;
        public string Name
        {
            get { return pName; }
            set { pName = value; }
        }
    }
}

/*
 * Pairs a property name with an access flag; as a struct it is copied on assignment, and a default
 * instance holds null and false.
 */
namespace meltavan
{
    public struct userRight
    {
        private string fPropertyName;
        public string PropertyName
        {
            get { return fPropertyName; }
            set { fPropertyName = value; }
        }

        private bool fAccess;
        public bool Access
        {
            get { return fAccess; }
            set { fAccess = value; }
        }
    }
}

/*
 * Groups a counterparty, PC name, user, terminal, office and order identifier into one parameter
 * object.
 */
namespace meltavan
{
    public class PriemaneNaStoka
    {
        public int KONTRAGENT_ID;
        public string PC;
        public int UID;
        public int TERMINAL;
        public int OFFICE;
        public int ORDER_ID;
    }
}

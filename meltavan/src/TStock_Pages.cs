/*
 * Pairs a stock id with a name; the parameterless constructor repeats the initializers, giving 0
 * and empty, while the other stores both arguments as given.
 */
namespace meltavan
{
    public class TStock_Pages
    {
        public int stk_idnumb = 0;
        public string stk_name = "";
        public TStock_Pages()
        {
            stk_idnumb = 0;
            stk_name = "";
        }
        public TStock_Pages(int id, string name)
        {
            stk_idnumb = id;
            stk_name = name;
        }
    }
}

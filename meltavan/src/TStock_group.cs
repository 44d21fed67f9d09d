/*
 * Pairs an id with a name; the parameterless constructor gives 0 and empty, the other stores both
 * arguments unchanged, null included.
 */
namespace meltavan
{
    public class TStock_Group
    {
        public int stk_idnumb = 0;
        public string Name = "";
        public TStock_Group()
        {
            stk_idnumb = 0;
            Name = "";
        }
        public TStock_Group(int id, string name)
        {
            stk_idnumb = id;
            Name = name;
        }
    }
}

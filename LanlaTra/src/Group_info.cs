/*
 * Holds one stock group and, through its constructor, the whole subtree of its subgroups fetched
 * from Global.DataSource.
 */
using System.Windows.Forms;
using LanlaTra;
using LanlaTra.WebReference;
using System.Collections.Generic;

namespace LanlaTra
{
    public class Group_info
    {
        public int stk_idnumb = 0;
        public string Name = "";
        private Global dataModule = null;
        public Group_info parent = null;
        public List<Group_info> items;

        public Group_info(Global dataMod, int stk_idnumb_in, string Name_in, Group_info parent_in)
        {
            this.dataModule = dataMod;
            stk_idnumb = stk_idnumb_in;
            Name = Name_in;
            parent = parent_in;
            items = new List<Group_info>();
            // Each child runs this same constructor, so the fetch recurses depth-first and stops
            // only where getSubGroup returns no rows.
            TStock_Group[] res = Global.DataSource.getSubGroup(stk_idnumb);
            foreach (TStock_Group gr in res)
            {
                items.Add(new Group_info(dataModule, gr.stk_idnumb, gr.Name ,null));
            }

        }



    }
}

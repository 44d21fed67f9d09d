/*
 * Represents one stock page and, when built, loads its top-level groups from
 * Global.DataSource.getPageGroup; each of those Group_info objects then loads its own subgroups.
 */
using System.Windows.Forms;
using LanlaTra;
using LanlaTra.WebReference;
using System.Collections.Generic;

namespace LanlaTra
{
    public class Page_info
    {
       public int stk_idnumb=0;
       public string Name = "";
       private Global dataModule = null;
       public List<Group_info> items = null; 
       public Page_info(Global dataMod, int stk_idnumb_in, string Name_in)
       {
           this.dataModule = dataMod;
           stk_idnumb = stk_idnumb_in;
           Name = Name_in;
           items = new List<Group_info>();
           TStock_Group[] res = Global.DataSource.getPageGroup(stk_idnumb_in);
           foreach (TStock_Group gr in res)
           {
               items.Add(new Group_info(dataModule, gr.stk_idnumb, gr.Name, null ));
           }
           
       }

        /// <summary>
        /// Lets list controls that hold these objects show the page name.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}

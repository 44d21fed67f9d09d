/*
 * Loads every stock page from Global.DataSource when built; because each Page_info and Group_info
 * fetches its own children, one instance pulls in the whole page and group tree.
 */
using System.Windows.Forms;
using LanlaTra;
using LanlaTra.WebReference;
using System.Collections.Generic;

namespace LanlaTra
{
   public class Stocks_page
    {
        private Global dataModule = null;
        public List<Page_info> pages = null;

        public Stocks_page(Global dataMod)
        {
            this.dataModule = dataMod;
            pages = new List<Page_info>();
            TStock_Pages[] res = Global.DataSource.getStocks_Pages_info();
            foreach (TStock_Pages pg in res)
            {
                pages.Add(new Page_info( dataModule, pg.stk_idnumb, pg.stk_name));
            }

        }
    }
}

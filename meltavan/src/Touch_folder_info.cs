/*
 * Holds a named folder of touch items with a type code. The constructor creates list_items, so it
 * is empty rather than null after construction unless a caller replaces it. ToString returns Name,
 * so anything that formats the object shows its name.
 */
using System.Collections.Generic;

namespace meltavan
{
    public class Touch_folder_info
    {
        public List<Touch_item_info> list_items;
        public string Name = "";
        public int type_data = 0;
        public Touch_folder_info()
        {
            list_items = new List<Touch_item_info>();
        }
        public override string ToString()
        {
            return Name;
        }
    }
    
}

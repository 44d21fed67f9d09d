/*
 * Builds a tree of Touch_item nodes for a touch picker. Touch_struct reads a list of group ids
 * from TouchGroups_<module>.xml under the options path, and creates a root folder item for each
 * id. Each folder's constructor asks Global.DataSource.Get_Touch_info for its name, type and child
 * entries, then builds the children, which load their own children in turn. save_Group writes the
 * id list back to the same file through TInfoStocksGroup. Touch_Stock_choise and
 * Touch_Revision_choise are plain records of a chosen stock and a counted stock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;
using System.Xml.Serialization;

namespace LanlaTra
{
    public class Touch_item
    {
        /// <summary>
        /// Handed on unchanged to every child built by the folder constructor.
        /// </summary>
        private Global dataModule = null;
        public int stk_idnumb = 0;
        public string Name = "";
        /// <summary>
        /// Only the value 1 makes the constructor load this item as a folder.
        /// </summary>
        public int type_item = 0; //0 - артикул - начално състояние
        /// <summary>
        /// Taken from the folder info and passed to each child as its type_item, so a child becomes
        /// a folder only when this is 1.
        /// </summary>
        public int type_List = 0;
        public double sell_price_1 = 0;//цена
        public double sell_price_2 = 0;//цена
        public double sell_price_3 = 0;//цена
        public string color="";
        public string size="";
        public int pp_idnumb = 0;
        /// <summary>
        /// Null for root items created by Touch_struct.add.
        /// </summary>
        public Touch_item parent = null;
        public List<Touch_item> Sub_items;//списък с стоки
        public double Delivery_price = 0;
        public double DDS_Percent = 0;
        public string partida = "";
        /// <summary>
        /// sub_id and ActiveGroupType are forwarded unchanged to Get_Touch_info and to every child.
        /// </summary>
        private int sub_id=-1;
        private int ActiveGroupType = 0;
        public string barCode = "";
        public double quantity = 0;

        /// <summary>
        /// Creates an empty item with no parent and no data module; nothing is fetched.
        /// </summary>
        public Touch_item()
        {
            Sub_items = new List<Touch_item>();
        }
        
        /// <summary>
        /// Stores the arguments and, only when type_item_in is 1, fetches the folder info and adds
        /// one child per listed entry. Because each child is constructed with type_List, the whole
        /// subtree under a folder is loaded depth-first during this call.
        /// </summary>
        public Touch_item(Global dataMod, int stk_idnumb_in, int type_item_in, Touch_item parent_item, int sub_id_in, int activeGroupType_in)
        {   
            parent = parent_item;
            Sub_items = new List<Touch_item>();
            dataModule = dataMod;
            stk_idnumb = stk_idnumb_in;
            type_item = type_item_in;
            sub_id = sub_id_in;
            ActiveGroupType = activeGroupType_in;

            if (type_item == 1)
            {
                // Uses the static Global.DataSource, not the dataMod argument.
                WebReference.Touch_folder_info item_Folder_info = Global.DataSource.Get_Touch_info(stk_idnumb, sub_id, ActiveGroupType);
                this.type_List = item_Folder_info.type_data;
                this.Name = item_Folder_info.Name;                
                foreach (WebReference.Touch_item_info item_folder in item_Folder_info.list_items)
                {
                    // The child is constructed before its fields are copied, so a child folder's
                    // Name from its own folder info is then overwritten by item_folder.Name.
                    Touch_item item = new Touch_item(dataModule, item_folder.stk_idnumb, this.type_List, this, sub_id, ActiveGroupType);
                    item.Name = item_folder.Name;
                    item.sell_price_1 = item_folder.sell_price_1;
                    item.sell_price_2 = item_folder.sell_price_2;
                    item.sell_price_3 = item_folder.sell_price_3;
                    item.size = item_folder.size;
                    item.color = item_folder.color;
                    item.pp_idnumb = item_folder.pp_idnumb;
                    item.Delivery_price = item_folder.Delivery_price;
                    item.DDS_Percent = item_folder.DDS_Percent;
                    item.partida = item_folder.partida;
                    item.barCode = item_folder.barCode;
                    Sub_items.Add(item);
                    
                }
                
            }
            

        }
        /// <summary>
        /// Makes the item show as its name wherever it is converted to text.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    
    public class Touch_struct
    {
        private Global dataModule = null;
        public List<Touch_item> General_group;
        /// <summary>
        /// Selects the file name: module 3 gives OptionsPath\TouchGroups_3.xml.
        /// </summary>
        private int module=0;
        private int sub_id = -1;
        private int ActiveGroupType = 0;
        public Touch_struct(Global dataMod, int module_in, int sub_id_in, int activeGroupType_in)
        {   
            dataModule = dataMod;
            module = module_in;
            sub_id = sub_id_in;
            ActiveGroupType = activeGroupType_in;
            General_group = new List<Touch_item>();
        }

        /// <summary>
        /// Adds a root folder (type 1, no parent), which loads its whole subtree before returning.
        /// </summary>
        public void add(int stk_idnumb)
        {
            Touch_item item = new Touch_item(dataModule, stk_idnumb,1, null, sub_id,ActiveGroupType);
            General_group.Add(item);
        }
        /// <summary>
        /// Appends one root per saved id in file order; General_group is not cleared, so a second
        /// call adds the roots again.
        /// </summary>
        public void load_data()
        {
            List<node> General_nodes=load_Group();
            foreach(node item_node in General_nodes)
            {
                add(item_node.id);
            }
        }
        /// <summary>
        /// Recurses into each item's Sub_items and removes the item when that check returns false,
        /// showing a message box per item and per removal. Iterating over a ToArray copy lets
        /// Remove change listItem during the loop. An empty list returns false.
        /// </summary>
        private bool stockFound(List<Touch_item> listItem)
        {
            foreach (Touch_item item_node in listItem.ToArray())
            {
                MessageBox.Show(item_node.Name);
                if (!stockFound(item_node.Sub_items))
                {
                    MessageBox.Show("delete: " + item_node.Name);
                    listItem.Remove(item_node);
                }
            }
            return listItem.Count > 0;

        }
        
        /// <summary>
        /// File.CreateText replaces any existing file, and a null list is saved as an empty one.
        /// </summary>
        public void save_Group(List<node> list)
        {
           

            TInfoStocksGroup obj = new TInfoStocksGroup(list);
            XmlSerializer ser = new XmlSerializer(typeof(TInfoStocksGroup));
            StreamWriter ws = File.CreateText(dataModule.OptionsPath + "\\TouchGroups_" + module.ToString() + ".xml");
            ser.Serialize(ws, obj);
            ws.Close();
        }
        /// <summary>
        /// A missing file gives an empty list, so load_data then adds no roots.
        /// </summary>
        public List<node> load_Group()
        {
            if (!File.Exists(dataModule.OptionsPath + "\\TouchGroups_" + module.ToString() + ".xml"))
            {
                List<node> listDefault = new List<node>();
                return listDefault;
            }
            else
            {
                StreamReader sr = File.OpenText(dataModule.OptionsPath + "\\TouchGroups_" + module.ToString() + ".xml");

                XmlSerializer ser = new XmlSerializer(typeof(TInfoStocksGroup));
                TInfoStocksGroup list = (TInfoStocksGroup)ser.Deserialize(sr);

                sr.Close();
                return list.groups;

            }
        }
        
    }

    public class TInfoStocksGroup
    {
        public List<node> groups = null;
        public TInfoStocksGroup(List<node> list)
        {
            if (list != null)
                groups = list;
            else groups = new List<node>();
        }
        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and chaining to null starts groups
        /// as an empty list.
        /// </summary>
        public TInfoStocksGroup() : this(null) { }
    }

    /// <summary>
    /// One saved top group of the touch picker (its GROUPZ id), as TouchGroups_&lt;module&gt;.xml holds it.
    /// </summary>
    public class node
    {
        /// <summary>
        /// Passed to Touch_struct.add as the stk_idnumb of a root folder.
        /// </summary>
        public int id = 0;
    }

    public class Touch_Stock_choise
    {
        
        public double quantity = 0;
        public int stk_idnumb = 0;
        public string Name = "";
        public double Price = 0;
        public int pp_idnumb = 0;
        public bool priceListFound = false;
        public double Discount = 0;
        /// <summary>
        /// Defaults to the moment the object is created rather than to an empty date.
        /// </summary>
        public DateTime SrokGodnost = DateTime.Now;
        public double SellPrice = 0;
        public string Partida = "";
        public double DDS_Percent = 0;
        public double beforeQuantity = 0;
        /// <summary>
        /// Nothing in this class computes this value from beforeQuantity and quantity; it holds
        /// only what a caller assigns.
        /// </summary>
        public double DifferentQuantity = 0;
        public string barCode = "";
    }
    /// <summary>
    /// Holds the same identifying and quantity fields as Touch_Stock_choise, but without prices,
    /// discount or batch data.
    /// </summary>
    public class Touch_Revision_choise
    {

        public int stk_idnumb = 0;
        public string Name = "";
        public string barCode = "";
        public double beforeQuantity = 0;
        public double Quantity = 0;
        public double DifferentQuantity = 0;
    }
}

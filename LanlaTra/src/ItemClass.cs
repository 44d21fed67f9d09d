using System.Windows.Forms;

namespace LanlaTra
{
    public class ItemClass
    {
        /// <summary>
        /// ID has no setter, so the value from the constructor never changes.
        /// </summary>
        public int ID
        { // Атрибути с оператори за достъп
            get { return id; } // Достъп „само за четене“
        }

        private int id = 0;
        private string name = "";

        public ItemClass(int _id, string _name)
        {
            id = _id;
            name = _name;
        }

        /// <summary>
        /// List and combo box controls display an item through ToString, so the name is what users
        /// see.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }
}

/*
 * Lets the user show or hide the columns of a DataGrid's first table style through a checkbox
 * list. When the form opens, it saves the current non-zero widths to a per-module XML file. On
 * save, checked columns get their stored width back and unchecked columns are set to width 0.
 */
using System;
using System.Net.Sockets;
using ysutils;
using System.Windows.Forms;

namespace LanlaTra
{
    public partial class fmVisualization : System.Windows.Forms.Form
    {
        private DataGrid dGrid;
        private Int32 FModule;
        Global dataModule = null;

        /// <summary>
        /// load must run before SaveSettings. The widths are written before the user can change
        /// anything, so a column that is visible now can get its width back after being hidden.
        /// </summary>
        public fmVisualization(DataGrid dataGrid_, Int32 from_Module, Global dataMod)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                InitializeComponent();
                this.WindowState = FormWindowState.Maximized;
                dGrid = dataGrid_;
                FModule = from_Module;
                dataModule = dataMod;
                load();
                SaveSettings();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        void load()
        {

            // Adds one item per column in order, so list index n matches column index n. A width
            // of 0 counts as hidden and leaves the box unchecked.
            for (int n = 0; n < dGrid.TableStyles[0].GridColumnStyles.Count; n++)
            {
                ListViewItem Ln = new ListViewItem(dGrid.TableStyles[0].GridColumnStyles[n].HeaderText.ToString());
                if (dGrid.TableStyles[0].GridColumnStyles[n].Width == 0) Ln.Checked = false;
                else Ln.Checked = true;
                listView1.Items.Add(Ln);
            }

        }

        void SaveSettings()
        {
            // The file path is OptionsPath\Visualization_<FModule>.xml. Only non-zero widths are
            // written, so a hidden column keeps whatever width the file already had.
            ysutils.XmlIniClass xmlIniClass1 = new XmlIniClass(dataModule.OptionsPath + "\\" + "Visualization_" + FModule.ToString() + ".xml");
            for (int n = 0; n < listView1.Items.Count; n++)
                if (dGrid.TableStyles[0].GridColumnStyles[n].Width != 0)
                    xmlIniClass1.WriteInt("ColumnW", dGrid.TableStyles[0].GridColumnStyles[n].MappingName, dGrid.TableStyles[0].GridColumnStyles[n].Width);

        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            ysutils.XmlIniClass xmlIniClass1 = new XmlIniClass(dataModule.OptionsPath + "\\" + "Visualization_" + FModule.ToString() + ".xml");
            for (int n = 0; n < listView1.Items.Count; n++)
            {
                // Example: a column 80 wide when the form opened is saved as 80. If it is
                // unchecked, it becomes 0. If it is checked again later, 80 is read back. The call
                // passes 50 as its last argument.
                if (listView1.Items[n].Checked) dGrid.TableStyles[0].GridColumnStyles[n].Width = xmlIniClass1.ReadInt("ColumnW", dGrid.TableStyles[0].GridColumnStyles[n].MappingName, 50);
                else dGrid.TableStyles[0].GridColumnStyles[n].Width=0;
                // In module 1 the STK_SELLPRICE column is set to width 0 even when its box is
                // checked.
                if ((FModule == 1) & (dGrid.TableStyles[0].GridColumnStyles[n].MappingName == "STK_SELLPRICE")) dGrid.TableStyles[0].GridColumnStyles[n].Width = 0;
            }
            this.Close();

        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Closes without changing any column width.
            this.Close();
        }
    }
}

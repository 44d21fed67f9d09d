/*
 * Dialog for showing or hiding the columns of a DataGrid's first table style. Each column header
 * becomes a checkbox item, checked when the column's width is non-zero. Saving sets the widths
 * from the checkboxes, and cancelling closes with no change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanlaTra
{
	public class VisualizationColumns : System.Windows.Forms.Form
	{
        private DataGrid dGrid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The wait cursor is restored in finally even if building the form or the list throws.
		/// </summary>
		public VisualizationColumns(DataGrid dataGrid_)
		{ 
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                InitializeComponent();
                WindowState = FormWindowState.Maximized;
                dGrid = dataGrid_;
                load();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
		}

        /// <summary>
        /// Items are added in column-style order, so item i and column style i stay aligned for
        /// button1_Click.
        /// </summary>
        private void load()
        {
            for (int i = 0; i < dGrid.TableStyles[0].GridColumnStyles.Count; i++)
            {
                ListViewItem item = new ListViewItem(dGrid.TableStyles[0].GridColumnStyles[i].HeaderText.ToString());
                item.Checked = dGrid.TableStyles[0].GridColumnStyles[i].Width != 0;
                listView1.Items.Add(item);
            }
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                // A column is hidden by setting its width to 0; a column shown again gets 50, not
                // its earlier width.
                if (listView1.Items[i].Checked) dGrid.TableStyles[0].GridColumnStyles[i].Width = 50;
                else dGrid.TableStyles[0].GridColumnStyles[i].Width = 0;
            }
            Close();
        }

        /// <summary>
        /// Closes without touching the grid.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            Close();
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 213);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(203, 26);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(6, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(72, 20);
            this.button1.TabIndex = 0;
            this.button1.Text = "Запис";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(118, 4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(72, 20);
            this.button2.TabIndex = 1;
            this.button2.Text = "Отказ";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // listView1
            // 
            this.listView1.CheckBoxes = true;
            this.listView1.Columns.Add(this.columnHeader1);
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(203, 213);
            this.listView1.TabIndex = 1;
            this.listView1.View = System.Windows.Forms.View.List;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "ColumnHeader";
            this.columnHeader1.Width = 200;
            // 
            // VisualizationColumns
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(203, 239);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VisualizationColumns";
            this.Text = "Визуализация на колоните";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
	}
}

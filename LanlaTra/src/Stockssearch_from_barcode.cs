/*
 * Shows a modal grid of stocks whose barcodes start with a given prefix and returns the barcode
 * the user picks. Execute stores the prefix and starts a 10 ms timer before ShowDialog; the first
 * tick stops the timer and runs the database query, so the grid fills only after the form is on
 * screen. Choosing a row, by button or double-click, copies its values into NewBarcode and
 * stockinfo and closes with OK. Column widths are loaded with each query and saved on close under
 * the key StocksChoice.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using Button;
using LanlaTra;
using LanlaTra.WebReference;

namespace LanlaTra
{
    public class Stockssearch_from_barcode : System.Windows.Forms.Form
    {
		private System.Windows.Forms.DataGrid dataGrid1;
		private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private Button.YsButton button2;
        private Button.YsButton button3;
        private System.Windows.Forms.DataGridTextBoxColumn STK_NAME;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timerRefresh;
        private System.Windows.Forms.DataGridTextBoxColumn STK_SELLPRICE;
        private System.Windows.Forms.DataGridTextBoxColumn STK_QUANTITY;
        private System.Windows.Forms.DataGridTextBoxColumn SZE;
        private System.Windows.Forms.DataGridTextBoxColumn COLOR;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Global dataModule = null;

        /// <summary>
        /// Result of Execute; it stays empty unless a row is chosen.
        /// </summary>
        private string NewBarcode = "";
        private LanlaTra.WebReference.StocksClass stockinfo = new LanlaTra.WebReference.StocksClass();
        private fmkeyboard keyboard = null;
        /// <summary>
        /// Prefix that refreshStocks puts into the LIKE pattern; Execute sets it before the dialog
        /// opens.
        /// </summary>
        private string barcode = "";

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
            System.Windows.Forms.DataGridTextBoxColumn gridTextBoxColumn1;
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.STK_NAME = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SZE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.COLOR = new System.Windows.Forms.DataGridTextBoxColumn();
            this.STK_SELLPRICE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.STK_QUANTITY = new System.Windows.Forms.DataGridTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer();
            this.timerRefresh = new System.Windows.Forms.Timer();
            this.button3 = new Button.YsButton();
            this.button2 = new Button.YsButton();
            gridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
            this.SuspendLayout();
            // 
            // gridTextBoxColumn1
            // 
            gridTextBoxColumn1.HeaderText = "Код";
            gridTextBoxColumn1.MappingName = "Code";
            gridTextBoxColumn1.NullText = "";
            gridTextBoxColumn1.Width = 40;
            // 
            // dataGrid1
            // 
            this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.Location = new System.Drawing.Point(3, 3);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new System.Drawing.Size(241, 181);
            this.dataGrid1.TabIndex = 2;
            this.dataGrid1.TableStyles.Add(this.dataGridTableStyle1);
            this.dataGrid1.DoubleClick += new System.EventHandler(this.button2_Click);
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.Add(gridTextBoxColumn1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.STK_NAME);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.SZE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.COLOR);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.STK_SELLPRICE);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.STK_QUANTITY);
            this.dataGridTableStyle1.MappingName = "stocks";
            // 
            // STK_NAME
            // 
            this.STK_NAME.HeaderText = "Име";
            this.STK_NAME.MappingName = "STK_NAME";
            this.STK_NAME.NullText = "";
            this.STK_NAME.Width = 100;
            // 
            // SZE
            // 
            this.SZE.HeaderText = "Размер";
            this.SZE.MappingName = "SZE";
            this.SZE.NullText = "";
            // 
            // COLOR
            // 
            this.COLOR.HeaderText = "Цвят";
            this.COLOR.MappingName = "COLOR";
            this.COLOR.NullText = "";
            // 
            // STK_SELLPRICE
            // 
            this.STK_SELLPRICE.HeaderText = "Цена";
            this.STK_SELLPRICE.MappingName = "STK_SELLPRICE";
            this.STK_SELLPRICE.NullText = "0.00";
            this.STK_SELLPRICE.Width = 35;
            // 
            // STK_QUANTITY
            // 
            this.STK_QUANTITY.HeaderText = "К-во";
            this.STK_QUANTITY.MappingName = "STK_QUANTITY";
            this.STK_QUANTITY.NullText = "0";
            this.STK_QUANTITY.Width = 35;
            // 
            // timer1
            // 
            this.timer1.Interval = 10;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerRefresh
            // 
            this.timerRefresh.Interval = 500;
            this.timerRefresh.Tick += new System.EventHandler(this.timerRefresh_Tick);
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button3.ClickBackColor = System.Drawing.Color.White;
            this.button3.ClickForeColor = System.Drawing.Color.Black;
            this.button3.Location = new System.Drawing.Point(148, 190);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(96, 27);
            this.button3.StayBackColor = System.Drawing.Color.Black;
            this.button3.StayForeColor = System.Drawing.Color.White;
            this.button3.TabIndex = 4;
            this.button3.Text = "Откажи";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button2.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button2.ClickBackColor = System.Drawing.Color.White;
            this.button2.ClickForeColor = System.Drawing.Color.Black;
            this.button2.Location = new System.Drawing.Point(3, 190);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(96, 27);
            this.button2.StayBackColor = System.Drawing.Color.Black;
            this.button2.StayForeColor = System.Drawing.Color.White;
            this.button2.TabIndex = 3;
            this.button2.Text = "Избери";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Stockssearch_from_barcode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(247, 220);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.dataGrid1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Stockssearch_from_barcode";
            this.Text = "Избор на Стока";
            this.Closed += new System.EventHandler(this.Stockssearch_Closed);
            this.Activated += new System.EventHandler(this.PartnerChoice_Activated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PartnerChoice_MouseDown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PartnerChoice_KeyDown);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Returns the chosen barcode, or an empty string if the dialog was cancelled, since
        /// NewBarcode starts empty and only button2_Click fills it.
        /// </summary>
        public static string Execute(Global dModule, string code )
        {
            Stockssearch_from_barcode searchForm = new Stockssearch_from_barcode(dModule);
            searchForm.barcode = code;
            searchForm.timer1.Enabled = true;
            searchForm.ShowDialog();
            Application.DoEvents();
            return searchForm.NewBarcode;
        }

        public Stockssearch_from_barcode(Global dataMod)
        {
            this.WindowState = FormWindowState.Maximized;
            Application.DoEvents();
            dataModule = dataMod;
            InitializeComponent();
        }

		/// <summary>
		/// Shows the form modally and returns 1 only when it closes with OK, which button2_Click
		/// sets; any other result gives -1.
		/// </summary>
		public int getStocks()
		{
			if (this.ShowDialog() == DialogResult.OK)
			{
				return 1;
			}
			else
			{
				return -1;
			}
		}

        private void refreshStocks()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                String sqlText;
                // Matches barcodes by prefix, since @BARCODE is the prefix followed by %, and
                // joins each to its stock and to that stock's quantity for the sale sub-id. The
                // where test on s.deleterow also drops barcodes that have no stock row, because a
                // null deleterow fails the comparison.
                sqlText = " Select S.Stk_Idnumb,BC.Code,S.STK_NAME,s.STK_SELLPRICE, gq.STK_QUANTITY, S.ARTICLE_COLOR COLOR, S.ARTICLE_SIZE_STR SZE " +
                          " FROM Barcodes BC " +
                          " left Join Stocks6 S ON (BC.IdStocks = S.Stk_IdNumb)" +
                          " Left Join stkobj gq on (gq.stk_cod = s.stk_idnumb and gq.sub_id = @SUB_ID) " +
                          " where (s.deleterow = 0) and BC.CODE like @BARCODE" +
                          " order by STK_NAME ";

                QueryExecuter qe = new QueryExecuter(dataModule);
                qe.SqlText = sqlText;
                qe.AddParam(FbDbType.Integer, "SUB_ID", dataModule.prodajba_sub_id);
                qe.AddParam(FbDbType.VarChar, "BARCODE", this.barcode + "%");
                DataSet ds = qe.GetDataSet();
                // The grid's first column style maps to Code, so CODE has to be renamed for that
                // column to show.
                ds.Tables[0].Columns["CODE"].ColumnName = "Code";
                ds.Tables[0].Columns["STK_NAME"].ColumnName = "STK_NAME";
                ds.Tables[0].Columns["STK_SELLPRICE"].ColumnName = "STK_SELLPRICE";
                ds.Tables[0].Columns["STK_QUANTITY"].ColumnName = "STK_QUANTITY";
                ds.Tables[0].Columns["SZE"].ColumnName = "SZE";
                ds.Tables[0].Columns["COLOR"].ColumnName = "COLOR";
                // The table name must equal dataGridTableStyle1.MappingName, or the column styles
                // and headers do not apply.
                ds.Tables[0].TableName = "stocks";
                dataGrid1.DataSource = ds.Tables[0];

                // Saved widths are applied first so the visibility settings below can override
                // them. Following the order in InitializeComponent, GridColumnStyles index 3 is
                // COLOR and index 2 is SZE.
                GlobalFunctions.LoadGridColumnProp(dataGrid1, "StocksChoice", dataModule.OptionsPath);
                if (dataModule.KasaSettings.VisibleColorColumnSell == false)
                    dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 0;
                else
                    {
                        // A hidden column is saved with width 0 on close, so when it is shown
                        // again it gets 50 pixels instead of staying invisible.
                        if (dataGrid1.TableStyles[0].GridColumnStyles[3].Width == 0)
                            dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 50;
                    }

                if (dataModule.KasaSettings.VisibleSizeColumnSell == false)
                    dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 0;
                else
                    {
                        if (dataGrid1.TableStyles[0].GridColumnStyles[2].Width == 0)
                            dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 50;
                    }

            }
            finally
            {
                // This runs even if the query throws, so the wait cursor is reset.
                Cursor.Current = Cursors.Default;
            }
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // The timer is switched off first so the one-shot query does not run again on the next
            // tick.
            timer1.Enabled = false;
            refreshStocks();
        }

        private void button3_Click(object sender, System.EventArgs e)
        {
            // NewBarcode stays empty here, so Execute reports no choice.
            this.DialogResult = DialogResult.None;
            this.Close();
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            // CurrentRowIndex is -1 when the grid has no current row, for example when the query
            // returned nothing.
            if (dataGrid1.CurrentRowIndex < 0)
            {
                MessageBox.Show("Няма избрана стока!");
                return;
            }
            // The current row index is used directly as an index into the Rows of the bound
            // DataTable.
            DataRow selectedRow = ((DataTable)dataGrid1.DataSource).Rows[dataGrid1.CurrentRowIndex];
            if(selectedRow!=null)
            {
                ysDataRow rowToSel = new ysDataRow(selectedRow);
                String BC_CODE = rowToSel["Code"].AsString();
                String String_stocksName = rowToSel["stk_name"].AsString();
                double STK_QUANTITY = rowToSel["STK_QUANTITY"].AsDouble();
                double STK_SELLPRICE = rowToSel["STK_SELLPRICE"].AsDouble();

                NewBarcode = BC_CODE;
                // stockinfo gets the code, name, quantity and selling price of the chosen row.
                this.stockinfo.mainCode = BC_CODE;
                this.stockinfo.name = String_stocksName;
                this.stockinfo.currentQuantity = STK_QUANTITY;
                this.stockinfo.priceWDDS1 = STK_SELLPRICE;
           }
            else 
            {
                NewBarcode = "";
                this.stockinfo.mainCode = "";
                this.stockinfo.name = "";
                this.stockinfo.currentQuantity = 0;
                this.stockinfo.priceWDDS1 = 0;
            }


            this.DialogResult = DialogResult.OK;
            this.Close();
        }




        private void PartnerChoice_Activated(object sender, System.EventArgs e)
        {
        }

        private void dataStocksrefresh()
        {
           // Clears the previous result before querying again; on the first call nothing is bound
           // yet, so the clear is skipped.
           if  ( (DataTable)dataGrid1.DataSource != null)
               ((DataTable)dataGrid1.DataSource).Clear();

            refreshStocks();
        }

        /// <summary>
        /// Return runs the search again and Down moves focus to the grid; any key first stops
        /// timerRefresh.
        /// </summary>
        private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            timerRefresh.Enabled = false;

            if (e.KeyCode == Keys.Return) dataStocksrefresh();
            else
                if (e.KeyCode == Keys.Down) dataGrid1.Focus();

        }

        private void timerRefresh_Tick(object sender, System.EventArgs e)
        {
            timerRefresh.Enabled = false;
        }



        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {
        }





        private void PartnerChoice_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void PartnerChoice_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
        }

        //subfunctions
        DataRow getSelectedRow(DataGrid DG)
        {
            
            // Returns the first row whose grid index is selected, or null when the table is empty
            // or nothing is selected.
            foreach (DataRow Drow in ((DataTable)DG.DataSource).Rows)
            {
                int row;
                for (row = 0; row < ((DataTable)DG.DataSource).Rows.Count; row++)
                {
                    if (DG.IsSelected(row))
                    {
                        return ((DataTable)DG.DataSource).Rows[row];
                    }

                }
            }

            
            return null; //няма избран ред
        }

        private void Stockssearch_Closed(object sender, System.EventArgs e)
        {
            // Stores the current column widths, including the 0 given to hidden columns, for the
            // next LoadGridColumnProp call.
            GlobalFunctions.SaveGridColumnProp(dataGrid1, "StocksChoice", dataModule.OptionsPath);
        }
    }

    
}

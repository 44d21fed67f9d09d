/*
 * Shows a maximized modal stock picker. The user types part of a stock name, and the grid is
 * filled from a parameterized query over barcodes, stocks and per-sub quantities. Confirming
 * copies the selected row's Code into actualStockIdnumb. Execute arms timer1, so shortly after the
 * dialog appears the on-screen keyboard is shown for textBox1 and a first search runs; getStocks
 * shows the same dialog without that step. Every search goes through dataStocksrefresh into
 * refreshStocks, which loads column widths under the key StocksChoice; Stockssearch_Closed saves
 * them under the same key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;


namespace LanlaTra
{
	/// <summary>
	/// Stock search dialog.
	/// </summary>
	public class Stockssearch : System.Windows.Forms.Form
	{
        #region Decl

        System.Windows.Forms.TextBox textBox1;
        Button.YsButton button1;
        private System.Windows.Forms.DataGrid dataGrid1;
        System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
        private Button.YsButton button2;
        private Button.YsButton button3;
        System.Windows.Forms.DataGridTextBoxColumn STK_NAME;
        System.Windows.Forms.Timer timer1;
        System.Windows.Forms.Timer timerRefresh;
        System.Windows.Forms.DataGridTextBoxColumn STK_SELLPRICE;
        System.Windows.Forms.DataGridTextBoxColumn STK_QUANTITY;
        private Button.YsButton button4;
        System.Windows.Forms.DataGridTextBoxColumn SZE;
        System.Windows.Forms.DataGridTextBoxColumn COLOR;

        /// <summary>
        /// Blocks until the dialog closes, then returns the Code of the confirmed row, or the
        /// initial empty string if the user cancelled or closed the form.
        /// </summary>
        public static string Execute(
           Global dModule
           )
        {
            Stockssearch dlg = new Stockssearch(dModule);

            // The 10 ms tick fires once the modal loop is running and opens the keyboard through
            // button4_Click_1, so the grid is filled without any user action.
            dlg.timer1.Enabled = true;
            dlg.ShowDialog();

            Application.DoEvents();

            return dlg.actualStockIdnumb;
        }
        #endregion
        public Global dataModule = null;

        /// <summary>
        /// Filled from the confirmed row in button2_Click alongside actualStockIdnumb.
        /// </summary>
        LanlaTra.WebReference.StocksClass stockinfo = new LanlaTra.WebReference.StocksClass();
        string actualStockIdnumb = "";


		public Stockssearch(Global dataMod)
		{
            //
            // Required for Windows Form Designer support
            //
            WindowState = FormWindowState.Maximized;
            // The form is maximized before InitializeComponent, so the anchors on the grid and
            // buttons stretch them to the full screen.
            Application.DoEvents();
            dataModule = dataMod;

            InitializeComponent();
            

		}
        /// <summary>
        /// Shows the dialog without enabling timer1, so neither the keyboard nor the grid appears
        /// until the user searches; returns 1 only for OK, which button2_Click sets.
        /// </summary>
        public int getStocks()
        {
            if (ShowDialog()==DialogResult.OK)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }
        void refreshStocks()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                #region SQL
                // Text is matched anywhere in the upper-cased name, so "cap" becomes %CAP% and an
                // empty box matches every name. Rows with deleterow other than 0 are dropped, and
                // a stock with no stkobj row for SUB_ID yields a null quantity, which the grid
                // shows as 0.
                String SQLStockText = @" Select S.Stk_Idnumb,BC.Code,S.STK_NAME,s.STK_SELLPRICE, roundmoney_ex1(gq.STK_QUANTITY, 2) STK_QUANTITY, S.ARTICLE_COLOR COLOR, S.ARTICLE_SIZE_STR SZE " +
                                                  "FROM Barcodes BC  left Join Stocks6 S ON (BC.IdStocks = S.Stk_IdNumb) Left Join stkobj gq on (gq.stk_cod = s.stk_idnumb and gq.sub_id = @SUB_ID) " +
                                                  "where (s.deleterow = 0) and Upper(STK_NAME) like @STOCKNAME  order by STK_NAME ";
                #endregion


                QueryExecuter qe = new QueryExecuter(dataModule);

                qe.SqlText = SQLStockText;
                qe.AddParam(LanlaTra.WebReference.FbDbType.Integer, "SUB_ID", dataModule.prodajba_sub_id);
                qe.AddParam(LanlaTra.WebReference.FbDbType.VarChar, "STOCKNAME", "%" + textBox1.Text.ToUpper() + "%");

                DataSet ds = qe.GetDataSet();
                // DataTable column lookup ignores case, so these renames fix the exact casing the
                // column styles' MappingName values expect, for example CODE to Code.
                ds.Tables[0].Columns["CODE"].ColumnName = "Code";
                ds.Tables[0].Columns["STK_NAME"].ColumnName = "STK_NAME";
                ds.Tables[0].Columns["STK_SELLPRICE"].ColumnName = "STK_SELLPRICE";
                ds.Tables[0].Columns["STK_QUANTITY"].ColumnName = "STK_QUANTITY";
                ds.Tables[0].Columns["SZE"].ColumnName = "SZE";
                ds.Tables[0].Columns["COLOR"].ColumnName = "COLOR";
                // The name must match dataGridTableStyle1.MappingName, otherwise the grid ignores
                // the styled columns and headers.
                ds.Tables[0].TableName = "stocks";


                dataGrid1.DataSource = ds.Tables[0];

                // Saved widths are applied after binding, and the settings checks below then
                // override them.
                GlobalFunctions.LoadGridColumnProp(dataGrid1, "StocksChoice", dataModule.OptionsPath);

                // Column style 3 is COLOR and style 2 is SZE, following the AddRange order in
                // InitializeComponent. A hidden column gets width 0; a visible column stored as 0
                // gets 50, because Stockssearch_Closed saves the 0 left by an earlier hidden
                // state.
                if (!dataModule.KasaSettings.VisibleColorColumnSell)
                  dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 0;
                else
                  if (dataGrid1.TableStyles[0].GridColumnStyles[3].Width == 0)
                  dataGrid1.TableStyles[0].GridColumnStyles[3].Width = 50;

                if (!dataModule.KasaSettings.VisibleSizeColumnSell)
                    dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 0;
                  else
                    if (dataGrid1.TableStyles[0].GridColumnStyles[2].Width == 0)
                    dataGrid1.TableStyles[0].GridColumnStyles[2].Width = 50;
  


            }
            finally
            {
           
                // Runs even when the query throws, so the wait cursor never stays on.
                Cursor.Current = Cursors.Default;
            }

        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            System.Windows.Forms.DataGridTextBoxColumn numbCodeColumn = new System.Windows.Forms.DataGridTextBoxColumn();
            this.STK_NAME = new System.Windows.Forms.DataGridTextBoxColumn();
            this.STK_SELLPRICE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.STK_QUANTITY = new System.Windows.Forms.DataGridTextBoxColumn();
            this.timer1 = new System.Windows.Forms.Timer();
            this.timerRefresh = new System.Windows.Forms.Timer();
            this.SZE = new System.Windows.Forms.DataGridTextBoxColumn();
            this.COLOR = new System.Windows.Forms.DataGridTextBoxColumn();
            this.button4 = new Button.YsButton();
            this.button3 = new Button.YsButton();
            this.button2 = new Button.YsButton();
            this.button1 = new Button.YsButton();
            this.SuspendLayout();
            // 
            // numbCodeColumn
            // 
            numbCodeColumn.HeaderText = "Код";
            numbCodeColumn.MappingName = "Code";
            numbCodeColumn.NullText = "";
            numbCodeColumn.Width = 40;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(3, 3);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(187, 23);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // dataGrid1
            // 
            this.dataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.Location = new System.Drawing.Point(3, 27);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.RowHeadersVisible = false;
            this.dataGrid1.Size = new System.Drawing.Size(241, 161);
            this.dataGrid1.TabIndex = 2;
            this.dataGrid1.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.dataGridTableStyle1});
            // 
            // dataGridTableStyle1
            // 
            this.dataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            numbCodeColumn,
            this.STK_NAME,
            this.SZE,
            this.COLOR,
            this.STK_SELLPRICE,
            this.STK_QUANTITY});
            this.dataGridTableStyle1.MappingName = "stocks";
            // 
            // STK_NAME
            // 
            this.STK_NAME.HeaderText = "Име";
            this.STK_NAME.MappingName = "STK_NAME";
            this.STK_NAME.NullText = "";
            this.STK_NAME.Width = 100;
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
            // button4
            // 
            this.button4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.ClickBackColor = System.Drawing.Color.White;
            this.button4.ClickForeColor = System.Drawing.Color.Black;
            this.button4.Location = new System.Drawing.Point(211, 190);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(33, 27);
            this.button4.StayBackColor = System.Drawing.Color.Black;
            this.button4.StayForeColor = System.Drawing.Color.White;
            this.button4.TabIndex = 6;
            this.button4.Text = "ВК";
            this.button4.Click += new System.EventHandler(this.button4_Click_1);
            // 
            // button3
            // 
            this.button3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button3.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button3.ClickBackColor = System.Drawing.Color.White;
            this.button3.ClickForeColor = System.Drawing.Color.Black;
            this.button3.Location = new System.Drawing.Point(105, 190);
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
            this.button2.Text = "Потвърди";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.ClickBackColor = System.Drawing.Color.White;
            this.button1.ClickForeColor = System.Drawing.Color.Black;
            this.button1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Italic);
            this.button1.ForeColor = System.Drawing.Color.Red;
            this.button1.Location = new System.Drawing.Point(196, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(48, 22);
            this.button1.StayBackColor = System.Drawing.Color.Black;
            this.button1.StayForeColor = System.Drawing.Color.White;
            this.button1.TabIndex = 1;
            this.button1.Text = "V";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // Stockssearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(247, 220);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.dataGrid1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.textBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Stockssearch";
            this.Text = "Избор на Стока";
            this.Closed += new System.EventHandler(this.Stockssearch_Closed);
            this.Activated += new System.EventHandler(this.PartnerChoice_Activated);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PartnerChoice_MouseDown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PartnerChoice_KeyDown);
            this.ResumeLayout(false);

        }
		#endregion


        /// <summary>
        /// The timer is switched off first, so the keyboard opens only once per Execute call.
        /// </summary>
        void timer1_Tick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;

            button4_Click_1(sender, e);
        }
        private void button3_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void button2_Click(object sender, System.EventArgs e)
        {
            // With no current row the dialog stays open and nothing is returned.
            if (dataGrid1.CurrentRowIndex < 0)
            {
                MessageBox.Show("Няма избрана стока!");
                return;
            }

            // The row is taken from the bound table by the grid's current index.
            DataRow drow = ((DataTable)dataGrid1.DataSource).Rows[dataGrid1.CurrentRowIndex];
            if (drow != null)
            {
                ysDataRow row = new ysDataRow(drow);

                string Code = row["Code"].AsString();
                string name = row["stk_name"].AsString();
                double quantity = row["STK_QUANTITY"].AsDouble();
                double wdds1Price = row["STK_SELLPRICE"].AsDouble();

                // The caller receives the Code column, the barcode from Barcodes, not Stk_Idnumb.
                actualStockIdnumb = Code;
                stockinfo.mainCode = Code;
                stockinfo.name = name;
                stockinfo.currentQuantity = quantity;
                stockinfo.priceWDDS1 = wdds1Price;
            }
            else
            {
                actualStockIdnumb = "";
                stockinfo.mainCode = "";
                stockinfo.name = "";
                stockinfo.currentQuantity = 0;
                stockinfo.priceWDDS1 = 0;
               

            }
            // Setting DialogResult to OK is what makes getStocks return 1.
            this.DialogResult = DialogResult.OK;
            Close();
        }
        private void PartnerChoice_Activated(object sender, System.EventArgs e)
        {
            textBox1.Focus();
        }

        /// <summary>
        /// Empties the currently bound table first, so if refreshStocks throws, the grid shows no
        /// stale rows.
        /// </summary>
        void dataStocksrefresh()
        {
            if (dataGrid1.DataSource != null)
                ((DataTable)dataGrid1.DataSource).Clear();
            refreshStocks();
        }
        private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Any key in the search box stops timerRefresh. Enter searches, even with empty text,
            // and Down moves focus into the grid to pick a row.
            timerRefresh.Enabled = false;

            if (e.KeyCode == Keys.Enter)
            {
                dataStocksrefresh();
            }
                else if (e.KeyCode == Keys.Down)
                dataGrid1.Focus();

                
        }

        private void timerRefresh_Tick(object sender, System.EventArgs e)
        {
            // The tick only switches the timer off.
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
            // Escape selects all search text, so the next typing replaces the old query.
            if (e.KeyCode == Keys.Escape)
            {
                textBox1.Select(0, textBox1.Text.Length);
                textBox1.Focus();
            }
               
        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            // Whitespace-only text shows a prompt instead of searching; the Enter key in textBox1
            // has no such check.
            if (textBox1.Text.Trim() == "")
                MessageBox.Show("Въведете част от името на стоката");
            else
                dataStocksrefresh();
        }
        /// <summary>
        /// Created lazily by button4_Click_1 and reused for later clicks while the dialog stays
        /// open.
        /// </summary>
        fmkeyboard keyboard = null;


        /// <summary>
        /// Returns the first table row whose grid index is selected, or null when none is.
        /// </summary>
        private DataRow getSelectedRow(DataGrid DG)
        {
            foreach (DataRow dataRow in ((DataTable)DG.DataSource).Rows)
            {
                for (int j = 0; j < ((DataTable)DG.DataSource).Rows.Count; j++)
                {
                  if (DG.IsSelected(j))
                  {
                    return ((DataTable)DG.DataSource).Rows[j];
                  }
                }
            }
            return null;
        }

        private void Stockssearch_Closed(object sender, System.EventArgs e)
        {
            // Saves the widths in effect at close, including any set to 0 or 50 in refreshStocks.
            GlobalFunctions.SaveGridColumnProp(dataGrid1, "StocksChoice", dataModule.OptionsPath);
        }

        private void button4_Click(object sender, System.EventArgs e)
        {

        }

        private void button4_Click_1(object sender, System.EventArgs e)
        {
            // Only the first click creates the keyboard, showing the wait cursor while it is
            // built.
            if (keyboard == null)
            {
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    keyboard = new fmkeyboard();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
            keyboard.ShowKeyboard(textBox1);

            // After the keyboard returns, the search text is selected and pending window messages
            // are processed before the grid is refreshed with the current text.
            textBox1.Select(0, textBox1.Text.Length);
            textBox1.Focus();
            Application.DoEvents();
            dataStocksrefresh();
        }
   

    
    }
}

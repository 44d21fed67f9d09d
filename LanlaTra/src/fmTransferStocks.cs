/*
 * Builds a list of stocks to move between two storages on a handheld terminal, then posts that
 * list through Global.DataSource when the operator finishes. Codes come from the hardware scanner,
 * the on-screen keypad, search dialogs or a touch-screen picker. They pass through InsertStock, or
 * through ShowTouchScreen, into the single table of dsSells. The add, delete and clear paths each
 * rewrite TransferStocks.xml, and the constructor reads that file back, so an unfinished list
 * survives a restart. The fillStores flag and the comboBox2 handler keep the two storage lists
 * apart and ask before a change of storage discards the list. The entry mode and chosen store are
 * kept in Revision.xml.
 */
namespace LanlaTra{using System;using System.Collections.Generic;using System.Drawing;using System.Collections;using System.ComponentModel;using System.Windows.Forms;using System.Data;using System.Data.SqlClient;using System.Runtime.InteropServices;using ysutils; using LanlaTra.WebReference;

    /// <summary>
    /// Window for one stock transfer. All state lives in the form: the dsSells buffer, the two
    /// storage combo boxes, the entry-mode menu items and the scanner key flag.
    /// </summary>
    public class fmTransferStocks : System.Windows.Forms.Form {
        public TPrintData KasaNoteData;
        bool FSendToKasa;
        private Global dataModule = null;
        /// <summary>
        /// Windows CE SendMessage from coredll. The keypad handlers use it to post WM_CHAR messages
        /// to tbBarcode, so a keypad press is handled like a real key press in the text box.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);
        /// <summary>
        /// The CashSum, PaySum, CashDDS and Resto fields are only read in this form, by the sum and
        /// pay-type helpers, so here they keep their initial 0.
        /// </summary>
        private double CashSum1 = 0;
        private double CashSum2 = 0;
        private double CashSum3 = 0;
        private double CashSum4 = 0;
        private double PaySum1 = 0;
        private double PaySum2 = 0;
        private double PaySum3 = 0;
        private double PaySum4 = 0;
        private double CashDDS1 = 0;
        private double CashDDS2 = 0;
        private double CashDDS3 = 0;
        private double CashDDS4 = 0;
        private double Resto1 = 0;
        private double Resto2 = 0;
        private double Resto3 = 0;
        private double Resto4 = 0;
        public fmEndKasaPrice fmKasaPrice = null;
        /// <summary>
        /// Plain property over myVar; nothing in this form reads or writes it.
        /// </summary>
        public int MedialPrintNumber
        {
            get { return myVar; }
            set { myVar = value; }
        }
        /// <summary>
        /// Holds the only table, RevisionTable, which FillColumns creates. Every other method
        /// reaches it as dsSells.Tables[0], so FillColumns must run before any of them.
        /// </summary>
        System.Data.DataSet dsSells = new DataSet();
        fmkeyboard keyboard = null;
        private int myVar;
        public Barcode_Struct BS = null;
        public int LastKP_IDNumb = -1;
        /// <summary>
        /// Set again by FillColumns to the table that is added to dsSells; it is the same object as
        /// dsSells.Tables[0] after construction.
        /// </summary>
        public System.Data.DataTable dtRevision = new DataTable();
        private short fS_TO_K;
        public short S_TO_K
        {
            get { return fS_TO_K; }
            set { fS_TO_K = value; }
        }
        public bool SendToKasa
        {
            set { FSendToKasa = value; }
            get { return FSendToKasa; }
        }

        private bool QuantityControl_focused = false;

        /// <summary>
        /// Windows CE PlaySound from coredll. The flag value 131072 used with it (0x00020000) is
        /// SND_FILENAME, so the string is a file path. SND_ASYNC is not set, so the call returns
        /// only once the sound has ended.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        public static extern int PlaySound(string szSound, IntPtr hModule, int flags);
        /// <summary>
        /// True while no key is counted as held. The first KeyDown clears it, whatever the key, and
        /// only a KeyUp of the scanner activation key sets it again. This stops key auto-repeat
        /// from starting ScanRead more than once.
        /// </summary>
        private bool bDownFlag = true;
        private fmTouchScreen Touch = null;
        private Touch_struct Touch_Stock_list = null;
        /// <summary>
        /// While true, comboBox2_SelectedIndexChanged only records the index. This lets the code
        /// fill or reset the lists without the discard prompt.
        /// </summary>
        bool fillStores = false;
        /// <summary>
        /// Last comboBox2 index the handler accepted, -1 until the first fill. The handler compares
        /// against it and restores it when the operator refuses a storage change.
        /// </summary>
        int selectedStoreIndex = -1;
        /// <summary>
        /// Created on first use in InsertStock and then reused for each later stock.
        /// </summary>
        private fmTouch_TransferStocks fmEditRow = null;
        /// <summary>
        /// Runs the setup in a fixed order. Controls come first, then the storage lists, then the
        /// table and grid binding, then the saved buffer. ReadXml needs the RevisionTable schema,
        /// and the grid needs the table to bind.
        /// </summary>
        public fmTransferStocks(Global dataMod):base()
        {
            // Maximized before the controls exist; DoEvents lets the shell apply it before the
            // slower setup below.
            WindowState = FormWindowState.Maximized;
            Application.DoEvents();
            dataModule = dataMod;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                InitializeComponent();
                // Runs before FillColumns, so dsSells has no table yet. The comboBox2 handler does
                // not touch the table only because fillStores is true during this call.
                ReloadStorageFrom();
                FillColumns();
                dgSellBuff.DataSource = dsSells.Tables[0];
                FillDataGrid();
                // The file holds the unfinished list from an earlier session. ReadXml loads its
                // rows into RevisionTable by table name.
                if(System.IO.File.Exists("TransferStocks.xml"))
                {
                    try
                    {
                        dsSells.ReadXml("TransferStocks.xml");
                    }
                    catch
                    {
                        // A file that cannot be read is deleted, so the next start does not fail
                        // on it again and the list simply starts empty.
                        System.IO.File.Delete("TransferStocks.xml");
                    }
                }
                BS = new Barcode_Struct(dataModule);
                BS.Refresh();
                // Nothing else in this form reads S_TO_K; 0 is its starting value.
                S_TO_K = 0;
                // A focus failure here is ignored so that it cannot abort construction.
                try
                {
                    tbBarcode.Focus();
                }
                catch
                {
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs when the form closes. It stores the entry mode and the selected comboBox1 store in
        /// Revision.xml section TransferStocks (fmRevision keeps its own in General), and
        /// loadOptions and loadStore read them back the next time the form opens.
        /// </summary>
        private void saveOptions ()
        {
            ysutils.XmlIniClass XmlIni = new ysutils.XmlIniClass(dataModule.OptionsPath + "\\Revision.xml");

            XmlIni.WriteBool("TransferStocks", "isTerminalRejim", isTerminalRejim());

            saveStore();
        }

        /// <summary>
        /// Reads the mode saved by saveOptions. The default is the current check state, so with no
        /// entry the menu keeps its designer setting. The two menu items are always set as
        /// opposites.
        /// </summary>
        private void loadOptions ()
        {
            ysutils.XmlIniClass XmlIni = new ysutils.XmlIniClass(dataModule.OptionsPath + "\\Revision.xml");
            mnTerminalRejim.Checked = XmlIni.ReadBool("TransferStocks", "isTerminalRejim", isTerminalRejim());
            mnStandartRejim.Checked = !mnTerminalRejim.Checked;
        }
        
        /// <summary>
        /// Builds the five-column schema that TransferStocks.xml and the grid rely on. It is added
        /// to dsSells before the columns are named, and the table is named RevisionTable, the name
        /// FillDataGrid maps to and ReadXml matches on.
        /// </summary>
        private void FillColumns()
        {
            dtRevision = new System.Data.DataTable() ;
            System.Data.DataColumn STK_IDNUMB = new System.Data.DataColumn();
            System.Data.DataColumn BARCODE = new System.Data.DataColumn();
            System.Data.DataColumn STK_NAME = new System.Data.DataColumn();
            System.Data.DataColumn dcQuantity = new System.Data.DataColumn();
            System.Data.DataColumn dcPrice = new System.Data.DataColumn();
            dsSells.Tables.Add(dtRevision);
            dtRevision.Columns.AddRange(new System.Data.DataColumn[]{STK_IDNUMB,BARCODE,STK_NAME,dcQuantity,dcPrice});
            dtRevision.TableName = "RevisionTable";
            STK_IDNUMB.ColumnName = "STK_IDNUMB";
            STK_IDNUMB.DataType = typeof(int);
            STK_IDNUMB.Caption = "Ид.";
            BARCODE.ColumnName = "BARCODE";
            BARCODE.DataType = typeof(string);
            BARCODE.Caption = "Код";
            STK_NAME.ColumnName = "STK_NAME";
            STK_NAME.DataType = typeof(string);
            STK_NAME.Caption = "Име";
            dcQuantity.ColumnName = "dcQuantity";
            dcQuantity.DataType = typeof(double);
            dcQuantity.Caption = "k-во";
            dcPrice.ColumnName = "dcPrice";
            dcPrice.DataType = typeof(double);
            dcPrice.Caption = "Цена";
        }

        /// <summary>
        /// Shows four of the five columns; STK_IDNUMB stays hidden but is still what rows are
        /// matched and posted by. NullText "" shows empty cells instead of the default null text.
        /// </summary>
        private void FillDataGrid()
        {
            DataGridTableStyle dgTableStyle = new DataGridTableStyle();
            dgTableStyle.MappingName="RevisionTable";
            DataGridTextBoxColumn dgTextBoxBarcode = new DataGridTextBoxColumn();
            dgTextBoxBarcode.MappingName="BARCODE";
            dgTextBoxBarcode.HeaderText="Код";
            dgTextBoxBarcode.NullText = "";
            dgTableStyle.GridColumnStyles.Add(dgTextBoxBarcode);
            DataGridTextBoxColumn dgTextBoxSTK_NAME = new DataGridTextBoxColumn();
            dgTextBoxSTK_NAME.MappingName="STK_NAME";
            dgTextBoxSTK_NAME.HeaderText="Име";
            dgTextBoxSTK_NAME.NullText = "";
            dgTableStyle.GridColumnStyles.Add(dgTextBoxSTK_NAME);
            DataGridTextBoxColumn dgTextBoxdcQuantity = new DataGridTextBoxColumn();
            dgTextBoxdcQuantity.MappingName="dcQuantity";
            dgTextBoxdcQuantity.HeaderText="к-во";
            dgTextBoxdcQuantity.NullText = "";
            dgTableStyle.GridColumnStyles.Add(dgTextBoxdcQuantity);
            DataGridTextBoxColumn dgTextBoxdcPrice = new DataGridTextBoxColumn();
            dgTextBoxdcPrice.MappingName="dcPrice";
            dgTextBoxdcPrice.HeaderText = "Стойност";
            dgTextBoxdcPrice.NullText = "";
            dgTableStyle.GridColumnStyles.Add(dgTextBoxdcPrice);
            dgSellBuff.TableStyles.Add(dgTableStyle);

            // Saved column widths are keyed under "formTransferStocks" and written back in
            // FormSell_Closed.
            LanlaTra.GlobalFunctions.LoadGridColumnProp(this.dgSellBuff, "formTransferStocks", dataModule.OptionsPath);
        }

        /// <summary>
        /// Runs a DataTable.Select on STK_IDNUMB, comparing it with Value written as a quoted
        /// literal.
        /// </summary>
        private void GetRowsByFilter(string Value)
        {
            string Filter = "STK_IDNUMB = '" + Value + "'";
            DataRow[] foundRows;
            foundRows = dsSells.Tables[0].Select(Filter);
        }

        /// <summary>
        /// Adds a quantity to the list. If a row for the same stock id exists, only its quantity
        /// grows, rounded to 3 decimals; the barcode, name and price already stored are kept.
        /// Example: a row with 2.5 plus a new 0.25 becomes 2.75. Otherwise a new row is appended
        /// and the grid moves to it. Both paths beep and save the buffer.
        /// </summary>
        private void AddRow(int Stock_Idnumb, string Barcode, string Stock_Name, double Quantity, double Price)
        {
            foreach(DataRow dr in dsSells.Tables[0].Rows)
            {
                ysDataRow ysdr = new ysDataRow(dr);

                // ysDataRow reads the cell as an int, so the match is by stock id only and not by
                // barcode.
                if(ysdr["STK_IDNUMB"].AsInt() == Stock_Idnumb)
                {
                    dr.BeginEdit();
                    dr["dcQuantity"] = Math.Round(ysdr["dcQuantity"].AsDouble() + Quantity, 3);
                    dr.EndEdit();
                    // Marks the edit as committed, so the in-memory row state matches what
                    // saveBuffer writes.
                    dsSells.Tables[0].AcceptChanges();
                    PlaySound("\\Windows\\Voicbeep", IntPtr.Zero, 131072);

                    saveBuffer();

                    return;
                }
            }

            DataRow myRow;
            myRow = dsSells.Tables[0].NewRow();
            myRow["STK_IDNUMB"] = Stock_Idnumb;
            myRow["BARCODE"] = Barcode;
            myRow["STK_NAME"] = Stock_Name;
            myRow["dcQuantity"] = Math .Round( Quantity,3);
            myRow["dcPrice"] = Math.Round(Price, 3);
            dsSells.Tables[0].Rows.Add(myRow);
            GetRowsByFilter(Stock_Idnumb.ToString());
            // The new row is the last in the table, so this moves the grid cursor onto it.
            dgSellBuff.CurrentRowIndex = dsSells.Tables[0].Rows.Count-1;
            PlaySound("\\Windows\\Voicbeep", IntPtr.Zero, 131072);

            saveBuffer();
        }

        /// <summary>
        /// Wraps InsertStock for the buttons and the scanner. The box is read-only while the insert
        /// runs. Any exception that escapes gives a generic message and selects the text for
        /// retyping.
        /// </summary>
        private void InsStocks()
        {
            tbBarcode.ReadOnly = true;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.InsertStock();
            }
            catch
            {
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Грешка при въвеждане на стоката");
                tbBarcode.Select(0, tbBarcode.Text.Length);
                tbBarcode.Focus();
            }
            finally
            {
                tbBarcode.ReadOnly = false;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Bound to the Въведи button; the scanner handlers and the search button also call it to
        /// insert what is in tbBarcode.
        /// </summary>
        private void button6_Click(object sender, System.EventArgs e)
        {
           InsStocks();
        }

        /// <summary>
        /// Splits an entry of the form quantity*code. The number before '*' multiplies quantity,
        /// and the rest is the code, e.g. "3*X" with quantity 1 gives quantity 3 and code "X". Only
        /// a 13-character code is looked up. The query matches it whole or by its first 6 or 7
        /// characters, and the first row's CODE replaces code.
        /// </summary>
        private void GetBarcode_Info (string Barcode, ref double quantity, ref string code)
        {
	        if (Barcode.IndexOf('*') == -1)
	        {
		        code = Barcode;
	        }
	        else
	        {
		        // double.Parse follows the device culture. A prefix it cannot parse throws here,
		        // outside the try below, and the exception reaches the caller.
		        quantity = quantity * double.Parse(Barcode.Substring(0, Barcode.IndexOf('*')));
		        code = Barcode.Substring(Barcode.IndexOf('*') + 1, Barcode.Length - (Barcode.IndexOf('*') + 1));
	        }

            // Codes of any other length keep the split result and skip the database.
            if (code.Length != 13) return;
            try
            {

                QueryExecuter qryInfo = new QueryExecuter(dataModule);
                qryInfo.SqlText = "SELECT BC.CODE, BC.BARTYPE, S.Stk_IntegerQFlag FROM BARCODES BC inner join stocks6 s on(s.stk_idnumb = bc.idstocks) WHERE ((CODE = @CODE) OR (CODE = @CODE2) OR (CODE = @CODE3)) and (s.deleterow = 0)";
                qryInfo.AddParam(FbDbType.VarChar, "CODE", code);
                if (code.Length >= 6) qryInfo.AddParam(FbDbType.VarChar, "CODE2", code.Substring(0, 6)); else qryInfo.AddParam(FbDbType.VarChar, "CODE2", code.Substring(0, code.Length));
                if (code.Length >= 7) qryInfo.AddParam(FbDbType.VarChar, "CODE3", code.Substring(0, 7)); else qryInfo.AddParam(FbDbType.VarChar, "CODE3", code.Substring(0, code.Length));
                DataSet dsInfo = qryInfo.GetDataSet();
                if (dsInfo.Tables[0].Rows.Count > 0)
                {
                    ysDataRow drowInfo = new ysDataRow(dsInfo.Tables[0].Rows[0]);
                    switch (drowInfo["BARTYPE"].AsInt())
                    {
                        case -1:
                            break;
                        case -2:
                        case -4:
                            try
                            {
                                // For types -2 and -4, characters 8 to 12 of the code are read as
                                // a quantity. Example: "01250" gives 1250. If Stk_IntegerQFlag is
                                // "N", that becomes 1.25, which then multiplies quantity. Text
                                // that is not a number leaves quantity as it was.
                                double bc_qty = int.Parse(code.Substring(7, 5));
                                if (drowInfo["Stk_IntegerQFlag"].AsString() == "N")
                                    bc_qty = bc_qty / 1000;

                                quantity = quantity * bc_qty;
                            }
                            catch
                            {
                            }
                            break;
                        case -3:
                            break;
                    }

                    

                    code = drowInfo["CODE"].AsString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Грешка: " + ex.Message);
                return;
            }
        }

        /// <summary>
        /// Sends the box text and the comboBox1 store id to insStocksBuff_TransferStocks, then adds
        /// the stock it returns. In standard mode the quantity comes from the edit dialog. In
        /// terminal mode, or for a complex code, the service quantity is used directly. Disabling
        /// tbBarcode guards against a second call while one is running. Every exit after that point
        /// passes through the finally, which enables and focuses the box again.
        /// </summary>
        private void InsertStock()
        {
            if (this.comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show("Не е намерена информация за склада");
                return;
            }
            // A scan or Enter arriving while an earlier insert still has the box disabled is
            // dropped here.
            if (tbBarcode.Enabled == false ) return;
            if (tbBarcode.Text.Trim() == "") return;
            tbBarcode.Enabled = false;
	        // A leading minus with no '*' becomes a -1 quantity prefix, e.g. "-123" becomes
	        // "-1*123". The stock is then entered with a negative quantity through the same
	        // quantity*code path.
	        if ( (tbBarcode.Text.Substring(0,1) == "-") & (tbBarcode.Text.IndexOf('*') == -1))
              tbBarcode.Text = "-1*" + tbBarcode.Text.Substring(1,tbBarcode.Text.Length-1);
            try
            {
                TinsTransferStocks result = Global.DataSource .insStocksBuff_TransferStocks(tbBarcode.Text ,((listTwoItem)comboBox1 .Items[comboBox1 .SelectedIndex ]).Idnumb,1);
                // -1 is the service's answer for an unknown code. The text stays selected so the
                // operator can correct it.
                if (result.Stock_id == -1)
                {
                    Error_Sound();
                    MessageBox.Show("Не е намерена информация за стоката!");
                    tbBarcode.SelectAll();
                    tbBarcode.Focus();
                    return;
                }

                double quantity = result.Stock_Quantity;
                double SellQuantity = quantity;
                double Price = result.Price;
                // Uses the non-short-circuit & on bools, so all three values are read; the result
                // equals &&. The dialog is shown only in standard mode and only when the service
                // did not report a complex code.
                if (!QuantityControl_focused & !isTerminalRejim() & !result.complexCode)
                {
                    if (fmEditRow == null) fmEditRow = new LanlaTra.fmTouch_TransferStocks(dataModule);
                    Cursor.Current = Cursors.Default;
                    Application.DoEvents();
                    try
                    {
                        // The dialog works with the comboBox2 store, while the lookup above used
                        // comboBox1. Both must have a selection, or the cast and index throw into
                        // the outer catch.
                        Touch_item Ch_Item = new Touch_item(dataModule, result.Stock_id, 2, null, ((listTwoItem)comboBox2.Items[comboBox2.SelectedIndex]).Idnumb,-1);
                        Ch_Item.Name = result.Stock_Name;
                        Touch_Revision_choise res = fmEditRow.Execute(Ch_Item, ((listTwoItem)comboBox2.Items[comboBox2.SelectedIndex]).Idnumb);

                        // A cancelled dialog adds nothing and keeps the text, so the operator can
                        // retry or clear it.
                        if(res == null) return ;

                        // Example: a dialog quantity of 2 and a BCQuantity of 6 add 12 to the
                        // list.
                        SellQuantity = res.Quantity * result.BCQuantity;
                    }
                    catch
                    {
                        tbBarcode.SelectAll();
                        tbBarcode.Focus();
                        return;
                    }
                    Cursor.Current = Cursors.WaitCursor;
                    Application.DoEvents();
                }
                else
                {
                    // Without the dialog (terminal mode or a complex code), the service's quantity
                    // (qty*code, weight) is multiplied by the barcode quantity.
                    SellQuantity = SellQuantity * result.BCQuantity;
                }
                // The service's Code, not the typed text, is stored as the row barcode, and its
                // Price is only used when this stock is not yet in the list.
                AddRow(result.Stock_id, result.Code, result.Stock_Name, SellQuantity, Price);
                tbBarcode.Text = "";
            }
            catch (Exception ex)
            {
                Error_Sound();
                MessageBox.Show(ex.Message);
            }
            finally
            {
                tbBarcode.Enabled = true;
                tbBarcode.Focus();
            }
        }        

        /// <summary>
        /// Key handling for the barcode box. The first key down starts a scanner read if it is the
        /// activation key, Enter inserts the text, and Escape clears it.
        /// </summary>
        private void tbBarcode_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (bDownFlag)
            {
                if (e.KeyCode == dataModule.scanner.KeyActivateScanner())
                {
                    dataModule.scanner.ScanRead();
                }
                bDownFlag = false;
            }

            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                InsertStock();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                tbBarcode.Text = "";
            }
        }

        private void button5_Click(object sender, System.EventArgs e)
        {
            clearBuffer(true);
        }

        /// <summary>
        /// Writes the whole dataset, schema-less, to TransferStocks.xml in the working directory.
        /// The constructor reads the same relative path.
        /// </summary>
        private void saveBuffer()
        {
            dsSells.WriteXml("TransferStocks.xml");
        }

        /// <summary>
        /// With question false the list is cleared at once. With true, only a Yes clears it. Both
        /// clear paths save, so the file also becomes empty.
        /// </summary>
        private void clearBuffer(bool question)
        {
            bool clearConf = true;
            if (question)
            {
                if (MessageBox.Show("Желаете ли да се откажете от сметката", "Отказване от сметка",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                    DialogResult.Yes)
                    clearConf = true;
                else
                    clearConf = false;
            }
            else clearConf = true;

            if (clearConf == true)
            {
                dsSells.Clear();
                saveBuffer();
            }
        }

        /// <summary>
        /// Returns the text after the first '*', or the whole text when there is none. Example:
        /// "3*ABC" gives "ABC", and "*ABC" gives "ABC".
        /// </summary>
        private string checkBarcodeQuantity(string barcode)
        {
            int i = 0;
            foreach (char c in barcode)
            {
                i++;
                if (c == '*')
                {
                    return barcode.Substring(i);
                }
            }
            return barcode;
        }

        /// <summary>
        /// Returns the number before the first '*'. It returns 1 when there is no '*' or the prefix
        /// does not parse. Example: "2.5*ABC" gives 2.5 where '.' is the decimal separator, and
        /// "*ABC" gives 1 because the empty prefix fails to parse.
        /// </summary>
        private double checkBarcodeQuantity_Q(string barcode)
        {
            int i = 0;
            double q = 0;
            foreach (char c in barcode)
            {
                i++;
                if (c == '*')
                {
                    try
                    {
                        q = double.Parse(barcode.Substring(0, i - 1));
                    }
                    catch
                    {
                        q = 1;
                    }
                    return q;
                }
            }
            return 1;
        }

        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("Изтрива сега");
        }

        /// <summary>
        /// Subscribes to the scanner type selected by MobileType. fmRevision_Deactivate removes the
        /// same handler, so only the active form receives scans, and each activation is matched by
        /// one removal.
        /// </summary>
        private void FormSell_Activated(object sender, System.EventArgs e)
        {
            // Activate the m3 or m3 mobile
            if (dataModule.MobileType == 1)
                dataModule.scanner.GetM3().ScannerDataEvent += new MCSSLibNet.ScannerDataDelegate(this.OnScanData);
            else if (dataModule.MobileType == 2)
                dataModule.scanner.GetM3Mobile().ScannerDataEvent += new KScanbarNet.ScannerDataDelegate(this.OnScanData_Mobile);
            tbBarcode.Focus() ;
        }


        /// <summary>
        /// Puts the search dialog's answer into tbBarcode and inserts it at once. If the dialog
        /// returns an empty string, InsertStock returns without doing anything.
        /// </summary>
        private void button2_Click(object sender, System.EventArgs e)
        {
            tbBarcode .Text =Stockssearch.Execute(dataModule );
            button6_Click(null,null);
        }

        /// <summary>
        /// Returns the KASA_NAME of the first matching row, or "" when no row matches or the query
        /// fails for any reason.
        /// </summary>
        private string GetKasNameById(int KasStkIdnumb)
        {
            try
            {
                DataSet ds = Global.DataSource.GetDataTable("Select KASA_NAME FROM KASADESCR WHERE STK_IDNUMB = " + KasStkIdnumb.ToString());
                if (ds.Tables[0].Rows.Count > 0) return ds.Tables[0].Rows[0]["KASA_NAME"].ToString();
            }
            catch
            {

            }
            return "";

        }


        /// <summary>
        /// For add_PayType 0, returns 0 only when every cash sum equals its pay sum, with the third
        /// compared against the negated PaySum3. Any difference returns 1. Otherwise it returns 2
        /// or 3 depending on whether PaySum1 equals CashAddPaySum.
        /// </summary>
        private int getPayType_Info(int add_PayType, double CashAddPaySum)
        {
            if (add_PayType == 0)
            {
                if ((CashSum1 != PaySum1) || (CashSum2 != PaySum2) || (CashSum3 != -PaySum3) || (CashSum4 != PaySum4))
                    return 1; //смесено или нямаме достатъчно инфо
                else
                    return 0; //в брой
            }
            else
            {
                // само в брой е възможно да се въведе занесена стойност
                if (PaySum1 != CashAddPaySum)
                    return 2; //смесено
                else
                    return 3; // карта лева
            }
        }


        /// <summary>
        /// Converts currencies 2 to 4 with the rates on dataModule and rounds to 2 decimals.
        /// Example: CashSum1 10 and CashSum2 5 at a rate of 2 give 20.00. GetAllResto and
        /// getAllDDSSum follow the same formula.
        /// </summary>
        private double getAllCashSum()
        {
            return Math.Round((CashSum1 + dataModule.valuta_2_value * CashSum2 + dataModule.valuta_3_value * CashSum3 + dataModule.valuta_4_value * CashSum4), 2);
        }

        private double GetAllResto()
        {
            return Math.Round((Resto1 + dataModule.valuta_2_value * Resto2 + dataModule.valuta_3_value * Resto3 + dataModule.valuta_4_value * Resto4), 2);
        }

        private double getAllDDSSum()
        {
            return Math.Round((CashDDS1 + dataModule.valuta_2_value * CashDDS2 + dataModule.valuta_3_value * CashDDS3 + dataModule.valuta_4_value * CashDDS4), 2);
        }

        /// <summary>
        /// Finishes the transfer. Each grid row becomes one TInfoTransferStocksBuff entry carrying
        /// the stock id and quantity, with comboBox2 as sub_id_in and comboBox1 as sub_id_out. A
        /// document header goes with the entries, and both are sent in one EndOfTransferStocks
        /// call. The list and its file are cleared only after the service returns an empty error
        /// text.
        /// </summary>
        private void button4_Click(object sender, System.EventArgs e)
        {
            if (this.comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show("Не е намерена информация за склада");
                return;
            }
            if (this.dsSells.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show("Въведете стоки преди да приключите документа.");
                return;
            }

            Application.DoEvents();
            dgSellBuff.Focus();
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Declining returns inside the try, so the finally still restores the cursor and
                // the list is untouched.
                if (MessageBox.Show("Желаете ли да приключите Прехвърлянето между складовете?", "Приключване на документа",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                    DialogResult.No)
                    return;
                Application.DoEvents();

                // j starts at -1 and is raised before each use, so entry j matches the j-th table
                // row and the array is filled exactly.
                int j = -1;
                LanlaTra.WebReference.TInfoTransferStocksBuff[] it = new LanlaTra.WebReference.TInfoTransferStocksBuff[dsSells.Tables[0].Rows .Count ];
                try
                {
                    foreach (DataRow dr in dsSells.Tables[0].Rows)
                    {
                        ysDataRow ysdr = new ysDataRow(dr);

                        j++;
                        it[j] = new LanlaTra.WebReference.TInfoTransferStocksBuff();
                        it[j].pcname= dataModule.PCserialNumber;
                        it[j].quantity = ysdr["dcQuantity"].AsDouble();
                        it[j].stk_idnumb_stocks = ysdr["STK_IDNUMB"].AsInt();
                        it[j].sub_id_in = ((listTwoItem)comboBox2.Items[comboBox2.SelectedIndex]).Idnumb;
                        it[j].sub_id_out = ((listTwoItem)comboBox1.Items[comboBox1.SelectedIndex]).Idnumb;
                    }
                    LanlaTra.WebReference.TInfoTransferStocksDoc it_doc = new LanlaTra.WebReference.TInfoTransferStocksDoc();
                    it_doc.doc_date = System.DateTime.Now;
                    it_doc.pcname = dataModule.PCserialNumber;
                    it_doc.price_out_index = 0;
                    it_doc.sub_id_in = ((listTwoItem)comboBox2.Items[comboBox2.SelectedIndex]).Idnumb;
                    it_doc.sub_id_out = ((listTwoItem)comboBox1.Items[comboBox1.SelectedIndex]).Idnumb; ;
                    it_doc.type_quantity = 1;
                    it_doc.user_idnumb = Global.UserInfo.ActualUser.USER_IDNUMB;
                    // A non-blank returned text is treated as failure. It is turned into an
                    // exception so the catch below shows it and keeps the list for another
                    // attempt.
                    string error = Global.DataSource.EndOfTransferStocks(it, it_doc);
                    if (error.Trim() != "")
                        throw new Exception("Грешка при приключване на Прехвърляне между складовете - " + error);

                    dsSells.Clear();
                    saveBuffer();
                    tbBarcode.Focus();

                }
                catch (Exception ex)
                {
                    Cursor.Current = Cursors.Default;
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Sends the button caption's first character code; Convert.ToChar throws if the caption is
        /// not exactly one character.
        /// </summary>
        private void button7_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The button caption is sent as a WM_CHAR message to the text box, so the
            // on-screen keypad types just like a real key would.
            char i = System.Convert.ToChar(((System.Windows.Forms.Button)sender).Text);
            int ascii = System.Convert.ToInt32(i);
            SendMessage(tbBarcode.Handle, (uint)Msg.WM_CHAR, ascii, 1);
            tbBarcode.Focus();
        }

        /// <summary>
        /// Marks the button that holds keyboard focus by inverting its colours; button7_LostFocus
        /// restores black on white.
        /// </summary>
        private void button7_GotFocus(object sender, System.EventArgs e)
        {
            ((System.Windows.Forms.Button)sender).BackColor = Color.Black;
            ((System.Windows.Forms.Button)sender).ForeColor = Color.White;
        }

        private void button7_LostFocus(object sender, System.EventArgs e)
        {
            ((System.Windows.Forms.Button)sender).BackColor = Color.White;
            ((System.Windows.Forms.Button)sender).ForeColor = Color.Black;
        }

        /// <summary>
        /// Shared Click handler of the digit, '.' and '-' keypad buttons. The caption of the
        /// pressed button is typed into tbBarcode and focus goes back to it, so the next scan or
        /// Enter works on that text.
        /// </summary>
        private void button7_Click(object sender, System.EventArgs e)
        {
            char i = System.Convert.ToChar(((System.Windows.Forms.Button)sender).Text);
            int ascii = System.Convert.ToInt32(i);
            SendMessage(tbBarcode.Handle, (uint)Msg.WM_CHAR, ascii, 1);
            tbBarcode.Focus();
        }

        /// <summary>
        /// The on-screen keyboard is created once and reused. When ShowKeyboard returns, the edited
        /// text is inserted straight away.
        /// </summary>
        private void button3_Click_1(object sender, System.EventArgs e)
        {
            if (keyboard==null)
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

            Application.DoEvents();
            keyboard.ShowKeyboard(tbBarcode);
            Application.DoEvents();
            InsStocks();
        }

        /// <summary>
        /// Opens the button's context menu. Its point is built from the button's Left and its
        /// bottom edge, and Show takes it relative to the button itself.
        /// </summary>
        private void button20_Click(object sender, System.EventArgs e)
        {
            System.Drawing.Point p = new System.Drawing.Point();
            p.X = ((System.Windows.Forms.Button)sender).Left;
            p.Y = ((System.Windows.Forms.Button)sender).Top + ((System.Windows.Forms.Button)sender).Height;
            ((System.Windows.Forms.Button)sender).ContextMenu.Show((System.Windows.Forms.Button)sender, p);
        }

        /// <summary>
        /// Processes the two input files yscashzeka1.inp and yscashzeka2.inp from the application
        /// folder, one after the other, with the same settings.
        /// </summary>
        private void button5_Click_1(object sender, System.EventArgs e)
        {
            string FileName = dataModule.ApplicationPath + "\\yscashzeka1.inp";
            Zeka ZekaCash1 = new Zeka(FileName, 4, "", dataModule.OptionsPath, TPrintMode.pmFiscal);
            ZekaCash1.ProcessItems();

            string FileName2 = dataModule.ApplicationPath + "\\yscashzeka2.inp";
            Zeka ZekaCash2 = new Zeka(FileName2, 4, "", dataModule.OptionsPath, TPrintMode.pmFiscal);
            ZekaCash2.ProcessItems();
        }

        /// <summary>
        /// Character code 8 is backspace, so the text box deletes the character before the caret,
        /// as the hardware key would.
        /// </summary>
        private void button17_Click(object sender, System.EventArgs e)
        {
            int i = 8;
            SendMessage(tbBarcode.Handle, (uint)Msg.WM_CHAR, i, 1);
            tbBarcode.Focus();
        }

        /// <summary>
        /// Saves the mode, the comboBox1 store and the column widths on close; the next instance
        /// reads them in loadOptions, ReloadStorage and FillDataGrid.
        /// </summary>
        private void FormSell_Closed(object sender, System.EventArgs e)
        {
            saveOptions();
            LanlaTra.GlobalFunctions.SaveGridColumnProp(this.dgSellBuff, "formTransferStocks", dataModule.OptionsPath);
        }

        /// <summary>
        /// Types '*', which splits a typed quantity from the code that follows, e.g. "3*" then a
        /// scan.
        /// </summary>
        private void button19_Click(object sender, System.EventArgs e)
        {
            int i = System.Convert.ToInt32('*');
            SendMessage(tbBarcode.Handle, (uint)Msg.WM_CHAR, i, 1);
            tbBarcode.Focus();
        }

        private void button17_Click_1(object sender, System.EventArgs e)
        {
            int i = 8;
            SendMessage(tbBarcode.Handle, (uint)Msg.WM_CHAR, i, 1);
            tbBarcode.Focus();
        }

        /// <summary>
        /// Does nothing on an empty list; otherwise it clears the list and its file only after a
        /// Yes.
        /// </summary>
        private void menuItem4_Click(object sender, System.EventArgs e)
        {
            if (dsSells.Tables[0].Rows.Count == 0) return;

            if (MessageBox.Show("Желаете ли да се откажете от цялата сметка?", "Отказване от сметка",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                DialogResult.Yes)
            {
                dsSells.Tables[0].Clear();
                saveBuffer();
            }
            tbBarcode.Focus();
        }

        /// <summary>
        /// Deletes the table row at the grid's current index. The bounds check covers the case of
        /// no current row, which is -1.
        /// </summary>
        private void menuItem5_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Желаете ли да изтриете реда?", "Изтриване на ред",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                DialogResult.Yes)
            {
                if (dgSellBuff.CurrentRowIndex >= 0 && dgSellBuff.CurrentRowIndex < dsSells.Tables[0].Rows.Count)
                {
                    dsSells.Tables[0].Rows.Remove(dsSells.Tables[0].Rows[dgSellBuff.CurrentRowIndex]);
                    saveBuffer();
                }
            }
            tbBarcode.Focus();
        }

        /// <summary>
        /// Enter here runs the same insert as Enter in the barcode box.
        /// </summary>
        private void numericUpDown1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
                InsertStock();
        }

        /// <summary>
        /// Resets the flag that, when set, makes InsertStock skip the quantity dialog.
        /// </summary>
        private void tbBarcode_GotFocus(object sender, System.EventArgs e)
        {
            QuantityControl_focused = false;
        }

        private void fmRevision_Load(object sender, System.EventArgs e)
        {
            loadOptions();
        }

        private void menuItem7_Click(object sender, System.EventArgs e)
        {
            Close();
        }


        /// <summary>
        /// Scanner callback. Text up to and including a typed '*' is kept as the quantity prefix
        /// and the scan is appended. Example: "3*" followed by a scan of "ABC" gives "3*ABC".
        /// Without a '*', any typed text is replaced by the scan. The result is then inserted.
        /// </summary>
        private void OnScanData(object sender, MCSSLibNet.ScannerDataArgs e)
        {
            if (e.ScanData == "") return;

            int pos = tbBarcode.Text.IndexOf("*");
            if (pos > -1)
                tbBarcode.Text = tbBarcode.Text.Substring(0, pos+1);
            else
                tbBarcode.Text = "";

            tbBarcode.Text += e.ScanData;
            
            button6_Click(null, null);
        }

        /// <summary>
        /// Same handling as OnScanData for the scanner selected when MobileType is 2.
        /// </summary>
        private void OnScanData_Mobile(object sender, KScanbarNet.ScannerDataArgs e)
        {
            if (e.ScanData == "") return;

            int pos = tbBarcode.Text.IndexOf("*");
            if (pos > -1)
                tbBarcode.Text = tbBarcode.Text.Substring(0, pos+1);
            else
                tbBarcode.Text = "";

            tbBarcode.Text += e.ScanData;
            
            button6_Click(null, null);
        }

        /// <summary>
        /// Shared KeyDown handler of the buttons, grid and form. It starts a scanner read on the
        /// first press of the activation key, so scanning works whatever control holds focus.
        /// </summary>
        private void button7_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (bDownFlag)
            {
                if (e.KeyCode == dataModule.scanner.KeyActivateScanner())
                {
                    dataModule.scanner.ScanRead();
                }
                bDownFlag = false;
            }
        }

        /// <summary>
        /// Cancels the scanner read when the activation key is released and re-arms bDownFlag for
        /// the next press.
        /// </summary>
        private void button7_KeyUp_1(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (!bDownFlag)
            {
                if (e.KeyCode == dataModule.scanner.KeyActivateScanner())
                {
                    dataModule.scanner.ScanReadCancel();
                }
                bDownFlag = true;
            }
        }

        /// <summary>
        /// Returns 0 for null and for any value that is not a boxed double. Unboxing a boxed int or
        /// DBNull.Value with (double) throws, and the catch turns that into 0.
        /// </summary>
        public static double notnull_double(object value)
        {
            try
            {
                if (value==null) return 0;
                return (double)value;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Removes the handler that FormSell_Activated added. A new delegate over the same target
        /// and method equals the added one, so the removal matches.
        /// </summary>
        private void fmRevision_Deactivate(object sender, System.EventArgs e)
        {
							// Deactivate the m3 or m3 mobile
							if (dataModule.MobileType == 1)
								dataModule.scanner.GetM3().ScannerDataEvent -= new MCSSLibNet.ScannerDataDelegate(this.OnScanData);
							else if (dataModule.MobileType == 2)
								dataModule.scanner.GetM3Mobile().ScannerDataEvent -= new KScanbarNet.ScannerDataDelegate(this.OnScanData_Mobile);        
        }

        /// <summary>
        /// With an empty box it opens the touch-screen picker. Otherwise the part after '*' (the
        /// whole text if there is none) is looked up by barcode. The found code replaces it,
        /// keeping any quantity prefix, and is inserted. Example: "2*ABC" searches "ABC" and
        /// inserts "2*" plus the result. An empty answer cancels without changing the text.
        /// </summary>
        private void button21_Click(object sender, System.EventArgs e)
        {
            if (tbBarcode.Text.Trim() == "")
            {
                ShowTouchScreen();
                return;
            }
            string barc = tbBarcode.Text;
            string qua = "";
            string barcCode = barc.Substring(barc.IndexOf('*') + 1, barc.Length - (barc.IndexOf('*') + 1));
            string s = Stockssearch_from_barcode.Execute(dataModule, barcCode);
            if (s == "")
                return;
            if (barc.IndexOf('*') == -1)
            {
                tbBarcode.Text = s;
            }
            else
            {
                qua = barc.Substring(0, barc.IndexOf('*') + 1);
                tbBarcode.Text = qua + s;
            }
            InsStocks();
        }

        /// <summary>
        /// The checked state of the menu item is the only store of the mode; mnStandartRejim is
        /// kept as its opposite by both click handlers and loadOptions.
        /// </summary>
        private bool isTerminalRejim()
        {
            return mnTerminalRejim.Checked;
        }

        private void mnStandartRejim_Click(object sender, System.EventArgs e)
        {
            mnStandartRejim.Checked = true;
            mnTerminalRejim.Checked = false;
        }

        private void mnTerminalRejim_Click(object sender, System.EventArgs e)
        {
            mnTerminalRejim.Checked = true;
            mnStandartRejim.Checked = false;
        }

        /// <summary>
        /// Refills comboBox1 with every storage, except the one chosen in comboBox2, so the two
        /// lists can never name the same storage. It then reselects the saved store if it is still
        /// listed. The list is disabled while it is refilled.
        /// </summary>
        private void ReloadStorage()
        {
            int destId = -1;
            if(comboBox2.SelectedItem != null)
                destId = ((listTwoItem)comboBox2.Items[comboBox2.SelectedIndex]).Idnumb;

            // Set here and cleared in the finally. When this runs inside ReloadStorageFrom, the
            // flag is already false on return, before that caller's own finally runs.
            fillStores = true;
            comboBox1.Enabled = false;
            try
            {
                comboBox1.Items.Clear();

                IList<TInfoGroup> users = Global.DataSource .getAccessStorage ( -1);
                for(int i = 0; i < users.Count; i++)
                 if(users[i].Idnumb != destId)
                    comboBox1.Items.Add(new listTwoItem(users[i].Idnumb, users[i].Name));

                // Index 0 is the fallback. loadStore then moves the selection to the saved store
                // when that id is among the items.
                if(comboBox1.Items.Count > 0) comboBox1.SelectedIndex = 0;
                loadStore();
            }
            finally
            {
                fillStores = false;
                comboBox1.Enabled = true;
            }
        }

        /// <summary>
        /// Fills comboBox2 with the storages the current user may access and selects the first. It
        /// then rebuilds comboBox1 against that choice. fillStores keeps the selection change from
        /// running the discard prompt, which would need the table that the constructor has not
        /// created yet.
        /// </summary>
        private void ReloadStorageFrom()
        {
            fillStores = true;
            try
            {
                comboBox2.Items.Clear();

                IList<TInfoGroup> users = Global.DataSource.getAccessStorage(Global.UserInfo.ActualUser.USER_IDNUMB);
                for (int i = 0; i < users.Count; i++)
                    comboBox2.Items.Add(new listTwoItem(users[i].Idnumb, users[i].Name));

                if (comboBox2.Items.Count > 0) comboBox2.SelectedIndex = 0;
                // comboBox1 has not been filled at this point; the call that selects the saved
                // store is the one inside ReloadStorage.
                loadStore();
                ReloadStorage();
            }
            finally
            {
                fillStores = false;
            }
        }


        /// <summary>
        /// Enables or disables the storage lists and the keypad, search and finish buttons
        /// together. ShowTouchScreen uses it so nothing can be pressed while data loads or rows are
        /// added. DoEvents repaints the changed state at once.
        /// </summary>
        private void ControlScreen(bool newStatus)
        {
            comboBox1.Enabled = newStatus;
            comboBox2.Enabled = newStatus;
            button2.Enabled = newStatus;
            button20.Enabled = newStatus;
            button21.Enabled = newStatus;

            button6.Enabled = newStatus;
            button4.Enabled = newStatus;

            button7.Enabled = newStatus;
            button8.Enabled = newStatus;
            button9.Enabled = newStatus;
            button10.Enabled = newStatus;
            button11.Enabled = newStatus;
            button12.Enabled = newStatus;
            button13.Enabled = newStatus;
            button14.Enabled = newStatus;
            button15.Enabled = newStatus;
            button16.Enabled = newStatus;
            button17.Enabled = newStatus;
            button18.Enabled = newStatus;
            button19.Enabled = newStatus;
            button3.Enabled = newStatus;

            button1.Enabled = newStatus;

            Application.DoEvents();
        }

        /// <summary>
        /// Runs on a worker thread in ShowTouchScreen, because PlaySound without SND_ASYNC would
        /// hold the UI until the sound ends.
        /// </summary>
        private void playSound_Foud()
        {
            PlaySound("\\Windows\\Voicbeep", IntPtr.Zero, 131072);
        }

        /// <summary>
        /// Opens the touch-screen picker for the comboBox2 store and adds the chosen stocks. Their
        /// prices come from one getTransferStocksPriceList call. The stock list and picker form are
        /// built on the first call and reused on later ones. Each choice becomes its own row, even
        /// when that stock is already listed, because AddRow's merge is not used here.
        /// </summary>
        private void ShowTouchScreen()
        {
            try
            {
                // check choise storage list

                int storeId = -1;
                // The store id is taken from comboBox2, but only when comboBox1 has a selection,
                // so an empty comboBox1 also gives the message below.
                if (this.comboBox1.SelectedIndex >= 0)
                    storeId = ((listTwoItem)comboBox2.Items[comboBox2.SelectedIndex]).Idnumb;
                if (storeId == -1)
                {
                    MessageBox.Show("Не е намерена информация за склада");
                    return;
                }

                // load data
                ControlScreen(false);
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    if (Touch_Stock_list == null)
                    {
                        Touch_Stock_list = new Touch_struct(dataModule, 4, -1, 0);
                        Touch_Stock_list.load_data();
                    }
                    // show form
                    if (Touch == null)
                        Touch = new fmTouchScreen(dataModule, Touch_Stock_list, storeId, 4);
                }
                finally
                {
                    ControlScreen(true);
                    Cursor.Current = Cursors.Default;
                }

                // create and free form exec.
                List<Touch_Stock_choise> stocks_result = Touch.Execute( storeId  );

                // The request sends each chosen stock id with a price of 0. Each returned price is
                // matched back by id, and a stock with no returned price keeps the SellPrice it
                // came with.
                if(Touch.Stocks_Choise.Count > 0)
                {
                    List<TransferStocksPriceList> tspl = new List<TransferStocksPriceList>();
                    foreach(Touch_Stock_choise candydate in stocks_result)
                    {
                        TransferStocksPriceList tspl_row = new TransferStocksPriceList();
                        tspl_row.stk_idnumb = candydate.stk_idnumb;
                        tspl_row.Price = 0;
                        tspl.Add(tspl_row);
                    }

                    TransferStocksPriceList[] prices = Global.DataSource.getTransferStocksPriceList(tspl.ToArray());

                    foreach(Touch_Stock_choise candydate in stocks_result)
                    {
                        foreach(TransferStocksPriceList price in prices)
                        {
                            if(candydate.stk_idnumb == price.stk_idnumb)
                            {
                                candydate.SellPrice = price.Price;
                                break;
                            }
                        }
                    }
                    // add to list and freez operations
                    ControlScreen(false);

                    // Disabling tbBarcode also makes InsertStock ignore scans while these rows are
                    // added.
                    tbBarcode.Enabled = false;
                    Cursor.Current = Cursors.WaitCursor;
                    Application.DoEvents();
                    try
                    {
                        // add to grid
                        foreach(Touch_Stock_choise candydate in stocks_result)
                        {
                            DataRow myRow;
                            myRow = dsSells.Tables[0].NewRow();
                            myRow["STK_IDNUMB"] = candydate.stk_idnumb;
                            myRow["BARCODE"] = candydate.barCode;
                            myRow["STK_NAME"] = candydate.Name;
                            myRow["dcQuantity"] = Math.Round(candydate.quantity, 3);
                            myRow["dcPrice"] = Math.Round(candydate.SellPrice, 3);
                            GetRowsByFilter(candydate.stk_idnumb.ToString());
                            dsSells.Tables[0].Rows.Add(myRow);
                        }
                        // The sound plays once for the whole batch, on its own thread so the UI
                        // can go on.
                        System.Threading.Thread t = new System.Threading.Thread(playSound_Foud);
                        t.Start();

                        dgSellBuff.CurrentRowIndex = dsSells.Tables[0].Rows.Count - 1;

                        saveBuffer();
                        tbBarcode.Text = "";
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Грешка: " + e.Message);
                    } 
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                        ControlScreen(true);
                        tbBarcode.Enabled = true;
                        Application.DoEvents();

                        // close choise
                        Touch.Choise_item = null;
                        tbBarcode.Focus();
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Грешка: " + e.Message);
            }
        }

        private void comboBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Stores only the comboBox1 id; nothing is written when it has no selection.
        /// </summary>
        private void saveStore()
        {
            if (comboBox1.SelectedIndex > -1)
            {
                ysutils.XmlIniClass XmlIni = new ysutils.XmlIniClass(dataModule.OptionsPath + "\\Revision.xml");
                XmlIni.WriteInt("TransferStocks", "Store_idnumb", ((listTwoItem)comboBox1.Items[comboBox1.SelectedIndex]).Idnumb);
            }
        }

        /// <summary>
        /// Selects the comboBox1 item whose id matches the saved one. If the id is missing or no
        /// longer listed, the current selection stays.
        /// </summary>
        private void loadStore()
        {
            ysutils.XmlIniClass XmlIni = new ysutils.XmlIniClass(dataModule.OptionsPath + "\\Revision.xml");
            int def_company_idnumb = XmlIni.ReadInt("TransferStocks", "Store_idnumb", -1);
            if (def_company_idnumb > -1)
            {
                for (int i = 0; i < comboBox1.Items.Count; i++)
                {
                    if (((listTwoItem)comboBox1.Items[i]).Idnumb == def_company_idnumb)
                    {
                        comboBox1.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Plays error.wav from the application folder; 0x00020000 marks the string as a file path,
        /// as with the beep.
        /// </summary>
        private void Error_Sound()
        {
            // temp sound
            string FileName = dataModule.ApplicationPath + "\\error.wav";
            PlaySound(FileName, IntPtr.Zero, 0x00020000);
        }

        /// <summary>
        /// While the lists are being filled, the current comboBox2 (source) index is only recorded.
        /// A real change with rows already in the list asks first. If the operator declines, the
        /// earlier comboBox2 index is restored, with the handler suppressed.
        /// </summary>
        private void comboBox2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (fillStores)
            {
                selectedStoreIndex = comboBox2.SelectedIndex;
                return;
            }

            // A change back to the recorded index, such as the restore below, goes no further.
            if (selectedStoreIndex == comboBox2.SelectedIndex) return;
            
            if (dsSells.Tables[0].Rows.Count > 0)
            {
                    if (MessageBox.Show("При смяна на склада се изтриват стоките набрани до момента! Желаете ли да продължите?", "Промяна на склада",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) ==
                        DialogResult.Yes)
                    {
                        dsSells.Tables[0].Clear();
                        saveBuffer();
                        selectedStoreIndex = comboBox2.SelectedIndex;
                        // Saves the comboBox1 store, which may change when ReloadStorage below
                        // rebuilds that list.
                        saveStore();
                    }
                    else
                    {
                        fillStores = true;
                        try
                        {
                            // The handler fires again for this assignment, but with fillStores
                            // true it only records the old index.
                            this.comboBox2.SelectedIndex = selectedStoreIndex;
                        }
                        finally
                        {
                        fillStores = false;
                        }
                    }
            }
            else selectedStoreIndex = comboBox2.SelectedIndex;

            // Runs after a refusal as well, so comboBox1 is always rebuilt to exclude whatever
            // comboBox2 now shows.
            ReloadStorage();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.TextBox tbBarcode;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem1;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button19;
        private System.Windows.Forms.Button button18;
        private System.Windows.Forms.Button button17;
        private System.Windows.Forms.Button button16;
        private System.Windows.Forms.Button button15;
        private System.Windows.Forms.Button button14;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.ContextMenu SelbuyMenu;
        private System.Windows.Forms.Button button20;
        private System.Windows.Forms.MenuItem menuItem4;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGrid dgSellBuff;
        private System.Windows.Forms.Button button21;
        private System.Windows.Forms.MenuItem mnStandartRejim;
        private System.Windows.Forms.MenuItem mnTerminalRejim;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Disposes the designer container and then lets the base form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout and event wiring. The digit, '.' and '-' buttons share button7_Click,
        /// which types their caption. The '*' and '&lt;--' buttons have their own handlers. Almost
        /// every control routes KeyDown and KeyUp to the scanner-key handlers. The grid and Меню
        /// button share SelbuyMenu, which holds the two mode items, clear list, delete row and
        /// exit.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.button21 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.button20 = new System.Windows.Forms.Button();
            this.SelbuyMenu = new System.Windows.Forms.ContextMenu();
            this.mnStandartRejim = new System.Windows.Forms.MenuItem();
            this.mnTerminalRejim = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.menuItem4 = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.button3 = new System.Windows.Forms.Button();
            this.button19 = new System.Windows.Forms.Button();
            this.button18 = new System.Windows.Forms.Button();
            this.button17 = new System.Windows.Forms.Button();
            this.button16 = new System.Windows.Forms.Button();
            this.button15 = new System.Windows.Forms.Button();
            this.button14 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.button12 = new System.Windows.Forms.Button();
            this.button11 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.tbBarcode = new System.Windows.Forms.TextBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dgSellBuff = new System.Windows.Forms.DataGrid();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.comboBox2);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.button21);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.button20);
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button19);
            this.panel1.Controls.Add(this.button18);
            this.panel1.Controls.Add(this.button17);
            this.panel1.Controls.Add(this.button16);
            this.panel1.Controls.Add(this.button15);
            this.panel1.Controls.Add(this.button14);
            this.panel1.Controls.Add(this.button13);
            this.panel1.Controls.Add(this.button12);
            this.panel1.Controls.Add(this.button11);
            this.panel1.Controls.Add(this.button10);
            this.panel1.Controls.Add(this.button9);
            this.panel1.Controls.Add(this.button8);
            this.panel1.Controls.Add(this.button7);
            this.panel1.Controls.Add(this.button6);
            this.panel1.Controls.Add(this.tbBarcode);
            this.panel1.Controls.Add(this.button4);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(241, 211);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(124, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.Text = "Зачисли в склад";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(4, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.Text = "Изпиши от склад";
            // 
            // comboBox2
            // 
            this.comboBox2.Location = new System.Drawing.Point(4, 41);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(115, 23);
            this.comboBox2.TabIndex = 60;
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // comboBox1
            // 
            this.comboBox1.Location = new System.Drawing.Point(124, 41);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(115, 23);
            this.comboBox1.TabIndex = 54;
            this.comboBox1.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox1_Validating);
            // 
            // button21
            // 
            this.button21.BackColor = System.Drawing.Color.White;
            this.button21.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
            this.button21.ForeColor = System.Drawing.Color.Red;
            this.button21.Location = new System.Drawing.Point(142, 65);
            this.button21.Name = "button21";
            this.button21.Size = new System.Drawing.Size(44, 34);
            this.button21.TabIndex = 59;
            this.button21.Text = "Търси...";
            this.button21.Click += new System.EventHandler(this.button21_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.White;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(142, 137);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(44, 35);
            this.button1.TabIndex = 42;
            this.button1.Text = ".";
            this.button1.Click += new System.EventHandler(this.button7_Click);
            this.button1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button20
            // 
            this.button20.BackColor = System.Drawing.Color.White;
            this.button20.ContextMenu = this.SelbuyMenu;
            this.button20.Location = new System.Drawing.Point(3, 2);
            this.button20.Name = "button20";
            this.button20.Size = new System.Drawing.Size(54, 24);
            this.button20.TabIndex = 40;
            this.button20.Text = "Меню";
            this.button20.Click += new System.EventHandler(this.button20_Click);
            this.button20.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button20.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button20.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button20.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // SelbuyMenu
            // 
            this.SelbuyMenu.MenuItems.Add(this.mnStandartRejim);
            this.SelbuyMenu.MenuItems.Add(this.mnTerminalRejim);
            this.SelbuyMenu.MenuItems.Add(this.menuItem10);
            this.SelbuyMenu.MenuItems.Add(this.menuItem4);
            this.SelbuyMenu.MenuItems.Add(this.menuItem5);
            this.SelbuyMenu.MenuItems.Add(this.menuItem6);
            this.SelbuyMenu.MenuItems.Add(this.menuItem7);
            // 
            // mnStandartRejim
            // 
            this.mnStandartRejim.Text = "Стандартен режим";
            this.mnStandartRejim.Click += new System.EventHandler(this.mnStandartRejim_Click);
            // 
            // mnTerminalRejim
            // 
            this.mnTerminalRejim.Text = "Терминален режим";
            this.mnTerminalRejim.Click += new System.EventHandler(this.mnTerminalRejim_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "-";
            // 
            // menuItem4
            // 
            this.menuItem4.Text = "Отказване от цялата сметка";
            this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "Изтриване на ред от сметката";
            this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "Изход";
            this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.White;
            this.button3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.button3.ForeColor = System.Drawing.Color.Black;
            this.button3.Location = new System.Drawing.Point(188, 100);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(51, 35);
            this.button3.TabIndex = 36;
            this.button3.Text = "ВК";
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            this.button3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button19
            // 
            this.button19.BackColor = System.Drawing.Color.White;
            this.button19.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.button19.ForeColor = System.Drawing.Color.Black;
            this.button19.Location = new System.Drawing.Point(142, 100);
            this.button19.Name = "button19";
            this.button19.Size = new System.Drawing.Size(44, 35);
            this.button19.TabIndex = 32;
            this.button19.Text = "*";
            this.button19.Click += new System.EventHandler(this.button19_Click);
            this.button19.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button19.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button19.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button19.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button18
            // 
            this.button18.BackColor = System.Drawing.Color.White;
            this.button18.ForeColor = System.Drawing.Color.Black;
            this.button18.Location = new System.Drawing.Point(188, 137);
            this.button18.Name = "button18";
            this.button18.Size = new System.Drawing.Size(50, 35);
            this.button18.TabIndex = 31;
            this.button18.Text = "-";
            this.button18.Click += new System.EventHandler(this.button7_Click);
            this.button18.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button18.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button18.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button18.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button17
            // 
            this.button17.BackColor = System.Drawing.Color.White;
            this.button17.ForeColor = System.Drawing.Color.Black;
            this.button17.Location = new System.Drawing.Point(188, 174);
            this.button17.Name = "button17";
            this.button17.Size = new System.Drawing.Size(51, 35);
            this.button17.TabIndex = 30;
            this.button17.Text = "<--";
            this.button17.Click += new System.EventHandler(this.button17_Click_1);
            this.button17.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button17.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button17.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button17.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button16
            // 
            this.button16.BackColor = System.Drawing.Color.White;
            this.button16.ForeColor = System.Drawing.Color.Black;
            this.button16.Location = new System.Drawing.Point(142, 174);
            this.button16.Name = "button16";
            this.button16.Size = new System.Drawing.Size(44, 35);
            this.button16.TabIndex = 29;
            this.button16.Text = "0";
            this.button16.Click += new System.EventHandler(this.button7_Click);
            this.button16.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button16.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button16.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button16.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button15
            // 
            this.button15.BackColor = System.Drawing.Color.White;
            this.button15.ForeColor = System.Drawing.Color.Black;
            this.button15.Location = new System.Drawing.Point(96, 100);
            this.button15.Name = "button15";
            this.button15.Size = new System.Drawing.Size(44, 35);
            this.button15.TabIndex = 28;
            this.button15.Text = "9";
            this.button15.Click += new System.EventHandler(this.button7_Click);
            this.button15.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button15.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button15.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button15.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button14
            // 
            this.button14.BackColor = System.Drawing.Color.White;
            this.button14.ForeColor = System.Drawing.Color.Black;
            this.button14.Location = new System.Drawing.Point(50, 100);
            this.button14.Name = "button14";
            this.button14.Size = new System.Drawing.Size(44, 35);
            this.button14.TabIndex = 27;
            this.button14.Text = "8";
            this.button14.Click += new System.EventHandler(this.button7_Click);
            this.button14.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button14.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button14.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button14.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button13
            // 
            this.button13.BackColor = System.Drawing.Color.White;
            this.button13.ForeColor = System.Drawing.Color.Black;
            this.button13.Location = new System.Drawing.Point(4, 100);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(44, 35);
            this.button13.TabIndex = 26;
            this.button13.Text = "7";
            this.button13.Click += new System.EventHandler(this.button7_Click);
            this.button13.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button13.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button13.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button13.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button12
            // 
            this.button12.BackColor = System.Drawing.Color.White;
            this.button12.ForeColor = System.Drawing.Color.Black;
            this.button12.Location = new System.Drawing.Point(96, 137);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(44, 35);
            this.button12.TabIndex = 25;
            this.button12.Text = "6";
            this.button12.Click += new System.EventHandler(this.button7_Click);
            this.button12.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button12.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button12.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button12.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button11
            // 
            this.button11.BackColor = System.Drawing.Color.White;
            this.button11.ForeColor = System.Drawing.Color.Black;
            this.button11.Location = new System.Drawing.Point(50, 137);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(44, 35);
            this.button11.TabIndex = 24;
            this.button11.Text = "5";
            this.button11.Click += new System.EventHandler(this.button7_Click);
            this.button11.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button11.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button11.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button11.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button10
            // 
            this.button10.BackColor = System.Drawing.Color.White;
            this.button10.ForeColor = System.Drawing.Color.Black;
            this.button10.Location = new System.Drawing.Point(4, 137);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(44, 35);
            this.button10.TabIndex = 23;
            this.button10.Text = "4";
            this.button10.Click += new System.EventHandler(this.button7_Click);
            this.button10.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button10.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button10.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button10.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button9
            // 
            this.button9.BackColor = System.Drawing.Color.White;
            this.button9.ForeColor = System.Drawing.Color.Black;
            this.button9.Location = new System.Drawing.Point(96, 174);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(44, 35);
            this.button9.TabIndex = 22;
            this.button9.Text = "3";
            this.button9.Click += new System.EventHandler(this.button7_Click);
            this.button9.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button9.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button9.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button9.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.Color.White;
            this.button8.ForeColor = System.Drawing.Color.Black;
            this.button8.Location = new System.Drawing.Point(50, 174);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(44, 35);
            this.button8.TabIndex = 21;
            this.button8.Text = "2";
            this.button8.Click += new System.EventHandler(this.button7_Click);
            this.button8.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button8.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button8.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button8.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.White;
            this.button7.ForeColor = System.Drawing.Color.Black;
            this.button7.Location = new System.Drawing.Point(4, 174);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(44, 35);
            this.button7.TabIndex = 20;
            this.button7.Text = "1";
            this.button7.Click += new System.EventHandler(this.button7_Click);
            this.button7.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button7.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button7.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button7.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.Color.White;
            this.button6.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
            this.button6.ForeColor = System.Drawing.Color.Black;
            this.button6.Location = new System.Drawing.Point(96, 65);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(44, 34);
            this.button6.TabIndex = 12;
            this.button6.Text = "Въведи";
            this.button6.Click += new System.EventHandler(this.button6_Click);
            this.button6.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button6.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button6.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button6.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // tbBarcode
            // 
            this.tbBarcode.Location = new System.Drawing.Point(3, 76);
            this.tbBarcode.Name = "tbBarcode";
            this.tbBarcode.Size = new System.Drawing.Size(91, 23);
            this.tbBarcode.TabIndex = 0;
            this.tbBarcode.GotFocus += new System.EventHandler(this.tbBarcode_GotFocus);
            this.tbBarcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbBarcode_KeyDown);
            this.tbBarcode.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
            this.button4.Location = new System.Drawing.Point(188, 65);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(51, 34);
            this.button4.TabIndex = 6;
            this.button4.Text = "Приключи";
            this.button4.Click += new System.EventHandler(this.button4_Click);
            this.button4.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button4.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button4.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.White;
            this.button2.Location = new System.Drawing.Point(58, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(54, 24);
            this.button2.TabIndex = 4;
            this.button2.Text = "Стоки";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            this.button2.GotFocus += new System.EventHandler(this.button7_GotFocus);
            this.button2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.button2.LostFocus += new System.EventHandler(this.button7_LostFocus);
            this.button2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.Add(this.menuItem1);
            // 
            // menuItem1
            // 
            this.menuItem1.Checked = true;
            this.menuItem1.Text = "Изтриване на ред";
            this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.dgSellBuff);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 211);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(241, 137);
            // 
            // dgSellBuff
            // 
            this.dgSellBuff.BackgroundColor = System.Drawing.Color.White;
            this.dgSellBuff.ContextMenu = this.SelbuyMenu;
            this.dgSellBuff.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSellBuff.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.dgSellBuff.Location = new System.Drawing.Point(0, 0);
            this.dgSellBuff.Name = "dgSellBuff";
            this.dgSellBuff.RowHeadersVisible = false;
            this.dgSellBuff.SelectionBackColor = System.Drawing.SystemColors.Desktop;
            this.dgSellBuff.Size = new System.Drawing.Size(241, 137);
            this.dgSellBuff.TabIndex = 3;
            this.dgSellBuff.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.dgSellBuff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            // 
            // fmTransferStocks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(241, 348);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmTransferStocks";
            this.Text = "Прехвърляне на стока между складове";
            this.Deactivate += new System.EventHandler(this.fmRevision_Deactivate);
            this.Load += new System.EventHandler(this.fmRevision_Load);
            this.Closed += new System.EventHandler(this.FormSell_Closed);
            this.Activated += new System.EventHandler(this.FormSell_Activated);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

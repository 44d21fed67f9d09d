/*
 * Runs a stock revision (inventory count) screen for a Windows CE device and keeps the counted
 * rows in one DataTable shown in dgSellBuff. Scanned, typed or touch-picked codes go through
 * InsertStock or ShowTouchScreen, which resolve the stock for the store chosen in comboBox1 and
 * pass it to AddRow. AddRow merges repeat stocks into one row and writes the whole DataSet to
 * RevisionBuff.xml, so the constructor can restore an unfinished count on the next start.
 * button4_Click sends the rows to EndofInspectionBuff and clears the buffer only on success. The
 * store and the standard/terminal mode are kept in Revision.xml: Load reads them, Closed writes
 * them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections.Generic;
using LanlaTra.WebReference;
using ysutils;


namespace LanlaTra
{
	using Button = System.Windows.Forms.Button;
	public class fmRevision : System.Windows.Forms.Form
	{

		public TPrintData KasaNoteData;
		private Panel panel1;
		private Button button2;
		private TextBox tbBarcode;
		private Button button4;
		private Button button6;
		private ContextMenu contextMenu1;
		private MenuItem menuItem1;
		private Button button13;
		private Button button12;
		private Button button11;
		private Button button10;
		private Button button9;
		private Button button8;
		private Button button7;
		
		
		private Button button19;
		private Button button18;
		private Button button17;
		private Button button16;		
		private Button button15;
		private Button button14;
		private Button button3;
		private ContextMenu SelbuyMenu;
		
		private Button button20;
        private MenuItem menuItem4;
		private MenuItem menuItem5;
		private Button button1;
		private MenuItem menuItem6;
		private MenuItem menuItem7;
		private Panel panel2;
		private DataGrid dgSellBuff;
		
        private Button button21;
        private bool FSendToKasa;
        private MenuItem mnStandartRejim;
        private MenuItem mnTerminalRejim;
        private MenuItem menuItem10;
        private ComboBox comboBox1;
        
        
        private int myVar;
        private MenuItem menuItem3;
        private MenuItem menuItem2;
        private short fS_TO_K;

		/// <summary>
		/// Windows character message; sending it to tbBarcode's handle inserts a character as if it
		/// had been typed, which is how the on-screen keypad fills the barcode box.
		/// </summary>
		private const uint WM_CHAR = 0x0102;
 
		/// <summary>
		/// Imported from coredll.dll, the Windows CE system library; used by the keypad handlers to
		/// post WM_CHAR to tbBarcode.
		/// </summary>
		[DllImport("coredll.dll")]
		public static extern int SendMessage(
			IntPtr hWnd,      // handle to destination window
			uint Msg,       // message
			int wParam,  // first message parameter
			int lParam   // second message parameter
			);

		/// <summary>
		/// Imported from coredll.dll; plays the confirmation beep and error.wav.
		/// </summary>
		[DllImport("coredll.dll")]
		public static extern int PlaySound(string szSound, IntPtr hModule, int flags);		

		public int MedialPrintNumber
		{
			get { return myVar; }
			set { myVar = value; }
		}

		

		

		public short S_TO_K
		{
			get { return fS_TO_K; }
			set { fS_TO_K = value; }
		}

		public bool SendToKasa
		{
			get { return FSendToKasa; }
			set { FSendToKasa = value; }
		}

		/// <summary>
		/// Shared application object that supplies OptionsPath, ApplicationPath, the scanner,
		/// MobileType and the currency rates used below.
		/// </summary>
		private Global dataModule = null;
		
		#region Изчисляване за сумата

		/// <summary>
		/// Per-currency amounts. Slot 1 is taken as is; slots 2 to 4 are converted with
		/// dataModule.valuta_2_value to valuta_4_value in the getAll… sums.
		/// </summary>
		double CashSum1 = 0;
		double CashSum2 = 0;
		double CashSum3 = 0;
		double CashSum4 = 0;

		double PaySum1  = 0;
		double PaySum2 = 0;
		double PaySum3 = 0;
		double PaySum4 = 0;

		double CashDDS1 = 0;
		double CashDDS2 = 0;
		double CashDDS3 = 0;
		double CashDDS4 = 0;

		double Resto1 = 0;
		double Resto2 = 0;
		double Resto3 = 0;
		double Resto4 = 0;

		public fmEndKasaPrice fmKasaPrice = null;
		#endregion

		/// <summary>
		/// Holds the single RevisionTable. Every method reaches the buffer as dsSells.Tables[0],
		/// and the whole DataSet is what gets serialized to RevisionBuff.xml.
		/// </summary>
		private System.Data.DataSet dsSells = new System.Data.DataSet();
		

		fmkeyboard keyboard = null;
		public Barcode_Struct BS = null;
		public int LastKP_IDNumb = -1;

		/// <summary>
		/// FillColumns replaces this with the table it adds to dsSells, so afterwards it is the
		/// same object as dsSells.Tables[0].
		/// </summary>
		public DataTable dtRevision = new DataTable();
		/// <summary>
		/// InsertStock opens the quantity dialog only while this is false; tbBarcode_GotFocus
		/// resets it to false.
		/// </summary>
		bool QuantityControl_focused = false;
		
		/// <summary>
		/// Latch for the scanner trigger key: KeyDown starts a scan only while it is true and
		/// clears it, and KeyUp cancels the scan and sets it again, so a held key does not start
		/// repeated reads.
		/// </summary>
		bool bDownFlag = true;
		
		/// <summary>
		/// The touch-screen picker and its stock list are built on the first ShowTouchScreen call
		/// and reused afterwards.
		/// </summary>
		fmTouchScreen Touch = null;
		Touch_struct Touch_Stock_list = null;
		/// <summary>
		/// True while code changes comboBox1 itself, so comboBox1_SelectedIndexChanged only records
		/// the index and does not prompt or clear rows.
		/// </summary>
		bool fillStores = false;
		/// <summary>
		/// Last store index the user accepted; it is restored when the user declines a store
		/// change.
		/// </summary>
		int selectedStoreIndex = -1;
		/// <summary>
		/// Quantity dialog for standard mode, created on first use and reused.
		/// </summary>
		fmTouch_Revision fmGetOtherQuantity = null;

		private System.ComponentModel.IContainer components = null;


		public fmRevision(Global dataMod)
		{
			WindowState = FormWindowState.Maximized;
			// Processes pending messages so the maximized window is drawn before the slow loading
			// below.
			Application.DoEvents();
			dataModule = dataMod;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				InitializeComponent();
							
				// Runs before FillColumns, while dsSells has no table yet. It is safe only because
				// ReloadStorage sets fillStores, so the SelectedIndexChanged it raises returns
				// before touching dsSells.Tables[0].
				ReloadStorage();
				FillColumns();
				// The table must exist before it is bound, and FillDataGrid's style relies on its
				// name "RevisionTable".
				dgSellBuff.DataSource = dsSells.Tables[0];
				FillDataGrid();
				// Restores rows saved by an earlier session into the table that already exists. An
				// unreadable file is deleted so it does not fail again on the next start.
				if (System.IO.File.Exists("RevisionBuff.xml"))
				{
					try
					{
						dsSells.ReadXml("RevisionBuff.xml");
					}
					catch
					{
						System.IO.File.Delete("RevisionBuff.xml");
					}
				}
				BS = new Barcode_Struct(dataModule);
				BS.Refresh();
				S_TO_K = 0;
				
				try
				{
					tbBarcode.Focus();
				}
				catch
				{}
				
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Called when the form is closed; writes the mode flag and the selected store.
		/// </summary>
		private void saveOptions()
		{
			XmlIniClass _xml = new XmlIniClass(dataModule.OptionsPath + "\\Revision.xml");
			_xml.WriteBool("General", "isTerminalRejim", isTerminalRejim());
			saveStore();
		}

		private void loadOptions()
		{
			XmlIniClass _xml = new XmlIniClass(dataModule.OptionsPath + "\\Revision.xml");
			// The third argument is the fallback passed to ReadBool. Here it is the menu's current
			// check state, which InitializeComponent leaves unchecked, so without a saved value
			// the form starts in standard mode.
			mnTerminalRejim.Checked = _xml.ReadBool("General", "isTerminalRejim", isTerminalRejim());
			
			// Keeps the two mode items mutually exclusive.
			mnStandartRejim.Checked = !mnTerminalRejim.Checked;

			
		}

		/// <summary>
		/// Builds the RevisionTable schema. AddRow writes QNOW and QDIFFERENCE by position (4 and
		/// 5), so the column order in AddRange must not change.
		/// </summary>
		private void FillColumns()
		{
			dtRevision = new DataTable();
			DataColumn _STK_IDNUMB = new DataColumn();
			DataColumn _BARCODE = new DataColumn();
			DataColumn _STK_NAME = new DataColumn();
			DataColumn _QBEFORE = new DataColumn();
			DataColumn _QNOW = new DataColumn();
			DataColumn _QDIFFERENCE = new DataColumn();

			dsSells.Tables.Add(dtRevision);			
			dtRevision.Columns.AddRange(new DataColumn[] { _STK_IDNUMB, _BARCODE, _STK_NAME, _QBEFORE, _QNOW, _QDIFFERENCE});

			dtRevision.TableName = "RevisionTable";
			_STK_IDNUMB.ColumnName = "STK_IDNUMB";
			_STK_IDNUMB.DataType = typeof(System.Int32);
			_STK_IDNUMB.Caption = "Ид.";

			_BARCODE.ColumnName = "BARCODE";
			_BARCODE.DataType = typeof(System.String);
			_BARCODE.Caption = "Код";

			_STK_NAME.ColumnName = "STK_NAME";
			_STK_NAME.DataType = typeof(System.String);
			_STK_NAME.Caption = "Име";
			
			_QBEFORE.ColumnName = "QBEFORE";
			_QBEFORE.DataType = typeof(System.Double);
			_QBEFORE.Caption = "Старо к-во";

			_QNOW.ColumnName = "QNOW";
			_QNOW.DataType = typeof(System.Double);
			_QNOW.Caption = "Ново к-во";

			_QDIFFERENCE.ColumnName = "QDIFFERENCE";
			_QDIFFERENCE.DataType = typeof(System.Double);
			_QDIFFERENCE.Caption = "Разлика";
				
			dsSells.Tables[0].RowChanged+=new DataRowChangeEventHandler(ChangeDataRowGrid);

			dgSellBuff.CurrentCellChanged += new EventHandler(TableChangeRow);


		}
		/// <summary>
		/// The style's MappingName must equal the table name, or the grid ignores it. STK_IDNUMB
		/// has no column style and so stays hidden.
		/// </summary>
		private void FillDataGrid()
		{
			DataGridTableStyle dtStyle = new DataGridTableStyle();
			dtStyle.MappingName = "RevisionTable";

			DataGridTextBoxColumn _dgTestBoxColumn1 = new DataGridTextBoxColumn();
			_dgTestBoxColumn1.MappingName = "BARCODE";
			_dgTestBoxColumn1.HeaderText = "Код";
			_dgTestBoxColumn1.NullText = "";
			dtStyle.GridColumnStyles.Add(_dgTestBoxColumn1);
						
			DataGridTextBoxColumn _dgTestBoxColumn2 = new DataGridTextBoxColumn();
			_dgTestBoxColumn2.MappingName = "STK_NAME";
			_dgTestBoxColumn2.HeaderText = "Име";
			_dgTestBoxColumn2.NullText = "";
			dtStyle.GridColumnStyles.Add(_dgTestBoxColumn2);

			DataGridTextBoxColumn _dgTestBoxColumn3 = new DataGridTextBoxColumn();
			_dgTestBoxColumn3.MappingName = "QBEFORE";
			_dgTestBoxColumn3.HeaderText = "Старо к-во";
			_dgTestBoxColumn3.NullText = "";
			dtStyle.GridColumnStyles.Add(_dgTestBoxColumn3);
			
			DataGridTextBoxColumn _dgTestBoxColumn4 = new DataGridTextBoxColumn();
			_dgTestBoxColumn4.MappingName = "QNOW";
			_dgTestBoxColumn4.HeaderText = "Ново к-во";
			_dgTestBoxColumn4.NullText = "";
			dtStyle.GridColumnStyles.Add(_dgTestBoxColumn4);

			
			DataGridTextBoxColumn _dgTestBoxColumn5 = new DataGridTextBoxColumn();
			_dgTestBoxColumn5.MappingName = "QDIFFERENCE";
			_dgTestBoxColumn5.HeaderText = "Разлика";
			_dgTestBoxColumn5.NullText = "";
			dtStyle.GridColumnStyles.Add(_dgTestBoxColumn5);
			
		
			dgSellBuff.TableStyles.Add(dtStyle);
			// Restores the column layout that menuItem3_Click saves under the same "formRevision"
			// key.
			GlobalFunctions.LoadGridColumnProp(dgSellBuff, "formRevision", dataModule.OptionsPath);
			
		}
		
		private void GetRowsByFilter(string Value) //STK_IDNUMB
		{
			string _FilterValue = "STK_IDNUMB = '" + Value +"'"; 
			System.Data.DataRow[] _RowsStock = dsSells.Tables[0].Select(_FilterValue);
		}

		/// <summary>
		/// Keeps at most one row per STK_IDNUMB. For a stock already in the table, only QNow is
		/// used: it is added to the stored QNOW and QDIFFERENCE is recomputed. The QBefore and
		/// QDifference arguments only fill a new row.
		/// </summary>
		private void AddRow(int Stock_Idnumb, string Barcode, string Stock_Name, double QBefore, double QNow, double QDifference)
		{
			foreach (DataRow _row in dsSells.Tables[0].Rows)
			{
				ysDataRow _dsrow = new ysDataRow(_row);
				if (_dsrow["STK_IDNUMB"].AsInt() == Stock_Idnumb)
				{
					_row.BeginEdit();
					// Example: QBEFORE 10, QNOW 3, a new scan of 2 gives QNOW 5. The next line
					// reads the row during the edit, so it sees 5 and stores -(10 - 5) = -5, that
					// is QNOW minus QBEFORE.
					_row[4] = Math.Round(_dsrow["QNOW"].AsDouble() + QNow, 3);
					_row[5] = -Math.Round(_dsrow["QBefore"].AsDouble() - (_dsrow["QNOW"].AsDouble()), 3);
					_row.EndEdit();
					dsSells.Tables[0].AcceptChanges();
					PlaySound("\\Windows\\Voicbeep", IntPtr.Zero, 0x20000);
					// The buffer file is rewritten after every merge, so an interrupted session
					// loses at most the scan in progress.
					saveBuffer();
					return;
				}
				
			}
			
			// No matching stock, so a new row is added. Callers pass QDifference as QNow -
			// QBefore, e.g. actual 10 and counted 3 gives -7.
			DataRow nrew = dsSells.Tables[0].NewRow();
			nrew["STK_IDNUMB"] = Stock_Idnumb;
			nrew["BARCODE"] = Barcode;
			nrew["STK_NAME"] = Stock_Name;
			nrew["QBEFORE"] = Math.Round(QBefore, 3);
			nrew["QNOW"] = Math.Round(QNow, 3);
			nrew["QDIFFERENCE"] = Math.Round(QDifference, 3);
			dsSells.Tables[0].Rows.Add(nrew);
			GetRowsByFilter(Stock_Idnumb.ToString()); //STK_IDNUMB

			// Moves the grid cursor to the row just appended.
			dgSellBuff.CurrentRowIndex = dsSells.Tables[0].Rows.Count - 1;
			PlaySound("\\Windows\\Voicbeep", IntPtr.Zero, 0x20000);
			saveBuffer();
		}

		/// <summary>
		/// Wraps InsertStock so the text box cannot be edited during the lookup. Any exception that
		/// escapes is reported and the text is selected for retyping.
		/// </summary>
		private void InsStocks()
		{
			tbBarcode.ReadOnly = true;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				try
				{
					InsertStock();
				}
				catch
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show("Грешка при въвеждане на стоката");
					tbBarcode.Select(0, tbBarcode.Text.Length);
					tbBarcode.Focus();
				}
			}
			finally
			{
				tbBarcode.ReadOnly = false;
				Cursor.Current = Cursors.Default;
			}
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			InsStocks();
		}

		/// <summary>
		/// Splits an optional "N*" count prefix: "3*CODE" multiplies quantity by 3 and keeps
		/// "CODE". Only 13-character codes are looked up in the database.
		/// </summary>
		private void GetBarcode_Info(string Barcode, ref double quantity, ref string code)
		{
			if (Barcode.IndexOf('*') == -1)
				code = Barcode;
			else
			{
				quantity = quantity * double.Parse(Barcode.Substring(0, Barcode.IndexOf('*')));
				code = Barcode.Substring(Barcode.IndexOf('*') + 1, Barcode.Length - (Barcode.IndexOf('*') + 1));
			}

			if (code.Length!=13)
				return;

			try
			{
				QueryExecuter _sqlq = new QueryExecuter(dataModule);
				_sqlq.SqlText = "SELECT BC.CODE, BC.BARTYPE, S.Stk_IntegerQFlag FROM BARCODES BC inner join stocks6 s on(s.stk_idnumb = bc.idstocks) WHERE ((CODE = @CODE) OR (CODE = @CODE2) OR (CODE = @CODE3)) and (s.deleterow = 0)";
				_sqlq.AddParam(FbDbType.VarChar, "CODE", code);
				// The query matches the full code or its first 6 or 7 characters, so a short code
				// stored for weight labels matches the scanned label.
				if (code.Length >= 6)
					_sqlq.AddParam(FbDbType.VarChar, "CODE2", code.Substring(0, 6));
				else
					_sqlq.AddParam(FbDbType.VarChar, "CODE2", code.Substring(0, code.Length));

				if (code.Length >= 7)
					_sqlq.AddParam(FbDbType.VarChar, "CODE3", code.Substring(0, 7));
				else
					_sqlq.AddParam(FbDbType.VarChar, "CODE3", code.Substring(0, code.Length));

				DataSet _dsq = _sqlq.GetDataSet();
				if (_dsq.Tables[0].Rows.Count > 0)
				{
					ysDataRow _ds = new ysDataRow(_dsq.Tables[0].Rows[0]);
					switch (_ds["BARTYPE"].AsInt())
					{
						case -1: // Нормален
							break;
						// Weight types: characters 8 to 12 hold the amount. When Stk_IntegerQFlag
						// is "N" it is divided by 1000, e.g. "01250" gives 1.25. A parse failure
						// leaves quantity unchanged.
						case -4:// Тегло, количество
						case -2: // Тегло
							try
							{
								double numric = int.Parse(code.Substring(7, 5));
								if (_ds["Stk_IntegerQFlag"].AsString() == "N")
									numric = numric / 1000;
								quantity = quantity * numric;
							}
							catch 
							{
							
							}

						
							break;
						case -3: // Сметка
						
							break;
						
					}
					// The code is replaced by the code stored in the database, which may be the
					// shorter prefix that matched.
					code = _ds["CODE"].AsString();
				}
			}
			catch (Exception E)
			{
				MessageBox.Show("Грешка: " + E.Message);
			}
		}
	    	
		


		/// <summary>
		/// Main entry for adding a typed or scanned code. It refuses to run without a selected
		/// store or with an empty or disabled text box, then resolves the code through the web
		/// service and calls AddRow.
		/// </summary>
		private void InsertStock()

        {
            if (comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show("Не е намерена информация за склада");
                return;
            }

			if (!tbBarcode.Enabled)
				return;

			if (tbBarcode.Text.Trim() == "")
				return;
				
			// Disabling the box also blocks re-entry: a second Enter or scan while a lookup runs
			// returns at the Enabled check above.
			tbBarcode.Enabled = false;

            // A leading minus without a count prefix becomes a count of -1, e.g. "-4001" turns
            // into "-1*4001", so the row quantity is reduced.
            if (tbBarcode.Text.Substring(0, 1) == "-" & tbBarcode.Text.IndexOf('*') == -1 )
                tbBarcode.Text = "-1*" + tbBarcode.Text.Substring(1, tbBarcode.Text.Length - 1); 
				
			try
			{
				
				// The service gets the raw text, including any "N*" prefix, and the store id. A
				// Stock_id of -1 means no stock was found.
				LanlaTra.WebReference.TinsRevisionBuff _res = Global.DataSource.insStocksBuff_Revision(tbBarcode.Text, ((listTwoItem)comboBox1.Items[comboBox1.SelectedIndex]).Idnumb, 1);
			    
			    if (_res.Stock_id == -1)
			    {
					 Error_Sound();
					 MessageBox.Show("Не е намерена информация за стоката!");
					 tbBarcode.SelectAll();
					 tbBarcode.Focus();
					 return;
			    }
				
				double _quantity = _res.Stock_Quantity;
				
				
				 // In standard mode the user confirms the quantity in a dialog, unless the service
				 // marked the code as complex. The entered quantity is then scaled by the
				 // barcode's unit quantity; otherwise the service's quantity is, in both modes.
				 if (!QuantityControl_focused & !isTerminalRejim() & !_res.complexCode)
				 {
				 if (!_res.complexCode)
				 {
				
				// Describes the scanned stock and the current store to the quantity dialog.
				Touch_item _item = new Touch_item(dataModule, _res.Stock_id, 2, null, ((listTwoItem)comboBox1.Items[comboBox1.SelectedIndex]).Idnumb, -1);
				_item.Name = _res.Stock_Name;
				_item.barCode = _res.Code;
									
				if (fmGetOtherQuantity == null)
					fmGetOtherQuantity = new fmTouch_Revision(dataModule);
				Touch_Revision_choise _choice = fmGetOtherQuantity.Execute(_item, ((listTwoItem)comboBox1.Items[comboBox1.SelectedIndex]).Idnumb);
				
				// Example: the user enters 2 for a code whose BCQuantity is 6, so 12 is counted. A
				// null choice means the dialog was cancelled: no row is added and the text stays
				// selected.
				if (_choice != null)
				_quantity = _choice.Quantity * _res.BCQuantity ;
						  
										
				
				else
				{
					tbBarcode.SelectAll();
					tbBarcode.Focus();
					return;
				}}}
				 else
				 _quantity *= _res.BCQuantity;
				
				 
				 // The difference passed is the counted quantity minus ActualQuantity; AddRow only
				 // uses it for a new row.
				 AddRow(_res.Stock_id, _res.Code, _res.Stock_Name, _res.ActualQuantity, _quantity, - (_res.ActualQuantity - (_quantity)));
				 // The box is cleared only after a successful add, so a failed code stays visible.
				 tbBarcode.Text = "";
			  
				
			}
			catch (Exception E)
			{
				Error_Sound();
				MessageBox.Show(E.Message);
			}
			finally
			{
				// Runs for the early returns inside the try as well, so the box disabled above is
				// always enabled again.
				tbBarcode.Enabled = true;
				tbBarcode.Focus();
			}
	    }

		/// <summary>
		/// Enter inserts and Escape clears. The first KeyDown of the scanner trigger key starts a
		/// read, and button7_KeyUp_1, wired to KeyUp in InitializeComponent, ends it.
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
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
				InsertStock();
			else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
				tbBarcode.Text = "";
		}

	    private void button5_Click(object sender, System.EventArgs e)
	    {
		  clearBuffer(true);
	    }

		private void saveBuffer()
		{
			dsSells.WriteXml("RevisionBuff.xml");
		}

	    /// <summary>
	    /// With question false the buffer is cleared without asking. Both the rows and the XML file
	    /// are emptied, so the count cannot be restored.
	    /// </summary>
	    private void clearBuffer(bool question)
	    {
		    bool _btMessge;
			 
		    if (question)
		    {
			    if (MessageBox.Show("Желаете ли да се откажете от сметката", "Отказване от сметка", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				    _btMessge = true;
			    else
				    _btMessge = false;
		    }
		    else
			    _btMessge = true;

		    if (_btMessge)
		    {
			    dsSells.Clear();
			    saveBuffer();
			}
	    }

	    /// <summary>
	    /// Returns the part after the first '*': "3*ABC" gives "ABC". Without a star the whole text
	    /// is returned.
	    /// </summary>
	    private string checkBarcodeQuantity(string barcode)
	    {
		  int intCount = 0;

		  foreach (char _ch in barcode)
			  
		  {

			  intCount++;
			  
			  if (_ch == '*')
				  return barcode.Substring(intCount);
		  }

		  return barcode;
	    }

	    /// <summary>
	    /// Returns the count before the first '*': "3*ABC" gives 3. With no star, or an unparsable
	    /// or empty prefix such as "*ABC", it gives 1.
	    /// </summary>
	    private double checkBarcodeQuantity_Q(string barcode)
	    {
		    int intCount = 0;
		  
		    double _res = 0;

		    foreach (char _ch in barcode)
		    {

			    intCount++;

			    if (_ch == '*')
			    {
				    try
				    {
					    _res = double.Parse(barcode.Substring(0, intCount - 1));
				    }
				    catch
				    {
					    _res = 1;
				    }
					return _res;
			    }

		    }

		    return 1;
	    }
		
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			MessageBox.Show("Изтрива сега");

		}

		private void button3_Click(object sender, System.EventArgs e)
		{
		}

		private void button1_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Returns 0 for null and for any value that is not a boxed double, since the unboxing cast
		/// then throws.
		/// </summary>
		public static double notnull_double(object value)
		{
			try
			{
				if (value == null) return 0;
				return (double)value;
			}
			catch
			{
				return 0;
			}
		}




		private void reLoadOptions()
		{
		}

		/// <summary>
		/// Subscribes to the scanner library for this MobileType. fmRevision_Deactivate removes the
		/// same handler, so scans reach only the active form and repeated activations do not add
		/// duplicates.
		/// </summary>
		private void FormSell_Activated(object sender, System.EventArgs e)
		{
		    if (dataModule.MobileType == 1)
                dataModule.scanner.GetM3().ScannerDataEvent += new MCSSLibNet.ScannerDataDelegate(this.OnScanData);
			else if (dataModule.MobileType == 2)
                dataModule.scanner.GetM3Mobile().ScannerDataEvent += new KScanbarNet.ScannerDataDelegate(this.OnScanData_Mobile);
			
		    reLoadOptions();
			tbBarcode.Focus();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			// The picked code goes through the normal insert path; an empty result stops at
			// InsertStock's empty-text check.
			tbBarcode.Text = Stockssearch.Execute(dataModule);
		    
			button6_Click(null, null);
		}

		/// <summary>
		/// Returns "" when no row is found or the query fails.
		/// </summary>
		private string GetKasNameById(int KasStkIdnumb)
		{
			try
			{
				DataSet _ds = Global.DataSource.GetDataTable("Select KASA_NAME FROM KASADESCR WHERE STK_IDNUMB = " + KasStkIdnumb.ToString());
				if (_ds.Tables[0].Rows.Count > 0)
					return _ds.Tables[0].Rows[0]["KASA_NAME"].ToString();
				
			}
			catch 
			{}
			
			return "";
			
		}

		/// <summary>
		/// With add_PayType 0 it returns 1 if any currency's cash sum differs from its paid sum
		/// (slot 3 is compared with the negated paid sum), and 0 otherwise. Otherwise it returns 2
		/// when PaySum1 differs from CashAddPaySum, and 3 when they match.
		/// </summary>
		private int getPayType_Info(int add_PayType, double CashAddPaySum)
		{
			if (add_PayType == 0)
			{
				if (CashSum1 != PaySum1 ||
					CashSum2 != PaySum2 ||
					CashSum3 != -PaySum3 ||
					CashSum4 != PaySum4)
					return 1;
				else
					return 0;
			}
			else
			{
				if (PaySum1 != CashAddPaySum)
					return 2;
				else
					return 3;
			}
		}
		
		private double getAllCashSum()
		{
			// Converts to the first currency and rounds to 2 decimals, e.g. CashSum1 10 and
			// CashSum2 5 at rate 2 gives 20.
			return Math.Round(CashSum1 + dataModule.valuta_2_value * CashSum2 + dataModule.valuta_3_value * CashSum3 + dataModule.valuta_4_value * CashSum4, 2);
		}

		private double GetAllResto()
		{
			return Math.Round(Resto1 + dataModule.valuta_2_value * Resto2 + dataModule.valuta_3_value * Resto3 + dataModule.valuta_4_value * Resto4, 2);
		}

		private double getAllDDSSum()
		{
			return Math.Round(CashDDS1 + dataModule.valuta_2_value * CashDDS2 + dataModule.valuta_3_value * CashDDS3 + dataModule.valuta_4_value * CashDDS4, 2);
		}

		/// <summary>
		/// Finishes the revision: it needs a store and at least one row, asks for confirmation,
		/// then sends the rows with office, currency and user data to EndofInspectionBuff.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
            
            if (comboBox1.SelectedIndex < 0)
            {
                MessageBox.Show("Не е намерена информация за склада");
                return;
            }
			
            if (dsSells.Tables[0].Rows.Count == 0)
			{
				MessageBox.Show("Въведете стоки преди да приключите документа.");
				return;
			}
			
			Application.DoEvents();
			dgSellBuff.Focus();
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				if (MessageBox.Show("Желаете ли да приключите ревизията?", "Приключване на ревизия", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
					return;
				Application.DoEvents();
				
				
				
				

				try
				{
					int _intCount = -1;
					// The counter starts at -1 and is increased before use, so the array is filled
					// from index 0 to Rows.Count - 1.
					Inspection_Buff[] _buff = new Inspection_Buff[dsSells.Tables[0].Rows.Count];

					foreach (DataRow _row in this.dsSells.Tables[0].Rows)
					{
						 
						 ysDataRow _dr = new ysDataRow(_row);
						 _intCount++;
						 _buff[_intCount] = new Inspection_Buff();
						 _buff[_intCount].Stock_Idnumb = _dr["STK_IDNUMB"].AsInt();
						 _buff[_intCount].Barcode = _dr["BARCODE"].AsString();
						 _buff[_intCount].Stock_Name = _dr["STK_NAME"].AsString();
						 _buff[_intCount].QBefore = _dr["QBEFORE"].AsDouble();
						 _buff[_intCount].QNow = _dr["QNOW"].AsDouble();
						 // The stored QDIFFERENCE is QNOW - QBEFORE, so the service receives
						 // QBEFORE - QNOW; e.g. before 10 and now 7 is stored as -3 and sent as 3.
						 _buff[_intCount].QDifference = - _dr["QDIFFERENCE"].AsDouble();
					}
					
					TEndInspectionResult _response = new TEndInspectionResult();
					TInspectionOptions _options = new TInspectionOptions();

					
					// The office number comes from the first row of objects; without one the
					// revision is not sent and the buffer is kept.
					string _SqlText = "select officenumber from objects";
					try
					{
						QueryExecuter _sqlq = new QueryExecuter(dataModule);
						_sqlq.SqlText = _SqlText;
						DataSet _dsq = _sqlq.GetDataSet();
						if (_dsq.Tables[0].Rows.Count == 0)
						{
							MessageBox.Show("Не е намерена информация за офиса!");
							return;
						}
						ysDataRow _ds = new ysDataRow(_dsq.Tables[0].Rows[0]);
						_options.OFFICENUMBER = _ds["officenumber"].AsInt();
					}
					catch (Exception E)
					{
						MessageBox.Show(E.Message);
						return;
					}


					// Reads rates 2 to 4 from the row whose first rate is 1; a missing row stops
					// the send.
					_SqlText = "select d1.v_curssell V1, d2.v_curssell V2, d3.v_curssell V3, d4.v_curssell V4 from dbvaluti d1 inner join dbvaluti d2 on(d2.v_idnumb = 2) inner join dbvaluti d3 on(d3.v_idnumb = 3) inner join dbvaluti d4 on(d4.v_idnumb = 4) where d1.v_curssell = 1";
					try
					{
						QueryExecuter _sqlq = new QueryExecuter(dataModule);
						_sqlq.SqlText = _SqlText;
						DataSet _dsq = _sqlq.GetDataSet();
						if (_dsq.Tables[0].Rows.Count == 0)
						{
							MessageBox.Show("Не е намерена информация за валутите!");
							return;
						}
						ysDataRow _ds = new ysDataRow(_dsq.Tables[0].Rows[0]);
						_options.V2 = _ds["V2"].AsDouble();
						_options.V3 = _ds["V3"].AsDouble();
						_options.V4 = _ds["V4"].AsDouble();
					}
					catch (Exception E)
					{
						MessageBox.Show(E.Message);
						return;
					}

					_options.sub_id = ((listTwoItem)comboBox1.Items[comboBox1.SelectedIndex]).Idnumb;

					_options.QUANTITYTYPE = 1;
					_options.USER_IDNUMB = Global.UserInfo.ActualUser.USER_IDNUMB;
					_options.PRICETYPE = 1;
					_options.PCNAME = dataModule.PCserialNumber;
					_options.CONNECTION_DOCID = -1;
					

					_response = Global.DataSource.EndofInspectionBuff(_buff, _options);
					// A non-empty error string is turned into an exception so the catch below
					// reports it and returns before the buffer is cleared.
					if (_response.error.Trim()!="")
					{
						throw new Exception("Грешка при приключване на ревизията - " + _response.error);
					}




				}
				catch (Exception E)
				{
					Cursor.Current = Cursors.Default;
					MessageBox.Show(E.Message);
					return;
				}
				
				// Reached only after a successful send; clears the rows and the saved file so the
				// next count starts empty.
				dsSells.Clear();
				saveBuffer();
				tbBarcode.Focus();
			
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
				
		}
		
		private void button7_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			char _chNum = System.Convert.ToChar(((Button)sender).Text);
			int _chInt = System.Convert.ToInt32(_chNum);
			SendMessage(tbBarcode.Handle, WM_CHAR, _chInt, 1);
			tbBarcode.Focus();
		}

		private void button8_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			
		}

		/// <summary>
		/// Inverts colours to show which button has focus.
		/// </summary>
		private void button7_GotFocus(object sender, System.EventArgs e)
		{
			((Button)sender).BackColor = Color.Black;
			((Button)sender).ForeColor = Color.White;
		}

		private void button7_LostFocus(object sender, System.EventArgs e)
		{
			((Button)sender).BackColor = Color.White;
			((Button)sender).ForeColor = Color.Black;
		}

		/// <summary>
		/// Shared by the digit, "." and "-" buttons. Convert.ToChar needs a one-character Text, so
		/// a button with longer text needs its own handler, as button17 "&lt;--" has.
		/// </summary>
		private void button7_Click(object sender, System.EventArgs e)
		{
			char _chNum = System.Convert.ToChar(((Button)sender).Text);
			int _chInt = System.Convert.ToInt32(_chNum);
			SendMessage(tbBarcode.Handle, WM_CHAR, _chInt, 1);
			tbBarcode.Focus();
		}
		

		/// <summary>
		/// The on-screen keyboard is created once and reused. After it returns, whatever was typed
		/// into tbBarcode is inserted.
		/// </summary>
		private void button3_Click_1(object sender, System.EventArgs e)
		{
			if (keyboard == null)
			{
				Cursor.Current = Cursors.WaitCursor;
				try
				{
				 keyboard= new fmkeyboard();
				}
				finally
				{
					Cursor.Current = Cursors.Default;    
				
				}

				
			}
            Application.DoEvents();
			keyboard.ShowKeyboard(this.tbBarcode);
            Application.DoEvents();
            InsStocks();
		}

		

		private void menuSelectselbuy_Click(object sender, System.EventArgs e)
		{
		}


		private void menuItem2_Click(object sender, System.EventArgs e)
		{
		
		}

	
		/// <summary>
		/// Opens the button's context menu just below it.
		/// </summary>
		private void button20_Click(object sender, System.EventArgs e)
		{
			Point _point = new Point(((Button)sender).Left, ((Button)sender).Top + ((Button)sender).Height);
			((Button)sender).ContextMenu.Show((System.Windows.Forms.Button)sender, _point);

		
		}

		private void button5_Click_1(object sender, System.EventArgs e)
		{
			string _filepath = dataModule.ApplicationPath + "\\yscashzeka1.inp";
			Zeka _zeka = new Zeka(_filepath ,4, "", dataModule.OptionsPath, TPrintMode.pmFiscal);
			
			_zeka.ProcessItems();

			string _filepath2 = dataModule.ApplicationPath + "\\yscashzeka2.inp";
			Zeka _zeka2 = new Zeka(_filepath2  , 4, "", dataModule.OptionsPath, TPrintMode.pmFiscal);
			
			_zeka2.ProcessItems();

		}

		private void button17_Click(object sender, System.EventArgs e)
		{
			// Character code 8 is backspace, so the box deletes one character.
			int _chInt = 8;
			SendMessage(tbBarcode.Handle, WM_CHAR, _chInt, 1);
			tbBarcode.Focus();

		}

		private void FormSell_Closed(object sender, System.EventArgs e)
		{
			saveOptions();
		}
		
		private void button19_Click(object sender, System.EventArgs e)
		{
			// Types the '*' that separates a count prefix from the code.
			int _chInt = System.Convert.ToInt32('*');
			SendMessage(tbBarcode.Handle, WM_CHAR, _chInt, 1);
			tbBarcode.Focus();
		}

		private void button17_Click_1(object sender, System.EventArgs e)
		{
			int _chInt = 8;
			SendMessage(tbBarcode.Handle, WM_CHAR, _chInt, 1);
			tbBarcode.Focus();
		}

		/// <summary>
		/// Does nothing when the buffer is empty; after confirmation it clears all rows and the
		/// saved file.
		/// </summary>
		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			if (dsSells.Tables[0].Rows.Count == 0)
				return;


			if (MessageBox.Show("Желаете ли да се откажете от цялата сметка?", "Отказване от сметка", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				dsSells.Tables[0].Clear();
				saveBuffer();
			}
			tbBarcode.Focus();
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			// The range check covers the case where no row is selected (index -1) and an index
			// past the last row.
			if (dgSellBuff.CurrentRowIndex < 0 || dgSellBuff.CurrentRowIndex >= dsSells.Tables[0].Rows.Count)
				return;

			if (MessageBox.Show("Желаете ли да изтриете реда?", "Изтриване на ред", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				dsSells.Tables[0].Rows.Remove(dsSells.Tables[0].Rows[dgSellBuff.CurrentRowIndex]);
				saveBuffer();
			}
			tbBarcode.Focus();
		}
		
		private void numericUpDown1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				InsertStock();
		}

		private void tbBarcode_GotFocus(object sender, System.EventArgs e)
		{
			QuantityControl_focused = false;
		}

		private void fmRevision_Load(object sender, System.EventArgs e)
		{
			loadOptions();
		        
		}

		private void SelbuyMenu_Popup(object sender, System.EventArgs e)
		{
			
		}
        
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
		  this.Close();
		}
		

		/// <summary>
		/// Keeps any "N*" count prefix typed before the scan and replaces only the code part, e.g.
		/// "5*123" plus scan "4000" gives "5*4000". Empty scans are ignored.
		/// </summary>
		private void OnScanData(Object sender, MCSSLibNet.ScannerDataArgs e)
		{

			if (e.ScanData == "")
				return;
            int _index = tbBarcode.Text.IndexOf("*");
            if (_index > -1)
                tbBarcode.Text = tbBarcode.Text.Substring(0, _index + 1);
            else
                tbBarcode.Text = "";
            tbBarcode.Text += e.ScanData;
            this.button6_Click(null, null);
            
            
		}

        /// <summary>
        /// Same as OnScanData for the second scanner library (MobileType 2).
        /// </summary>
        private void OnScanData_Mobile(Object sender, KScanbarNet.ScannerDataArgs e)
        {

            if (e.ScanData == "")
                return;
            int _index = tbBarcode.Text.IndexOf("*");
            if (_index > -1)
                tbBarcode.Text = tbBarcode.Text.Substring(0, _index + 1);
            else
                tbBarcode.Text = "";
            tbBarcode.Text += e.ScanData;
            this.button6_Click(null, null);


        }
		

		/// <summary>
		/// Wired to KeyDown of the buttons, the grid and the form, so the scanner trigger works
		/// whichever control has focus.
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
		/// When the trigger key is released, the pending read is cancelled and the latch is set
		/// again for the next press.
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
		
		
		private void contextMenu1_Popup(object sender, EventArgs e)
		{
		
		}

		private void fmRevision_Deactivate(object sender, EventArgs e)
		{
		    if (dataModule.MobileType == 1)
                dataModule.scanner.GetM3().ScannerDataEvent -= new MCSSLibNet.ScannerDataDelegate(this.OnScanData);
            else if (dataModule.MobileType == 2)
                dataModule.scanner.GetM3Mobile().ScannerDataEvent -= new KScanbarNet.ScannerDataDelegate(this.OnScanData_Mobile);
		}
	    

		 private void ChangeDataRowGrid (Object sender, DataRowChangeEventArgs e)
		 {
		 }

		private void TableChangeRow(object sender, EventArgs e)
		{
		}
		
		private void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
		
		}

		private void button5_Click_2(object sender, EventArgs e)
		{
			
		}

        /// <summary>
        /// With an empty box it opens the touch-screen picker. Otherwise it searches by the text
        /// after '*' (the whole text when there is none, since IndexOf gives -1), and it keeps any
        /// count prefix before inserting.
        /// </summary>
        private void button21_Click(object sender, EventArgs e)
        {
            if (tbBarcode.Text.Trim() == "")
            {
                ShowTouchScreen();

            } else
            { 
                string _temp = tbBarcode.Text;

                string _res = "";

                string _barcode = _temp.Substring(_temp.IndexOf('*') + 1, _temp.Length - (_temp.IndexOf('*') + 1));
              
                    
                string _searched = Stockssearch_from_barcode.Execute(dataModule, _barcode);
                

                if (_searched == "")
                    return;

                if (_temp.IndexOf('*') == -1)
                {
                    tbBarcode.Text = _searched;
                }
                else
                {
                    _res = _temp.Substring(0, _temp.IndexOf('*') + 1);
                    tbBarcode.Text = _res + _searched;
                }

                InsStocks();

            }
        }

        /// <summary>
        /// The mode is defined only by the menu check state, which loadOptions restores and
        /// saveOptions persists.
        /// </summary>
        private bool isTerminalRejim()
        {
            return mnTerminalRejim.Checked;
        }

        private void mnStandartRejim_Click(object sender, EventArgs e)
        {
            mnStandartRejim.Checked = true;
            mnTerminalRejim.Checked = false;
        }

        private void mnTerminalRejim_Click(object sender, EventArgs e)
        {
            mnTerminalRejim.Checked = true;
            mnStandartRejim.Checked = false;

        }

        /// <summary>
        /// Fills the store list for the current user with fillStores set, so these selection
        /// changes do not prompt. It selects the first store, then the saved one if it is in the
        /// list. With no stores the index stays -1 and inserting or finishing is refused.
        /// </summary>
        private void ReloadStorage()
        {
            fillStores = true;
            try
            {
                comboBox1.Items.Clear();
                System.Collections.Generic.IList<LanlaTra.WebReference.TInfoGroup> _stores = Global.DataSource.getAccessStorage(Global.UserInfo.ActualUser.USER_IDNUMB);
                for (int i = 0; i < _stores.Count; i++)
                    comboBox1.Items.Add(new listTwoItem(_stores[i].Idnumb, _stores[i].Name));

                if (comboBox1.Items.Count > 0)
                    comboBox1.SelectedIndex = 0;

                loadStore();
            }
            finally
            {
                fillStores = false;
            }
        }

        /// <summary>
        /// Disables or enables the input buttons together during long operations; DoEvents repaints
        /// them right away.
        /// </summary>
        private void ControlScreen(bool newStatus)
        {
            comboBox1.Enabled = newStatus;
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

        void playSound_Foud()
        {
            PlaySound("\\Windows\\Voicbeep", IntPtr.Zero, 0x20000);            
        }

        /// <summary>
        /// Needs a selected store. The stock list is loaded once and the picker form is reused,
        /// with the current store passed to Execute each time.
        /// </summary>
        private void ShowTouchScreen()
        {
            try
            {
                int _tmpStIdnumb = -1;
                if (comboBox1.SelectedIndex >= 0)
                    _tmpStIdnumb = ((listTwoItem)comboBox1.Items[comboBox1.SelectedIndex]).Idnumb;

                if (_tmpStIdnumb == -1)
                {
                    MessageBox.Show("Не е намерена информация за склада");
                    return;
                }

                ControlScreen(false);
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    if (Touch_Stock_list == null)
                    {
                        Touch_Stock_list = new Touch_struct(dataModule, 3, -1, 0);
                        Touch_Stock_list.load_data();
                    }
                    if (Touch == null)
                        Touch = new fmTouchScreen(dataModule, Touch_Stock_list, _tmpStIdnumb, 3);
                }
                finally
                {
                    ControlScreen(true);
                    Cursor.Current = Cursors.Default;
                }

                List<Touch_Stock_choise> _res = Touch.Execute(_tmpStIdnumb);
                if (Touch.Stocks_Choise.Count  > 0)
                {
                    ControlScreen(false);
                    tbBarcode.Enabled = false;

                    Cursor.Current = Cursors.WaitCursor; 
                    Application.DoEvents();
                    
                    
                    try
                    {
                        // Rows chosen on the touch screen are merged into existing rows for the
                        // same stock, as scans are. Their quantities are taken as given.
                        foreach (Touch_Stock_choise stock in _res)
                        {
                            AddRow(stock.stk_idnumb, stock.barCode, stock.Name, stock.beforeQuantity, stock.quantity, stock.DifferentQuantity);
                        }

                        // The beep plays on a separate thread, so the UI does not wait for the
                        // sound.
                        System.Threading.Thread recv = new Thread(new ThreadStart(playSound_Foud));
                        recv.Start();
                        

                        dgSellBuff.CurrentRowIndex = dsSells.Tables[0].Rows.Count - 1;
                        saveBuffer();
                        tbBarcode.Text = "";
                    }
                    catch (Exception E)
                    {
                        MessageBox.Show("Грешка: " + E.Message);
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                        ControlScreen(true);
                        tbBarcode.Enabled = true;
                        Application.DoEvents();
                        // Clears the picker's chosen item so the next Execute starts without it.
                        Touch.Choise_item = null;
                        tbBarcode.Focus();
                    }

                    
                  
                }
                
            }
            catch (Exception E)
            {
                MessageBox.Show("Грешка: " + E.Message);
            }

        }

        /// <summary>
        /// Changing the store with rows present asks first. Yes clears the buffer and saves the new
        /// store; No restores the previous index with fillStores set, so restoring it does not ask
        /// again.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            if (fillStores)
            {
                selectedStoreIndex = comboBox1.SelectedIndex;
                return;
            }

            if (dsSells.Tables[0].Rows.Count > 0)
            {

                if (MessageBox.Show("При смяна на склада се изтриват стоките набрани до момента! Желаете ли да продължите?", "Промяна на склада", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    dsSells.Tables[0].Clear();
                    saveBuffer();
                    selectedStoreIndex = comboBox1.SelectedIndex;
                    saveStore();
                }
                else
                {
                    fillStores = true;
                    try
                    {
                        comboBox1.SelectedIndex = selectedStoreIndex;
                    }
                    finally
                    {
                        fillStores = false;
                    }
                }
            }
            else
                selectedStoreIndex = comboBox1.SelectedIndex;
           

        }

        private void comboBox1_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
     
        }

        /// <summary>
        /// Writes nothing when no store is selected.
        /// </summary>
        private void saveStore()
        {
            if (comboBox1.SelectedIndex > -1)
            {
                XmlIniClass _xml = new XmlIniClass(dataModule.OptionsPath + "\\Revision.xml");
                _xml.WriteInt("General", "Store_idnumb", ((listTwoItem)comboBox1.Items[comboBox1.SelectedIndex]).Idnumb);
            }
        }

        private void loadStore()
        {
            XmlIniClass _xml = new XmlIniClass(dataModule.OptionsPath + "\\Revision.xml");
            // -1 means no saved store; a saved id that is not in the user's list leaves the
            // current selection unchanged.
            int _store_idnumb = _xml.ReadInt("General", "Store_idnumb", -1);
            if (_store_idnumb > -1)
            {
                for (int i = 0; i < comboBox1.Items.Count; i++)
                {
                    if (((listTwoItem)comboBox1.Items[i]).Idnumb == _store_idnumb)
                    {
                        comboBox1.SelectedIndex = i;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Plays error.wav from the application folder.
        /// </summary>
        private void Error_Sound()
        {
            string _file = dataModule.ApplicationPath + "\\error.wav";
            PlaySound(_file, IntPtr.Zero, 0x20000);
        }

        /// <summary>
        /// Saves the grid layout that FillDataGrid loads on the next start.
        /// </summary>
        private void menuItem3_Click(object sender, EventArgs e)
        {
            GlobalFunctions.SaveGridColumnProp(dgSellBuff, "formRevision", dataModule.OptionsPath);
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. Most buttons, the grid, the text box and the form share
		/// button7_KeyDown and button7_KeyUp_1 for the scanner trigger, the keypad buttons share
		/// the focus colour handlers, and SelbuyMenu serves both button20 and the grid.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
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
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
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
			this.panel1.Size = new System.Drawing.Size(242, 176);
			// 
			// comboBox1
			// 
			this.comboBox1.Location = new System.Drawing.Point(118, 2);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(119, 23);
			this.comboBox1.TabIndex = 54;
			this.comboBox1.Validating += new System.ComponentModel.CancelEventHandler(this.comboBox1_Validating);
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// button21
			// 
			this.button21.BackColor = System.Drawing.Color.White;
			this.button21.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
			this.button21.ForeColor = System.Drawing.Color.Red;
			this.button21.Location = new System.Drawing.Point(141, 28);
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
			this.button1.Location = new System.Drawing.Point(141, 101);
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
			this.SelbuyMenu.MenuItems.Add(this.menuItem3);
			this.SelbuyMenu.MenuItems.Add(this.menuItem2);
			this.SelbuyMenu.MenuItems.Add(this.menuItem7);
			this.SelbuyMenu.Popup += new System.EventHandler(this.SelbuyMenu_Popup);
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
			// menuItem3
			// 
			this.menuItem3.Text = "Запази визията";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Text = "-";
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
			this.button3.Location = new System.Drawing.Point(187, 64);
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
			this.button19.Location = new System.Drawing.Point(141, 64);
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
			this.button18.Location = new System.Drawing.Point(187, 101);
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
			this.button17.Location = new System.Drawing.Point(187, 138);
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
			this.button16.Location = new System.Drawing.Point(141, 138);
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
			this.button15.Location = new System.Drawing.Point(95, 64);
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
			this.button14.Location = new System.Drawing.Point(49, 64);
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
			this.button13.Location = new System.Drawing.Point(3, 64);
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
			this.button12.Location = new System.Drawing.Point(95, 101);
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
			this.button11.Location = new System.Drawing.Point(49, 101);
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
			this.button10.Location = new System.Drawing.Point(3, 101);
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
			this.button9.Location = new System.Drawing.Point(95, 138);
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
			this.button8.Location = new System.Drawing.Point(49, 138);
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
			this.button7.Location = new System.Drawing.Point(3, 138);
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
			this.button6.Location = new System.Drawing.Point(95, 28);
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
			this.tbBarcode.Location = new System.Drawing.Point(2, 39);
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
			this.button4.Location = new System.Drawing.Point(187, 28);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(52, 34);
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
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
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
			this.panel2.Location = new System.Drawing.Point(0, 176);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(242, 109);
			// 
			// dgSellBuff
			// 
			this.dgSellBuff.BackgroundColor = System.Drawing.Color.White;
			this.dgSellBuff.ContextMenu = this.SelbuyMenu;
			this.dgSellBuff.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dgSellBuff.HeaderBackColor = System.Drawing.Color.FromArgb(192, 224, 255);
			this.dgSellBuff.Location = new System.Drawing.Point(0, 0);
			this.dgSellBuff.Name = "dgSellBuff";
			this.dgSellBuff.RowHeadersVisible = false;
			this.dgSellBuff.SelectionBackColor = System.Drawing.SystemColors.Desktop;
			this.dgSellBuff.Size = new System.Drawing.Size(242, 109);
			this.dgSellBuff.TabIndex = 3;
			this.dgSellBuff.KeyUp += new System.Windows.Forms.KeyEventHandler(this.button7_KeyUp_1);
			this.dgSellBuff.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button7_KeyDown);
			// 
			// fmRevision
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(242, 285);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fmRevision";
			this.Text = "Ревизия";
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

/*
 * Runs a handheld cash-desk payment screen: the operator picks a client, the client's unpaid
 * documents are loaded into lbDocs, and txtSum is pre-filled with their total. As the sum is
 * edited, it is spread over the documents in list order. The selected client lives in the static
 * miWizard.Selbuy, which every instance shares, and only its id and name are persisted to
 * Safe_Form.xml. Paying opens one connection, posts the cash order, marks the covered documents
 * paid with the returned document id and may print a receipt. The connection is then closed with
 * false; on any failure it is closed with true and the error is shown.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ysutils;
using LanlaTra.WebReference;

#endregion


namespace LanlaTra
{
	using Button = System.Windows.Forms.Button;
	/// <summary>
	/// Форма за плащане в каса.
	/// </summary>
	public class Safe : System.Windows.Forms.Form
	{
		/// <summary>
		/// P/Invoke into the Windows CE core library, used by the on-screen keypad to post
		/// characters into txtSum.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("coredll.dll")]
		public static extern int SendMessage(IntPtr hWnd, uint Msg, int wParam, int lParam);

		private Global dataModule = null;
		private Button btnAddClient;
		private Button btnRemoveClient; 		
		private TextBox txtSum;
		private TextBox txtClientSaldo;
		private Panel panel2;
		private Panel panel3;
		private Panel panel4;
		private Panel panel1;
		private Button btnN7; 		
		private Button btnPay;
		private Button btnBackSpace;
		private Button btnCancelAll;
		private Button btnSeparator; 		
		private Button btnN8;
		private Button btnN0; 
		private Button btnN9;
		private Button btnN3;
		private Button btnN4;
		private Button btnN2;
		private Button btnN5;
		private Button btnN1;
		private Button btnN6;
		private ListBox lbDocs;
        private Button button2;
        private Button button1;
		/// <summary>
		/// Replaced in the constructor by KasaOptions.LoadStruct; its LoadUnPayedDocuments and
		/// Period fields control what FillUnPayedDocsInfo fetches.
		/// </summary>
		private SafeOptionsData SafeOptions = new SafeOptionsData() ;
		/// <summary>
		/// Static, so the chosen client outlives this form and is seen by every Safe instance.
		/// </summary>
		public static moreInfoWizard miWizard = new moreInfoWizard();
		/// <summary>
		/// Запис за един документ в региструемата каса.
		/// </summary>
		internal class DocumentItem
		{
			LanlaTra.WebReference.UnPayedDocumentsInfo docData;
			public LanlaTra.WebReference.UnPayedDocumentsInfo DocData
			{
				get{return docData;}
			}
			/// <summary>
			/// The part of the entered sum that CalcPaymentFromSum assigned to this document; 0
			/// means nothing was assigned.
			/// </summary>
			public double ExtraPayed = 0;
			/// <summary>
			/// Set on the document where the sum ran out and on every document after it.
			/// </summary>
			public bool ShowUnpayed = false;

			public DocumentItem(LanlaTra.WebReference.UnPayedDocumentsInfo docInfo)
			{
				docData = docInfo;
			}
			/// <summary>
			/// Third column: with UnPayed 100 and ExtraPayed 40 it shows -60.00; with ExtraPayed
			/// equal to UnPayed it stays empty unless ShowUnpayed; with ShowUnpayed and ExtraPayed
			/// 0 it shows -100.00.
			/// </summary>
			public override string ToString()
			{
				string tempUP = "";
				if (ShowUnpayed)
				{
					tempUP = (docData.UnPayed * -1 ).ToString("F2");
				}
				if ( ExtraPayed != 0 )  
				{
					if (ExtraPayed != docData.UnPayed)
						tempUP = ((docData.UnPayed - ExtraPayed) * -1).ToString("F2");
				}

				return string.Format("Док. от {0:dd.MM.yyyy}    {1:F2}    {2}",docData.DocDate,docData.UnPayed, tempUP);

			}
		}

		private System.ComponentModel.IContainer components = null;

		public Safe(Global dataMod)
		{
			WindowState = FormWindowState.Maximized;
			// Lets the maximized window repaint before the slower setup below.
			System.Windows.Forms.Application.DoEvents();
			dataModule = dataMod;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				InitializeComponent();
				// A null Tag marks that no document total has been computed yet.
				lbDocs.Tag = null;
				mobile_core.listSelbuys_clear();
				txtSum.Text = (0).ToString("0.00");
			}
			finally 
			{
				Cursor.Current = Cursors.Default;
			}
			// Order matters: controls must exist before LoadSettings restores the client id and
			// name, and fillClientInfo then uses that id to fill the saldo and the document list.
			SafeOptions = KasaOptions.LoadStruct(dataModule.OptionsPath);
			LoadSettings();
			fillClientInfo();
		}

		/// <summary>
		/// Copies Selbuy into a ClientInfo for the dialog and writes the result back only when it
		/// is not null. If ShowModal throws, cInfo still holds the copy, so the same values are
		/// written back.
		/// </summary>
		private void SelectClient()
		{ 
			ClientInfo cInfo = new ClientInfo();
			cInfo.clientID = miWizard.Selbuy.sb_idnumb;
			cInfo.clientName = miWizard.Selbuy.sb_name;
			cInfo.clientBulstat = miWizard.Selbuy.sb_bulstat;
			cInfo.mol = miWizard.Selbuy.sb_subMolName;
			cInfo.saldo = miWizard.Selbuy.sb_saldo;
			cInfo.discount = miWizard.Selbuy.sb_percentDiscount;
			cInfo.plFound = miWizard.Selbuy.sb_priceListFound;	
			cInfo.plGroupsID = miWizard.Selbuy.price_list;
			cInfo.plStockID = miWizard.Selbuy.price_list_stocks;
			cInfo.clientCode = miWizard.Selbuy.sb_IdNomer;
			cInfo.workWithPrice = (byte)miWizard.Selbuy.workWithPrice;
			SelectClient selForm = new SelectClient(dataModule);
			try
			{
				cInfo = selForm.ShowModal();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
			finally
			{
				selForm = null;
			}
                   
			if (cInfo != null)
			{
				miWizard.Selbuy.sb_idnumb = cInfo.clientID;
				miWizard.Selbuy.sb_name = cInfo.clientName;
				miWizard.Selbuy.sb_bulstat = cInfo.clientBulstat;
				miWizard.Selbuy.sb_subMolName = cInfo.mol;
				miWizard.Selbuy.sb_saldo = cInfo.saldo;
				miWizard.Selbuy.sb_percentDiscount = cInfo.discount;
				miWizard.Selbuy.sb_priceListFound = cInfo.plFound;
				miWizard.Selbuy.price_list = cInfo.plGroupsID;
				miWizard.Selbuy.price_list_stocks = cInfo.plStockID;
				miWizard.Selbuy.sb_IdNomer = cInfo.clientCode;
				miWizard.Selbuy.workWithPrice = cInfo.workWithPrice;
			}

		}


		/// <summary>
		/// Disables the main controls while the dialog is open. The finally block re-enables them
		/// even if selection or saving throws.
		/// </summary>
		private void selectClient()
		{
			ControlScreen(false);
			System.Windows.Forms.Application.DoEvents();

			try
			{
				this.SelectClient();
				fillClientInfo();
				SaveSettings(); 
			}
			finally 
			{
				ControlScreen(true);
			}
			SetMainFocus();
		}

		/// <summary>
		/// Only the id and name are stored; LoadSettings leaves saldo, discount and price list
		/// fields at whatever miWizard already holds.
		/// </summary>
		private void SaveSettings()
		{ 
			XmlIniClass formSets = new XmlIniClass(dataModule.OptionsPath+@"\Safe_Form.xml");
			formSets.WriteInt("miWizard" ,"Selbuy.Idnumb"  , miWizard.Selbuy.sb_idnumb);
			formSets.WriteString("miWizard" ,"Selbuy.Name"  , miWizard.Selbuy.sb_name);
		}

		private void LoadSettings()
		{
			XmlIniClass formSets = new XmlIniClass(dataModule.OptionsPath+@"\Safe_Form.xml");
			// -1 is the "no client" value that Cancelselbuy also uses.
			miWizard.Selbuy.sb_idnumb = formSets.ReadInt("miWizard" ,"Selbuy.Idnumb"  , -1);
			miWizard.Selbuy.sb_name = formSets.ReadString("miWizard" ,"Selbuy.Name"  , "");
		}
	
		private void ControlScreen(bool newStatus)
		{ 
			btnAddClient.Enabled = newStatus;
			btnRemoveClient.Enabled = newStatus;
			txtSum.Enabled = newStatus;
			btnPay.Enabled = newStatus;
			btnCancelAll.Enabled = newStatus;
			txtClientSaldo.Enabled = newStatus; 
			System.Windows.Forms.Application.DoEvents();
		}

		/// <summary>
		/// Returns at once when the id is below zero. Otherwise it resets the id to -1 and clears
		/// name, saldo, discount and price-list fields, then refreshes the screen.
		/// </summary>
		private void Cancelselbuy(bool Question)
		{
			if (miWizard.Selbuy.sb_idnumb < 0) return;
			if (Question)
			{ 
				if (MessageBox.Show(@"Желаете ли да се откажете от контрагента",
					@"Отказване от контрагент",
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question, 
					MessageBoxDefaultButton.Button1)
					!= DialogResult.Yes) return;
			}
			miWizard.Selbuy.sb_idnumb = -1;
			miWizard.Selbuy.sb_name = "";
			miWizard.Selbuy.sb_saldo = 0;
			miWizard.Selbuy.sb_percentDiscount = 0;
			miWizard.Selbuy.sb_priceListFound = false;
			miWizard.Selbuy.price_list = 0;
			fillClientInfo();
            System.Windows.Forms.Application.DoEvents();
		}
        
		/// <summary>
		/// A saldo below zero shows red and above zero green. Any id of 0 or below is shown as no
		/// client.
		/// </summary>
		private void fillClientInfo()
		{
			try
			{
				txtClientSaldo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
				if (miWizard.Selbuy.sb_idnumb > 0)
				{
					if (miWizard.Selbuy.sb_saldo < 0)
						txtClientSaldo.ForeColor = Color.Red;
					else if (miWizard.Selbuy.sb_saldo > 0)
						txtClientSaldo.ForeColor = Color.Green;
					else
						txtClientSaldo.ForeColor = Color.Black;
					btnAddClient.Text = miWizard.Selbuy.sb_name;
					txtClientSaldo.Text = miWizard.Selbuy.sb_saldo.ToString("0.00") + " лв.";
					
					FillUnPayedDocsInfo();
				}
				else
				{
					txtClientSaldo.ForeColor = Color.Black;
					btnAddClient.Text = "Избери контрагент";
					txtClientSaldo.Text = ""; 
					lbDocs.Items.Clear();
				}
			}
			catch 
			{
				MessageBox.Show("Грешка при избиране на контрагент.");
			}
			finally
			{
				// Runs even after an error, so txtSum is always reset to the listed documents'
				// total, or to 0 for an empty list, overwriting a typed sum.
				CalcTotalSum(); 
			}

		}

		private void btnAddClient_Click(object sender, System.EventArgs e)
		{
			selectClient();
		}

		private void btnRemoveClient_Click(object sender, System.EventArgs e)
		{
			Cancelselbuy(true);
		}

		private void txtClientSaldo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
		}

		private void Safe_Load(object sender, System.EventArgs e)
		{
			SetMainFocus();
		}
		
		private void SetMainFocus()
		{ 
			txtSum.Focus();
			txtSum.SelectAll();
		}

		/// <summary>
		/// A comma or period passes only if it equals GlobalInfoClass.decimalSeparator and the text
		/// has no separator yet. Enter, Escape, Backspace and digits also pass; every other key is
		/// swallowed.
		/// </summary>
		private void txtSum_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			bool validChar = false;

			if (e.KeyChar == ',' || e.KeyChar == '.')
			{
				if ((e.KeyChar != GlobalInfoClass.decimalSeparator) || (txtSum.Text.IndexOf(GlobalInfoClass.decimalSeparator) >= 0))
				{
					e.Handled = true;
					return;
				}
				else
				{
					validChar = true;
				}
			}
			if (e.KeyChar == 13 || e.KeyChar == 27 || e.KeyChar == '.' || e.KeyChar == 8)
				validChar = true;
			if (!validChar & !Char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
			}
		}

		private void btnCancelAll_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnPay_Click(object sender, System.EventArgs e)
		{
			MakePayment();
		}
        
		/// <summary>
		/// CanPay runs first, so the client id and a positive sum are known before any server call.
		/// </summary>
		private void MakePayment()
		{
			System.Windows.Forms.Application.DoEvents();
			if (!this.CanPay()) return;

			TSafe_Result res = new TSafe_Result();
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				Safe_Info safeInfo = new Safe_Info();
				string note = "";
				// Built before the connection is opened; the note lists the client and every paid
				// document.
				List<SafeDocumentInfo> docInfo = GetDocInfo(ref note);
				safeInfo.SafeNote = note;
				safeInfo.ClientID = miWizard.Selbuy.sb_idnumb;
				safeInfo.Suma = double.Parse(txtSum.Text);
				safeInfo.Office = 1;
				safeInfo.PC = dataModule.PCserialNumber;
				safeInfo.UID = Global.UserInfo.ActualUser.USER_IDNUMB;
				safeInfo.Sub_ID = dataModule.prodajba_sub_id;
				safeInfo.FData = HasFiscalData(docInfo);

				// Starts at -1 so the catch block can call CloseConnection even when opening
				// failed.
				int connID = -1;
				try
				{
					IntResult connResult = Global.DataSource.OpenConnection();
					if (connResult.Result == -1) throw new Exception(connResult.Error);

					connID = connResult.Result;

					res = Global.DataSource.KasovOrder(safeInfo, connID);

					if (res.ERROR != "NONE") throw new Exception(res.ERROR);

					try
					{
						// Uses the income document id when positive, otherwise the expense one, as
						// the document every paid item points to.
						long docid = (res.STK_IDNUMB_PRIHOD > 0 ? res.STK_IDNUMB_PRIHOD : res.STK_IDNUMB_RAZHOD);
						PayDocuments(docInfo, docid, connID);
						PrintDocuments(docInfo);
					}
					catch (Exception e)
					{
						throw new Exception("Грешка при плащане на документ: "+ e.Message );
					}

					// Reached only after paying and printing succeed; CancelAll then clears the
					// client and the sum. On failure the form keeps its state so the payment can
					// be retried.
					BoolResult closeResult = Global.DataSource.CloseConnection(connID, false);
					if (!closeResult.Result) throw new Exception(closeResult.Error);

					this.CancelAll();

				}
				catch (Exception e)
				{
					Global.DataSource.CloseConnection(connID, true);
					MessageBox.Show("Грешка при приключване: " + e.Message);
					return;
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// True as soon as any entry has DocType 21, 24 or 25.
		/// </summary>
		private bool HasFiscalData(List<SafeDocumentInfo> info)
		{
			bool Result = false;
			// Kакa oперaция изисквa издaвaнe нa фиск. бон

			for (int i = 0; i < info.Count; i++)
			{
				if (info[i].DocType == 21 || info[i].DocType == 24 || info[i].DocType == 25)
				{
					Result = true;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Builds one PayDocumentInfo per entry, all tied to the same docID, and sends them in one
		/// call; a non-empty string reply becomes an exception.
		/// </summary>
		private void PayDocuments(List<SafeDocumentInfo> info, long docID, int connID)
		{ 
			if (info.Count == 0) return;
			PayDocumentInfo[] payDocInfo = new PayDocumentInfo[info.Count];

			try
			{
				PayDocumentInfo newPayDoc = null;
				for (int i=0;i<info.Count;i++)
				{
					newPayDoc = new PayDocumentInfo();

					// Shown once for each type-21 entry, before the server call.
					if (info[i].DocType == 21)
						MessageBox.Show("Моля, издайте фискален бон!");

					newPayDoc.DocID = info[i].DocID;							
					newPayDoc.PayedWithDoc = docID; 
					newPayDoc.Payed = info[i].Payed; 

					payDocInfo[i] = newPayDoc;
				}
						
				string result = "";

				result = Global.DataSource.PaySelectedDocuments(payDocInfo, connID);
				if (result != "")
					throw new Exception(result);
			}
			catch 
			{
				throw; 
			}
		}

		private void CancelAll()
		{
			Cancelselbuy(false);
			txtSum.Text = (0).ToString("0.00"); 
			SetMainFocus();
		}

		/// <summary>
		/// The first item's ExtraPayed chooses the mode. If it is 0, every document is paid in full
		/// at UnPayed; otherwise only documents with non-zero ExtraPayed are paid, at that amount.
		/// Example: documents 100, 50, 30 with sum 120 give ExtraPayed 100, 20, 0, so two entries
		/// of 100 and 20.
		/// </summary>
		private List<SafeDocumentInfo> GetDocInfo(ref string note)
		{
			List<SafeDocumentInfo> info = new List<SafeDocumentInfo>();
			if (lbDocs.Items.Count == 0) return info; 

			try
			{
				bool calcAll = (lbDocs.Items[0] as DocumentItem).ExtraPayed == 0;

				for (int i=0;i<lbDocs.Items.Count;i++)
				{
					if (calcAll || (lbDocs.Items[i] as DocumentItem).ExtraPayed != 0)
					{
						// The client name heads the note once, before the first document line.
						if (info.Count == 0)
							note = miWizard.Selbuy.sb_name + "\r\n";

						double docSum = 0;
						if (calcAll)
							docSum = (lbDocs.Items[i] as DocumentItem).DocData.UnPayed;
						else
							docSum = (lbDocs.Items[i] as DocumentItem).ExtraPayed;

						info.Add( new SafeDocumentInfo((lbDocs.Items[i] as DocumentItem).DocData.DocID, 
							docSum, 
							(lbDocs.Items[i] as DocumentItem).DocData.DocDate, 
							(lbDocs.Items[i] as DocumentItem).DocData.DocumentType) );
						note += " №: " + (lbDocs.Items[i] as DocumentItem).DocData.DocNumber + 
							string.Format(" от {0:dd.MM.yyyy} г. ", (lbDocs.Items[i] as DocumentItem).DocData.DocDate) + 
							" Сума: " + docSum.ToString("F2") + " лв" + "\r\n"; 
					}
				}
			}
			catch 
			{
				throw;
			}

			return info;

		}


		/// <summary>
		/// Skips printing when there is no non-fiscal printer, no entries, or neither a prompt nor
		/// a default copy count.
		/// </summary>
		private void PrintDocuments(List<SafeDocumentInfo> info)
		{ 
			if (dataModule.NotFiskalPrinter.PrinterModel == DosPrinterType.None) return;
			if (info.Count == 0) return;

			if (!dataModule.KasaSettings.AskRazpiskaKasa &&
				dataModule.KasaSettings.CopiesRazpiskaKasa == 0) return; 

			int copyes = dataModule.KasaSettings.CopiesRazpiskaKasa;
			if (dataModule.KasaSettings.AskRazpiskaKasa)
			{
				NumbOfCopy nc = new NumbOfCopy();
				Cursor.Current = Cursors.Default; 
				try
				{
					// A cancelled dialog sets the count to 0, and that 0 is still passed to
					// PrintSafeDocument.
					if (!nc.ExecuteNumbOfCopyesF("Брой копя за печат", ref copyes)) copyes = 0;
				}
				finally
				{ 
					// Restores the wait cursor, because MakePayment resets it only in its finally
					// block.
					Cursor.Current = Cursors.WaitCursor;

				}
			}

			POS_Documents posDocs = null;
			try
			{ 
				posDocs = new POS_Documents(dataModule);
				if (posDocs == null) return ;
				posDocs.PrintSafeDocument(info, miWizard.Selbuy.sb_name, Global.UserInfo.ActualUser.USER_NAME, copyes);
			}
			catch {
				throw;
			}
		}

		private bool CanPay()
		{
			if (miWizard.Selbuy.sb_idnumb <= 0)
			{
				MessageBox.Show("Не е избран контрагент.");
				return false;
			}
			if (txtSum.Text == "" || double.Parse(txtSum.Text) <= 0)
			{
				MessageBox.Show("Не е въведена сума.");
				SetMainFocus();
				return false;
			}
			return true;
		}

		private void btnN1_Click(object sender, System.EventArgs e)
		{
			// Shared by every digit button; the digit comes from the button caption.
			char ch = Convert.ToChar((sender as Button).Text);
			int wParam = Convert.ToInt32(ch);
			// WM_CHAR makes the keypad digit reach the sum field through
			// txtSum_KeyPress, filtered just like a hardware key. An lParam of 1 is a repeat
			// count of one.
			Safe.SendMessage(this.txtSum.Handle, (uint)Msg.WM_CHAR, wParam, 1);

			// Focus must be set first, because RecalcdocPayment does nothing unless txtSum is
			// focused.
			this.txtSum.Focus();
			RecalcdocPayment();
		}
		
		private void btnBackSpace_Click(object sender, System.EventArgs e)
		{
			int wParam = Convert.ToInt32((char)8);
			Safe.SendMessage(this.txtSum.Handle, (uint)Msg.WM_CHAR, wParam, 1);

			this.txtSum.Focus();
			RecalcdocPayment();
		}

		private void btnSeparator_Click(object sender, System.EventArgs e)
		{
			int wParam = Convert.ToInt32(GlobalInfoClass.decimalSeparator);
			Safe.SendMessage(this.txtSum.Handle, (uint)Msg.WM_CHAR, wParam, 1);

			this.txtSum.Focus();
		}

		/// <summary>
		/// The list is cleared first, so a disabled option or an error leaves it empty. Server
		/// errors arrive in the first element's Error field.
		/// </summary>
		private void FillUnPayedDocsInfo()
		{
			lbDocs.Items.Clear();
			if (!SafeOptions.LoadUnPayedDocuments) return; 

            UnPayedDocumentsInfo[] res = null;
			try
			{
				if (miWizard.Selbuy.sb_idnumb <= 0) throw new Exception("Няма избран контрагент.");
				  
				res = Global.DataSource.GetPayedDocsInfo(miWizard.Selbuy.sb_idnumb, SafeOptions.Period);
				if (res == null || res.Length == 0) throw new Exception("Няма открити документи.");
				if (res[0].Error != "") throw new Exception(res[0].Error);

				lbDocs.Items.Clear();
				foreach(UnPayedDocumentsInfo info in res)
				{
					lbDocs.Items.Add(new DocumentItem(info));
				}
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message, "Грешка", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
			}
		}

		private void FillClientSaldo()
		{ 
			// Relies on the button caption that fillClientInfo sets when no client is selected.
			if (btnAddClient.Text == "Избери контрагент") return;
			double balance = Math.Abs(miWizard.Selbuy.sb_saldo);
			txtSum.Text = balance.ToString();
			SetMainFocus();
		}
		
		/// <summary>
		/// Stores the total in lbDocs.Tag so button2_Click can tell whether the sum still equals
		/// it. Setting Text raises TextChanged, which redistributes only if txtSum has focus.
		/// </summary>
		private void CalcTotalSum()
		{ 
			if (lbDocs.Items.Count == 0)
			{
				lbDocs.Tag = null;
				txtSum.Text = (0).ToString("F2");
			}
			else 
			{
				double docPayment=0;
				foreach(DocumentItem dItem in lbDocs.Items)
				{ 
					docPayment += dItem.DocData.UnPayed ; 
				}
				txtSum.Text = docPayment.ToString("F2"); 
				lbDocs.Tag = docPayment;
			}
		}

		/// <summary>
		/// Clears every ExtraPayed, then fills documents greedily in list order. Example: documents
		/// 100, 50, 30 with sum 120 give 100 in full, 20 on the second, which starts ShowUnpayed,
		/// and 0 on the third. A sum above the total pays all documents in full and ignores the
		/// rest.
		/// </summary>
		private void CalcPaymentFromSum(double sum)
		{ 
			if (lbDocs.Tag == null || lbDocs.Items.Count == 0) return;

			double tempSum = sum;
			try
			{ 
				foreach(DocumentItem dItem in lbDocs.Items)
				{ 
					dItem.ExtraPayed = 0;
				}

				bool markLast = false;
				foreach(DocumentItem dItem in lbDocs.Items)
				{ 
					if (tempSum > 0)
					{ 
						if (tempSum >= dItem.DocData.UnPayed)
						{
							dItem.ExtraPayed = dItem.DocData.UnPayed;
							tempSum -= dItem.DocData.UnPayed;
						}
						else
						{
							dItem.ExtraPayed = tempSum;
							tempSum = 0;
							markLast = true;
						}
					}
					
					dItem.ShowUnpayed = markLast;
				}
			}
			finally 
			{
				RepaintList() ;
			}
		}
		/// <summary>
		/// Reassigning each item makes the ListBox re-read ToString, so the new columns appear.
		/// </summary>
		private void RepaintList()
		{ 
			lbDocs.SuspendLayout();
			for(int i=0;i<lbDocs.Items.Count;i++)
			{
				lbDocs.Items[i] = lbDocs.Items[i];
			}
			lbDocs.ResumeLayout();
		}

		/// <summary>
		/// Removes the selected document. If the sum still equals the old total, the total is
		/// recomputed from the remaining documents; otherwise the typed sum is spread again.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			if (lbDocs.Items.Count == 0 || lbDocs.SelectedIndex < 0 || lbDocs.Tag == null) return;

			lbDocs.Items.RemoveAt(lbDocs.SelectedIndex);
			if (txtSum.Text == "" || (double)lbDocs.Tag != double.Parse(txtSum.Text)) 
				RecalcdocPayment();
			else
				CalcTotalSum();

		}
		
		/// <summary>
		/// Returns unless txtSum is focused, so text set by code while focus is elsewhere does not
		/// redistribute. Unparsable text counts as 0, which clears every ExtraPayed.
		/// </summary>
		private void RecalcdocPayment()
		{ 
			System.Windows.Forms.Application.DoEvents();
			if (!txtSum.Focused) return;
			double values = 0;
			
			try
			{
				values = double.Parse(txtSum.Text);
			}
			catch
			{ 
			}

			CalcPaymentFromSum(values);
		}

		private void txtSum_TextChanged(object sender, System.EventArgs e)
		{
			RecalcdocPayment();
		}

		/// <summary>
		/// Reprints the last cash document through POS_Documents.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			POS_Documents posDocs = new POS_Documents(dataModule);
			if (posDocs == null) return ;
			posDocs.PrintLastSafeDoc();
		}

		#region Windows CE Form code
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every digit button is wired to btnN1_Click; the "0,00" text set here is replaced in the
		/// constructor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnAddClient = new System.Windows.Forms.Button();
			this.btnRemoveClient = new System.Windows.Forms.Button();
			this.txtSum = new System.Windows.Forms.TextBox();
			this.txtClientSaldo = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancelAll = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.lbDocs = new System.Windows.Forms.ListBox();
			this.btnN7 = new System.Windows.Forms.Button();
			this.btnPay = new System.Windows.Forms.Button();
			this.btnBackSpace = new System.Windows.Forms.Button();
			this.btnSeparator = new System.Windows.Forms.Button();
			this.btnN8 = new System.Windows.Forms.Button();
			this.btnN0 = new System.Windows.Forms.Button();
			this.btnN9 = new System.Windows.Forms.Button();
			this.btnN3 = new System.Windows.Forms.Button();
			this.btnN4 = new System.Windows.Forms.Button();
			this.btnN2 = new System.Windows.Forms.Button();
			this.btnN5 = new System.Windows.Forms.Button();
			this.btnN1 = new System.Windows.Forms.Button();
			this.btnN6 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAddClient
			// 
			this.btnAddClient.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnAddClient.BackColor = System.Drawing.Color.Bisque;
			this.btnAddClient.Location = new System.Drawing.Point(3, 0);
			this.btnAddClient.Name = "btnAddClient";
			this.btnAddClient.Size = new System.Drawing.Size(160, 27);
			this.btnAddClient.TabIndex = 44;
			this.btnAddClient.Text = "Избери контрагент";
			this.btnAddClient.Click += new System.EventHandler(this.btnAddClient_Click);
			// 
			// btnRemoveClient
			// 
			this.btnRemoveClient.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRemoveClient.BackColor = System.Drawing.Color.SandyBrown;
			this.btnRemoveClient.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btnRemoveClient.ForeColor = System.Drawing.Color.Maroon;
			this.btnRemoveClient.Location = new System.Drawing.Point(162, 0);
			this.btnRemoveClient.Name = "btnRemoveClient";
			this.btnRemoveClient.Size = new System.Drawing.Size(33, 27);
			this.btnRemoveClient.TabIndex = 46;
			this.btnRemoveClient.Text = "Отк.";
			this.btnRemoveClient.Click += new System.EventHandler(this.btnRemoveClient_Click);
			// 
			// txtSum
			// 
			this.txtSum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtSum.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.txtSum.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.txtSum.ForeColor = System.Drawing.Color.Black;
			this.txtSum.Location = new System.Drawing.Point(115, 27);
			this.txtSum.Name = "txtSum";
			this.txtSum.Size = new System.Drawing.Size(112, 29);
			this.txtSum.TabIndex = 48;
			this.txtSum.Text = "0,00";
			this.txtSum.TextChanged += new System.EventHandler(this.txtSum_TextChanged);
			this.txtSum.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSum_KeyPress);
			// 
			// txtClientSaldo
			// 
			this.txtClientSaldo.BackColor = System.Drawing.Color.PaleGoldenrod;
			this.txtClientSaldo.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.txtClientSaldo.Location = new System.Drawing.Point(3, 27);
			this.txtClientSaldo.Name = "txtClientSaldo";
			this.txtClientSaldo.Size = new System.Drawing.Size(110, 29);
			this.txtClientSaldo.TabIndex = 52;
			this.txtClientSaldo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtClientSaldo_KeyPress);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.txtClientSaldo);
			this.panel2.Controls.Add(this.btnAddClient);
			this.panel2.Controls.Add(this.btnRemoveClient);
			this.panel2.Controls.Add(this.btnCancelAll);
			this.panel2.Controls.Add(this.txtSum);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(232, 58);
			// 
			// btnCancelAll
			// 
			this.btnCancelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancelAll.BackColor = System.Drawing.Color.Maroon;
			this.btnCancelAll.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.btnCancelAll.ForeColor = System.Drawing.Color.White;
			this.btnCancelAll.Location = new System.Drawing.Point(194, 0);
			this.btnCancelAll.Name = "btnCancelAll";
			this.btnCancelAll.Size = new System.Drawing.Size(34, 27);
			this.btnCancelAll.TabIndex = 50;
			this.btnCancelAll.Text = "Х";
			this.btnCancelAll.Click += new System.EventHandler(this.btnCancelAll_Click);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Controls.Add(this.panel2);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(232, 320);
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.panel1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 58);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(232, 262);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button1);
			this.panel1.Controls.Add(this.button2);
			this.panel1.Controls.Add(this.lbDocs);
			this.panel1.Controls.Add(this.btnN7);
			this.panel1.Controls.Add(this.btnPay);
			this.panel1.Controls.Add(this.btnBackSpace);
			this.panel1.Controls.Add(this.btnSeparator);
			this.panel1.Controls.Add(this.btnN8);
			this.panel1.Controls.Add(this.btnN0);
			this.panel1.Controls.Add(this.btnN9);
			this.panel1.Controls.Add(this.btnN3);
			this.panel1.Controls.Add(this.btnN4);
			this.panel1.Controls.Add(this.btnN2);
			this.panel1.Controls.Add(this.btnN5);
			this.panel1.Controls.Add(this.btnN1);
			this.panel1.Controls.Add(this.btnN6);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(232, 262);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.button2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.button2.ForeColor = System.Drawing.Color.Black;
			this.button2.Location = new System.Drawing.Point(171, 85);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(58, 28);
			this.button2.TabIndex = 74;
			this.button2.Text = "Изчисти";
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// lbDocs
			// 
			this.lbDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbDocs.Location = new System.Drawing.Point(5, 114);
			this.lbDocs.Name = "lbDocs";
			this.lbDocs.Size = new System.Drawing.Size(222, 146);
			this.lbDocs.TabIndex = 73;
			// 
			// btnN7
			// 
			this.btnN7.BackColor = System.Drawing.Color.White;
			this.btnN7.Location = new System.Drawing.Point(3, 1);
			this.btnN7.Name = "btnN7";
			this.btnN7.Size = new System.Drawing.Size(55, 28);
			this.btnN7.TabIndex = 60;
			this.btnN7.Text = "7";
			this.btnN7.Click += new System.EventHandler(this.btnN1_Click);
			// 
			// btnPay
			// 
			this.btnPay.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btnPay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btnPay.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.btnPay.ForeColor = System.Drawing.Color.Black;
			this.btnPay.Location = new System.Drawing.Point(171, 1);
			this.btnPay.Name = "btnPay";
			this.btnPay.Size = new System.Drawing.Size(58, 56);
			this.btnPay.TabIndex = 49;
			this.btnPay.Text = "Плати";
			this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
			// 
			// btnBackSpace
			// 
			this.btnBackSpace.BackColor = System.Drawing.Color.White;
			this.btnBackSpace.Location = new System.Drawing.Point(115, 85);
			this.btnBackSpace.Name = "btnBackSpace";
			this.btnBackSpace.Size = new System.Drawing.Size(55, 28);
			this.btnBackSpace.TabIndex = 72;
			this.btnBackSpace.Tag = "";
			this.btnBackSpace.Text = "<--";
			this.btnBackSpace.Click += new System.EventHandler(this.btnBackSpace_Click);
			// 
			// btnSeparator
			// 
			this.btnSeparator.BackColor = System.Drawing.Color.White;
			this.btnSeparator.Location = new System.Drawing.Point(3, 85);
			this.btnSeparator.Name = "btnSeparator";
			this.btnSeparator.Size = new System.Drawing.Size(55, 28);
			this.btnSeparator.TabIndex = 71;
			this.btnSeparator.Text = ",";
			this.btnSeparator.Click += new System.EventHandler(this.btnSeparator_Click);
			// 
			// btnN8
			// 
			this.btnN8.BackColor = System.Drawing.Color.White;
			this.btnN8.Location = new System.Drawing.Point(59, 1);
			this.btnN8.Name = "btnN8";
			this.btnN8.Size = new System.Drawing.Size(55, 28);
			this.btnN8.TabIndex = 61;
			this.btnN8.Text = "8";
			this.btnN8.Click += new System.EventHandler(this.btnN1_Click);
			// 
			// btnN0
			// 
			this.btnN0.BackColor = System.Drawing.Color.White;
			this.btnN0.Location = new System.Drawing.Point(59, 85);
			this.btnN0.Name = "btnN0";
			this.btnN0.Size = new System.Drawing.Size(55, 28);
			this.btnN0.TabIndex = 70;
			this.btnN0.Text = "0";
			this.btnN0.Click += new System.EventHandler(this.btnN1_Click);
			// 
			// btnN9
			// 
			this.btnN9.BackColor = System.Drawing.Color.White;
			this.btnN9.Location = new System.Drawing.Point(115, 1);
			this.btnN9.Name = "btnN9";
			this.btnN9.Size = new System.Drawing.Size(55, 28);
			this.btnN9.TabIndex = 62;
			this.btnN9.Text = "9";
			this.btnN9.Click += new System.EventHandler(this.btnN1_Click);
			// 
			// btnN3
			// 
			this.btnN3.BackColor = System.Drawing.Color.White;
			this.btnN3.Location = new System.Drawing.Point(115, 57);
			this.btnN3.Name = "btnN3";
			this.btnN3.Size = new System.Drawing.Size(55, 28);
			this.btnN3.TabIndex = 68;
			this.btnN3.Text = "3";
			this.btnN3.Click += new System.EventHandler(this.btnN1_Click);
			// 
			// btnN4
			// 
			this.btnN4.BackColor = System.Drawing.Color.White;
			this.btnN4.Location = new System.Drawing.Point(3, 29);
			this.btnN4.Name = "btnN4";
			this.btnN4.Size = new System.Drawing.Size(55, 28);
			this.btnN4.TabIndex = 63;
			this.btnN4.Text = "4";
			this.btnN4.Click += new System.EventHandler(this.btnN1_Click);
			// 
			// btnN2
			// 
			this.btnN2.BackColor = System.Drawing.Color.White;
			this.btnN2.Location = new System.Drawing.Point(59, 57);
			this.btnN2.Name = "btnN2";
			this.btnN2.Size = new System.Drawing.Size(55, 28);
			this.btnN2.TabIndex = 67;
			this.btnN2.Text = "2";
			this.btnN2.Click += new System.EventHandler(this.btnN1_Click);
			// 
			// btnN5
			// 
			this.btnN5.BackColor = System.Drawing.Color.White;
			this.btnN5.Location = new System.Drawing.Point(59, 29);
			this.btnN5.Name = "btnN5";
			this.btnN5.Size = new System.Drawing.Size(55, 28);
			this.btnN5.TabIndex = 64;
			this.btnN5.Text = "5";
			this.btnN5.Click += new System.EventHandler(this.btnN1_Click);
			// 
			// btnN1
			// 
			this.btnN1.BackColor = System.Drawing.Color.White;
			this.btnN1.Location = new System.Drawing.Point(3, 57);
			this.btnN1.Name = "btnN1";
			this.btnN1.Size = new System.Drawing.Size(55, 28);
			this.btnN1.TabIndex = 66;
			this.btnN1.Text = "1";
			this.btnN1.Click += new System.EventHandler(this.btnN1_Click);
			// 
			// btnN6
			// 
			this.btnN6.BackColor = System.Drawing.Color.White;
			this.btnN6.Location = new System.Drawing.Point(115, 29);
			this.btnN6.Name = "btnN6";
			this.btnN6.Size = new System.Drawing.Size(55, 28);
			this.btnN6.TabIndex = 65;
			this.btnN6.Text = "6";
			this.btnN6.Click += new System.EventHandler(this.btnN1_Click);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.button1.BackColor = System.Drawing.Color.Gainsboro;
			this.button1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.button1.ForeColor = System.Drawing.Color.Black;
			this.button1.Location = new System.Drawing.Point(171, 57);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(58, 28);
			this.button1.TabIndex = 75;
			this.button1.Text = "Печат";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// Safe
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(232, 320);
			this.Controls.Add(this.panel3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Safe";
			this.Text = "Каса";
			this.Load += new System.EventHandler(this.Safe_Load);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}

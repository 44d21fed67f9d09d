/*
 * Lets the user pick a client from the shared mobile_core.listSelbuys list, filtered by typed
 * text. ShowModal loads that list when it is null or empty, fills the list box through FillClients
 * and shows the form as a dialog. FillClients rebuilds shownClients in step with the list box
 * items, so the selected index maps straight to a TKlientInfo. ShowModal then copies that client's
 * fields into a new WebReference.ClientInfo. Each change to tbFind refills the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// Client (контрагент) picker over mobile_core.listSelbuys, which it loads from SELBUY when the
	/// list is empty. ShowModal returns the chosen client, or null when the choice is cancelled.
	/// </summary>
	public class SelectClient : System.Windows.Forms.Form
	{
		private Global dataModule = null;
		/// <summary>
		/// Holds the clients in the same order as lbClients items, so index i in one is index i in
		/// the other.
		/// </summary>
		private List<TKlientInfo> shownClients = new List<TKlientInfo>();

		private System.Windows.Forms.TextBox tbFind;
		private System.Windows.Forms.ListBox lbClients;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		public SelectClient(Global dataMod)
		{
			dataModule = dataMod;
			InitializeComponent();
		}

		public WebReference.ClientInfo ShowModal()
		{
			// Loads only when there is nothing to show; a list that is already loaded is reused as
			// is.
			if (mobile_core.listSelbuys == null || mobile_core.listSelbuys.Count == 0)
				mobile_core.refresh_listSelbuys();
			FillClients();
			// Also null when the user confirms with no row selected, e.g. after a filter that
			// matched no client.
			if (ShowDialog() != DialogResult.OK || lbClients.SelectedIndex < 0) return null;

			TKlientInfo klient = shownClients[lbClients.SelectedIndex];
			WebReference.ClientInfo cInfo = new WebReference.ClientInfo();
			cInfo.clientID = klient.id;
			cInfo.clientName = klient.name;
			cInfo.clientBulstat = klient.sb_bulstat;
			cInfo.clientAddress = klient.sb_firmAddr;
			cInfo.mol = klient.sb_subMolName;
			cInfo.saldo = klient.saldo;
			cInfo.discount = klient.sb_percentDiscount;
			cInfo.plFound = klient.sb_priceListFound;
			cInfo.plGroupsID = klient.price_list;
			cInfo.plStockID = klient.price_list_stocks;
			cInfo.clientCode = klient.sb_IdNomer;
			cInfo.workWithPrice = (byte)klient.workWithPrice;
			return cInfo;
		}

		/// <summary>
		/// Shows the clients whose name holds the typed text, in any letter case.
		/// </summary>
		private void FillClients()
		{
			string find = tbFind.Text.Trim().ToUpper();
			shownClients.Clear();
			lbClients.BeginUpdate();
			lbClients.Items.Clear();
			foreach (TKlientInfo klient in mobile_core.listSelbuys)
			{
				// An empty filter matches every name, since IndexOf of an empty string returns 0.
				if (klient.name.ToUpper().IndexOf(find) < 0) continue;
				shownClients.Add(klient);
				lbClients.Items.Add(klient.name);
			}
			lbClients.EndUpdate();
			if (lbClients.Items.Count > 0) lbClients.SelectedIndex = 0;
		}

		private void tbFind_TextChanged(object sender, EventArgs e)
		{
			FillClients();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.tbFind = new System.Windows.Forms.TextBox();
			this.lbClients = new System.Windows.Forms.ListBox();
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tbFind
			// 
			this.tbFind.Location = new System.Drawing.Point(2, 4);
			this.tbFind.Name = "tbFind";
			this.tbFind.Size = new System.Drawing.Size(236, 21);
			this.tbFind.TabIndex = 0;
			this.tbFind.TextChanged += new System.EventHandler(this.tbFind_TextChanged);
			// 
			// lbClients
			// 
			this.lbClients.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lbClients.Location = new System.Drawing.Point(2, 30);
			this.lbClients.Name = "lbClients";
			this.lbClients.Size = new System.Drawing.Size(236, 240);
			this.lbClients.TabIndex = 1;
			// 
			// btnSelect
			// 
			this.btnSelect.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSelect.Location = new System.Drawing.Point(24, 280);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(90, 29);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "Избери";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.RosyBrown;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(126, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 29);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Откажи";
			// 
			// SelectClient
			// 
			this.AcceptButton = this.btnSelect;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.tbFind);
			this.Controls.Add(this.lbClients);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectClient";
			this.Text = "Избор на контрагент";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

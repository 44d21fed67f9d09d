/*
 * Lists orders of one document type, newest first, and maps the picked row back to its document
 * id. The constructor fills the list at once, so the query runs when the form is built. The caller
 * then shows the dialog and calls GetZaqvka, which loads the full order only if the operator chose
 * "Избери" with a row selected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LanlaTra.WebReference;

namespace LanlaTra
{
	/// <summary>
	/// Lists the orders (DOC of type 30, "Заявка") from the service; after ShowDialog, GetZaqvka
	/// loads the chosen one with its client and lines, or returns null when none was chosen.
	/// </summary>
	public class ZaqvkaImport : System.Windows.Forms.Form
	{
		private const int DocTypeZaqvka = 30;
		/// <summary>
		/// Ids of the listed orders, in the same order as the lbOrders items, so an item index is
		/// also an index into this list.
		/// </summary>
		private List<int> zaqvkaIDs = new List<int>();

		private System.Windows.Forms.ListBox lbOrders;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		public ZaqvkaImport()
		{
			InitializeComponent();
			// Runs after InitializeComponent because it fills lbOrders, which is created there.
			FillOrders();
		}

		private void FillOrders()
		{
			List<ParamInfo> queryParams = new List<ParamInfo>();
			ParamInfo docType = new ParamInfo();
			docType.paramName = "P_DOCTYPE";
			docType.paramType = FbDbType.Integer;
			docType.paramValue = DocTypeZaqvka;
			queryParams.Add(docType);

			// The left outer join keeps orders that have no matching client in SELBUY in the list.
			DataSet ds = Global.DataSource.GetTableDataParams("SELECT D.STK_IDNUMB, D.P_DOCNUMB, D.P_DOCDATE, SB.SB_FIRMNAME " +
				"FROM DOC D LEFT OUTER JOIN SELBUY SB ON (SB.STK_IDNUMB = D.STK_IDNUMB_SELBUY) " +
				"WHERE D.P_DOCTYPE = @P_DOCTYPE ORDER BY D.P_DOCDATE DESC, D.P_DOCNUMB DESC", queryParams);
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				ysDataRow row = new ysDataRow(dr);
				zaqvkaIDs.Add(row["STK_IDNUMB"].AsInt());
				lbOrders.Items.Add(String.Format("{0}  {1:dd.MM.yyyy}  {2}", row["P_DOCNUMB"].AsDouble(),
					row["P_DOCDATE"].AsDateTime(), row["SB_FIRMNAME"].AsString()));
			}
			// Preselects the newest order so the accept button takes it without a tap; an empty
			// result leaves the index at -1.
			if (lbOrders.Items.Count > 0) lbOrders.SelectedIndex = 0;
		}

		public ZaqvkaInfo GetZaqvka()
		{
			// Also null when the list was empty, since SelectedIndex then stays -1.
			if (DialogResult != DialogResult.OK || lbOrders.SelectedIndex < 0) return null;
			return Global.DataSource.GetZaqvkaInfo(zaqvkaIDs[lbOrders.SelectedIndex]);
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
			this.lbOrders = new System.Windows.Forms.ListBox();
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbOrders
			// 
			this.lbOrders.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
			this.lbOrders.Location = new System.Drawing.Point(2, 4);
			this.lbOrders.Name = "lbOrders";
			this.lbOrders.Size = new System.Drawing.Size(236, 266);
			this.lbOrders.TabIndex = 0;
			// 
			// btnSelect
			// 
			this.btnSelect.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSelect.Location = new System.Drawing.Point(24, 280);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(90, 29);
			this.btnSelect.TabIndex = 1;
			this.btnSelect.Text = "Избери";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.RosyBrown;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(126, 280);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 29);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Откажи";
			// 
			// ZaqvkaImport
			// 
			this.AcceptButton = this.btnSelect;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.lbOrders);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZaqvkaImport";
			this.Text = "Избор на заявка";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
	}
}

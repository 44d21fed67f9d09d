/*
 * Fills a customer card once, in the constructor, from mobile_core.get_klientFullInfo: the name in
 * bold, then number, address, MOL and balance on four lines, then one list row per delivery site.
 * Nothing reloads it while the form is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// A customer's card (mobile_core.view_info_stock): its number, name, address, MOL, balance and delivery sites.
	/// </summary>
	public class selbuy_info : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.Label lbInfo;
		private System.Windows.Forms.ListView lvObjects;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chCity;
		private System.Windows.Forms.ColumnHeader chAddress;
		private System.Windows.Forms.Button btClose;

		public selbuy_info(int client_id)
		{
			InitializeComponent();

			TKlientFullInfo info = mobile_core.get_klientFullInfo(client_id);
			lbName.Text = info.name;
			// CRLF separators put each field on its own line of the label. The balance is fixed to
			// two decimals.
			lbInfo.Text = "Номер: " + info.clientnumb + "\r\nАдрес: " + info.address + "\r\nМОЛ: " + info.mol +
				"\r\nСалдо: " + info.saldo.ToString("0.00");
			// A customer with no sites leaves the list empty.
			foreach (TKlientObjectsInfo obj in info.listObjects)
				lvObjects.Items.Add(new ListViewItem(new string[] { obj.name, obj.city, obj.address }));
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.lbName = new System.Windows.Forms.Label();
			this.lbInfo = new System.Windows.Forms.Label();
			this.lvObjects = new System.Windows.Forms.ListView();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.chCity = new System.Windows.Forms.ColumnHeader();
			this.chAddress = new System.Windows.Forms.ColumnHeader();
			this.btClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbName
			// 
			this.lbName.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.lbName.Location = new System.Drawing.Point(3, 3);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(234, 36);
			// 
			// lbInfo
			// 
			this.lbInfo.Location = new System.Drawing.Point(3, 42);
			this.lbInfo.Name = "lbInfo";
			this.lbInfo.Size = new System.Drawing.Size(234, 72);
			// 
			// lvObjects
			// 
			this.lvObjects.Columns.Add(this.chName);
			this.lvObjects.Columns.Add(this.chCity);
			this.lvObjects.Columns.Add(this.chAddress);
			this.lvObjects.FullRowSelect = true;
			this.lvObjects.Location = new System.Drawing.Point(3, 117);
			this.lvObjects.Name = "lvObjects";
			this.lvObjects.Size = new System.Drawing.Size(234, 150);
			this.lvObjects.View = System.Windows.Forms.View.Details;
			this.chName.Text = "Обект";
			this.chName.Width = 80;
			this.chCity.Text = "Град";
			this.chCity.Width = 60;
			this.chAddress.Text = "Адрес";
			this.chAddress.Width = 90;
			// 
			// btClose
			// 
			this.btClose.BackColor = System.Drawing.Color.RosyBrown;
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btClose.Location = new System.Drawing.Point(75, 273);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(90, 29);
			this.btClose.Text = "Затвори";
			// 
			// selbuy_info
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size(240, 305);
			this.Controls.Add(this.lbName);
			this.Controls.Add(this.lbInfo);
			this.Controls.Add(this.lvObjects);
			this.Controls.Add(this.btClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "selbuy_info";
			this.Text = "Клиент";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

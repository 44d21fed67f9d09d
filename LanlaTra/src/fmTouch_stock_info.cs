/*
 * Shows one good with its quantity and, if asked, its price, and builds a Touch_Stock_choise from
 * what was entered. Unlike fmTouch_Revision it has no retry loop: cancelling throws, and the
 * caller's catch is the cancel path.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// Quantity dialog for one stock: Execute shows the item with its quantity (and, when asked,
	/// its price) and returns what was entered. "Откажи" throws, which callers take as cancel.
	/// </summary>
	public class fmTouch_stock_info : System.Windows.Forms.Form
	{
		private Global dataModule = null;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.Label lbInStore;
		private System.Windows.Forms.Label lbQuantity;
		private System.Windows.Forms.TextBox tbQuantity;
		private System.Windows.Forms.Label lbPrice;
		private System.Windows.Forms.TextBox tbPrice;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		public fmTouch_stock_info(Global dataMod)
		{
			dataModule = dataMod;
			InitializeComponent();
		}

		/// <param name="sub_id">warehouse whose quantity is shown; -1 shows none</param>
		/// <param name="editPrice">show the price and return the one entered</param>
		public Touch_Stock_choise Execute(Touch_item item, int sub_id, bool editPrice)
		{
			lbName.Text = item.Name;
			// Any negative sub_id skips both the label and the stock lookup on the service.
			lbInStore.Visible = sub_id > -1;
			if (sub_id > -1)
				lbInStore.Text = "Налично к-во: " + Global.DataSource.getStockInformation(item.stk_idnumb, sub_id).quantity.ToString();
			tbQuantity.Text = item.quantity.ToString();
			tbQuantity.SelectAll();
			lbPrice.Visible = editPrice;
			tbPrice.Visible = editPrice;
			// Filled even when hidden; when editPrice is false the hidden box is not read and
			// sell_price_1 is returned as it is.
			tbPrice.Text = item.sell_price_1.ToString();

			if (ShowDialog() != DialogResult.OK) throw new Exception("Отказ");

			Touch_Stock_choise result = new Touch_Stock_choise();
			result.stk_idnumb = item.stk_idnumb;
			result.Name = item.Name;
			result.barCode = item.barCode;
			result.Partida = item.partida;
			result.DDS_Percent = item.DDS_Percent;
			// A comma or a dot may be used as the decimal mark: "1,5" becomes "1.5" and parses to
			// 1.5; an entry that does not parse throws out of Execute as well.
			result.quantity = double.Parse(tbQuantity.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
			result.Price = editPrice ? double.Parse(tbPrice.Text.Replace(',', '.'), CultureInfo.InvariantCulture) : item.sell_price_1;
			return result;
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
			this.lbName = new System.Windows.Forms.Label();
			this.lbInStore = new System.Windows.Forms.Label();
			this.lbQuantity = new System.Windows.Forms.Label();
			this.tbQuantity = new System.Windows.Forms.TextBox();
			this.lbPrice = new System.Windows.Forms.Label();
			this.tbPrice = new System.Windows.Forms.TextBox();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbName
			// 
			this.lbName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lbName.Location = new System.Drawing.Point(4, 4);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(232, 44);
			// 
			// lbInStore
			// 
			this.lbInStore.Location = new System.Drawing.Point(4, 52);
			this.lbInStore.Name = "lbInStore";
			this.lbInStore.Size = new System.Drawing.Size(232, 20);
			// 
			// lbQuantity
			// 
			this.lbQuantity.Location = new System.Drawing.Point(4, 80);
			this.lbQuantity.Name = "lbQuantity";
			this.lbQuantity.Size = new System.Drawing.Size(70, 24);
			this.lbQuantity.Text = "К-во:";
			// 
			// tbQuantity
			// 
			this.tbQuantity.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.tbQuantity.Location = new System.Drawing.Point(76, 76);
			this.tbQuantity.Name = "tbQuantity";
			this.tbQuantity.Size = new System.Drawing.Size(160, 30);
			this.tbQuantity.TabIndex = 0;
			// 
			// lbPrice
			// 
			this.lbPrice.Location = new System.Drawing.Point(4, 118);
			this.lbPrice.Name = "lbPrice";
			this.lbPrice.Size = new System.Drawing.Size(70, 24);
			this.lbPrice.Text = "Цена:";
			// 
			// tbPrice
			// 
			this.tbPrice.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.tbPrice.Location = new System.Drawing.Point(76, 114);
			this.tbPrice.Name = "tbPrice";
			this.tbPrice.Size = new System.Drawing.Size(160, 30);
			this.tbPrice.TabIndex = 1;
			// 
			// btnOk
			// 
			this.btnOk.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(24, 156);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(90, 29);
			this.btnOk.TabIndex = 2;
			this.btnOk.Text = "Запис";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.RosyBrown;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(126, 156);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 29);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Откажи";
			// 
			// fmTouch_stock_info
			// 
			this.AcceptButton = this.btnOk;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.lbName);
			this.Controls.Add(this.lbInStore);
			this.Controls.Add(this.lbQuantity);
			this.Controls.Add(this.tbQuantity);
			this.Controls.Add(this.lbPrice);
			this.Controls.Add(this.tbPrice);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fmTouch_stock_info";
			this.Text = "Количество";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

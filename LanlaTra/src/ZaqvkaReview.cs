/*
 * Shows one ordered line for confirmation and returns the result through a callback, not a return
 * value. The constructor itself shows the dialog modally, so building the form blocks until the
 * operator answers. The handler is then called once, with the line or with null.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace LanlaTra
{
	public delegate void ZaqvkaInfoHandler(WebReference.TOrderInfo order);

	/// <summary>
	/// Shows a scanned line (its ordered quantity, the quantity in the warehouse and the quantity
	/// read) as soon as it is created. "Приеми" hands the line back to the handler with the
	/// quantity to take in; "Откажи" hands back null.
	/// </summary>
	public class ZaqvkaReview : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lbStkName;
		private System.Windows.Forms.Label lbOrdered;
		private System.Windows.Forms.Label lbInStore;
		private System.Windows.Forms.Label lbBarcode;
		private System.Windows.Forms.TextBox tbQuantity;
		private System.Windows.Forms.Button btnAccept;
		private System.Windows.Forms.Button btnCancel;
		private System.ComponentModel.IContainer components = null;

		public ZaqvkaReview(WebReference.TOrderInfo stkInfo, BarcodeData barcodeData, ZaqvkaInfoHandler handler, int subId)
		{
			InitializeComponent();
			lbStkName.Text = stkInfo.stkName;
			lbBarcode.Text = "Баркод: " + barcodeData.barcode;
			lbOrdered.Text = "Заявено к-во: " + stkInfo.orderedQuantity.ToString();
			// The warehouse quantity for subId is looked up on the service each time the form is
			// built.
			lbInStore.Text = "Налично к-во: " + Global.DataSource.getStockInformation(stkInfo.stkID, subId).quantity.ToString();
			tbQuantity.Text = barcodeData.quantity.ToString();
			// Selected so that the first key typed replaces the quantity that was read.
			tbQuantity.SelectAll();

			if (ShowDialog() == DialogResult.OK)
			{
				// "2,5" becomes "2.5" and parses to 2.5, so a comma or a dot both work as the
				// decimal mark; the value overwrites quantity on the same object that was passed
				// in, and that object goes to the handler.
				stkInfo.quantity = double.Parse(tbQuantity.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
				handler(stkInfo);
			}
			else
				handler(null);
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
			this.lbStkName = new System.Windows.Forms.Label();
			this.lbBarcode = new System.Windows.Forms.Label();
			this.lbOrdered = new System.Windows.Forms.Label();
			this.lbInStore = new System.Windows.Forms.Label();
			this.tbQuantity = new System.Windows.Forms.TextBox();
			this.btnAccept = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbStkName
			// 
			this.lbStkName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.lbStkName.Location = new System.Drawing.Point(4, 4);
			this.lbStkName.Name = "lbStkName";
			this.lbStkName.Size = new System.Drawing.Size(232, 44);
			// 
			// lbBarcode
			// 
			this.lbBarcode.Location = new System.Drawing.Point(4, 52);
			this.lbBarcode.Name = "lbBarcode";
			this.lbBarcode.Size = new System.Drawing.Size(232, 20);
			// 
			// lbOrdered
			// 
			this.lbOrdered.Location = new System.Drawing.Point(4, 74);
			this.lbOrdered.Name = "lbOrdered";
			this.lbOrdered.Size = new System.Drawing.Size(232, 20);
			// 
			// lbInStore
			// 
			this.lbInStore.Location = new System.Drawing.Point(4, 96);
			this.lbInStore.Name = "lbInStore";
			this.lbInStore.Size = new System.Drawing.Size(232, 20);
			// 
			// tbQuantity
			// 
			this.tbQuantity.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.tbQuantity.Location = new System.Drawing.Point(4, 122);
			this.tbQuantity.Name = "tbQuantity";
			this.tbQuantity.Size = new System.Drawing.Size(232, 30);
			this.tbQuantity.TabIndex = 0;
			// 
			// btnAccept
			// 
			this.btnAccept.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnAccept.Location = new System.Drawing.Point(24, 164);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(90, 29);
			this.btnAccept.TabIndex = 1;
			this.btnAccept.Text = "Приеми";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.RosyBrown;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(126, 164);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(90, 29);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Откажи";
			// 
			// ZaqvkaReview
			// 
			this.AcceptButton = this.btnAccept;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.lbStkName);
			this.Controls.Add(this.lbBarcode);
			this.Controls.Add(this.lbOrdered);
			this.Controls.Add(this.lbInStore);
			this.Controls.Add(this.tbQuantity);
			this.Controls.Add(this.btnAccept);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ZaqvkaReview";
			this.Text = "Преглед на ред";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

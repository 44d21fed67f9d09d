/*
 * Takes a counted quantity for one good through an on-screen keypad and compares it with the
 * quantity booked in the store. Execute fills the labels, shows the dialog and repeats it until
 * the entry parses or the operator cancels. fmTouch_TransferStocks reuses the whole flow and only
 * relabels the entry field.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// Quantity dialog for one stock of the count: shows the booked quantity in the store and
	/// takes the counted one. Execute returns null when the operator cancels.
	/// </summary>
	public class fmTouch_Revision : System.Windows.Forms.Form
	{
		protected Global dataModule = null;
		private System.Windows.Forms.Label lbName;
		private System.Windows.Forms.Label lbBefore;
		protected System.Windows.Forms.Label lbQuantity;
		private System.Windows.Forms.TextBox tbQuantity;
		private System.Windows.Forms.Panel pnKeys;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.ComponentModel.IContainer components = null;

		public fmTouch_Revision(Global dataMod)
		{
			dataModule = dataMod;
			InitializeComponent();
			string _keys = "789456123.0";
			// The loop runs one step past the key string and adds 12 buttons: the 11 characters of
			// the string, then a "<--" backspace. i % 3 and i / 3 lay them out in four rows of
			// three, so i = 11 sits at (120, 108).
			for (int i = 0; i <= _keys.Length; i++)
			{
				System.Windows.Forms.Button _key = new System.Windows.Forms.Button();
				_key.Location = new Point((i % 3) * 60, (i / 3) * 36);
				_key.Size = new Size(58, 34);
				_key.Text = i < _keys.Length ? _keys[i].ToString() : "<--";
				_key.Click += new EventHandler(key_Click);
				pnKeys.Controls.Add(_key);
			}
		}

		public Touch_Revision_choise Execute(Touch_item item, int storeId)
		{
			Touch_Revision_choise _choice = new Touch_Revision_choise();
			_choice.stk_idnumb = item.stk_idnumb;
			_choice.Name = item.Name;
			_choice.barCode = item.barCode;
			_choice.beforeQuantity = Global.DataSource.getStockInformation(item.stk_idnumb, storeId).quantity;

			lbName.Text = item.barCode + " " + item.Name;
			lbBefore.Text = "Наличност: " + _choice.beforeQuantity.ToString();
			tbQuantity.Text = "1";
			tbQuantity.SelectAll();
			tbQuantity.Focus();
			// An entry that does not parse shows a message and opens the dialog again with the
			// same text; only Cancel leaves, returning null.
			while (ShowDialog() == DialogResult.OK)
			{
				try
				{
					_choice.Quantity = double.Parse(tbQuantity.Text.Replace(',', '.'), CultureInfo.InvariantCulture);
				}
				catch
				{
					MessageBox.Show("Невалидно количество!");
					continue;
				}
				// Counted minus booked: 7 counted against 10 booked gives -3.
				_choice.DifferentQuantity = _choice.Quantity - _choice.beforeQuantity;
				return _choice;
			}
			return null;
		}

		private void key_Click(object sender, EventArgs e)
		{
			string _key = ((System.Windows.Forms.Button)sender).Text;
			// SelectedText replaces the selection, so after SelectAll the first key replaces the
			// default "1"; with no selection it inserts at the caret. Backspace drops the last
			// character of the whole text.
			if (_key != "<--")
				tbQuantity.SelectedText = _key;
			else if (tbQuantity.Text.Length > 0)
				tbQuantity.Text = tbQuantity.Text.Substring(0, tbQuantity.Text.Length - 1);
			// Moves the caret to the end so the next key appends instead of replacing.
			tbQuantity.SelectionStart = tbQuantity.Text.Length;
			tbQuantity.Focus();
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
			this.lbBefore = new System.Windows.Forms.Label();
			this.lbQuantity = new System.Windows.Forms.Label();
			this.tbQuantity = new System.Windows.Forms.TextBox();
			this.pnKeys = new System.Windows.Forms.Panel();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbName
			// 
			this.lbName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbName.Location = new System.Drawing.Point(4, 4);
			this.lbName.Name = "lbName";
			this.lbName.Size = new System.Drawing.Size(232, 36);
			// 
			// lbBefore
			// 
			this.lbBefore.Location = new System.Drawing.Point(4, 42);
			this.lbBefore.Name = "lbBefore";
			this.lbBefore.Size = new System.Drawing.Size(232, 18);
			// 
			// lbQuantity
			// 
			this.lbQuantity.Location = new System.Drawing.Point(4, 66);
			this.lbQuantity.Name = "lbQuantity";
			this.lbQuantity.Size = new System.Drawing.Size(80, 18);
			this.lbQuantity.Text = "Преброено:";
			// 
			// tbQuantity
			// 
			this.tbQuantity.Location = new System.Drawing.Point(88, 63);
			this.tbQuantity.Name = "tbQuantity";
			this.tbQuantity.Size = new System.Drawing.Size(148, 21);
			this.tbQuantity.TabIndex = 0;
			// 
			// pnKeys
			// 
			this.pnKeys.Location = new System.Drawing.Point(30, 90);
			this.pnKeys.Name = "pnKeys";
			this.pnKeys.Size = new System.Drawing.Size(180, 144);
			// 
			// btOK
			// 
			this.btOK.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(24, 242);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(90, 29);
			this.btOK.TabIndex = 1;
			this.btOK.Text = "Въведи";
			// 
			// btCancel
			// 
			this.btCancel.BackColor = System.Drawing.Color.RosyBrown;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(126, 242);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(90, 29);
			this.btCancel.TabIndex = 2;
			this.btCancel.Text = "Откажи";
			// 
			// fmTouch_Revision
			// 
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.lbName);
			this.Controls.Add(this.lbBefore);
			this.Controls.Add(this.lbQuantity);
			this.Controls.Add(this.tbQuantity);
			this.Controls.Add(this.pnKeys);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fmTouch_Revision";
			this.Text = "Количество";
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// The same dialog for a line of the transfer: the store is the one the goods leave and the
	/// entry is the quantity moved.
	/// </summary>
	public class fmTouch_TransferStocks : fmTouch_Revision
	{
		public fmTouch_TransferStocks(Global dataMod) : base(dataMod)
		{
			lbQuantity.Text = "Количество:";
			Name = "fmTouch_TransferStocks";
		}
	}
}

/*
 * An on-screen keyboard in a modal form. ShowKeyboard copies a text box's text into tbText with
 * the caret at the end, shows the form, and copies the text back only when the dialog ends with
 * OK. The key buttons are not designer controls: FillKeys rebuilds them in pnKeys from the layout
 * string chosen by the latin and lowerCase flags, and runs again each time the language or case
 * button flips one of them. Every key, space and backspace edits tbText at its caret or selection
 * and then hands focus back to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// On-screen keyboard. ShowKeyboard edits the text of a box in a modal window; "Въведи"
	/// writes the text back, "Откажи" leaves the box as it was.
	/// </summary>
	public class fmkeyboard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Bulgarian layout: 10 digits, 30 letters and 5 signs, so 45 keys in 5 rows of ten.
		/// </summary>
		private const string KeysBG = "1234567890АБВГДЕЖЗИЙКЛМНОПРСТУФХЦЧШЩЪЬЮЯ.,-*/";
		/// <summary>
		/// Latin layout: 10 digits, 26 letters and 8 signs (the "\\" is one backslash), so 44 keys
		/// in 5 rows; it adds ':', '\' and '_', which the Bulgarian set lacks.
		/// </summary>
		private const string KeysEN = "1234567890QWERTYUIOPASDFGHJKLZXCVBNM.,-*/:\\_";

		private System.Windows.Forms.TextBox tbText;
		private System.Windows.Forms.Panel pnKeys;
		private System.Windows.Forms.Button btLang;
		private System.Windows.Forms.Button btCase;
		private System.Windows.Forms.Button btSpace;
		private System.Windows.Forms.Button btBack;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Starts on the Bulgarian layout in upper case. btLang and btCase show the layout or case
		/// that a press switches to, not the current one.
		/// </summary>
		private bool latin = false;
		private bool lowerCase = false;

		public fmkeyboard()
		{
			InitializeComponent();
			// FillKeys must run after InitializeComponent, which creates the pnKeys it fills.
			FillKeys();
		}

		public void ShowKeyboard(TextBox box)
		{
			tbText.Text = box.Text;
			// With the caret at the end, the first key pressed appends to the existing text
			// instead of inserting before it.
			tbText.SelectionStart = tbText.Text.Length;
			// OK comes from btOK or Enter (AcceptButton); Cancel, from btCancel or Escape, leaves
			// the box unchanged.
			if (ShowDialog() == DialogResult.OK)
				box.Text = tbText.Text;
		}

		/// <summary>
		/// Lays out one button per character of the active layout, ten to a row.
		/// </summary>
		private void FillKeys()
		{
			pnKeys.Controls.Clear();
			string _keys = latin ? KeysEN : KeysBG;
			for (int i = 0; i < _keys.Length; i++)
			{
				System.Windows.Forms.Button _key = new System.Windows.Forms.Button();
				// Ten keys per row, 24 px apart across and 28 px down. For example, key 44 (the
				// last Bulgarian sign) sits in column 4 of row 4, at (96, 112), and ends at y 139
				// inside the 140 px panel.
				_key.Location = new Point((i % 10) * 24, (i / 10) * 28);
				_key.Size = new Size(23, 27);
				_key.Text = lowerCase ? _keys[i].ToString().ToLower() : _keys[i].ToString();
				_key.Click += new EventHandler(key_Click);
				pnKeys.Controls.Add(_key);
			}
		}

		private void key_Click(object sender, EventArgs e)
		{
			// SelectedText replaces any selection or inserts at the caret. Focus moves back from
			// the pressed button, so the caret stays where the next key goes.
			tbText.SelectedText = ((System.Windows.Forms.Button)sender).Text;
			tbText.Focus();
		}

		private void btSpace_Click(object sender, EventArgs e)
		{
			tbText.SelectedText = " ";
			tbText.Focus();
		}

		private void btBack_Click(object sender, EventArgs e)
		{
			// A selection is deleted as a whole. Otherwise the character before the caret goes,
			// and the caret is put back by hand because setting Text moves it to 0. For example,
			// "abc" with the caret at 3 becomes "ab" with the caret at 2; at caret 0 nothing
			// changes.
			int _pos = tbText.SelectionStart;
			if (tbText.SelectionLength > 0)
				tbText.SelectedText = "";
			else if (_pos > 0)
			{
				tbText.Text = tbText.Text.Remove(_pos - 1, 1);
				tbText.SelectionStart = _pos - 1;
			}
			tbText.Focus();
		}

		private void btLang_Click(object sender, EventArgs e)
		{
			latin = !latin;
			btLang.Text = latin ? "БГ" : "EN";
			// Rebuilding replaces every key, so the new layout takes effect at once.
			FillKeys();
		}

		private void btCase_Click(object sender, EventArgs e)
		{
			lowerCase = !lowerCase;
			btCase.Text = lowerCase ? "АБВ" : "абв";
			// ToLower changes only the letters; digits and signs look the same in both cases.
			FillKeys();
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
			this.tbText = new System.Windows.Forms.TextBox();
			this.pnKeys = new System.Windows.Forms.Panel();
			this.btLang = new System.Windows.Forms.Button();
			this.btCase = new System.Windows.Forms.Button();
			this.btSpace = new System.Windows.Forms.Button();
			this.btBack = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(2, 4);
			this.tbText.Name = "tbText";
			this.tbText.Size = new System.Drawing.Size(236, 21);
			this.tbText.TabIndex = 0;
			// 
			// pnKeys
			// 
			this.pnKeys.Location = new System.Drawing.Point(0, 30);
			this.pnKeys.Name = "pnKeys";
			this.pnKeys.Size = new System.Drawing.Size(240, 140);
			// 
			// btLang
			// 
			this.btLang.Location = new System.Drawing.Point(0, 174);
			this.btLang.Name = "btLang";
			this.btLang.Size = new System.Drawing.Size(47, 27);
			this.btLang.TabIndex = 1;
			this.btLang.Text = "EN";
			this.btLang.Click += new System.EventHandler(this.btLang_Click);
			// 
			// btCase
			// 
			this.btCase.Location = new System.Drawing.Point(48, 174);
			this.btCase.Name = "btCase";
			this.btCase.Size = new System.Drawing.Size(47, 27);
			this.btCase.TabIndex = 2;
			this.btCase.Text = "абв";
			this.btCase.Click += new System.EventHandler(this.btCase_Click);
			// 
			// btSpace
			// 
			this.btSpace.Location = new System.Drawing.Point(96, 174);
			this.btSpace.Name = "btSpace";
			this.btSpace.Size = new System.Drawing.Size(95, 27);
			this.btSpace.TabIndex = 3;
			this.btSpace.Text = "интервал";
			this.btSpace.Click += new System.EventHandler(this.btSpace_Click);
			// 
			// btBack
			// 
			this.btBack.Location = new System.Drawing.Point(192, 174);
			this.btBack.Name = "btBack";
			this.btBack.Size = new System.Drawing.Size(47, 27);
			this.btBack.TabIndex = 4;
			this.btBack.Text = "<--";
			this.btBack.Click += new System.EventHandler(this.btBack_Click);
			// 
			// btOK
			// 
			this.btOK.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(24, 210);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(90, 29);
			this.btOK.TabIndex = 5;
			this.btOK.Text = "Въведи";
			// 
			// btCancel
			// 
			this.btCancel.BackColor = System.Drawing.Color.RosyBrown;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(126, 210);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(90, 29);
			this.btCancel.TabIndex = 6;
			this.btCancel.Text = "Откажи";
			// 
			// fmkeyboard
			// 
			this.AcceptButton = this.btOK;
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.tbText);
			this.Controls.Add(this.pnKeys);
			this.Controls.Add(this.btLang);
			this.Controls.Add(this.btCase);
			this.Controls.Add(this.btSpace);
			this.Controls.Add(this.btBack);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fmkeyboard";
			this.Text = "Клавиатура";
			this.ResumeLayout(false);
		}
	}
}

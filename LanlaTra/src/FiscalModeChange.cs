/*
 * A borderless dialog with two radio buttons for fiscal or non-fiscal printing. Execute checks the
 * button that matches the current mode, shows the form modally and changes IsFiscal only when the
 * user confirms. Cancelling keeps the value passed to the constructor.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// Dialog for choosing fiscal or non-fiscal printing.
	/// </summary>
	public class FiscalModeChange : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton rbNoFiscal;
        private System.Windows.Forms.RadioButton rbFiscal;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Holds the constructor's value until Execute stores a confirmed choice.
		/// </summary>
		private bool isFiscal = false;

		public bool IsFiscal
		{
			get
			{
				return isFiscal;
			}
		}


		public FiscalModeChange(bool fiscalActive)
		{
			InitializeComponent();

			isFiscal = fiscalActive;
		}

		public void Execute()
		{
			if(isFiscal)
				rbFiscal.Checked = true;
			else
				rbNoFiscal.Checked = true;

			Cursor.Current = Cursors.Default;
			// The OK and Cancel buttons set DialogResult themselves, so ShowDialog closes with
			// their result.
			if(ShowDialog() == DialogResult.OK)
				isFiscal = rbFiscal.Checked;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panel2 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.rbNoFiscal = new System.Windows.Forms.RadioButton();
            this.rbFiscal = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.rbNoFiscal);
            this.panel2.Controls.Add(this.rbFiscal);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(244, 146);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.RosyBrown;
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(126, 88);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(90, 29);
            this.button2.TabIndex = 5;
            this.button2.Text = "Откажи";
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(24, 88);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(90, 29);
            this.button1.TabIndex = 4;
            this.button1.Text = "Избери";
            // 
            // rbNoFiscal
            // 
            this.rbNoFiscal.Location = new System.Drawing.Point(52, 47);
            this.rbNoFiscal.Name = "rbNoFiscal";
            this.rbNoFiscal.Size = new System.Drawing.Size(157, 19);
            this.rbNoFiscal.TabIndex = 3;
            this.rbNoFiscal.TabStop = false;
            this.rbNoFiscal.Text = "Нефискален печат";
            // 
            // rbFiscal
            // 
            this.rbFiscal.Checked = true;
            this.rbFiscal.Location = new System.Drawing.Point(52, 14);
            this.rbFiscal.Name = "rbFiscal";
            this.rbFiscal.Size = new System.Drawing.Size(157, 19);
            this.rbFiscal.TabIndex = 2;
            this.rbFiscal.Text = "Фискален печат";
            // 
            // FiscalModeChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(244, 368);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FiscalModeChange";
            this.Text = "Фискален печат";
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

	}
}

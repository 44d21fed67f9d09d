/*
 * NumbOfCopy is a borderless modal dialog that asks for a copy count. The caller uses
 * ExecuteNumbOfCopyesF, which fills the label and counter, shows the form and copies the counter
 * back only on OK. Closing comes from the buttons' DialogResult values.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// Dialog asking how many copies to print.
	/// </summary>
	public class NumbOfCopy : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.NumericUpDown nudCopies;
		private System.ComponentModel.IContainer components = null;

		public NumbOfCopy()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows caption and the given number of copies; copies changes only when the dialog closes
		/// with OK (Печат), and then the result is true.
		/// </summary>
		public bool ExecuteNumbOfCopyesF(string caption, ref int copies)
		{
			lblCaption.Text = caption;
			// NumericUpDown throws ArgumentOutOfRangeException when copies is outside 0 to 99, the
			// range this control allows.
			nudCopies.Value = copies;

			// Печат returns OK and Откажи returns Cancel.
			if (ShowDialog() != DialogResult.OK) return false;
			copies = (int)nudCopies.Value;
			return true;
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
		private void InitializeComponent()
		{
			this.panel2 = new System.Windows.Forms.Panel();
			this.button2 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.lblCaption = new System.Windows.Forms.Label();
			this.nudCopies = new System.Windows.Forms.NumericUpDown();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.button2);
			this.panel2.Controls.Add(this.button1);
			this.panel2.Controls.Add(this.nudCopies);
			this.panel2.Controls.Add(this.lblCaption);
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
			this.button2.TabIndex = 3;
			this.button2.Text = "Откажи";
			// 
			// button1
			// 
			this.button1.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button1.Location = new System.Drawing.Point(24, 88);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(90, 29);
			this.button1.TabIndex = 2;
			this.button1.Text = "Печат";
			// 
			// nudCopies
			// 
			this.nudCopies.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Regular);
			this.nudCopies.Location = new System.Drawing.Point(82, 44);
			this.nudCopies.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
			this.nudCopies.Name = "nudCopies";
			this.nudCopies.Size = new System.Drawing.Size(80, 29);
			this.nudCopies.TabIndex = 1;
			// 
			// lblCaption
			// 
			this.lblCaption.Location = new System.Drawing.Point(12, 14);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(220, 20);
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// NumbOfCopy
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(244, 368);
			this.Controls.Add(this.panel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NumbOfCopy";
			this.Text = "Брой копия";
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
}

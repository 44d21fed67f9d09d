/*
 * Shows one day's sales as a list with sum and paid totals. The picker starts at today, and every
 * date change calls LoadSellInfo again, which queries mobile_core.get_sellInfo for that date and
 * rebuilds the rows and the totals label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// The signed-in operator's sales of a day (mobile_core.view_oborot): one row per document type and customer,
	/// with the sum and the paid sum, and the day's totals. get_sellInfo reads the signed-in operator's documents.
	/// </summary>
	public class oborot_info : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DateTimePicker dtDate;
		private System.Windows.Forms.ListView lvSell;
		private System.Windows.Forms.ColumnHeader chDocument;
		private System.Windows.Forms.ColumnHeader chFirm;
		private System.Windows.Forms.ColumnHeader chSuma;
		private System.Windows.Forms.ColumnHeader chPaysum;
		private System.Windows.Forms.Label lbTotal;
		private System.Windows.Forms.Button btClose;

		public oborot_info(int user_id)
		{
			InitializeComponent();

			dtDate.Value = DateTime.Today;
			LoadSellInfo();
		}

		private void LoadSellInfo()
		{
			double suma = 0, paysum = 0;
			// Clearing first means a new date replaces the rows instead of adding to them.
			lvSell.Items.Clear();
			foreach (TSellInfo info in mobile_core.get_sellInfo(dtDate.Value))
			{
				lvSell.Items.Add(new ListViewItem(new string[] { info.nameDocument, info.firmName, info.suma.ToString("0.00"), info.paysum.ToString("0.00") }));
				// The totals add the unrounded doubles, so they can differ from the shown rows
				// added by hand. For example, two rows of 1.004 each show 1.00, but the total
				// 2.008 shows 2.01.
				suma += info.suma;
				paysum += info.paysum;
			}
			lbTotal.Text = "Общо: " + suma.ToString("0.00") + "   Платено: " + paysum.ToString("0.00");
		}

		private void dtDate_ValueChanged(object sender, EventArgs e)
		{
			// Every change of date makes a fresh query; nothing is cached between dates.
			LoadSellInfo();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.dtDate = new System.Windows.Forms.DateTimePicker();
			this.lvSell = new System.Windows.Forms.ListView();
			this.chDocument = new System.Windows.Forms.ColumnHeader();
			this.chFirm = new System.Windows.Forms.ColumnHeader();
			this.chSuma = new System.Windows.Forms.ColumnHeader();
			this.chPaysum = new System.Windows.Forms.ColumnHeader();
			this.lbTotal = new System.Windows.Forms.Label();
			this.btClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// dtDate
			// 
			this.dtDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtDate.Location = new System.Drawing.Point(3, 3);
			this.dtDate.Name = "dtDate";
			this.dtDate.Size = new System.Drawing.Size(234, 22);
			this.dtDate.ValueChanged += new System.EventHandler(this.dtDate_ValueChanged);
			// 
			// lvSell
			// 
			this.lvSell.Columns.Add(this.chDocument);
			this.lvSell.Columns.Add(this.chFirm);
			this.lvSell.Columns.Add(this.chSuma);
			this.lvSell.Columns.Add(this.chPaysum);
			this.lvSell.FullRowSelect = true;
			this.lvSell.Location = new System.Drawing.Point(3, 29);
			this.lvSell.Name = "lvSell";
			this.lvSell.Size = new System.Drawing.Size(234, 215);
			this.lvSell.View = System.Windows.Forms.View.Details;
			this.chDocument.Text = "Документ";
			this.chDocument.Width = 70;
			this.chFirm.Text = "Клиент";
			this.chFirm.Width = 70;
			this.chSuma.Text = "Сума";
			this.chSuma.Width = 45;
			this.chPaysum.Text = "Платено";
			this.chPaysum.Width = 45;
			// 
			// lbTotal
			// 
			this.lbTotal.Location = new System.Drawing.Point(3, 247);
			this.lbTotal.Name = "lbTotal";
			this.lbTotal.Size = new System.Drawing.Size(234, 20);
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
			// oborot_info
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size(240, 305);
			this.Controls.Add(this.dtDate);
			this.Controls.Add(this.lvSell);
			this.Controls.Add(this.lbTotal);
			this.Controls.Add(this.btClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "oborot_info";
			this.Text = "Оборот";
			this.ResumeLayout(false);
		}
		#endregion
	}
}

using System;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// Today's turnover of the signed-in user by client and document type (mobile_core.get_sellInfo).
	/// </summary>
	public class oborot_info : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lbInfo;

		public oborot_info(int user_id)
		{
			lbInfo = new System.Windows.Forms.ListBox();
			lbInfo.Dock = DockStyle.Fill;
			Controls.Add(lbInfo);
			Text = "Оборот";
			WindowState = FormWindowState.Maximized;

			foreach (TSellInfo info in mobile_core.get_sellInfo(DateTime.Now))
				lbInfo.Items.Add(info.nameDocument + " " + info.firmName + ": " + info.suma.ToString("0.00") + " / " + info.paysum.ToString("0.00"));
		}
	}
}

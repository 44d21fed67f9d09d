using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// Client card: the SELBUY data and delivery sites of one client (mobile_core.get_klientFullInfo).
	/// </summary>
	public class selbuy_info : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lbInfo;

		public selbuy_info(int client_id)
		{
			lbInfo = new System.Windows.Forms.ListBox();
			lbInfo.Dock = DockStyle.Fill;
			Controls.Add(lbInfo);
			Text = "Контрагент";
			WindowState = FormWindowState.Maximized;

			TKlientFullInfo info = mobile_core.get_klientFullInfo(client_id);
			lbInfo.Items.Add(info.clientnumb + " " + info.name);
			lbInfo.Items.Add("Адрес: " + info.address);
			lbInfo.Items.Add("МОЛ: " + info.mol);
			lbInfo.Items.Add("Салдо: " + info.saldo.ToString("0.00"));
			foreach (TKlientObjectsInfo obj in info.listObjects)
				lbInfo.Items.Add(obj.name + ", " + obj.city + ", " + obj.address);
		}
	}
}

/*
 * Lets the operator walk a tree of groups and pick goods with quantities, collecting them in
 * Stocks_Choise until "Готово" or "Откажи". Choise_item keeps the group on screen between calls to
 * Execute, so the picker reopens where it was left. The quantity dialog is built once in the
 * constructor and reused for every good; its subtype depends on module. The "Групи" button
 * switches the list area between the goods browser and a checklist of top groups, and its second
 * press saves the checks and reloads touchStruct.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LanlaTra
{
	/// <summary>
	/// Touch picker over the groups of a Touch_struct. A group opens its subgroups or goods; a
	/// good asks for its quantity (fmTouch_Revision for module 3, fmTouch_TransferStocks for
	/// module 4) and joins Stocks_Choise. "Групи" picks the top groups shown, saved per module.
	/// </summary>
	public class fmTouchScreen : System.Windows.Forms.Form
	{
		private Global dataModule = null;
		private Touch_struct touchStruct = null;
		private int storeId = -1;
		private int module = 0;
		/// <summary>
		/// Typed as the base class so either subtype answers Execute the same way.
		/// </summary>
		private fmTouch_Revision fmQuantity = null;

		public List<Touch_Stock_choise> Stocks_Choise = new List<Touch_Stock_choise>();
		/// <summary>The group shown; null = the top groups.</summary>
		public Touch_item Choise_item = null;

		private System.Windows.Forms.Label lbGroup;
		private System.Windows.Forms.ListBox lbItems;
		private System.Windows.Forms.CheckedListBox clbGroups;
		private System.Windows.Forms.ListBox lbChosen;
		private System.Windows.Forms.Button btBack;
		private System.Windows.Forms.Button btGroups;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.ComponentModel.IContainer components = null;

		public fmTouchScreen(Global dataMod, Touch_struct touch, int storeId_in, int module_in)
		{
			dataModule = dataMod;
			touchStruct = touch;
			storeId = storeId_in;
			module = module_in;
			InitializeComponent();
			if (module == 4)
				fmQuantity = new fmTouch_TransferStocks(dataModule);
			else
				fmQuantity = new fmTouch_Revision(dataModule);
		}

		/// <summary>
		/// Returns the public Stocks_Choise instance itself. It is emptied at the start of each
		/// call and again on cancel, so a cancelled call returns an empty list.
		/// </summary>
		public List<Touch_Stock_choise> Execute(int storeId_in)
		{
			storeId = storeId_in;
			Stocks_Choise.Clear();
			lbChosen.Items.Clear();
			ShowGroup(Choise_item);
			if (ShowDialog() != DialogResult.OK)
				Stocks_Choise.Clear();
			return Stocks_Choise;
		}

		private void ShowGroup(Touch_item group)
		{
			Choise_item = group;
			lbGroup.Text = group == null ? "Групи" : group.Name;
			lbItems.Items.Clear();
			// Null means the top level, which lists touchStruct.General_group instead of
			// Sub_items.
			foreach (Touch_item _item in (group == null ? touchStruct.General_group : group.Sub_items))
				lbItems.Items.Add(_item);
		}

		private void lbItems_Click(object sender, EventArgs e)
		{
			Touch_item _item = lbItems.SelectedItem as Touch_item;
			if (_item == null)
				return;
			// A type_item of 1 opens the item as a group; any other value is treated as a good and
			// asks for a quantity.
			if (_item.type_item == 1)
			{
				ShowGroup(_item);
				return;
			}
			Touch_Revision_choise _res = fmQuantity.Execute(_item, storeId);
			// Null means the quantity dialog was cancelled, and nothing is added.
			if (_res == null)
				return;
			Touch_Stock_choise _stock = new Touch_Stock_choise();
			_stock.stk_idnumb = _item.stk_idnumb;
			_stock.Name = _item.Name;
			_stock.barCode = _item.barCode;
			_stock.quantity = _res.Quantity;
			_stock.beforeQuantity = _res.beforeQuantity;
			_stock.DifferentQuantity = _res.DifferentQuantity;
			Stocks_Choise.Add(_stock);
			// Picking the same good twice adds two separate entries.
			lbChosen.Items.Add(_stock.Name + " : " + _stock.quantity.ToString());
		}

		private void btBack_Click(object sender, EventArgs e)
		{
			// At the top level there is no group, so the button does nothing; a group whose parent
			// is null goes back to the top groups.
			if (Choise_item != null)
				ShowGroup(Choise_item.parent);
		}

		/// <summary>
		/// First press lists the top groups of the database with the shown ones checked; the
		/// second saves the checked ones (Touch_struct.save_Group) and reloads the picker.
		/// </summary>
		private void btGroups_Click(object sender, EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Whether clbGroups is visible tells which press this is: hidden opens the
				// checklist, shown saves it.
				if (!clbGroups.Visible)
				{
					clbGroups.Items.Clear();
					foreach (WebReference.Touch_item_info _group in Global.DataSource.Get_Touch_info(-1, -1, 0).list_items)
					{
						// A group is checked when its id is already among the top groups shown.
						bool _shown = touchStruct.General_group.Exists(delegate(Touch_item t) { return t.stk_idnumb == _group.stk_idnumb; });
						clbGroups.Items.Add(new listTwoItem(_group.stk_idnumb, _group.Name), _shown);
					}
				}
				else
				{
					List<node> _nodes = new List<node>();
					foreach (listTwoItem _group in clbGroups.CheckedItems)
					{
						node _node = new node();
						_node.id = _group.Idnumb;
						_nodes.Add(_node);
					}
					touchStruct.save_Group(_nodes);
					// The list is emptied before load_data runs, and the view returns to the top
					// level so no stale group stays on screen.
					touchStruct.General_group.Clear();
					touchStruct.load_data();
					ShowGroup(null);
				}
				// This stays inside the try, so if loading or saving throws, the message is shown
				// and the view does not switch.
				clbGroups.Visible = !clbGroups.Visible;
				lbItems.Visible = !clbGroups.Visible;
			}
			catch (Exception E)
			{
				MessageBox.Show("Грешка: " + E.Message);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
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
			this.lbGroup = new System.Windows.Forms.Label();
			this.lbItems = new System.Windows.Forms.ListBox();
			this.clbGroups = new System.Windows.Forms.CheckedListBox();
			this.lbChosen = new System.Windows.Forms.ListBox();
			this.btBack = new System.Windows.Forms.Button();
			this.btGroups = new System.Windows.Forms.Button();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbGroup
			// 
			this.lbGroup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.lbGroup.Location = new System.Drawing.Point(4, 4);
			this.lbGroup.Name = "lbGroup";
			this.lbGroup.Size = new System.Drawing.Size(232, 18);
			// 
			// lbItems
			// 
			this.lbItems.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.lbItems.Location = new System.Drawing.Point(2, 24);
			this.lbItems.Name = "lbItems";
			this.lbItems.Size = new System.Drawing.Size(236, 170);
			this.lbItems.TabIndex = 0;
			this.lbItems.Click += new System.EventHandler(this.lbItems_Click);
			// 
			// clbGroups
			// 
			this.clbGroups.CheckOnClick = true;
			this.clbGroups.Location = new System.Drawing.Point(2, 24);
			this.clbGroups.Name = "clbGroups";
			this.clbGroups.Size = new System.Drawing.Size(236, 170);
			this.clbGroups.TabIndex = 1;
			this.clbGroups.Visible = false;
			// 
			// lbChosen
			// 
			this.lbChosen.Location = new System.Drawing.Point(2, 198);
			this.lbChosen.Name = "lbChosen";
			this.lbChosen.Size = new System.Drawing.Size(236, 56);
			this.lbChosen.TabIndex = 2;
			// 
			// btBack
			// 
			this.btBack.Location = new System.Drawing.Point(2, 260);
			this.btBack.Name = "btBack";
			this.btBack.Size = new System.Drawing.Size(56, 29);
			this.btBack.TabIndex = 3;
			this.btBack.Text = "Назад";
			this.btBack.Click += new System.EventHandler(this.btBack_Click);
			// 
			// btGroups
			// 
			this.btGroups.Location = new System.Drawing.Point(60, 260);
			this.btGroups.Name = "btGroups";
			this.btGroups.Size = new System.Drawing.Size(56, 29);
			this.btGroups.TabIndex = 4;
			this.btGroups.Text = "Групи";
			this.btGroups.Click += new System.EventHandler(this.btGroups_Click);
			// 
			// btOK
			// 
			this.btOK.BackColor = System.Drawing.Color.DarkSeaGreen;
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(118, 260);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(60, 29);
			this.btOK.TabIndex = 5;
			this.btOK.Text = "Готово";
			// 
			// btCancel
			// 
			this.btCancel.BackColor = System.Drawing.Color.RosyBrown;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(180, 260);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(58, 29);
			this.btCancel.TabIndex = 6;
			this.btCancel.Text = "Откажи";
			// 
			// fmTouchScreen
			// 
			this.CancelButton = this.btCancel;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.lbGroup);
			this.Controls.Add(this.lbItems);
			this.Controls.Add(this.clbGroups);
			this.Controls.Add(this.lbChosen);
			this.Controls.Add(this.btBack);
			this.Controls.Add(this.btGroups);
			this.Controls.Add(this.btOK);
			this.Controls.Add(this.btCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "fmTouchScreen";
			this.Text = "Избор на стоки";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
	}
}

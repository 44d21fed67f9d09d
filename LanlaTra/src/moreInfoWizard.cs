/*
 * Plain data holders with no behaviour: one gathers an entity's identity, balance, discount and
 * price-list settings, the other carries three id/name lists, the indexes chosen from them, and a
 * date and number.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace LanlaTra {
	public class SelbuyInformation {
		public int sb_idnumb;
		public string sb_name;
		public double sb_saldo = 0;
		public string sb_bulstat;
		public string sb_firmAddr;
		public string sb_subMolName;
		public double sb_percentDiscount = 0;
		public bool sb_priceListFound = false;
		public int price_list = 0;
		public int price_list_stocks = 0;
		public string sb_IdNomer;
		public int workWithPrice = 0;
	}

	public class moreInfoWizard {

		public List<listTwoItem> listSelbuyPages = new List<listTwoItem>();
		public List<listTwoItem> listSelbuyGroups = new List<listTwoItem>();
		public List<listTwoItem> DocumentInformation = new List<listTwoItem>();

		public SelbuyInformation Selbuy = new SelbuyInformation();
		/// <summary>
		/// -1 is never a valid list index, so these start out meaning nothing is chosen yet.
		/// </summary>
		public int selectedDocument = -1;
		public int selectedPage = -1;
		public int selectedGroup = -1;

		/// <summary>
		/// Set once when the object is built, so this holds its creation time until a caller
		/// overwrites it.
		/// </summary>
		public DateTime DocDate = System.DateTime.Now;
		public Double ExitNumber = 0;

	}
}

/*
 * Pairs an integer id with a name, and its text form is just the name, so anything that shows the
 * item by its text shows only the name.
 */
namespace LanlaTra
{
	public class listTwoItem {
		private int pIdnumb = -1;
		private string pName = "";

		public listTwoItem(int idnumb_, string Name_) {
			Idnumb = idnumb_;
			Name = Name_;
		}

		public int Idnumb {
			set { pIdnumb = value; }
			get { return pIdnumb; }
		}

		public string Name {
			set { pName = value; }
			get { return pName; }
		}

		public override string ToString()
		{
			return pName;
		}

	}
} 

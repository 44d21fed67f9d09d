using System;
using ysutils;

namespace LanlaTra
{
	/// <summary>
	/// Options of the cash-desk screen (Safe): whether a chosen client's unpaid documents are
	/// listed, and the period, in days back from today, over which they are looked for (0: all).
	/// </summary>
	public struct SafeOptionsData
	{
		public bool LoadUnPayedDocuments;
		public int Period;
	}

	public class KasaOptions
	{
		/// <summary>
		/// Reads section KasaOptions of options.xml in the given folder; a missing file or key
		/// gives the defaults: all unpaid documents are listed.
		/// </summary>
		public static SafeOptionsData LoadStruct(string optionsPath)
		{
			XmlIniClass IniFile = new XmlIniClass(optionsPath + @"\options.xml");
			SafeOptionsData Result = new SafeOptionsData();
			Result.LoadUnPayedDocuments = IniFile.ReadBool("KasaOptions", "LoadUnPayedDocuments", true);
			Result.Period = IniFile.ReadInt("KasaOptions", "Period", 0);
			return Result;
		}
	}
}

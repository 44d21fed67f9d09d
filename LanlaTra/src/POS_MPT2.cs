/*
 * Printer profile that keeps all serial settings of the base class, starts with a 32-character
 * line width that SetSymbolPerLine can change, and always reports code page number 6.
 */
using System.IO.Ports;

namespace LanlaTra
{
	class POS_MPT2 : POS_PRINTER
	{
		private byte SymbolsPerLine = 32;

		#region Constructors

		public POS_MPT2()
		{
		}

		#endregion

		#region Open/Close Port

		#endregion

		#region Print Functions

		#endregion

		#region POS_PRINTER Members

		public override byte GetSymbolsPerLine()
		{
			//Initial - 32
			return SymbolsPerLine;
		}

		public override void SetSymbolPerLine(byte symbols)
		{ 
			SymbolsPerLine = symbols;
		}

		public override byte GetCodePage()
		{
			return 6;
		}

		#endregion
	}
}

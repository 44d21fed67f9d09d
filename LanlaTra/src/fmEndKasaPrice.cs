namespace LanlaTra
{
	/// <summary>
	/// End-of-sale payment form of the sale screen. fmRevision and fmTransferStocks, copied from
	/// that screen, keep a field of this type and never use it.
	/// </summary>
	public class fmEndKasaPrice : System.Windows.Forms.Form
	{
	}
}

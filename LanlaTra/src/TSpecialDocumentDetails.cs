namespace LanlaTra
{
    /// <summary>
    /// Details a document printer adds to some documents when the caller sets them: the number of the warehouse
    /// voucher, the agent's and the seller's names. Empty until set.
    /// </summary>
    public class TSpecialDocumentDetails
    {
        private Global dataModule;
        public int SkladVoucherNumber = 0;
        public string AgentName = string.Empty;
        public string SellerName = string.Empty;

        public TSpecialDocumentDetails(Global dModule)
        {
            dataModule = dModule;
        }
    }
}

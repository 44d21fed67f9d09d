using System.Collections.Generic;

namespace LanlaTra
{
    /// <summary>
    /// A bill or invoice for the Zeka session printer (ZekaFP, Faktura_FP07): the invoice's fields and the paid sum.
    /// </summary>
    public struct BillInfo
    {
        public string InvoiceNumber;
        public string Client_Name, Client_IdNumber, Client_Bulstat, Client_Address;
        public List<StkInfo> StocksList;
        public double DDS_Percent;
        public string Deal_Place, Deal_Date;
        public string Poluchil, Systavil;
        public double Payed;
    }
}

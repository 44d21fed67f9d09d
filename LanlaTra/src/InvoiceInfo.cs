/*
 * Holds one invoice's data as public fields in a mutable struct, with no methods of its own.
 */
using System.Collections.Generic;

namespace LanlaTra
{
    /// <summary>
    /// struct to store Invoice Info
    /// </summary>
    public struct BillInfo
    {
        public string InvoiceNumber;
        public string Client_Name, Client_IdNumber, Client_Bulstat, Client_Address;
        /// <summary>
        /// Null until assigned; copies of the struct share this one list, so adding to it through
        /// any copy shows in all.
        /// </summary>
        public List<StkInfo> StocksList;
        public double DDS_Percent;
        public string Deal_Place, Deal_Date;
        public string Poluchil, Systavil;
        public double Payed;
    }
}

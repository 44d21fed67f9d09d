/*
 * Holds one paid document's ID, amount, date and type, set only through the constructor and
 * read-only afterwards; PrintSafeDocument prints one line from each item's DocDate and Payed.
 */
using System;
using System.Data.OleDb;
using System.Xml.Serialization;

namespace LanlaTra
{
    public class SafeDocumentInfo
    {
        private double payed;
        private DateTime docDate;
        private long docID;
        private Int32 docType;
        
        public double Payed
        {
            get { return payed; }
        }

        public DateTime DocDate
        {
            get { return docDate; }
        }

        public Int64 DocID
        {
            get { return docID; }
        }

        public Int32 DocType
        {
            get { return docType; }
        }

        public SafeDocumentInfo(Int64 id, double money, DateTime date, Int32 tip)
        {
            docID = id;
            payed = money;
            docDate = date;
            docType = tip;
        }
    }
}

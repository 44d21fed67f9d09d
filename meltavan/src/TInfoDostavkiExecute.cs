/*
 * Holds the header values for running one delivery as a struct: type, total and paid sums, PC
 * name, user, selbuy id, sub id, document type and date, and an exit number. The properties pass
 * straight through to private fields without validation. Because it is a value type, setting a
 * property on a copy, such as one returned from a method or a List indexer, leaves the original
 * unchanged; a List indexer result cannot even be assigned to directly. A default instance has
 * zeros, a null PCName and DateTime.MinValue for DocDate.
 */
using System;

namespace meltavan
{
    public struct TInfoDostavkiExecute
    {
        private int pTipdostavka;
        private double pTotalsum;
        private double pPaysum;
        private string pPCName;
        private int pUserIdnumb;
        private int pSelbuy_idnumb;
        private int pSub_id;
        private int pDocType;
        private DateTime pDocDate;
        /// <summary>
        /// Stored as a double, though it is named a number; exact only for whole values up to 2^53.
        /// </summary>
        private double pExitNumber;
        
        public int Sub_id
        {
            get { return pSub_id; }
            set { pSub_id = value; }
        }

        public int Selbuy_idnumb
        {
            get { return pSelbuy_idnumb; }
            set { pSelbuy_idnumb = value; }
        }
        
        public int Tipdostavka
        {
            get { return pTipdostavka; }
            set { pTipdostavka = value; }
        }
        
        public double Totalsum
        {
            get { return pTotalsum; }
            set { pTotalsum = value; }
        }
       
        public double Paysum
        {
            get { return pPaysum; }
            set { pPaysum = value; }
        }
      
        public string PCName
        {
            get { return pPCName; }
            set { pPCName = value; }
        }
      
        public int UserIdnumb
        {
            get { return pUserIdnumb; }
            set { pUserIdnumb = value; }
        }

        public int DocType
        {
            get { return pDocType; }
            set { pDocType = value; }
        }

        public DateTime DocDate
        {
            get { return pDocDate; }
            set { pDocDate = value; }
        }
        public double ExitNumber
        {
            get { return pExitNumber; }
            set { pExitNumber = value; }
        }
    }
}

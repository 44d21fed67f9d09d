/*
 * Plain data classes carry stock transfer lines, price checks, unpaid document and payment
 * records, client search options, and int or bool results paired with error text. ConnectionInfo
 * holds one Firebird connection and its transaction under a numeric id. A caller constructs it,
 * calls OpenConnection, uses the public Connection and Transaction fields, and then calls
 * CloseConnection. Open failures are caught rather than thrown: the method returns false and
 * leaves the message in Error.
 */
using System;
using FirebirdSql.Data.FirebirdClient;
using System.Data.Common;

namespace meltavan
{
    public class TinsTransferStocks
    {
        public int Stock_id;
        public string Stock_Name;
        public double Stock_Quantity;
        public int Sub_id;
        public double ActualQuantity;
        public string Code;
        public bool complexCode;
        public double Price;
        public int Price_type;
        public double BCQuantity;
    }
    public class PriceCheckIn
    {
        public string barcode;
        public int stkId;
        public byte priceInfo;
        public int subId;
    }
    public class PriceCheckInfo
    {
        public int StkID;
        public string Barcode;
        public string StkName;
        public double Quantity;
        public double Price;
        public string Sign;
        public int Gr_ID;
        public string Error;
        public StkPrices AllPrices;
        public int Deliverer;
    }

    public class TransferStocksPriceList
    {
        public int stk_idnumb;
        public double Price;
    }

    public class UnPayedDocumentsInfo
    {
        public long DocID = 0;
        public double DocSum = 0.0;
        public double Payed = 0.0;
        public double UnPayed = 0.0;
        public DocType Vid = DocType.None;
        /// <summary>
        /// DocDate defaults to the moment the object is constructed, not to any document date.
        /// </summary>
        public DateTime DocDate = DateTime.Now;
        public string Error = "";
        public string DocNumber = "0";
        public int DocumentType = 0;
    }

    public class PayDocumentInfo
    {
        public long DocID = 0;
        public long PayedWithDoc = 0;
        public double Payed = 0.0;
    }
    public class ClientSearchOptins
    {
        /// <summary>
        /// Defaults are searching by ID, any pattern, all client types, and value 0.
        /// </summary>
        public ClientSearchOptins()
        {
            Mode = SearchClientMode.byID;
            Pattern = SearchPattern.spAny;
            Type = SearchClientType.sctAll;
            Value = 0;
        }
        public SearchClientMode Mode;
        public SearchPattern Pattern;
        public SearchClientType Type;
        public Int32 Value;
    }

    public class IntResult
    {
        public Int32 Result = 0;
        public string Error = "";
        /// <summary>
        /// The parameterless constructor overrides the field initializer of 0, so a default
        /// IntResult reads as Result -1 with empty Error.
        /// </summary>
        public IntResult()
        {
            Result = -1;
            Error = "";
        }
        public IntResult(Int32 result, string error)
        {
            Result = result;
            this.Error = error;
        }
    }

    public class BoolResult
    {
        public bool Result = false;
        public string Error = "";

        public BoolResult()
        {
            Result = false; Error = "";
        }

        public BoolResult(bool result, string error)
        {
            this.Result = result;
            this.Error = error;
        }
    }

    public class ConnectionInfo
    {
        private Int32 id;
        /// <summary>
        /// Empty until an OpenConnection call fails. After a failure it keeps that exception
        /// message, because a later successful open does not clear it.
        /// </summary>
        public string Error
        {
            get
            {
                return ErrorMessage;
            }
        }
        public Int32 ID
        {
            get
            {
                return id;
            }
        }
        public FbConnection Connection = null;
        public FbTransaction Transaction = null;
        private string ErrorMessage = "";

        public ConnectionInfo(Int32 connID)
        {
            id = connID;
        }

        /// <summary>
        /// Returns true only when both Open and BeginTransaction succeed. If Open throws,
        /// Connection is still assigned but not open; if BeginTransaction throws, Connection is
        /// open. In both cases Transaction stays null.
        /// </summary>
        public bool OpenConnection(string connectionString)
        {
            FbTransactionOptions o = new FbTransactionOptions();
            o.TransactionBehavior = FbTransactionBehavior.NoWait;
            // Drops any transaction reference from an earlier call, so a failed open leaves
            // Transaction null.
            Transaction = null;
            try
            {
                Connection = new FbConnection(connectionString);
                Connection.Open();
                // Transaction options: NoWait makes a conflicting lock fail at once instead of
                // blocking.
                Transaction = Connection.BeginTransaction(o);
            }
            catch (System.Exception ex)
            {
                ErrorMessage = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Expects a prior successful OpenConnection, because both fields are used without null
        /// checks. The transaction is disposed before its connection is closed.
        /// </summary>
        public void CloseConnection()
        {
            Transaction.Dispose(); Transaction = null;
            Connection.Close();
            Connection.Dispose();
            Connection = null;
        }

    }
}

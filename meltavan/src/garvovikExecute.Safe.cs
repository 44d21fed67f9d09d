/*
 * Cash-desk operations for the mobile client. KasovOrder and PaySelectedDocuments work inside a
 * transaction already held in ConnectionPool under connID, found by GetConnectionIndex, and
 * neither commits nor rolls back themselves. GetPayedDocsInfo opens its own connection to list a
 * client's unpaid documents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    public partial class garvovikExecute
    {
        /// <summary>
        /// The cash order of the cash desk (LanlaTra's Safe), made through CreateKasovOrder2 inside the
        /// pooled transaction connID. ERROR is "NONE" on success, else the message.
        /// </summary>
        public static TSafe_Result KasovOrder(Safe_Info safeInfo, int connID)
        {
            TSafe_Result result = new TSafe_Result();
            try
            {
                int index = GetConnectionIndex(connID);
                if (index == -1)
                    throw new Exception("Connection id was not found.");
                FbConnection fb1 = ConnectionPool[index].Connection;
                FbTransaction tr = ConnectionPool[index].Transaction;
                result = CreateKasovOrder2(safeInfo, ref fb1, ref tr);
                // "NONE" replaces whatever ERROR the order came back with. On failure, result is
                // still the fresh object created above, with only ERROR set.
                result.ERROR = "NONE";
            }
            catch (Exception e)
            {
                result.ERROR = e.Message;
            }
            return result;
        }

        /// <summary>
        /// Links each paid document to the cash order that paid it (PayDocuments) inside the pooled
        /// transaction connID. Returns "" on success, else the message.
        /// </summary>
        public static string PaySelectedDocuments(PayDocumentInfo[] payDocInfo, int connID)
        {
            try
            {
                int index = GetConnectionIndex(connID);
                if (index == -1)
                    throw new Exception("Connection id was not found.");
                FbConnection fb1 = ConnectionPool[index].Connection;
                FbTransaction tr = ConnectionPool[index].Transaction;
                // Each document gets its own PayDocuments call with a one-entry map from its id,
                // cast to int, to the paid amount. If one fails, later ones are skipped and the
                // earlier ones stay in the pooled transaction. An empty array returns "".
                foreach (PayDocumentInfo doc in payDocInfo)
                {
                    TSafe_Result order = new TSafe_Result();
                    order.STK_IDNUMB_PRIHOD = doc.PayedWithDoc;
                    TDocumentsPayment docObj = new TDocumentsPayment();
                    docObj.docInfo.Add((int)doc.DocID, doc.Payed);
                    PayDocuments(order, docObj, ref fb1, ref tr);
                }
            }
            catch (Exception e)
            {
                return e.Message;
            }
            return "";
        }

        /// <summary>
        /// The client's open documents (those GetDocuments spreads a payment over), oldest first;
        /// Period > 0 keeps only those of the last Period days. An error comes back as one entry
        /// holding it in Error.
        /// </summary>
        public static UnPayedDocumentsInfo[] GetPayedDocsInfo(int sb_idnumb, int Period, string connectionstring)
        {
            List<UnPayedDocumentsInfo> result = new List<UnPayedDocumentsInfo>();
            FbConnection fb1 = new FbConnection(connectionstring);
            try
            {
                fb1.Open();
                string query = "select d.stk_idnumb, d.p_cashsum, d.p_docnumb, d.p_docdate, d.p_doctype," +
                               "       (returnnotnull(d.p_paysum) + returnnotnull(d.extrapay_real) + returnnotnull(d.extrapay_bank)) plateno" +
                               " from doc d" +
                               " where d.stk_idnumb_selbuy = @CLIENT_ID AND d.op_finish = 0 AND" +
                               "       ((d.status = '') OR (d.status is Null)) AND (d.p_docdate >= @FROM_DATE)" +
                               " order by d.p_date asc";
                FbCommand cmd = new FbCommand(query, fb1);
                cmd.Parameters.Add("@CLIENT_ID", FbDbType.Integer).Value = sb_idnumb;
                // Period 30 keeps documents dated from midnight 30 days before today onwards. Zero
                // or a negative Period uses 1900-01-01, which in practice keeps every open
                // document.
                cmd.Parameters.Add("@FROM_DATE", FbDbType.TimeStamp).Value = Period > 0 ? DateTime.Today.AddDays(-Period) : new DateTime(1900, 1, 1);
                DataSet ds = new DataSet();
                new FbDataAdapter(cmd).Fill(ds);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ysDataRow row = new ysDataRow(dr);
                    UnPayedDocumentsInfo info = new UnPayedDocumentsInfo();
                    info.DocID = row["stk_idnumb"].AsInt();
                    // Both sums are taken as absolute values, so a document of -120 with -20 paid
                    // gives DocSum 120, Payed 20 and UnPayed 100.
                    info.DocSum = Math.Abs(row["p_cashsum"].AsDouble());
                    info.Payed = Math.Abs(row["plateno"].AsDouble());
                    info.UnPayed = info.DocSum - info.Payed;
                    info.DocDate = row["p_docdate"].AsDateTime();
                    // The document number is read as an integer before being turned into text.
                    info.DocNumber = row["p_docnumb"].AsInt().ToString();
                    info.DocumentType = row["p_doctype"].AsInt();
                    result.Add(info);
                }
            }
            catch (Exception e)
            {
                UnPayedDocumentsInfo err = new UnPayedDocumentsInfo();
                err.Error = e.Message;
                return new UnPayedDocumentsInfo[] { err };
            }
            finally
            {
                fb1.Close();
            }
            return result.ToArray();
        }
    }
}

/*
 * Collects the printable data of one document in a single pass over one connection: the DOC row
 * joined to its client, user and object firm, then the rows for currencies 1 to 4. Sums converted
 * into the other currencies use the document's own rates, falling back to the current sell rate.
 * Any exception, including a missing document, becomes Round -10 with its message. Fields filled
 * before the failure stay in the result.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    public partial class garvovikExecute
    {
        // Document types (LanlaTra's TFactType) that are invoices.
        static readonly int[] InvoiceDocTypes = { 21, 22, 24, 25, 28, 29, 32, 37, 38 };

        /// <summary>
        /// What a document's receipt or invoice prints (LanlaTra's ExtraDataClass): its sums (also in
        /// currencies 1..4 at the document's rates, else today's), what was paid, the client, the
        /// operator and the firm. Round -10 with the message in ResultMsg when it cannot be read.
        /// </summary>
        public static TExtraKasaData_Server GetDocInfo(long docID, string connectionstring)
        {
            TExtraKasaData_Server info = new TExtraKasaData_Server();
            try
            {
                // The connection is opened inside the outer try, so a failed open also ends as
                // Round -10.
                FbConnection Conn = new FbConnection(connectionstring);
                Conn.Open();
                try
                {
                    // basicsum adds abs(quantity) × base price over the document's SELLBUY lines,
                    // so returned quantities count as positive; lines of -2 × 5 and 3 × 1 give 13.
                    // user_name takes the object's user when user_idnumb is -1. OBJECTS is joined
                    // on 1 = 1, and only the first resulting row is read.
                    FbCommand com = new FbCommand("select d.p_doctype, d.p_docnumb, d.paytype, returnnotnull(d.p_cashsum) p_cashsum, returnnotnull(d.p_cashdds) p_cashdds, " +
                        "returnnotnull(d.p_paysum) p_paysum, d.v2, d.v3, d.v4, " +
                        "(select sum(abs(sb.ex_fullq) * sb.bazova_sdds) from sellbuy sb where sb.doc_idnumb = d.stk_idnumb) basicsum, " +
                        "s.sb_firmname, s.sb_firmbulstat, s.sb_firmdannumb, s.sb_submolname, s.sb_firmaddr, " +
                        "iif(d.user_idnumb = -1, o.obj_username, u.user_name) user_name, o.obj_firmname " +
                        "from doc d left join selbuy s on (s.stk_idnumb = d.stk_idnumb_selbuy) left join users u on (u.user_idnumb = d.user_idnumb) " +
                        "left join objects o on (1 = 1) where d.stk_idnumb = @DOC_ID", Conn);
                    com.Parameters.Add("@DOC_ID", FbDbType.BigInt).Value = docID;
                    DataSet ds = new DataSet();
                    new FbDataAdapter(com).Fill(ds);
                    // No DOC row with this id raises an exception, which the outer catch turns
                    // into Round -10.
                    if (ds.Tables[0].Rows.Count == 0)
                        throw new Exception("Не е намерен документ " + docID);
                    ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);

                    DataSet dsv = new DataSet();
                    new FbDataAdapter(new FbCommand("select v_idnumb, v_sing, v_curssell from dbvaluti where v_idnumb between 1 and 4", Conn)).Fill(dsv);
                    // Both arrays are indexed directly by v_idnumb (1..4), and index 0 is unused.
                    // Currency 1 keeps rate 1, so its sum equals CashSum. Currencies 2 to 4 start
                    // from the document's v2..v4.
                    string[] sign = { "", "", "", "", "" };
                    double[] rate = { 1, 1, row["v2"].AsDouble(), row["v3"].AsDouble(), row["v4"].AsDouble() };
                    foreach (DataRow dr in dsv.Tables[0].Rows)
                    {
                        ysDataRow v = new ysDataRow(dr);
                        int i = v["v_idnumb"].AsInt();
                        sign[i] = v["v_sing"].AsString();
                        // A document rate of 0 or less falls back to the current sell rate. A
                        // currency with no DBVALUTI row keeps an empty sign and the document rate.
                        if (rate[i] <= 0) rate[i] = v["v_curssell"].AsDouble();
                    }

                    info.CashSum = row["p_cashsum"].AsDouble();
                    info.CashSumFirstV = info.CashSum;
                    // With a rate of 2 and CashSum 100, the result is 50.00. A rate that is still
                    // 0 or less gives 0 instead of a division.
                    info.CashSumSecondV = rate[2] > 0 ? Math.Round(info.CashSum / rate[2], 2) : 0;
                    info.CashSumThirdV = rate[3] > 0 ? Math.Round(info.CashSum / rate[3], 2) : 0;
                    info.CashSumFourthV = rate[4] > 0 ? Math.Round(info.CashSum / rate[4], 2) : 0;
                    info.SignFirstV = sign[1];
                    info.SignSecondV = sign[2];
                    info.SignThirdV = sign[3];
                    info.SignFourthV = sign[4];
                    info.CashDDS = row["p_cashdds"].AsDouble();
                    info.CashByBasicSell = Math.Round(row["basicsum"].AsDouble(), 2);
                    info.ResultMsg = "";
                    // A document counts as an invoice only if its type is listed in
                    // InvoiceDocTypes.
                    info.Invoice = Array.IndexOf(InvoiceDocTypes, row["p_doctype"].AsInt()) >= 0;
                    info.InvoiceNumb = row["p_docnumb"].AsInt().ToString();
                    info.FirmName = row["sb_firmname"].AsString();
                    info.DanNumb = row["sb_firmbulstat"].AsString();
                    info.FirmDanNumber = row["sb_firmdannumb"].AsString();
                    info.Firm_IdNumber = row["sb_firmdannumb"].AsString();
                    info.Mol = row["sb_submolname"].AsString();
                    info.ClientAddress = row["sb_firmaddr"].AsString();
                    info.PaySum = row["p_paysum"].AsDouble();
                    // Change is never negative. Paid 50 against 42.30 gives Resto 7.70 and
                    // PaySumNoResto 42.30. Paid 40 gives Resto 0 and PaySumNoResto 40.
                    info.Resto = Math.Max(0, Math.Round(info.PaySum - info.CashSum, 2));
                    info.PaySumNoResto = info.PaySum - info.Resto;
                    info.UserName = row["user_name"].AsString();
                    info.Round = 0;
                    // DOC keeps no additional payment of the sale (AddPayType/AddPaySum stay 0).
                    info.PayType = (short)row["paytype"].AsInt();
                    info.ObjectFirmName = row["obj_firmname"].AsString();
                    // -1: the printer's own copies setting decides.
                    info.NonFiscalCopiesCount = -1;
                    // This is read through connectionstring, not Conn. If it fails, the catch
                    // still returns Round -10 even though every other field is already filled.
                    info.DDS_Percent_B = GetDdsPercent("Б", connectionstring);
                }
                finally
                {
                    // Closes the connection on both success and exception, before the outer catch
                    // runs.
                    Conn.Close();
                }
            }
            catch (Exception e)
            {
                // Success sets Round to 0, so -10 is how callers tell a failed read apart.
                info.Round = -10;
                info.ResultMsg = e.Message;
            }
            return info;
        }
    }
}

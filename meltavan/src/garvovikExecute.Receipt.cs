/*
 * Resolves scanned codes and loaded orders into order lines that carry each goods' barcodes and
 * weighed-label masks. GetStkInfo and GetZaqvkaInfo each open their own connection, query
 * BARCODES, STOCKS6, DOC, SELBUY and SELLBUY, and close it in finally. Both build lines through
 * NewOrderLine and barcode entries through NewBarcodeInfo, so a query feeding these helpers must
 * return the columns they read. Errors never leave either public method as exceptions: they come
 * back in the returned object.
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
        /// Finds the goods a scanned code names: by the whole code, or for a weighed label (13
        /// digits) by the stored code it starts with (6 or 7 characters). Each hit comes back with
        /// that code and its mask; nothing found gives an empty array, an error one entry with
        /// stkID -1 and the message in stkName.
        /// </summary>
        public static TOrderInfo[] GetStkInfo(string barcode, string connectionstring)
        {
            List<TOrderInfo> result = new List<TOrderInfo>();
            FbConnection fb1 = new FbConnection(connectionstring);
            try
            {
                fb1.Open();
                FbCommand cmd = new FbCommand("SELECT S.STK_IDNUMB, S.STK_NAME, S.STK_INTEGERQFLAG, BC.CODE, BC.BARTYPE " +
                    "FROM BARCODES BC INNER JOIN STOCKS6 S ON (S.STK_IDNUMB = BC.IDSTOCKS) " +
                    "WHERE ((BC.CODE = @CODE) OR ((BC.BARTYPE IN (-2, -4)) AND ((BC.CODE = @CODE6) OR (BC.CODE = @CODE7)))) " +
                    "AND (S.DELETEROW = 0) AND ((BC.DELETED IS NULL) OR (BC.DELETED = 0))", fb1);
                cmd.Parameters.Add("@CODE", FbDbType.VarChar).Value = barcode;
                // For a 13-character code such as "2100123004567", CODE6 is "210012" and CODE7 is
                // "2100123", so a weighed-label barcode stored with either prefix matches. For any
                // other length, both parameters hold the whole code, and the weighed branch
                // matches only what CODE already matches.
                cmd.Parameters.Add("@CODE6", FbDbType.VarChar).Value = barcode.Length == 13 ? barcode.Substring(0, 6) : barcode;
                cmd.Parameters.Add("@CODE7", FbDbType.VarChar).Value = barcode.Length == 13 ? barcode.Substring(0, 7) : barcode;
                DataSet ds = new DataSet();
                new FbDataAdapter(cmd).Fill(ds);
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ysDataRow row = new ysDataRow(dr);
                    TOrderInfo info = NewOrderLine(row);
                    // Each hit carries just the one barcode row that matched, not every code of
                    // the goods, so one goods can appear several times if several of its codes
                    // match.
                    info.barcodes = new BasicBarcodeInfo[] { NewBarcodeInfo(row) };
                    result.Add(info);
                }
            }
            catch (Exception ex)
            {
                TOrderInfo error = new TOrderInfo();
                error.stkID = -1;
                error.stkName = ex.Message;
                error.errorMessage = ex.Message;
                // Hits gathered before the failure are dropped, so an error always comes back as
                // exactly one entry.
                result.Clear();
                result.Add(error);
            }
            finally
            {
                fb1.Close();
            }
            return result.ToArray();
        }

        /// <summary>
        /// Loads an order (a DOC of type 30, "Заявка") with its client and lines: each line holds
        /// the ordered quantity and every barcode of its goods with the code's mask.
        /// </summary>
        public static ZaqvkaInfo GetZaqvkaInfo(int zaqvkaID, string connectionstring)
        {
            ZaqvkaInfo result = new ZaqvkaInfo();
            result.zaqvkaID = zaqvkaID;
            result.errorMessage = "";
            FbConnection fb1 = new FbConnection(connectionstring);
            try
            {
                fb1.Open();
                // The order is looked up by its STK_IDNUMB, and only rows of document type 30
                // count. Returning inside try still runs finally, so the connection is closed on
                // the not-found path too.
                FbCommand cmd = new FbCommand("SELECT D.P_DOCNUMB, D.STK_IDNUMB_SELBUY FROM DOC D WHERE (D.STK_IDNUMB = @ID) AND (D.P_DOCTYPE = 30)", fb1);
                cmd.Parameters.Add("@ID", FbDbType.Integer).Value = zaqvkaID;
                DataSet ds = new DataSet();
                new FbDataAdapter(cmd).Fill(ds);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    result.errorMessage = "Заявката не е намерена.";
                    return result;
                }
                ysDataRow doc = new ysDataRow(ds.Tables[0].Rows[0]);
                // From here the order counts as found even if no client row exists below; then
                // clientInfo stays unset.
                result.recordFound = true;
                result.orderNumber = doc["P_DOCNUMB"].AsDouble();
                int clientID = doc["STK_IDNUMB_SELBUY"].AsInt();

                cmd = new FbCommand("SELECT STK_IDNUMB, SB_FIRMNAME, SB_MONEY, SB_FIRMBULSTAT, SB_FIRMADDR, SB_SUBMOLNAME, SB_PERCENT_OTS, " +
                    "PRICE_LIST, PRICE_LIST_FOR_STOCK, SB_FIRMDANNUMB, SUB_ID FROM SELBUY WHERE STK_IDNUMB = @ID", fb1);
                cmd.Parameters.Add("@ID", FbDbType.Integer).Value = clientID;
                ds = new DataSet();
                new FbDataAdapter(cmd).Fill(ds);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ysDataRow sb = new ysDataRow(ds.Tables[0].Rows[0]);
                    ClientInfo client = new ClientInfo();
                    client.clientID = sb["STK_IDNUMB"].AsInt();
                    client.clientName = sb["SB_FIRMNAME"].AsString();
                    client.saldo = sb["SB_MONEY"].AsDouble();
                    client.clientBulstat = sb["SB_FIRMBULSTAT"].AsString();
                    client.clientAddress = sb["SB_FIRMADDR"].AsString();
                    client.mol = sb["SB_SUBMOLNAME"].AsString();
                    client.discount = sb["SB_PERCENT_OTS"].AsDouble();
                    client.plGroupsID = sb["PRICE_LIST"].AsInt();
                    client.plStockID = sb["PRICE_LIST_FOR_STOCK"].AsInt();
                    // A price list is in use when either the group or the stock price-list id is
                    // non-zero, for example 0 and 12 gives plFound true.
                    client.plFound = (client.plGroupsID != 0) || (client.plStockID != 0);
                    client.clientCode = sb["SB_FIRMDANNUMB"].AsString();
                    // Both the client code and the firm's DAN number are read from the same
                    // SB_FIRMDANNUMB column.
                    client.firmDanNumber = sb["SB_FIRMDANNUMB"].AsString();
                    client.workWithPrice = (byte)GetWorkPrice(sb["SUB_ID"].AsInt());
                    result.clientInfo = client;
                }

                // EX_FULLQ counts into the warehouse, which is where ordered goods come.
                cmd = new FbCommand("SELECT SB.STK_IDNUMB_STOCKS STK_IDNUMB, S.STK_NAME, S.STK_INTEGERQFLAG, SUM(SB.EX_FULLQ) QUANTITY " +
                    "FROM SELLBUY SB INNER JOIN STOCKS6 S ON (S.STK_IDNUMB = SB.STK_IDNUMB_STOCKS) " +
                    "WHERE (SB.DOC_IDNUMB = @ID) AND (SB.RECORD_TYPE = 1) " +
                    "GROUP BY SB.STK_IDNUMB_STOCKS, S.STK_NAME, S.STK_INTEGERQFLAG", fb1);
                cmd.Parameters.Add("@ID", FbDbType.Integer).Value = zaqvkaID;
                ds = new DataSet();
                new FbDataAdapter(cmd).Fill(ds);
                List<TOrderInfo> lines = new List<TOrderInfo>();
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    ysDataRow row = new ysDataRow(dr);
                    TOrderInfo line = NewOrderLine(row);
                    line.clientID = clientID;
                    line.orderedQuantity = row["QUANTITY"].AsDouble();

                    // This is one extra query per line on the same open connection, so an order
                    // with n goods runs n barcode queries.
                    FbCommand bcCmd = new FbCommand("SELECT CODE, BARTYPE FROM BARCODES WHERE (IDSTOCKS = @ID) AND ((DELETED IS NULL) OR (DELETED = 0))", fb1);
                    bcCmd.Parameters.Add("@ID", FbDbType.Integer).Value = line.stkID;
                    DataSet bcDs = new DataSet();
                    new FbDataAdapter(bcCmd).Fill(bcDs);
                    List<BasicBarcodeInfo> barcodes = new List<BasicBarcodeInfo>();
                    foreach (DataRow bcRow in bcDs.Tables[0].Rows)
                    {
                        ysDataRow bc = new ysDataRow(bcRow);
                        barcodes.Add(NewBarcodeInfo(bc));
                    }
                    // A goods with no undeleted barcode gets an empty array, not null.
                    line.barcodes = barcodes.ToArray();
                    lines.Add(line);
                }
                result.orderInfo = lines.ToArray();
            }
            catch (Exception ex)
            {
                // Fields filled before the failure, such as orderNumber or clientInfo, keep their
                // values; only recordFound and errorMessage mark the failure.
                result.recordFound = false;
                result.errorMessage = ex.Message;
            }
            finally
            {
                fb1.Close();
            }
            return result;
        }

        private static TOrderInfo NewOrderLine(ysDataRow row)
        {
            TOrderInfo info = new TOrderInfo();
            info.stkID = row["STK_IDNUMB"].AsInt();
            info.stkName = row["STK_NAME"].AsString();
            // A weighed quantity is read in thousandths unless the goods are counted in whole units.
            info.stkIsMeasurable = row["STK_INTEGERQFLAG"].AsString() == "N";
            info.recordFound = true;
            info.errorMessage = "";
            return info;
        }

        /// <summary>
        /// A weighed label (BARTYPE -2 or -4) holds 13 digits: the stored code, the quantity in the
        /// five digits after the seventh and a check digit, so its mask is e.g. "BBBBBBBQQQQQX";
        /// any other code is matched whole and has no mask.
        /// </summary>
        private static BasicBarcodeInfo NewBarcodeInfo(ysDataRow row)
        {
            BasicBarcodeInfo bc = new BasicBarcodeInfo();
            bc.barcode = row["CODE"].AsString();
            int bartype = row["BARTYPE"].AsInt();
            // The mask is 13 characters long: a 6-character stored code gives "BBBBBBXQQQQQX" and
            // a 7-character one gives "BBBBBBBQQQQQX". A weighed code longer than 7 characters
            // gets no mask.
            bc.mask = (bartype == -2 || bartype == -4) && bc.barcode.Length <= 7
                ? new string('B', bc.barcode.Length).PadRight(7, 'X') + "QQQQQX"
                : "";
            return bc;
        }
    }
}

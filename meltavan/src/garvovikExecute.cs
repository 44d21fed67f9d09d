/*
 * Keeps a static pool of open Firebird connections under small integer IDs and runs stock-transfer
 * work against the database. OpenConnection and CloseConnection hand out and retire pooled
 * connections, returning result objects that carry an error message instead of throwing.
 * getTransferStocksPriceList and EndOfTransferStocks do not use the pool: each opens its own
 * connection from a connection string and closes it before returning. EndOfTransferStocks does all
 * its work in one transaction: it reads currency rates and the configured price kind, refills the
 * transfer buffer table for a PC name, then calls the INS_TRANSFERSTOCKS stored procedure,
 * committing only if every step succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using LanlaTra;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using System.Xml.Serialization;
using System.Web;

namespace meltavan
{
  public partial class garvovikExecute
    {
        /// <summary>
        /// Returns the lowest ID from 1 to 49 not used in ConnectionPool. When all 49 are taken,
        /// every listed entry has its transaction rolled back and its connection closed, the pool
        /// is cleared and 1 is returned.
        /// </summary>
        private static int GetNewConnectionID()
        {
            // NewConnectionID doubles as a found flag: it is set to the candidate i and reset to 0
            // as soon as any pool entry already has that ID.
            int NewConnectionID = 0;
            // Candidates run from 1 through 49. Example: with pool IDs {1, 2, 4}, i=1 and i=2 are
            // taken and i=3 is free, so 3 is returned.
            for (int i = 1; i < 50; i++)
            {
                NewConnectionID = i;
                foreach (ConnectionInfo currConnectionInfo in ConnectionPool)
                {
                    if (currConnectionInfo.ID == NewConnectionID)
                    {
                        NewConnectionID = 0;
                        break;
                    }
                }
                if (NewConnectionID > 0)
                    return NewConnectionID;
            }
            // This point is reached only when all of IDs 1 to 49 are in use. Each try swallows its
            // own exception, so a failing rollback or close on one entry does not stop cleanup of
            // the rest. Pending work on every pooled connection is discarded.
            foreach (ConnectionInfo currConnectionInfo in ConnectionPool)
            {
                try { currConnectionInfo.Transaction.Rollback(); } catch { }
                try { currConnectionInfo.CloseConnection(); } catch { }
            }
            // After the clear, an ID held by an earlier caller is either not found or, once
            // reissued, refers to a newer connection.
            ConnectionPool.Clear();
            return 1;
        }

        /// <summary>
        /// Does a linear search of ConnectionPool for the entry whose ID equals connID and returns
        /// its list position, or -1 if no entry matches.
        /// </summary>
        private static int GetConnectionIndex(int connID)
        {
            for (int i = 0; i < ConnectionPool.Count; i++)
            {
                if (ConnectionPool[i].ID == connID)
                {
                    if (ConnectionPool[i] == null)
                        return -1;
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Takes a free ID first and adds the connection to the pool only after it opens. On
        /// failure the ID is not consumed, so the next call can hand it out again. Note that
        /// GetNewConnectionID may already have rolled back and cleared the whole pool before this
        /// connection is created.
        /// </summary>
        public static IntResult OpenConnection(string connectionString)
        {
            IntResult Result = new IntResult(-1, "");
            int NewID = GetNewConnectionID();
            try
            {
                ConnectionInfo NewConnection = new ConnectionInfo(NewID);
                // ConnectionInfo.OpenConnection reports failure by returning false and filling
                // Error. Throwing here routes that case into the same catch as real exceptions.
                if (!NewConnection.OpenConnection(connectionString))
                    throw new Exception(NewConnection.Error);
                ConnectionPool.Add(NewConnection);
            }
            catch (Exception e)
            {
                // Failure is reported as Result -1 with the exception text. Valid IDs are always 1
                // to 49, so -1 cannot be mistaken for a connection.
                Result.Result = -1;
                Result.Error = e.Message;
                return Result;
            }
            Result.Result = NewID;
            Result.Error = "";
            return Result;
        }

        /// <summary>
        /// cancelAll chooses rollback (true) or commit (false) of the entry's transaction before
        /// the connection is closed. Returns true with an empty error on success, otherwise false
        /// with the exception message.
        /// </summary>
        public static BoolResult CloseConnection(int id, bool cancelAll)
        {
            BoolResult Result = new BoolResult(false, "");
            try
            {
                
                int index = GetConnectionIndex(id);
                if (index == -1)
                    throw new Exception("Connection id was not found.");

                // Order matters: the transaction must end before CloseConnection. If the commit or
                // rollback throws, the close and RemoveAt are skipped and the entry stays in the
                // pool under the same ID.
                if (cancelAll)
                    ConnectionPool[index].Transaction.Rollback();
                else
                    ConnectionPool[index].Transaction.Commit();
                ConnectionPool[index].CloseConnection();
                ConnectionPool.RemoveAt(index);
            }
            catch (Exception e)
            {
                Result.Result = false;
                Result.Error = e.Message;
                return Result;
            }
            Result.Result = true;
            Result.Error = "";
            return Result;
        }

        /// <summary>
        /// Builds a new array parallel to listStocks. Each item keeps the input stk_idnumb, and its
        /// Price is replaced by the stock column chosen by the configured price kind. The input
        /// items themselves are not modified. conn.Open is outside the try, so an open failure
        /// propagates to the caller as an exception.
        /// </summary>
        public static TransferStocksPriceList[] getTransferStocksPriceList(TransferStocksPriceList[] listStocks, string connectionstring)
        {
            List<TransferStocksPriceList> Res = new List<TransferStocksPriceList>();
            FbConnection conn = new FbConnection(connectionstring);
            conn.Open();
            try
            {
                foreach (TransferStocksPriceList CurrStocksPriceList in listStocks)
                {
                    TransferStocksPriceList NewStockPrice = new TransferStocksPriceList();
                    NewStockPrice.stk_idnumb = CurrStocksPriceList.stk_idnumb;
                    NewStockPrice.Price = CurrStocksPriceList.Price;
                    // Defaults to 0, which selects avbuypwdds, when inifile has no
                    // DocumentPrices/Transfer row.
                    int priceKind = 0;

                    // This setting query sits inside the loop, so it runs once per input item on
                    // the same open connection.
                    FbCommand cmdPrice = new FbCommand(@"select value_integer from inifile where ((section = 'DocumentPrices') and (inifile.ident = 'Transfer'))",conn);
                    FbDataAdapter dataAdapterPrice = new FbDataAdapter(cmdPrice);
                    DataSet dsPrice = new DataSet();
                    dataAdapterPrice.Fill(dsPrice);
                    if (dsPrice.Tables[0].Rows.Count > 0)
                    {
                        ysDataRow row = new ysDataRow(dsPrice.Tables[0].Rows[0]);
                        priceKind = row["value_integer"].AsInt();
                    }

                    // The id is bound as a parameter. Deleted stocks (deleterow not 0) return no
                    // row, and the item then keeps the Price it came in with.
                    FbCommand cmd = new FbCommand(@"Select avbuypwdds,stk_basicbuyprice,stk_lastbuyprice,stk_sellprice,stk_sellprice_2,stk_sellprice_3 from stocks6 where (deleterow = 0) and stocks6.stk_idnumb = @id",conn);
                    FbParameter param = new FbParameter("@id", FbDbType.Integer);
                    param.Value = NewStockPrice.stk_idnumb;
                    cmd.Parameters.Add(param);

                    FbDataAdapter dataAdapter = new FbDataAdapter(cmd);
                    DataSet ds = new DataSet();

                    dataAdapter.Fill(ds);

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ysDataRow row = new ysDataRow(ds.Tables[0].Rows[0]);
                        // Maps priceKind to a price column. Example: priceKind 3 copies
                        // stk_sellprice. Any value outside 0 to 5 matches no case and leaves the
                        // input Price unchanged.
                        switch (priceKind)
                        {
                            case 0:
                                NewStockPrice.Price = row["avbuypwdds"].AsDouble();
                                break;
                            case 1:
                                NewStockPrice.Price = row["stk_basicbuyprice"].AsDouble();
                                break;
                            case 2:
                                NewStockPrice.Price = row["stk_lastbuyprice"].AsDouble();
                                break;
                            case 3:
                                NewStockPrice.Price = row["stk_sellprice"].AsDouble();
                                break;
                            case 4:
                                NewStockPrice.Price = row["stk_sellprice_2"].AsDouble();
                                break;
                            case 5:
                                NewStockPrice.Price = row["stk_sellprice_3"].AsDouble();
                                break;
                        }
                    }

                    Res.Add(NewStockPrice);
               }
                // Returns from inside try; the finally below still closes the connection after the
                // array is built.
                return Res.ToArray();
            }
            finally
            {
                conn.Close();
            }

        }

        /// <summary>
        /// Returns an empty string on success or an error message on failure. A failed open returns
        /// before any transaction exists. Later failures roll back everything the method wrote,
        /// including the buffer delete.
        /// </summary>
        public static string EndOfTransferStocks(TInfoTransferStocksBuff[] InfoTransferStocksBuff, TInfoTransferStocksDoc InfoTransferStocksDoc, string connectionstring)
        {
            string Res = "";
            FbConnection conn = new FbConnection(connectionstring);
            try
            {
                conn.Open();
            }
            catch (Exception e)
            {
                Res = e.Message;
                conn = null;
                return Res;
            }
            FbTransactionOptions topt = new FbTransactionOptions();
            // Uses read committed with record versions, so reads see the latest committed data.
            // NoWait makes a lock conflict fail at once instead of blocking; that failure lands in
            // the catch and is rolled back.
            topt.TransactionBehavior = FbTransactionBehavior.ReadCommitted | FbTransactionBehavior.RecVersion | FbTransactionBehavior.NoWait;
            FbTransaction tr = conn.BeginTransaction(topt);

            try
            {
                // The three rates stay at 1 when the query returns no row.
                double v2 = 1;
                double v3 = 1;
                double v4 = 1;

                // Produces at most one row, anchored on currency 2, with currencies 3 and 4 joined
                // by left outer join. If currency 2 is missing, no row comes back and all three
                // defaults stand.
                FbCommand cmdValutes = new FbCommand(@"select v2.v_curssell v2, v3.v_curssell v3, v4.v_curssell v4 from dbvaluti v2 left outer join dbvaluti v3 on (v3.v_idnumb = 3) left outer join dbvaluti v4 on (v4.v_idnumb = 4) where (v2.v_idnumb = 2)", conn, tr);
                FbDataAdapter dataAdapterValute = new FbDataAdapter(cmdValutes);
                DataSet dsValute = new DataSet();
                dataAdapterValute.Fill(dsValute);
                if (dsValute.Tables[0].Rows.Count > 0)
                {
                    ysDataRow row = new ysDataRow(dsValute.Tables[0].Rows[0]);
                    v2 = row["v2"].AsDouble();
                    v3 = row["v3"].AsDouble();
                    v4 = row["v4"].AsDouble();
                }

                // Reads the same DocumentPrices/Transfer setting as getTransferStocksPriceList,
                // but inside the transaction. It is later passed as both the in-price and
                // out-price index.
                int priceKind = 0;

                FbCommand cmdPrice = new FbCommand(@"select value_integer from inifile where ((section = 'DocumentPrices') and (inifile.ident = 'Transfer'))", conn,tr);
                FbDataAdapter dataAdapterPrice = new FbDataAdapter(cmdPrice);
                DataSet dsPrice = new DataSet();
                dataAdapterPrice.Fill(dsPrice);
                if (dsPrice.Tables[0].Rows.Count > 0)
                {
                    ysDataRow row = new ysDataRow(dsPrice.Tables[0].Rows[0]);
                    priceKind = row["value_integer"].AsInt();
                }

                // Removes buffer rows left for the document's PC name before new rows are
                // inserted. The procedure later receives the same pcname with pc_filter_active
                // set. The delete matches the document's pcname, while each insert writes the
                // item's own pcname.
                FbCommand cmdDelete = new FbCommand(@" delete from TRANSFERSTOCKSBUF where PCname = @PC ", conn, tr);
                FbParameter paramPC = new FbParameter("@PC", FbDbType.VarChar);
                paramPC.Value = InfoTransferStocksDoc.pcname;
                cmdDelete.Parameters.Add(paramPC);
                TryToExecuteSQL(ref cmdDelete);

                // A missing or deleted stock throws inside the loop. That aborts the whole
                // transfer and rolls back every insert made so far.
                foreach (TInfoTransferStocksBuff InfoTransferStocksBuffCurr in InfoTransferStocksBuff)
                {
                    // Barcodes are left-joined on the main, non-deleted code, so a stock without
                    // one still returns a row with a null code. Only the first returned row is
                    // used.
                    FbCommand cmd = new FbCommand(@"select s.stk_idnumb,
                                                            s.stk_name,
                                                            bc.code,
                                                            s.kat_number,
                                                            s.stk_sellpricenodds,
                                                            s.stk_sellprice,
                                                            s.stk_sellprice_2nodds,
                                                            s.stk_sellprice_2,
                                                            s.stk_sellprice_3nodds,
                                                            s.stk_sellprice_3,
                                                            dds.dds_idnumb,
                                                            dds.dds_grpercent,
                                                            s.STK_LASTBUYPRICE,
                                                            s.AVBUYPWDDS
                                                            from stocks6 s left outer join barcodes bc on (bc.idstocks = s.stk_idnumb and bc.maincode = 1 and bc.deleted = 0)
                                                            left outer join ddsgroups dds on (dds.dds_idnumb = s.stk_ddsgroupid) where (s.deleterow = 0) and s.stk_idnumb = @stk_idnumb ", conn, tr);
                    FbParameter paramStockId = new FbParameter("@stk_idnumb", FbDbType.Integer);
                    paramStockId.Value = InfoTransferStocksBuffCurr.stk_idnumb_stocks;
                    cmd.Parameters.Add(paramStockId);

                    DataSet tbStocks = new DataSet();
                    FbDataAdapter dataAdapter = new FbDataAdapter(cmd);

                    dataAdapter.Fill(tbStocks);
                    if (tbStocks.Tables[0].Rows.Count == 0)
                        throw new Exception("Не е намерена информациа за стока с Primary key " + InfoTransferStocksBuffCurr.stk_idnumb_stocks.ToString());

                    // rowStocks supplies the barcode, catalogue number and prices copied into the
                    // buffer row.
                    ysDataRow rowStocks = new ysDataRow(tbStocks.Tables[0].Rows[0]);

                    // The buffer row's own key comes from generator gen_transferstocksbuf, which
                    // advances by 1 per insert. The generator increment is not undone by a
                    // rollback.
                    FbCommand cmdInsertInfoTransfer = new FbCommand(@"INSERT INTO TRANSFERSTOCKSBUF(STK_IDNUMB,BARCODE,STK_IDNUMB_STOCKS, SUB_ID_IN,SUB_ID_OUT,QUANTITY,PCNAME,KAT_NUMBER,PARTIDA_ID,PARTIDA, TIMEACTIVITY,SELL_PRICE_1,SELL_PRICE_2,SELL_PRICE_3,DELIVERY_PRICE, AVBUYPRICE,UID,SERIAL_ID,SERIAL,BESTBEFORE) VALUES(GEN_ID(gen_transferstocksbuf, 1),@BARCODE,@STK_IDNUMB_STOCKS, @SUB_ID_IN,@SUB_ID_OUT,@QUANTITY,@PCNAME,@KAT_NUMBER,@PARTIDA_ID,@PARTIDA, @TIMEACTIVITY,@SELL_PRICE_1,@SELL_PRICE_2,@SELL_PRICE_3,@DELIVERY_PRICE, @AVBUYPRICE,@UID,@SERIAL_ID,@SERIAL,@BESTBEFORE) ", conn, tr);

                    FbParameter param1 = new FbParameter("@BARCODE", FbDbType.VarChar);
                    param1.Value = rowStocks["code"].AsString();
                    cmdInsertInfoTransfer.Parameters.Add(param1);

                    FbParameter param2 = new FbParameter("@STK_IDNUMB_STOCKS", FbDbType.Integer);
                    param2.Value = InfoTransferStocksBuffCurr.stk_idnumb_stocks;
                    cmdInsertInfoTransfer.Parameters.Add(param2);

                    FbParameter param3 = new FbParameter("@SUB_ID_IN", FbDbType.Integer);
                    param3.Value = InfoTransferStocksBuffCurr.sub_id_in;
                    cmdInsertInfoTransfer.Parameters.Add(param3);

                    FbParameter param4 = new FbParameter("@SUB_ID_OUT", FbDbType.Integer);
                    param4.Value = InfoTransferStocksBuffCurr.sub_id_out;
                    cmdInsertInfoTransfer.Parameters.Add(param4);

                    FbParameter param5 = new FbParameter("@QUANTITY", FbDbType.Double);
                    param5.Value = InfoTransferStocksBuffCurr.quantity;
                    cmdInsertInfoTransfer.Parameters.Add(param5);

                    FbParameter param6 = new FbParameter("@PCNAME", FbDbType.VarChar);
                    param6.Value = InfoTransferStocksBuffCurr.pcname;
                    cmdInsertInfoTransfer.Parameters.Add(param6);

                    FbParameter param7 = new FbParameter("@KAT_NUMBER", FbDbType.VarChar);
                    param7.Value = rowStocks["kat_number"].AsString();
                    cmdInsertInfoTransfer.Parameters.Add(param7);

                    // Batch, time-activity, serial and best-before fields are always written as
                    // null here.
                    FbParameter param8 = new FbParameter("@PARTIDA_ID", FbDbType.Integer);
                    param8.Value = null;
                    cmdInsertInfoTransfer.Parameters.Add(param8);

                    FbParameter param9 = new FbParameter("@PARTIDA", FbDbType.VarChar);
                    param9.Value = null;
                    cmdInsertInfoTransfer.Parameters.Add(param9);

                    FbParameter param10 = new FbParameter("@TIMEACTIVITY", FbDbType.VarChar);
                    param10.Value = null;
                    cmdInsertInfoTransfer.Parameters.Add(param10);

                    // The three sell prices are copied from the stock row as it is read inside
                    // this transaction.
                    FbParameter param11 = new FbParameter("@SELL_PRICE_1", FbDbType.Double);
                    param11.Value = rowStocks["stk_sellprice"].AsDouble();
                    cmdInsertInfoTransfer.Parameters.Add(param11);

                    FbParameter param12 = new FbParameter("@SELL_PRICE_2", FbDbType.Double);
                    param12.Value = rowStocks["stk_sellprice_2"].AsDouble();
                    cmdInsertInfoTransfer.Parameters.Add(param12);

                    FbParameter param13 = new FbParameter("@SELL_PRICE_3", FbDbType.Double);
                    param13.Value = rowStocks["stk_sellprice_3"].AsDouble();
                    cmdInsertInfoTransfer.Parameters.Add(param13);

                    // DELIVERY_PRICE takes the stock's last buy price, and AVBUYPRICE below takes
                    // avbuypwdds.
                    FbParameter param14 = new FbParameter("@DELIVERY_PRICE", FbDbType.Double);
                    param14.Value = rowStocks["STK_LASTBUYPRICE"].AsDouble();
                    cmdInsertInfoTransfer.Parameters.Add(param14);


                    FbParameter param15 = new FbParameter("@AVBUYPRICE", FbDbType.Double);
                    param15.Value = rowStocks["AVBUYPWDDS"].AsDouble();
                    cmdInsertInfoTransfer.Parameters.Add(param15);

                    // The user ID comes from the document, not the item, so every buffer row in
                    // one call carries the same user.
                    FbParameter param16 = new FbParameter("@UID", FbDbType.Integer);
                    param16.Value = InfoTransferStocksDoc.user_idnumb;
                    cmdInsertInfoTransfer.Parameters.Add(param16);

                    FbParameter param17 = new FbParameter("@SERIAL_ID", FbDbType.Integer);
                    param17.Value = null;
                    cmdInsertInfoTransfer.Parameters.Add(param17);

                    FbParameter param18 = new FbParameter("@SERIAL", FbDbType.VarChar);
                    param18.Value = null;
                    cmdInsertInfoTransfer.Parameters.Add(param18);

                    FbParameter param19 = new FbParameter("@BESTBEFORE", FbDbType.TimeStamp);
                    param19.Value = null;
                    cmdInsertInfoTransfer.Parameters.Add(param19);

                    // Each insert runs on transaction tr, so other transactions cannot see the
                    // buffer rows until the commit.
                    TryToExecuteSQL(ref cmdInsertInfoTransfer);
                }

                {
                // The enclosing braces give these param1..param20 declarations their own scope.
                // Without them, the names would clash with the same-named locals declared in the
                // loop body above.
                FbCommand cmdTransfer = new FbCommand("INS_TRANSFERSTOCKS", conn, tr);
                cmdTransfer.CommandType = CommandType.StoredProcedure;
                
                // Passes the three rates read at the start; each is 1 if that lookup returned no
                // row.
                FbParameter paramV2 = new FbParameter("@v2", FbDbType.Double);
                paramV2.Value = v2;
                cmdTransfer.Parameters.Add(paramV2);

                FbParameter paramV3 = new FbParameter("@v3", FbDbType.Double);
                paramV3.Value = v3;
                cmdTransfer.Parameters.Add(paramV3);

                FbParameter paramV4 = new FbParameter("@v4", FbDbType.Double);
                paramV4.Value = v4;
                cmdTransfer.Parameters.Add(paramV4);

                FbParameter param1 = new FbParameter("@user_idnumb", FbDbType.Integer);
                param1.Value = InfoTransferStocksDoc.user_idnumb;
                cmdTransfer.Parameters.Add(param1);

                FbParameter param2 = new FbParameter("@pcname", FbDbType.VarChar);
                param2.Value = InfoTransferStocksDoc.pcname;
                cmdTransfer.Parameters.Add(param2);

                // Document-level values (quantity type, source and target sub IDs, document date)
                // come from InfoTransferStocksDoc, not from the items.
                FbParameter param3 = new FbParameter("@typequantity", FbDbType.Integer);
                param3.Value = InfoTransferStocksDoc.type_quantity;
                cmdTransfer.Parameters.Add(param3);

                FbParameter param4 = new FbParameter("@subidin", FbDbType.Integer);
                param4.Value = InfoTransferStocksDoc.sub_id_in;
                cmdTransfer.Parameters.Add(param4);

                FbParameter param5 = new FbParameter("@subidout", FbDbType.Integer);
                param5.Value = InfoTransferStocksDoc.sub_id_out;
                cmdTransfer.Parameters.Add(param5);

                FbParameter param6 = new FbParameter("@docdate", FbDbType.TimeStamp);
                param6.Value = InfoTransferStocksDoc.doc_date;
                cmdTransfer.Parameters.Add(param6);

                // The same priceKind is passed as both PRICEIN_INDEX and priceout_index.
                FbParameter param7 = new FbParameter("@PRICEIN_INDEX", FbDbType.Integer);
                param7.Value = priceKind;
                cmdTransfer.Parameters.Add(param7);

                FbParameter param8 = new FbParameter("@priceout_index", FbDbType.Integer);
                param8.Value = priceKind;
                cmdTransfer.Parameters.Add(param8);

                // typeexecute, doc_type, in_note and in_doc_id are passed as fixed values (2, -1,
                // empty string and -1) on every call.
                FbParameter param9 = new FbParameter("@typeexecute", FbDbType.Integer);
                param9.Value = 2;
                cmdTransfer.Parameters.Add(param9);

                FbParameter param10 = new FbParameter("@doc_type", FbDbType.Integer);
                param10.Value = -1;
                cmdTransfer.Parameters.Add(param10);

                FbParameter param11 = new FbParameter("@in_note", FbDbType.VarChar);
                param11.Value = "";
                cmdTransfer.Parameters.Add(param11);

                FbParameter param12 = new FbParameter("@in_doc_id", FbDbType.Integer);
                param12.Value = -1;
                cmdTransfer.Parameters.Add(param12);

                // The document totals are passed through as supplied by the caller; nothing here
                // recomputes them from the buffer rows.
                FbParameter param13 = new FbParameter("@sum_nodds", FbDbType.Double);
                param13.Value = InfoTransferStocksDoc.priceNoDDS;
                cmdTransfer.Parameters.Add(param13);

                FbParameter param14 = new FbParameter("@sum_withdds", FbDbType.Double);
                param14.Value = InfoTransferStocksDoc.priceWDDS;
                cmdTransfer.Parameters.Add(param14);

                FbParameter param15 = new FbParameter("@SUM_NODDS_OUT", FbDbType.Double);
                param15.Value = InfoTransferStocksDoc.sumNoDDS_Out;
                cmdTransfer.Parameters.Add(param15);

                FbParameter param16 = new FbParameter("@SUM_WITHDDS_OUT", FbDbType.Double);
                param16.Value = InfoTransferStocksDoc.sumWithDDS_Out;
                cmdTransfer.Parameters.Add(param16);

                // Both filter flags are set to 1, alongside the pcname and user_idnumb passed
                // above.
                FbParameter param17 = new FbParameter("@pc_filter_active", FbDbType.Integer);
                param17.Value = 1;
                cmdTransfer.Parameters.Add(param17);

                FbParameter param18 = new FbParameter("@user_filter_active", FbDbType.Integer);
                param18.Value = 1;
                cmdTransfer.Parameters.Add(param18);

                // The two document ID parameters are declared as outputs of the procedure.
                FbParameter param19 = new FbParameter("@stk_doc_idnumb_in", FbDbType.Integer);
                param19.Direction = ParameterDirection.Output;
                cmdTransfer.Parameters.Add(param19);

                FbParameter param20 = new FbParameter("@stk_doc_idnumb_out", FbDbType.Integer);
                param20.Direction = ParameterDirection.Output;

                cmdTransfer.Parameters.Add(param20);

                TryToExecuteSQL(ref cmdTransfer);
                }

                // The commit is reached only after the delete, every insert and the procedure call
                // have succeeded, so they take effect together or not at all.
                tr.Commit();
            }
            catch (Exception e)
            {
                // Any failure undoes the delete, the inserts and the procedure's work. The message
                // is returned instead of rethrown.
                tr.Rollback();
                Res = e.Message;
            }
            finally
            {

                // Runs on both the success and failure paths, releasing the transaction before the
                // connection is closed and disposed.
                tr.Dispose();
                tr = null;
                conn.Close();
                conn.Dispose();
                conn = null;
            }
            // Empty means the transfer was committed; any other text is the failure message.
            return Res;
        }
    }
}

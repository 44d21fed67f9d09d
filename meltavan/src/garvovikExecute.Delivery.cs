/*
 * Turns a scanned code into a delivery line priced at its last purchase price, and closes a price
 * document by writing its lines to PRICEBUF_NEW and running ENDOFPRICEBUFF. Each DostavkaBuf
 * becomes one insert whose columns come from PriceBufColumns and whose values come from
 * LineValues. The two arrays are matched by position. The inserts and the procedure share one
 * connection and one transaction. The procedure's output numbers are read before the commit, and
 * any exception after the open rolls the whole batch back.
 */
using System;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    /// <summary>
    /// Price and delivery documents: an item scanned into a delivery, and the close of the
    /// PRICEBUF_NEW buffer (filled by addPriceBuff and by EndofPriceBuff itself) into a document.
    /// </summary>
    public partial class garvovikExecute
    {
        /// <summary>
        /// An item scanned into a delivery: insStocksBuff's item (no client, no warehouse), priced
        /// at its last delivery price (Sell_price: its first sell price). Stock_id -1 when not
        /// found, -2 with the message in Stock_Name on an error.
        /// </summary>
        public static TinsStocksBuff insStocksBuff_Dostavki(String Code, String connectionstring)
        {
            TinsStocksBuff stocks = insStocksBuff(Code, 0, 0, 0, connectionstring);
            // Prices are replaced only for a found item, so the -1 and -2 results pass through
            // unchanged with their messages.
            if (stocks.Stock_id > 0)
            {
                stocks.Stock_Price = stocks.Stk_Prices.lastBuyPrice;
                stocks.Sell_price = stocks.first_price;
            }
            return stocks;
        }

        // PRICEBUF_NEW columns an EndofPriceBuff line fills, in the order of LineValues.
        static readonly string[] PriceBufColumns = { "BARCODE", "STK_NAME", "KOLICHESTVO", "BAZOVA_CENA", "CENA", "RAZHOD", "MITO", "AKCIZ",
            "NODDS", "DDS", "WITHDDS", "KURS", "KOREKCIONENPROCENT", "SUMCENA", "SUMRAZHOD", "SUMMITO", "SUMAKCIZ", "SUMNODDS", "SUMDDS",
            "SUMWITHDDS", "PARVAPRODAZNAPECHALBA", "PARVAPRODAZNANADCENKA", "PARVAPRODAZNANODDS", "PARVAPRODAZNAWITHDDS",
            "VTORAPRODAZNAPECHALBA", "VTORAPRODAZNANADCENKA", "VTORAPRODAZNANODDS", "VTORAPRODAZNAWITHDDS", "TRETAPRODAZNAPECHALBA",
            "TRETAPRODAZNANADCENKA", "SAHRANENIE", "TRANSPORT", "DOSTAVCHIK", "PRODUCER", "VIDPRODUCT", "DATEDNEVNIK", "P_NUMBER",
            "TIPOPERATION", "PCNAME", "DOCTYPE", "STK_TYPE", "DBVALUTI_SELL", "SBVALUTI_BUY", "STOCK_IDNUMB", "RRAZHOD", "DDSPRODAZNACENA",
            "SELBUY_IDNUMB", "RRAZHODSUMA", "RAZHOD_GROUPS_ID", "KAT_NUMBER", "NUMBERPARTIDAHRANI", "STATEPACKING", "NAMEDATAFIRM",
            "NUMBDATEVETERINARYDOC", "NAMESIGNATUREFACE", "WITHINTEMPERATURE", "SENDDATAFILE", "ARTICLE_SIZE_STR", "ARTICLE_COLOR",
            "MEASUREIDNUMB", "TRANSFER", "USER_IDNUMB", "SUB_ID", "PARTIDANUMBER" };

        // One line's values; it goes into the document's buffer (its PC and user).
        static object[] LineValues(DostavkaBuf b, add_price_param p)
        {
            // Each value must sit at the same index as its column in PriceBufColumns, because
            // EndofPriceBuff binds them by index. PCNAME and USER_IDNUMB take the options' pcname
            // and user_idnumb rather than the line's, so every line lands in the same buffer.
            // Adding a column means adding it at the same position in both arrays.
            return new object[] { b.barcode, b.STK_NAME, b.kolichestvo, b.bazova_cena, b.cena, b.razhod, b.mito, b.akciz,
                b.nodds, b.dds, b.withdds, b.kurs, b.korekcionenprocent, b.sumcena, b.sumrazhod, b.summito, b.sumakciz, b.sumnodds, b.sumdds,
                b.sumwithdds, b.parvaprodaznapechalba, b.parvaprodaznanadcenka, b.parvaprodaznanodds, b.PARVAPRODAZNAWITHDDS,
                b.VTORAPRODAZNAPECHALBA, b.VTORAPRODAZNANADCENKA, b.VTORAPRODAZNANODDS, b.VTORAPRODAZNAWITHDDS, b.TRETAPRODAZNAPECHALBA,
                b.TRETAPRODAZNANADCENKA, b.SAHRANENIE, b.TRANSPORT, b.DOSTAVCHIK, b.PRODUCER, b.VIDPRODUCT, b.DATEDNEVNIK, b.P_NUMBER,
                b.TIPOPERATION, p.pcname, b.DOCTYPE, b.STK_TYPE, b.DBVALUTI_SELL, b.SBVALUTI_BUY, b.STOCK_IDNUMB, b.RRAZHOD, b.DDSPRODAZNACENA,
                b.SELBUY_IDNUMB, b.RRAZHODSUMA, b.RAZHOD_GROUPS_ID, b.KAT_NUMBER, b.NUMBERPARTIDAHRANI, b.STATEPACKING, b.NAMEDATAFIRM,
                b.NUMBDATEVETERINARYDOC, b.NAMESIGNATUREFACE, b.WITHINTEMPERATURE, b.SENDDATAFILE, b.ARTICLE_SIZE_STR, b.ARTICLE_COLOR,
                b.MEASUREIDNUMB, b.TRANSFER, p.user_idnumb, b.SUB_ID, b.PARTIDANUMBER };
        }

        /// <summary>
        /// Closes a price (delivery) document, as EndofKasaBuff closes a sale: the lines go into
        /// PRICEBUF_NEW, then ENDOFPRICEBUFF posts the buffer of the document's PC and user, all in
        /// one transaction. error "" on success, else the message (nothing is kept).
        /// </summary>
        public static TEndPriceResult EndofPriceBuff(DostavkaBuf[] buff, add_price_param KasaOptions, string connectionstring)
        {
            // Fields that are not reached keep these defaults, so a failure returns pricenumb 0
            // and -1 for both document ids.
            TEndPriceResult result;
            result.error = "";
            result.p_pricenumb = 0;
            result.stk_doc_idnumb = -1;
            result.doc_idnumb_price_corection = -1;

            FbConnection db_connection = new FbConnection(connectionstring);
            try
            {
                db_connection.Open();
            }
            catch (Exception ex)
            {
                // A failed open returns before any transaction exists, so nothing is written.
                result.error = ex.Message;
                return result;
            }
            FbTransactionOptions options = new FbTransactionOptions();
            // RecVersion reads the latest committed row versions. NoWait makes a lock conflict
            // throw at once instead of waiting, and the catch then rolls everything back.
            options.TransactionBehavior = FbTransactionBehavior.ReadCommitted | FbTransactionBehavior.RecVersion | FbTransactionBehavior.NoWait;
            FbTransaction transaction = db_connection.BeginTransaction(options);
            try
            {
                // One command serves every line. The join yields, for example, "(STK_IDNUMB,
                // BARCODE, STK_NAME, …) values (GEN_ID(PRICEBUF_NEW_GEN, 1), @BARCODE, @STK_NAME,
                // …)", so each row takes the next generator value as its key.
                FbCommand cmd = new FbCommand("insert into PRICEBUF_NEW (STK_IDNUMB, " + string.Join(", ", PriceBufColumns) + ") values (GEN_ID(PRICEBUF_NEW_GEN, 1), @"
                    + string.Join(", @", PriceBufColumns) + ")", db_connection, transaction);
                // An empty array inserts nothing, and ENDOFPRICEBUFF is still called.
                foreach (DostavkaBuf line in buff)
                {
                    object[] values = LineValues(line, KasaOptions);
                    // Clearing is needed because the same parameter names are rebound for each
                    // line; without it, the second line would add duplicate names.
                    cmd.Parameters.Clear();
                    for (int i = 0; i < PriceBufColumns.Length; i++)
                        cmd.Parameters.AddWithValue("@" + PriceBufColumns[i], values[i]);
                    cmd.ExecuteNonQuery();
                }

                FbCommand proc = new FbCommand("ENDOFPRICEBUFF", db_connection, transaction);
                proc.CommandType = CommandType.StoredProcedure;
                proc.Parameters.Add("@PCNAME", FbDbType.VarChar).Value = KasaOptions.pcname;
                proc.Parameters.Add("@USER_IDNUMB", FbDbType.Integer).Value = KasaOptions.user_idnumb;
                proc.Parameters.Add("@P_DOCTYPE", FbDbType.Integer).Value = KasaOptions.p_doctype;
                proc.Parameters.Add("@P_DOCSUBTYPE", FbDbType.Integer).Value = KasaOptions.p_docsubtype;
                proc.Parameters.Add("@DOCDATE", FbDbType.TimeStamp).Value = KasaOptions.docdata;
                proc.Parameters.Add("@SELBUY_ID", FbDbType.Integer).Value = KasaOptions.stk_idnumb_selbuy;
                proc.Parameters.Add("@SUB_ID_DOC", FbDbType.Integer).Value = KasaOptions.sub_id_doc;
                proc.Parameters.Add("@PAYTYPE", FbDbType.Integer).Value = KasaOptions.paytype;
                proc.Parameters.Add("@P_PAYSUM", FbDbType.Double).Value = KasaOptions.p_paysum;
                proc.Parameters.Add("@V2", FbDbType.Double).Value = KasaOptions.v2;
                proc.Parameters.Add("@V3", FbDbType.Double).Value = KasaOptions.v3;
                proc.Parameters.Add("@V4", FbDbType.Double).Value = KasaOptions.v4;
                proc.Parameters.Add("@SAFENOTE", FbDbType.VarChar).Value = KasaOptions.safenote;
                FbParameter out_pricenumb = proc.Parameters.Add("@P_PRICENUMB", FbDbType.Integer);
                FbParameter out_doc = proc.Parameters.Add("@STK_DOC_IDNUMB", FbDbType.Integer);
                FbParameter out_correction = proc.Parameters.Add("@DOC_IDNUMB_PRICE_CORECTION", FbDbType.Integer);
                // The chained assignment marks all three return values as outputs; they are read
                // only after the call.
                out_pricenumb.Direction = out_doc.Direction = out_correction.Direction = ParameterDirection.Output;
                TryToExecuteSQL(ref proc);

                // The outputs are read inside the try, so an exception here also rolls back the
                // inserted lines.
                result.p_pricenumb = notnull_int(out_pricenumb.Value);
                result.stk_doc_idnumb = notnull_int(out_doc.Value);
                result.doc_idnumb_price_corection = notnull_int(out_correction.Value);
                // If Commit itself throws, the three numbers are already filled while error holds
                // the message, so callers must check error before using them.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                result.error = ex.Message;
                transaction.Rollback();
            }
            finally
            {
                // Runs on success and on failure, so the transaction and connection are released
                // whether the batch committed, rolled back or threw.
                transaction.Dispose();
                db_connection.Close();
                db_connection.Dispose();
            }
            return result;
        }
    }
}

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
        /// An item scanned into a delivery, decoded as insStocksBuff decodes it, priced at its last
        /// delivery price (Sell_price: its first sell price). Stock_id -1 when not found, -2 with
        /// the message in Stock_Name on an error.
        /// </summary>
        public static TinsStocksBuff insStocksBuff_Dostavki(String Code, String connectionstring)
        {
            TinsStocksBuff stocks = new TinsStocksBuff();
            try
            {
                double barQuantity = 1;
                String barCode = "";
                FbConnection cnInformer = new FbConnection(connectionstring);
                cnInformer.Open();
                try
                {
                    int stock_id1;
                    GetBarcode_Info(Code, cnInformer, ref barQuantity, ref barCode, out stock_id1);

                    stocks.complexStock = Code != barCode;
                    String sqlcmd1 = "SELECT S.STK_IDNUMB, S.STK_NAME, S.GR_ID, S.STK_BASICBUYPRICE, S.STK_LASTBUYPRICE, S.AVBUYPWDDS, S.STK_SELLPRICE, S.STK_SELLPRICE_2, "
                        + "S.STK_SELLPRICE_3, S.STK_SELLPRICE_4, S.STK_SELLPRICE_5, S.STK_SELLPRICE_6, S.STK_SELLPRICE_7, S.STK_SELLPRICE_8, S.STK_SELLPRICE_9, "
                        + "S.STK_SELLPRICE_10, S.DEFAULTPARTIDA, S.STK_PARTIDA, S.VHODIASHTCONTROL, S.ARTICLE_COLOR, S.ARTICLE_SIZE_STR, S.STK_PPIDNUMB, "
                        + "IIF(((BC.QUANTITY IS NULL) OR (BC.QUANTITY <= 0)), 1, BC.QUANTITY) BC_QUANTITY, S.DOSTAVCHIK_SELBUY_ID "
                        + "from BARCODES BC left outer join stocks6 s on (BC.idstocks = S.Stk_idnumb) where (bc.Code = @PARAM1) and (s.deleterow = 0) and (bc.deleted = 0)";
                    FbCommand com1 = new FbCommand(sqlcmd1, cnInformer);
                    // The code as GetBarcode_Info leaves it is the stored one (a weight code's too).
                    com1.Parameters.Add("@PARAM1", FbDbType.VarChar).Value = barCode;
                    DataSet ds1 = new DataSet();
                    new FbDataAdapter(com1).Fill(ds1);
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        ysDataRow row = new ysDataRow(ds1.Tables[0].Rows[0]);
                        stocks.Stock_id = row["STK_IDNUMB"].AsInt();
                        stocks.Stock_Name = row["STK_NAME"].AsString();
                        stocks.Stock_Quantity = barQuantity;
                        stocks.Stock_Price = row["STK_LASTBUYPRICE"].AsDouble();
                        stocks.Sell_price = row["STK_SELLPRICE"].AsDouble();
                        stocks.Stock_Percent = 0.0;
                        stocks.Stock_Partida = row["DEFAULTPARTIDA"].AsString();
                        stocks.Stock_Size = row["ARTICLE_SIZE_STR"].AsString();
                        stocks.Stock_Color = row["ARTICLE_COLOR"].AsString();
                        stocks.PP_Idnumb = row["STK_PPIDNUMB"].AsInt();
                        stocks.BCQuantity = row["BC_QUANTITY"].AsDouble();
                        stocks.first_price = row["STK_SELLPRICE"].AsDouble();
                        stocks.gr_id = row["GR_ID"].AsInt();
                        stocks.vhodqshtControl = row["VHODIASHTCONTROL"].AsInt();
                        stocks.partidnost = row["STK_PARTIDA"].AsInt();
                        stocks.barcode = barCode;
                        stocks.DelivererID = row["DOSTAVCHIK_SELBUY_ID"].AsInt();
                        stocks.Stk_Prices = new StkPrices
                        {
                            basicBuyPrice = row["STK_BASICBUYPRICE"].AsDouble(),
                            lastBuyPrice = row["STK_LASTBUYPRICE"].AsDouble(),
                            avgBuyPrice = row["AVBUYPWDDS"].AsDouble(),
                            sellPrice_01 = row["STK_SELLPRICE"].AsDouble(),
                            sellPrice_02 = row["STK_SELLPRICE_2"].AsDouble(),
                            sellPrice_03 = row["STK_SELLPRICE_3"].AsDouble(),
                            sellPrice_04 = row["STK_SELLPRICE_4"].AsDouble(),
                            sellPrice_05 = row["STK_SELLPRICE_5"].AsDouble(),
                            sellPrice_06 = row["STK_SELLPRICE_6"].AsDouble(),
                            sellPrice_07 = row["STK_SELLPRICE_7"].AsDouble(),
                            sellPrice_08 = row["STK_SELLPRICE_8"].AsDouble(),
                            sellPrice_09 = row["STK_SELLPRICE_9"].AsDouble(),
                            sellPrice_10 = row["STK_SELLPRICE_10"].AsDouble(),
                        };
                    }
                    else
                    {
                        stocks.Stock_id = -1;
                        stocks.Stock_Name = "";
                        stocks.Stock_Partida = "";
                        stocks.Stock_Size = "";
                        stocks.Stock_Color = "";
                        stocks.PP_Idnumb = -1;
                    }
                    return stocks;
                }
                finally
                {
                    cnInformer.Close();
                }
            }
            catch (Exception e)
            {
                stocks.Stock_id = -2;
                stocks.Stock_Name = e.Message;
                stocks.PP_Idnumb = -100;
                return stocks;
            }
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
                result.error = ex.Message;
                return result;
            }
            FbTransactionOptions options = new FbTransactionOptions();
            options.TransactionBehavior = FbTransactionBehavior.ReadCommitted | FbTransactionBehavior.RecVersion | FbTransactionBehavior.NoWait;
            FbTransaction transaction = db_connection.BeginTransaction(options);
            try
            {
                FbCommand cmd = new FbCommand("insert into PRICEBUF_NEW (STK_IDNUMB, " + string.Join(", ", PriceBufColumns) + ") values (GEN_ID(PRICEBUF_NEW_GEN, 1), @"
                    + string.Join(", @", PriceBufColumns) + ")", db_connection, transaction);
                foreach (DostavkaBuf line in buff)
                {
                    object[] values = LineValues(line, KasaOptions);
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
                out_pricenumb.Direction = out_doc.Direction = out_correction.Direction = ParameterDirection.Output;
                TryToExecuteSQL(ref proc);

                result.p_pricenumb = notnull_int(out_pricenumb.Value);
                result.stk_doc_idnumb = notnull_int(out_doc.Value);
                result.doc_idnumb_price_corection = notnull_int(out_correction.Value);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                result.error = ex.Message;
                transaction.Rollback();
            }
            finally
            {
                transaction.Dispose();
                db_connection.Close();
                db_connection.Dispose();
            }
            return result;
        }
    }
}

/*
 * Reads goods data from a Firebird database for price checks, transfer lines, stock lists, stock
 * quantities, stored price lists and group and sheet navigation. Each public method opens its own
 * FbConnection from the given connection string, fills DataSets from one or more queries, maps
 * rows through ysDataRow into result objects or arrays, and closes the connection in a finally
 * block. The barcode-driven methods first pass the code to GetBarcode_Info, and PriceCheck falls
 * back to the private GetStockFromBarcode, which runs on the caller's already open connection.
 * Failures reach callers in different ways: an Error string, a Stock_id of -2, a leading entry
 * with id -10, or a thrown exception.
 */
using System;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;
using System.Data;
using LanlaTra;
using System.Data.Common;


namespace meltavan
{
    public partial class garvovikExecute
    {
        /// <summary>
        /// Resolves an item from a barcode or from inInfo.stkId, then loads its name, quantity at
        /// inInfo.subId, currency sign, group, supplier id and prices. A result with StkID &lt;= 0
        /// means nothing was found, and exceptions end up in r.Error instead of being thrown.
        /// </summary>
        public static PriceCheckInfo PriceCheck(PriceCheckIn inInfo, string connectionstring)
        {
            PriceCheckInfo r = new PriceCheckInfo();
            FbConnection fb1 = new FbConnection(connectionstring);

            // Open sits inside the try, so a failed connection is reported through r.Error like
            // any query error.
            try
            {                
                fb1.Open();


                // A null barcode throws a NullReferenceException here, which the catch turns into
                // r.Error.
                r.Barcode = inInfo.barcode.Trim();
                r.StkID = inInfo.stkId;
                // Quantity starts at 1 and goes to GetBarcode_Info by ref; when the stock row is
                // found it is replaced by the stored quantity read below.
                r.Quantity = 1;
                r.Error = "";                

                // With an empty barcode no lookup runs, and the caller's stkId is used as given.
                if (r.Barcode != "")
                {
                    // StkID is an out argument, so when a barcode is given the id it resolves
                    // replaces inInfo.stkId. The barcode itself may also be rewritten through the
                    // ref argument.
                    GetBarcode_Info(r.Barcode, fb1, ref r.Quantity, ref r.Barcode, out r.StkID);

                    // If GetBarcode_Info gives no positive id, the barcode is looked up directly
                    // in BARCODES; the helper returns -1 when nothing matches.
                    if (r.StkID <= 0) r.StkID = GetStockFromBarcode(r.Barcode, fb1);
                }

                // An early return leaves Error empty and the name and prices unset, so callers
                // must check StkID.
                if (r.StkID <= 0) return r;

                // {0} is the sub id and {1} the resolved stock id. Both joins are outer, so an
                // item with no STKOBJ_1 row for that sub, or with no matching currency, still
                // returns a row, with null QUANTITY or SIGN.
                string sql = "SELECT S6.STK_NAME, ROUNDMONEY_EX1(SO1.STK_QUANTITY,2) QUANTITY, DV.V_SING SIGN," +
                             "S6.STK_SELLPRICE, S6.STK_SELLPRICE_2," +
                             " S6.STK_SELLPRICE_3, S6.STK_SELLPRICE_4," +
                             " S6.STK_SELLPRICE_5,S6.STK_SELLPRICE_6," +
                             " S6.STK_SELLPRICE_7, S6.STK_SELLPRICE_8," +
                             " S6.STK_SELLPRICE_9, S6.STK_SELLPRICE_10," +
                             " S6.GR_ID, S6.AVBUYPWDDS, S6.STK_BASICBUYPRICE," +
                             " S6.STK_LASTBUYPRICE, S6.DOSTAVCHIK_SELBUY_ID" +
                             " FROM STOCKS6 S6" +
                             " LEFT OUTER JOIN STKOBJ_1 SO1 ON (S6.STK_IDNUMB = SO1.STK_COD AND SO1.SUB_ID = {0})" +
                             " LEFT OUTER JOIN DBVALUTI DV ON (S6.DBVALUTI_SELL = DV.V_IDNUMB)" +
                             " WHERE S6.STK_IDNUMB = {1}";
                FbCommand fc1 = new FbCommand(String.Format(sql, inInfo.subId, r.StkID), fb1);
                FbDataAdapter fd1 = new FbDataAdapter(fc1);
                DataSet ds1 = new DataSet();
                fd1.Fill(ds1);

                // STK_IDNUMB selects a single item, so only the first row is read; no row leaves
                // the result without a name.
                if (ds1.Tables[0].Rows.Count > 0)
                {
                    ysDataRow x1 = new ysDataRow(ds1.Tables[0].Rows[0]);

                    r.StkName = x1["STK_NAME"].AsString();

                    r.Quantity = x1["QUANTITY"].AsDouble();
                    r.Sign = x1["SIGN"].AsString();
                    r.Gr_ID = x1["GR_ID"].AsInt();
                    r.Deliverer = x1["DOSTAVCHIK_SELBUY_ID"].AsInt();
                    // priceInfo picks one of the ten sell price columns; for example, 3 reads
                    // STK_SELLPRICE_3. Any value outside 1 to 10 gives a Price of 0.
                    switch (inInfo.priceInfo)
                    {
                        case 1: r.Price = x1["STK_SELLPRICE"].AsDouble(); break;
                        case 2: r.Price = x1["STK_SELLPRICE_2"].AsDouble(); break;
                        case 3: r.Price = x1["STK_SELLPRICE_3"].AsDouble(); break;
                        case 4: r.Price = x1["STK_SELLPRICE_4"].AsDouble(); break;
                        case 5: r.Price = x1["STK_SELLPRICE_5"].AsDouble(); break;
                        case 6: r.Price = x1["STK_SELLPRICE_6"].AsDouble(); break;
                        case 7: r.Price = x1["STK_SELLPRICE_7"].AsDouble(); break;
                        case 8: r.Price = x1["STK_SELLPRICE_8"].AsDouble(); break;
                        case 9: r.Price = x1["STK_SELLPRICE_9"].AsDouble(); break;
                        case 10: r.Price = x1["STK_SELLPRICE_10"].AsDouble(); break;
                        default: r.Price = 0; break;
                    }

                    // All price levels and the three buy prices are copied whatever priceInfo is,
                    // so the caller can show the other levels too.
                    r.AllPrices = new StkPrices();
                    r.AllPrices.avgBuyPrice = x1["AVBUYPWDDS"].AsDouble();
                    r.AllPrices.basicBuyPrice = x1["STK_BASICBUYPRICE"].AsDouble();
                    r.AllPrices.lastBuyPrice = x1["STK_LASTBUYPRICE"].AsDouble();
                    r.AllPrices.sellPrice_01 = x1["STK_SELLPRICE"].AsDouble();
                    r.AllPrices.sellPrice_02 = x1["STK_SELLPRICE_2"].AsDouble();
                    r.AllPrices.sellPrice_03 = x1["STK_SELLPRICE_3"].AsDouble();
                    r.AllPrices.sellPrice_04 = x1["STK_SELLPRICE_4"].AsDouble();
                    r.AllPrices.sellPrice_05 = x1["STK_SELLPRICE_5"].AsDouble();
                    r.AllPrices.sellPrice_06 = x1["STK_SELLPRICE_6"].AsDouble();
                    r.AllPrices.sellPrice_07 = x1["STK_SELLPRICE_7"].AsDouble();
                    r.AllPrices.sellPrice_08 = x1["STK_SELLPRICE_8"].AsDouble();
                    r.AllPrices.sellPrice_09 = x1["STK_SELLPRICE_9"].AsDouble();
                    r.AllPrices.sellPrice_10 = x1["STK_SELLPRICE_10"].AsDouble();
                }
            }
            catch (Exception ex)
            {
                r.Error = ex.Message;
            }
            finally
            {
                fb1.Close();
            }
            return r;
        }

        /// <summary>
        /// Returns IDSTOCKS of the first barcode row whose DELETED is null or 0, or -1 when none
        /// matches. It uses the caller's open connection and does not close it. Any error is
        /// rethrown as a plain Exception whose message is prefixed with the method name, so the
        /// original exception type is lost.
        /// </summary>
        private static int GetStockFromBarcode(string barcode, FbConnection fb1)
        {
            try
            {
                // FIRST 1 with no ORDER BY means that, when a code is stored on several live rows,
                // which id comes back is not fixed.
                FbCommand fc1 = new FbCommand("SELECT FIRST 1 BC.IDSTOCKS FROM BARCODES BC " +
                                    "WHERE (BC.CODE = @CODE) AND ((BC.DELETED IS NULL) OR (BC.DELETED = 0))", fb1);
                FbParameter fp1 = new FbParameter("@CODE", FbDbType.VarChar);
                fp1.Value = barcode;
                fc1.Parameters.Add(fp1);
                FbDataAdapter fd1 = new FbDataAdapter(fc1);
                DataSet ds1 = new DataSet();
                fd1.Fill(ds1);

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    ysDataRow x1 = new ysDataRow(ds1.Tables[0].Rows[0]);

                    return x1["IDSTOCKS"].AsInt();
                    
                }

            }catch (Exception ex)
            {
                throw new Exception("GetStockFromBarcode: " + ex.Message);
            }
            return -1; // not found
        }

        /// <summary>
        /// Builds one transfer line for a scanned code at sub_id. It reads the configured price
        /// type for transfers from inifile, resolves the code with GetBarcode_Info, then loads the
        /// item, its stock at sub_id and the barcode's pack quantity. Stock_id tells the outcome:
        /// positive when found, -1 when not found, -2 on an error, with the message in Stock_Name.
        /// </summary>
        public static TinsTransferStocks insStocksBuff_TransferStocks(string Code, int sub_id, double moreQuanity, string connectionstring)
        {
            TinsTransferStocks val = new TinsTransferStocks();
            // The outer try also covers Open, so connection errors become the -2 result; the inner
            // try/finally closes the connection after any query.
            try
            {
                // Start values for GetBarcode_Info's ref outputs: multiplier 1, and an empty code
                // that it is expected to fill.
                double multibarcode = 1;
                string outcode = "";

                FbConnection fb1 = new FbConnection(connectionstring);
                fb1.Open();
                try
                {
                    // Without an inifile row for section DocumentPrices, ident Transfer,
                    // price_type stays 0, which selects the average buy price column below.
                    int price_type = 0;
                    FbCommand fc1 = new FbCommand(string.Format("select value_integer from inifile where ((section = '{0}') and (inifile.ident = '{1}'))", "DocumentPrices", "Transfer"), fb1);
                    FbDataAdapter fd1 = new FbDataAdapter(fc1);
                    DataSet ds1 = new DataSet();
                    fd1.Fill(ds1);

                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        ysDataRow xt1 = new ysDataRow(ds1.Tables[0].Rows[0]);
                        price_type = xt1["value_integer"].AsInt();
                    }

                    // The query below is keyed on outcode, the code that GetBarcode_Info hands
                    // back, not on the raw Code argument.
                    GetBarcode_Info(Code, fb1, ref multibarcode, ref outcode, out int id_stocks);

                    // The inner join needs both a barcode row and a stock row with deleted flags
                    // equal to 0; NULL flags do not match, unlike the check in
                    // GetStockFromBarcode. The outer join to stkobj keeps items that have no row
                    // for the sub. BC_QUANTITY turns a null or non-positive barcode quantity into
                    // 1.
                    FbCommand fc = new FbCommand("Select BC.IDSTOCKS,s.STK_NAME, s.avbuypwdds,s.stk_basicbuyprice,s.stk_lastbuyprice,s.stk_sellprice, s.stk_sellprice_2,s.stk_sellprice_3, STK.stk_quantity, iif(((bc.quantity is Null) OR (bc.quantity <= 0)), 1, bc.quantity) BC_QUANTITY from BARCODES BC inner join stocks6 s on(BC.idstocks = S.Stk_idnumb) left outer join stkobj STK on(STK.stk_cod = S.stk_idnumb and STK.sub_id = @Sub_id) where bc.Code = @CODE and (s.deleterow = 0) and (bc.deleted = 0)", fb1);

                    FbParameter fp1 = new FbParameter("@CODE", FbDbType.VarChar);
                    FbParameter fp2 = new FbParameter("@Sub_id", FbDbType.VarChar);

                    fp1.Value = outcode;
                    fp2.Value = sub_id;

                    fc.Parameters.Add(fp1);
                    fc.Parameters.Add(fp2);


                    FbDataAdapter fd = new FbDataAdapter(fc);
                    DataSet ds = new DataSet();
                    fd.Fill(ds);

                    // Only the first matching barcode row is used.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        ysDataRow x1 = new ysDataRow(ds.Tables[0].Rows[0]);
                        val.Stock_id = x1["IDSTOCKS"].AsInt();
                        val.Stock_Name = x1["STK_NAME"].AsString();
                        // The line quantity scales the caller's amount by the barcode multiplier:
                        // a multiplier of 6 with moreQuanity 2 gives 12.
                        val.Stock_Quantity = multibarcode * moreQuanity;
                        val.Sub_id = sub_id;
                        val.ActualQuantity = x1["stk_quantity"].AsDouble();
                        val.Code = outcode;
                        // complexCode is true when GetBarcode_Info returned a code that differs
                        // from the one scanned.
                        val.complexCode = (Code != outcode);
                        val.Price_type = price_type;                    
                        val.BCQuantity = x1["BC_QUANTITY"].AsDouble();

                        // Mapping: 0 average buy, 1 basic buy, 2 last buy, 3 to 5 the first three
                        // sell prices. Other values leave Price unassigned by this method.
                        switch (price_type)
                        {
                            case 0: val.Price = x1["avbuypwdds"].AsDouble(); break;
                            case 1: val.Price = x1["stk_basicbuyprice"].AsDouble(); break;
                            case 2: val.Price = x1["stk_lastbuyprice"].AsDouble(); break;
                            case 3: val.Price = x1["stk_sellprice"].AsDouble(); break;
                            case 4: val.Price = x1["stk_sellprice_2"].AsDouble(); break;
                            case 5: val.Price = x1["stk_sellprice_3"].AsDouble(); break;
                            default: break;

                        }
                    }
                    else
                    {
                        // Not-found result: Stock_id -1, with the other fields zeroed or empty.
                        val.Stock_id = -1;
                        val.Stock_Name = "";
                        val.Stock_Quantity = 0;
                        val.Sub_id = -1;
                        val.ActualQuantity = 0;
                        val.Code = "";
                        val.complexCode = false;
                        val.Price_type = 0;
                        val.Price = 0;                    
                        val.BCQuantity = 0;

                    }
                    // The return runs inside the try, so the finally closes the connection before
                    // the value leaves the method.
                    return val;                
                }
                finally
                {
                    fb1.Close();
                }
            }
            catch (Exception ex)
            {
                // Error result: -2 marks it, and Stock_Name carries the exception message. Price
                // and Price_type are not set in this branch.
                val.Stock_id = -2;
                val.Stock_Name = ex.Message;
                val.Stock_Quantity = 0;
                val.Sub_id = -1;
                val.ActualQuantity = 0;
                val.Code = "";
                val.complexCode = false;                
                val.BCQuantity = 0;

                return val;
            }


        }

        /// <summary>
        /// Lists the undeleted items in the listed groups, sorted by name. Each item carries its
        /// main barcode, the group percent from DDSGROUPS and its prices, and the list can be
        /// limited to items in stock at subID. Open is outside the try, so connection errors go to
        /// the caller.
        /// </summary>
        public static StockListInfo[] getStockListInfo(int subID, string groupsList, bool showAvailableOnly, string connectionstring)
        {
            
            FbConnection fb1 = new FbConnection(connectionstring);
            List<StockListInfo> result = new List<StockListInfo>();

            fb1.Open();

            try
            {
                List<string> groupIds = new List<string>();
                // The comma list is parsed as integers and written back, so only numbers reach the
                // IN clause. For example, "3, x,7" becomes 3,7, and a null list counts as empty.
                foreach (string groupItem in (groupsList ?? "").Split(','))
                {
                    int groupId;
                    if (int.TryParse(groupItem.Trim(), out groupId)) groupIds.Add(groupId.ToString());
                }

                // With no valid group id, an empty array is returned and no query runs.
                if (groupIds.Count == 0) return result.ToArray();

                // The barcode join keeps only codes marked MAINCODE = 1 with deleted = 0. An item
                // with several such codes appears once per code, and an item with none gets a null
                // CODE.
                string sql = " SELECT S.STK_IDNUMB, S.GR_ID, S.STK_NAME, S.STK_SELLPRICE, " +
                    " S.STK_SELLPRICE_2, S.STK_SELLPRICE_3, S.ARTICLE_COLOR, S.ARTICLE_SIZE_STR, S.STK_PPIDNUMB, " +
                    " S.STK_LASTBUYPRICE,DDS.DDS_GRPERCENT,S.DEFAULTPARTIDA, BC.CODE, S.DOSTAVCHIK_SELBUY_ID " +
                    " FROM STOCKS6 S " +
                    " LEFT OUTER JOIN DDSGROUPS DDS ON(DDS.DDS_IDNUMB = S.STK_DDSGROUPID) " +
                    " LEFT OUTER JOIN BARCODES BC ON (BC.IDSTOCKS = S.STK_IDNUMB AND BC.MAINCODE = 1 and (bc.deleted = 0)) " +
                    " LEFT OUTER JOIN STKOBJ_1 STK ON (S.STK_IDNUMB = STK.STK_COD AND STK.SUB_ID = @SUB_ID) " +
                    " WHERE (S.GR_ID IN (" + string.Join(",", groupIds) + ")) AND (S.DELETEROW = 0) ";

                // This filter reads the STKOBJ_1 column, so items with no row for subID are left
                // out, since comparing NULL gives no match. The others must come out of
                // ROUNDMONEY_EX1 with 3 above zero.
                if (showAvailableOnly) sql += " AND (ROUNDMONEY_EX1(STK.STK_QUANTITY, 3) > 0) ";

                sql += " ORDER BY S.STK_NAME ";

                FbCommand fc1 = new FbCommand(sql, fb1);
                FbParameter fp = new FbParameter("@SUB_ID", FbDbType.Integer);
                fp.Value = subID;
                fc1.Parameters.Add(fp);
                

                FbDataAdapter fd = new FbDataAdapter(fc1);
                DataSet ds = new DataSet();
                fd.Fill(ds);

                for (int i1 = 0; i1 < ds.Tables[0].Rows.Count; i1++)
                {
                    var item1 = new StockListInfo();
                    ysDataRow i2 = new ysDataRow(ds.Tables[0].Rows[i1]);

                    item1.STK_IDNUMB = i2["STK_IDNUMB"].AsInt();
                    item1.GR_ID = i2["GR_ID"].AsInt();
                    item1.STK_NAME = i2["STK_NAME"].AsString();
                    item1.STK_SELLPRICE = i2["STK_SELLPRICE"].AsDouble();
                    item1.STK_SELLPRICE_2 = i2["STK_SELLPRICE_2"].AsDouble();
                    item1.STK_SELLPRICE_3 = i2["STK_SELLPRICE_3"].AsDouble();
                    item1.ARTICLE_SIZE_STR = i2["ARTICLE_SIZE_STR"].AsString();
                    item1.ARTICLE_COLOR = i2["ARTICLE_COLOR"].AsString();
                    item1.STK_PPIDNUMB = i2["STK_PPIDNUMB"].AsInt();
                    item1.STK_LASTBUYPRICE = i2["STK_LASTBUYPRICE"].AsDouble();
                    item1.DDS_GRPERCENT = i2["DDS_GRPERCENT"].AsDouble();
                    item1.DEFAULTPARTIDA = i2["DEFAULTPARTIDA"].AsString();
                    item1.CODE = i2["CODE"].AsString();
                    // ALLQ is always set to 0 here.
                    item1.ALLQ = 0;
                    item1.DelivererID = i2["DOSTAVCHIK_SELBUY_ID"].AsInt();

                    result.Add(item1);

                }
                // ToArray copies the items into a new array before the finally clears the list, so
                // the returned array keeps every element.
                return result.ToArray();
            }
            finally
            {
                result.Clear();
                fb1.Close();
            }
        }

        /// <summary>
        /// Returns the stored quantity of one item at one sub, or 0 when STKOBJ_1 has no row for
        /// that pair. Connection errors and query errors go to the caller.
        /// </summary>
        public static StockInformation getStockInformation(int stock_idnumb, int sub_id, string connectionstring)
        {
            FbConnection fb1 = new FbConnection(connectionstring);

            fb1.Open();
            try
            {
                StockInformation val = new StockInformation();
                val.quantity = 0;


                FbCommand fc1 = new FbCommand(String.Format("select stk_quantity from stkobj_1 where ((stk_cod = {0}) and (sub_id = {1}))", stock_idnumb, sub_id), fb1);
                FbDataAdapter fd1 = new FbDataAdapter(fc1);
                DataSet ds1 = new DataSet();
                fd1.Fill(ds1);

                if (ds1.Tables[0].Rows.Count > 0)
                {
                    ysDataRow x1 = new ysDataRow(ds1.Tables[0].Rows[0]);
                    val.quantity = x1["stk_quantity"].AsDouble();
                }
                return val;
            }
            finally
            {
                fb1.Close();
            }
        }

        /// <summary>
        /// For each input item, looks up an unexpired SB_PRICES record for Selbuy_idnumb and that
        /// item, and derives a price from it. It runs two queries per item on one shared
        /// connection. Items with no record come back unchanged with PriceListFound false, and
        /// results keep the input order.
        /// </summary>
        public static PriceList[] getPriceListStocks(PriceList[] listStocks, int Selbuy_idnumb, string connectionstring)
        {
            List<PriceList> result = new List<PriceList>();

            FbConnection fb1 = new FbConnection(connectionstring);

            fb1.Open();
            try
            {
                foreach (PriceList priceInfo in listStocks)
                {
                    // Start from the caller's values, so the item stays as passed in when no
                    // record applies.
                    PriceList r1 = new PriceList();

                    r1.id_Stock = priceInfo.id_Stock;
                    r1.Discount = priceInfo.Discount;
                    r1.Price = priceInfo.Price;
                    r1.PriceListFound = false;

                    // The base prices stay 0 when the item is missing or marked deleted, so any
                    // percentage rule then yields a price of 0.
                    double stk_lastbuyprice = 0.0;
                    double stk_sellprice = 0.0;
                    double stk_sellprice_2 = 0.0;
                    double stk_sellprice_3 = 0.0;

                    FbCommand fc2 = new FbCommand("Select STK_LASTBUYPRICE,STK_SELLPRICE,STK_SELLPRICE_2,STK_SELLPRICE_3 from stocks6 where (deleterow = 0) and stocks6.stk_idnumb = @id", fb1);
                    FbParameter fpx = new FbParameter("@id", FbDbType.Integer);
                    fpx.Value = priceInfo.id_Stock;
                    fc2.Parameters.Add(fpx);
                    FbDataAdapter fd2 = new FbDataAdapter(fc2);
                    DataSet ds2 = new DataSet();
                    fd2.Fill(ds2);


                    if (ds2.Tables[0].Rows.Count > 0)
                    {
                        ysDataRow x1 = new ysDataRow(ds2.Tables[0].Rows[0]);
                        stk_lastbuyprice = x1["STK_LASTBUYPRICE"].AsDouble();
                        stk_sellprice = x1["STK_SELLPRICE"].AsDouble();
                        stk_sellprice_2 = x1["STK_SELLPRICE_2"].AsDouble();
                        stk_sellprice_3 = x1["STK_SELLPRICE_3"].AsDouble();
                    }


                    // Only records whose LAST_DATE has not yet passed count; if several match, the
                    // first row is used.
                    FbCommand fc1 = new FbCommand("select value_type, value_total from SB_PRICES where SB_IDNUMB = @sb_idnumb and STK_IDNUMB = @stk_idnumb and LAST_DATE >= CURRENT_TIMESTAMP ", fb1);
                    FbParameter fp1 = new FbParameter("@sb_idnumb", FbDbType.Integer);
                    FbParameter fp2 = new FbParameter("@stk_idnumb", FbDbType.Integer);

                    fp1.Value = Selbuy_idnumb;
                    fp2.Value = priceInfo.id_Stock;

                    fc1.Parameters.Add(fp1);
                    fc1.Parameters.Add(fp2);

                    DataSet ds = new DataSet();
                    FbDataAdapter fd1 = new FbDataAdapter(fc1);
                    fd1.Fill(ds);


                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        r1.PriceListFound = true;
                        ysDataRow x1 = new ysDataRow(ds.Tables[0].Rows[0]);
                        int t1 = x1["value_type"].AsInt();
                        // tv1 is the negated stored value. With value_type 2, value_total -10 and
                        // STK_SELLPRICE 50, tv1 is 10, Discount is 10 and Price is 50 - 50*0.1 =
                        // 45; a stored 5 instead gives tv1 -5 and a price of 52.5.
                        double tv1 = -x1["value_total"].AsDouble();
                        switch (t1)
                        {
                            // Type 0 is a fixed price taken straight from value_total, with no
                            // discount.
                            case 0:
                                r1.id_Stock = priceInfo.id_Stock;
                                r1.Discount = 0;
                                r1.Price = x1["value_total"].AsDouble();
                                break;
                            // Types 1 to 4 apply tv1 percent to the last buy price and to the
                            // first three sell prices in turn.
                            case 1:
                                r1.id_Stock = priceInfo.id_Stock;
                                r1.Discount = tv1;
                                r1.Price = stk_lastbuyprice - stk_lastbuyprice * (tv1 / 100);
                                break;
                            case 2:
                                r1.id_Stock = priceInfo.id_Stock;
                                r1.Discount = tv1;
                                r1.Price = stk_sellprice - stk_sellprice * (tv1 / 100);
                                break;
                            case 3:
                                r1.id_Stock = priceInfo.id_Stock;
                                r1.Discount = tv1;
                                r1.Price = stk_sellprice_2 - stk_sellprice_2 * (tv1 / 100);
                                break;
                            case 4:
                                r1.id_Stock = priceInfo.id_Stock;
                                r1.Discount = tv1;
                                r1.Price = stk_sellprice_3 - stk_sellprice_3 * (tv1 / 100);
                                break;
                            // Type 5 and any unlisted type keep the caller's discount and price,
                            // but PriceListFound is still true.
                            case 5:
                                break;
                        }
                    }

                    result.Add(r1);
                }

                return result.ToArray();
            }
            finally
            {
                fb1.Close();
            }
        }

        /// <summary>
        /// Returns the child groups of pid with GLEVEL &gt;= 0 and no deleted mark, sorted by name.
        /// A query error is returned as an entry with id -10 and the message at index 0, after any
        /// rows already added; a failed Open throws to the caller.
        /// </summary>
        public static TStock_Group[] getSubGroup(int pid, string connectionstring)
        {
            List<TStock_Group> result = new List<TStock_Group>();

            FbConnection fb1 = new FbConnection(connectionstring);

            fb1.Open();
            try
            {
                try
                {
                    FbCommand fc1 = new FbCommand(String.Format("SELECT ID, NAME FROM GROUPZ WHERE (PID = {0}) AND (GLEVEL >= 0) AND ((DELETED IS NULL) OR (DELETED = 0)) ORDER BY NAME ASC ", pid), fb1);
                    FbDataAdapter fd1 = new FbDataAdapter(fc1);
                    DataSet ds1 = new DataSet();
                    fd1.Fill(ds1);

                    foreach (DataRow x in ds1.Tables[0].Rows)
                    {
                        ysDataRow xr = new ysDataRow(x);
                        result.Add(new TStock_Group(xr["id"].AsInt(), xr["name"].AsString()));
                    }
                }catch(Exception ex)
                {
                    result.Insert(0,new TStock_Group(-10, ex.Message));
                }
            }
            finally
            {
                fb1.Close();
            }
            return result.ToArray();
        }

        /// <summary>
        /// Returns the top-level groups, those with PID -1, whose ACTIVETABINDEX equals page,
        /// sorted by name. Errors are reported as in getSubGroup.
        /// </summary>
        public static TStock_Group[] getPageGroup(int page, string connectionstring)
        {
            List<TStock_Group> result = new List<TStock_Group>();

            FbConnection fb1 = new FbConnection(connectionstring);

            fb1.Open();
            try
            {
                try
                {
                    FbCommand fc1 = new FbCommand(String.Format("SELECT ID, NAME FROM GROUPZ " +
                                    "WHERE ((PID = {0}) AND (GLEVEL >= 0) AND (ACTIVETABINDEX = {1})) " +
                                    "AND ((DELETED IS NULL) OR (DELETED = 0)) " +
                                    "ORDER BY NAME ASC ", (-1), page), fb1);
                    FbDataAdapter fd1 = new FbDataAdapter(fc1);
                    DataSet ds1 = new DataSet();
                    fd1.Fill(ds1);

                    foreach (DataRow x in ds1.Tables[0].Rows)
                    {
                        ysDataRow xr = new ysDataRow(x);
                        int groupID = xr["id"].AsInt();
                        // A row whose own id is -1 is skipped, so the root parent value never
                        // appears as a group.
                        if (groupID != -1) result.Add(new TStock_Group(groupID, xr["name"].AsString()));
                    }
                }
                catch (Exception ex)
                {
                    result.Insert(0, new TStock_Group(-10, ex.Message));
                }
            }
            finally
            {
                fb1.Close();
            }
            return result.ToArray();
        }

        /// <summary>
        /// Returns all sheets without a deleted mark, sorted by name. A query error is reported as
        /// an entry with id -10 at index 0 holding the message, while a failed Open throws.
        /// </summary>
        public static TStock_Pages[] getStocks_Pages_info(string connectionstring)
        {
            List<TStock_Pages> result = new List<TStock_Pages>();

            FbConnection fb1 = new FbConnection(connectionstring);

            fb1.Open();
            try
            {
                try
                {
                    FbCommand fc1 = new FbCommand("SELECT ID, SHEET_NAME FROM STOCKS6_SHEETS WHERE ((DELETED IS NULL) OR (DELETED = 0)) ORDER BY SHEET_NAME ASC", fb1);
                    FbDataAdapter fd1 = new FbDataAdapter(fc1);
                    DataSet ds1 = new DataSet();
                    fd1.Fill(ds1);

                    foreach (DataRow x in ds1.Tables[0].Rows)
                    {
                        ysDataRow xr = new ysDataRow(x);
                        result.Add(new TStock_Pages(xr["ID"].AsInt(), xr["SHEET_NAME"].AsString()));
                    }
                }
                catch (Exception ex)
                {
                    result.Insert(0, new TStock_Pages(-10, ex.Message));
                }
            }
            finally
            {
                fb1.Close();
            }
            return result.ToArray();
        }
    }
    
}

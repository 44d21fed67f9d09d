/*
 * Keeps an in-memory list of stock records for one device, refreshes it from the Firebird stock
 * tables and tracks which records changed. InitData must run first: it creates the list and sets
 * the connection string, availability filter and sub id that the query uses. LoadStocks and
 * LoadStocksFull both go through CompareData, which reads every row through GetStocksFromDb,
 * replaces changed entries, appends new ones and returns how many it touched. GetStocksForUpdate
 * then hands out the flagged entries, and StocksHasBeenUpdated clears their flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using LanlaTra;

namespace meltavan
{
    [Serializable]
    public class StocksData
    {
        /// <summary>
        /// The list is null until InitData runs, and AddStock, LoadStocksFull, GetStocksForUpdate
        /// and StocksHasBeenUpdated dereference it.
        /// </summary>
        private List<StockInfo> stocks = null;
        public List<StockInfo> GetStocks 
        {
            get { return stocks; }
        }

        /// <summary>
        /// These fields are skipped by serialization and come back as default values (null, false,
        /// 0) after deserialization, because field initializers do not run then. InitData must be
        /// called again before loading.
        /// </summary>
        [NonSerialized]
        string ConnectionString = string.Empty;
        [NonSerialized]
        bool OnlyAvailableStocks = false;
        [NonSerialized]
        int SubID = 0;

        [NonSerialized]
        string FName = string.Empty;
        public string DeviceName
        {
            get { return FName; }
        }

        /// <summary>
        /// CompareData sets this to true whenever it replaces or adds an entry, and only InitData
        /// resets it, so it records any change since initialisation, not since the last fetch.
        /// </summary>
        private bool FStockDataNeedUpdate = false;
        public bool StockDataNeedUpdate
        {
            get { return FStockDataNeedUpdate; }
        }
        public StocksData()
        {
        }

        public void InitData(string deviceName, bool onlyAvailable, int subID, string connectionstring)
        {
            // Calling InitData again keeps the existing list; it only replaces the settings and
            // resets the change flag.
            if (stocks == null)
                stocks = new List<StockInfo>();

            FName = deviceName;
            FStockDataNeedUpdate = false;
            ConnectionString = connectionstring;
            OnlyAvailableStocks = onlyAvailable;
            SubID = subID;
        }

        //
        //Метод за взимане на складови наличности
        //
        private void GetStocksFromDb(ref List<StockInfo> stkData)
        {
            FbConnection fbCon = null;
            StockInfo tmp = null;

            if (stkData == null) return;

            // STOCKS6 is joined to its DDSGROUPS row, its main undeleted barcode and its quantity
            // row for the given sub id. The sub id test sits inside the ON clause, so a stock
            // without a quantity row still appears with a null ALLQ, and the parenthesis appended
            // below closes that ON clause. A stock with more than one matching main barcode yields
            // one row per barcode.
            StringBuilder strQry = new StringBuilder(@"
                                                        SELECT 
                                                            S.STK_IDNUMB,
                                                            S.GR_ID,
                                                            S.STK_NAME,
                                                            S.STK_SELLPRICE,
                                                            S.STK_SELLPRICE_2,
                                                            S.STK_SELLPRICE_3,
                                                            S.STK_SELLPRICE_4,
                                                            S.STK_SELLPRICE_5,
                                                            S.STK_SELLPRICE_6,
                                                            S.STK_SELLPRICE_7,
                                                            S.STK_SELLPRICE_8,
                                                            S.STK_SELLPRICE_9,
                                                            S.STK_SELLPRICE_10,
                                                            S.ARTICLE_COLOR,
                                                            S.ARTICLE_SIZE_STR,
                                                            S.STK_PPIDNUMB,
                                                            S.STK_LASTBUYPRICE,
                                                            DDS.DDS_GRPERCENT,
                                                            S.DEFAULTPARTIDA,
                                                            BC.CODE,
                                                            S.BESTBEFORE,
                                                            ROUNDMONEY_EX1(STK.STK_QUANTITY, 2) ALLQ,
                                                            S.STK_ACTION,
															S.DOSTAVCHIK_SELBUY_ID
                                                        FROM 
                                                            STOCKS6 S 
                                                            LEFT OUTER JOIN 
                                                                DDSGROUPS DDS ON(DDS.DDS_IDNUMB = S.STK_DDSGROUPID)
                                                            LEFT OUTER JOIN
                                                                BARCODES BC ON(BC.IDSTOCKS = S.STK_IDNUMB AND BC.MAINCODE = 1 AND (BC.DELETED = 0))
                                                            LEFT OUTER JOIN 
                                                                STKOBJ_1 STK ON (
                                                                                    (S.STK_IDNUMB = STK.STK_COD) 
                                                                                    AND (STK.SUB_ID = @SUB_ID)
                                                                                ");

            // With this filter the quantity is checked in a WHERE clause after the join.
            // Items without stock are left out. The check rounds to 3 places
            // while ALLQ rounds to 2, so 0.004 passes here but reads as 0.
            strQry.Append(")");
            if (OnlyAvailableStocks) strQry.Append(" WHERE (ROUNDMONEY_EX1(STK.STK_QUANTITY,3) > 0)");   

            strQry.Append(@"
                        ORDER BY 
                            S.STK_NAME
                            ");
            try
            {
                fbCon = new FbConnection(ConnectionString);
                fbCon.Open();
                FbCommand com = new FbCommand(strQry.ToString(), fbCon);

                FbParameter par_SubID = new FbParameter("@SUB_ID", FbDbType.Integer);
                par_SubID.Value = SubID;
                com.Parameters.Add(par_SubID);

                FbDataAdapter a = new FbDataAdapter(com);
                DataSet ds = new DataSet();
                a.Fill(ds);
                // An empty result returns early, and the finally block still closes the
                // connection.
                if (ds.Tables[0].Rows.Count == 0) return;

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    // ysDataRow wraps the row, and its AsInt, AsString, AsDouble and AsDateTime
                    // calls convert each column.
                    ysDataRow dr = new ysDataRow(ds.Tables[0].Rows[i]);

                    tmp = new StockInfo();

                    tmp.StockData.ID = dr["STK_IDNUMB"].AsInt();
                    tmp.StockData.BarCode = dr["CODE"].AsString();
                    tmp.StockData.Name = dr["STK_NAME"].AsString();
                    tmp.StockData.Quantity = dr["ALLQ"].AsDouble();
                    tmp.StockData.Delivery_Price = dr["STK_LASTBUYPRICE"].AsDouble();
                    tmp.StockData.Sell_Price_1 = dr["STK_SELLPRICE"].AsDouble();
                    tmp.StockData.Sell_Price_2 = dr["STK_SELLPRICE_2"].AsDouble();
                    tmp.StockData.Sell_Price_3 = dr["STK_SELLPRICE_3"].AsDouble();
                    tmp.StockData.Sell_Price_4 = dr["STK_SELLPRICE_4"].AsDouble();
                    tmp.StockData.Sell_Price_5 = dr["STK_SELLPRICE_5"].AsDouble();
                    tmp.StockData.Sell_Price_6 = dr["STK_SELLPRICE_6"].AsDouble();
                    tmp.StockData.Sell_Price_7 = dr["STK_SELLPRICE_7"].AsDouble();
                    tmp.StockData.Sell_Price_8 = dr["STK_SELLPRICE_8"].AsDouble();
                    tmp.StockData.Sell_Price_9 = dr["STK_SELLPRICE_9"].AsDouble();
                    tmp.StockData.Sell_Price_10 = dr["STK_SELLPRICE_10"].AsDouble();
                    tmp.StockData.DDS_Percent = dr["DDS_GRPERCENT"].AsDouble();
                    tmp.StockData.GR_ID = dr["GR_ID"].AsInt();
                    tmp.StockData.Color = dr["ARTICLE_COLOR"].AsString();
                    tmp.StockData.Size = dr["ARTICLE_SIZE_STR"].AsString();
                    tmp.StockData.WorkPlace = dr["STK_PPIDNUMB"].AsInt();
                    tmp.StockData.StkAction = dr["STK_ACTION"].AsInt();
                    tmp.StockData.Partida = dr["DEFAULTPARTIDA"].AsString();

                    // A null BESTBEFORE becomes DateTime.MinValue, so CheckForUpdate sees it as
                    // 01.01.0001.
                    if (dr["BESTBEFORE"].isNull())
                        tmp.StockData.BestBefore = DateTime.MinValue;
                    else
                        tmp.StockData.BestBefore = dr["BESTBEFORE"].AsDateTime();

                    tmp.StockData.DelivererID = dr["DOSTAVCHIK_SELBUY_ID"].AsInt();

                    // Rows are appended in the query's STK_NAME order.
                    stkData.Add(tmp);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                fbCon.Close();
            }

        }

        //
        //Метод за добавяне на наличности в общия списък
        //
        public bool AddStock(StockInfo tmp, bool withCheck)
        {
            // With withCheck, the first entry with the same ID is replaced in place and keeps its
            // position. Without it, tmp is appended even if that ID is already present. Both paths
            // return true.
            if (withCheck)
            {
                for (int p = 0; p < stocks.Count; p++)
                {
                    if (stocks[p].StockData.ID == tmp.StockData.ID)
                    {
                        stocks[p] = tmp;
                        return true;
                    }
                }
            }

            stocks.Add(tmp);

            return true;
        }

        /// <summary>
        /// Keeps the current list and adds or replaces only what differs from the database.
        /// </summary>
        public int LoadStocks()
        {
            try
            {
                return CompareData();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public int LoadStocksFull()
        {
            try
            {
                // Clearing first makes every row read count as new, so the return value equals the
                // number of rows the query gave and every entry is flagged.
                stocks.Clear();
                return CompareData();
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        //Връщане на нови и променени складови наличности
        public List<StockInfo> GetStocksForUpdate()
        {
            List<StockInfo> nd = new List<StockInfo>();

            // Entries stay flagged until StocksHasBeenUpdated runs, so two calls in a row return
            // the same entries. The returned list is new but holds the same StockInfo objects.
            foreach (StockInfo stk in stocks)
            {
                if (stk.NeedUpdate) nd.Add(stk);
            }

            return nd;
        }

        //Данните са свалени
        public void StocksHasBeenUpdated()
        {
            for (int i = 0; i < stocks.Count; i++)
            {
                if (stocks[i].NeedUpdate) stocks[i].Updated();
            }
        }

        /// <summary>
        /// Example: stocks holds IDs 1 and 2, and the query returns 1 unchanged, 2 with a new
        /// price, and 3. Entry 1 is kept and its flag cleared, entry 2 is replaced by the fresh
        /// object, 3 is appended, and the method returns 2.
        /// </summary>
        private int CompareData()
        {
            List<StockInfo> tmpStocks = new List<StockInfo>();
            int updatedCount = 0;

            try
            {
                //Зареждане на стоките в обекта...
                GetStocksFromDb(ref tmpStocks);

                bool prov = false;

                //Сравняване на стоките
                foreach (StockInfo tmp in tmpStocks)
                {
                    prov = false;
                    // Each fresh row is found by a linear search on ID, so the cost grows with the
                    // product of both list sizes.
                    for (int i = 0; i < stocks.Count; i++)
                    {
                        if (stocks[i].StockData.ID == tmp.StockData.ID)
                        {
                            //Ако има различие - запис в списък
                            if (stocks[i].CheckForUpdate(tmp))
                            {
                                // The fresh object replaces the old one. Its NeedUpdate starts
                                // true, so GetStocksForUpdate picks up the change.
                                stocks[i] = tmp;

                                FStockDataNeedUpdate = true;
                                updatedCount++;
                            }

                            // For an unchanged match, CheckForUpdate clears the old entry's flag,
                            // so a record still waiting to be fetched drops out of
                            // GetStocksForUpdate if it is reloaded unchanged.
                            prov = true;
                            break;
                        }
                    }
                    //Ако стоката не е проверена значи е ново дошла в 'tmpstocks'
                    if (!prov)
                    {
                        AddStock(tmp, false); //Добавяне на новата наличност в глобалният списък

                        FStockDataNeedUpdate = true;
                        updatedCount++;
                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }

            // Entries whose ID no longer comes back from the query stay in the list untouched.
            return updatedCount;
        }
    }
}

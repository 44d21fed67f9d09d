/*
 * Keeps a per-work-database file buffer of price lists and their items, keeps it in step with the
 * database, and picks the price-list entry and price that apply to a lookup request. The
 * constructor first reads the type, id and update version of each non-deleted list. It then prunes
 * lists gone from the database out of the buffer file and loads the file into bufering. Lists that
 * are missing or newer in the database are reloaded, and the buffer, id and timestamp files are
 * rewritten. FindPLInfo searches bufering in three stages, with IsActive gating each list and
 * CheckSubItem choosing the entry; GetPrice turns that entry into a price.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Reflection;
using PL_Prices = LanlaTra.WebReference.StkPrices;

namespace LanlaTra
{
    public class PricesLists
    {
        /// <summary>
        /// Data folder beside the executing assembly; every file this class reads or writes is
        /// placed here.
        /// </summary>
        private string DataPath = "";
        private string BufferPath = "";
        /// <summary>
        /// The name carries Global.work_db, so each work database has its own buffer and id file;
        /// the _r_ and _w_ working copies in DeleteUnNeedetPL are derived from it.
        /// </summary>
        private string BufferFileName = "";
        /// <summary>
        /// Holds one "id|tip" line per buffered list as last saved; DeleteInvalidPL compares it
        /// with the database rows to find lists to prune from the buffer file.
        /// </summary>
        private string IdFilePath = "";
        /// <summary>
        /// In-memory lists with their items: filled by CustomLoad, patched by UpdatePLInfo, written
        /// by CustomSave and scanned in buffer order by every lookup.
        /// </summary>
        public List<priceList_info_holder> bufering;
        /// <summary>
        /// Type, id and update version of each non-deleted list in the database, filled by
        /// GetInfoFromDB; stays empty when the object is built with local data only.
        /// </summary>
        private List<DBInfo> DataInfoList = null;
        /// <summary>
        /// This name has no work_db part, so one LastUpdate value is shared by all work databases.
        /// </summary>
        private static string PlInfoFileName = "price_list_info.dat";

        #region Constructors

        /// <summary>
        /// Order matters: database rows must be read before DeleteInvalidPL can tell which buffered
        /// lists are gone, and the pruned file must exist before LoadFromFile reads it; CheckData
        /// then compares the loaded lists with those rows. With LoadLocalDataOnly set, only the
        /// buffer file is read and DataInfoList stays empty. Any exception, including a database
        /// failure, is shown in a message box and leaves the object with whatever was loaded so
        /// far.
        /// </summary>
        public PricesLists(bool LoadLocalDataOnly)
        {
            bufering = new List<priceList_info_holder>();
            DataPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Data";
            BufferFileName = string.Format("price_list_data_{0}.xml", Global.work_db);
            BufferPath = string.Format(@"{0}\{1}", DataPath, BufferFileName);
            IdFilePath = string.Format(@"{0}\price_list_id_{1}.dat", DataPath, Global.work_db);
            DataInfoList = new List<DBInfo>();

            try
            {
                if (!LoadLocalDataOnly)
                {
                    GetInfoFromDB();
                    DeleteInvalidPL();
                }
                LoadFromFile();
                if (!LoadLocalDataOnly)
                {
                    CheckData();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The buffer, id and timestamp files are written only when at least one list was reloaded;
        /// with DataInfoList empty nothing is checked or saved.
        /// </summary>
        public void CheckData()
        {
            if (LoadBasicInfoFromDBAndCheck())
                SerializePlBuff();
        }

        /// <summary>
        /// Builds the same buffer path as the constructor. When that file is missing, the answer
        /// comes from a database count and is true only when the query for non-deleted lists
        /// returns zero rows; database exceptions reach the caller.
        /// </summary>
        public static bool PriceListDataExists()
        {
            StringBuilder sb = new StringBuilder("");

            sb.Append(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Data\");
            sb.Append(string.Format("price_list_data_{0}.xml", Global.work_db));
            if (File.Exists(sb.ToString()))
                return true;
            return GetInfoFromDBStatic() == 0;
        }

        /// <summary>
        /// True only when the timestamp file has a LastUpdate line less than 24 hours old, and the
        /// first such line decides. A line whose date fails to parse shows a message, and the scan
        /// goes on with later lines. Example: a stamp from 09:00 yesterday checked at 08:00 today
        /// is 23 hours old, so the result is true.
        /// </summary>
        public static bool IsPriceListUpToDate()
        {
            string FileName = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Data\" + PlInfoFileName;

            if (!File.Exists(FileName))
                return false;
            using (StreamReader sr = new StreamReader(FileName))
            {
                while (!sr.EndOfStream)
                {
                    string[] vals = sr.ReadLine().Split('|');
                    try
                    {
                        if (vals[0].CompareTo("LastUpdate") == 0)
                        {
                            // The stored text is read with the same current-culture rules
                            // DateTime.Now.ToString() used in SavePriceListInfo.
                            DateTime dt = DateTime.Parse(vals[1]);
                            return (DateTime.Now - dt).TotalDays < 1;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Overwrites the timestamp file with a single LastUpdate line. It is called only from
        /// CustomSave, so the stamp moves only when the buffer is rewritten.
        /// </summary>
        private void SavePriceListInfo()
        {
            string FileName = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase) + @"\Data\" + PlInfoFileName;

            using (StreamWriter sw = new StreamWriter(FileName, false, Encoding.UTF8))
            {
                sw.WriteLine(string.Format("LastUpdate|{0}", DateTime.Now.ToString()));
            }
        }

        #endregion

        #region Class methods

        private void LoadFromFile()
        {
            try
            {
                // BufferPath is set in the constructor, so the load always runs; exceptions that
                // escape CustomLoad go on unchanged to the constructor's handler.
                if (BufferPath != "")
                    DeserializePlBuff();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The match is left in DataInfoList, so CheckData still compares its version. After
        /// DeleteInvalidPL, the list keeps every database row.
        /// </summary>
        private bool ExistsInDBRecs(int id, PriceListType tip)
        {
            // Ids come from three different tables, so an id alone does not identify a list and
            // the type must match too.
            for (int i = 0; i < DataInfoList.Count; i++)
            {
                if (DataInfoList[i].Id == id && DataInfoList[i].Tip == tip)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each id file line is "id|tip"; a pair missing from DataInfoList marks a list deleted in
        /// the database. Example: line "15|2" with no database row of type 2 and id 15 goes to
        /// invalidItems. Only when something is invalid is the buffer file pruned and the id file
        /// rewritten with the surviving pairs. A malformed line throws into the constructor's
        /// handler.
        /// </summary>
        private void DeleteInvalidPL()
        {
            if (!File.Exists(IdFilePath))
                return;
            List<IdData> invalidItems = new List<IdData>();
            List<IdData> validItems = new List<IdData>();
            using (StreamReader str = new StreamReader(IdFilePath, Encoding.UTF8))
            {
                while (!str.EndOfStream)
                {
                    string s = str.ReadLine();
                    string[] vals = s.Split('|');
                    if (!ExistsInDBRecs(int.Parse(vals[0]), (PriceListType)(byte)int.Parse(vals[1])))
                        invalidItems.Add(new IdData(int.Parse(vals[0]), (PriceListType)(byte)int.Parse(vals[1])));
                    else
                        validItems.Add(new IdData(int.Parse(vals[0]), (PriceListType)(byte)int.Parse(vals[1])));
                }
            }
            if (invalidItems.Count > 0)
            {
                DeleteUnNeedetPL(invalidItems);
                SaveIDList(validItems);
            }
        }

        /// <summary>
        /// Rewrites the buffer file without the given lists. The file is copied to an _r_ copy and
        /// deleted, kept lines go to a _w_ copy, and that copy becomes the new buffer. Leftover
        /// copies from an earlier call are deleted first, because File.Copy will not overwrite an
        /// existing file.
        /// </summary>
        private void DeleteUnNeedetPL(List<IdData> invalidItems)
        {
            if (invalidItems == null || invalidItems.Count == 0)
                return;
            string newPath = DataPath + "\\";
            string readFileName = newPath + "_r_" + BufferFileName;
            string writeFileName = newPath + "_w_" + BufferFileName;

            if (!File.Exists(BufferPath))
                return;
            try
            {
                if (File.Exists(writeFileName))
                    File.Delete(writeFileName);
                if (File.Exists(readFileName))
                    File.Delete(readFileName);
                File.Copy(BufferPath, readFileName);
                File.Delete(BufferPath);

                using (StreamWriter swr = new StreamWriter(writeFileName, false, Encoding.UTF8))
                {
                    using (StreamReader str = new StreamReader(readFileName, Encoding.UTF8))
                    {
                        string s = "";
                        string s1 = "";
                        PriceListType tip = PriceListType.poNone;
                        int id = -1;
                        while (!str.EndOfStream)
                        {
                            s = str.ReadLine();
                            s1 = s.Substring(0, s.IndexOf('@'));
                            // The +2 skips the '@' and the space CustomSave writes after it.
                            string[] vals = s.Substring(s.IndexOf('@') + 2).Split('|');
                            // A prefix without a dot is a list header ("i@ type|id|..."), which
                            // decides the fate of the header and of every item line up to the next
                            // header. id keeps the list's id when the list is dropped and is reset
                            // to -1 when it is kept. Example: header "3@ 2|15|..." with (15, type
                            // 2) invalid skips "3.0@", "3.1@" and so on.
                            if (s1.IndexOf('.') < 0)
                            {
                                tip = (PriceListType)(byte)int.Parse(vals[0]);
                                id = int.Parse(vals[1]);
                                if (!InvalidItemExists(id, tip, invalidItems))
                                    id = -1;
                            }
                            // Kept lines are copied with their original index prefixes, so the
                            // numbering can have gaps; CustomLoad only tests whether a prefix has
                            // a dot.
                            if (id == -1)
                                swr.WriteLine(s);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the saved _r_ copy is put back as the buffer, and the partial _w_
                // file is removed so the copy below does not run.
                if (File.Exists(readFileName))
                    File.Copy(readFileName, BufferPath);
                if (File.Exists(writeFileName))
                    File.Delete(writeFileName);
                MessageBox.Show(ex.Message);
            }
            // BufferPath was deleted above, so this copy creates it without clashing with an
            // existing file.
            if (File.Exists(writeFileName))
                File.Copy(writeFileName, BufferPath);
        }

        private bool InvalidItemExists(int id, PriceListType tip, List<IdData> tmpList)
        {
            // Same id-and-type match as ExistsInDBRecs, applied to the lists being pruned.
            foreach (IdData item in tmpList)
            {
                if (item.ID == id && item.Tip == tip)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Runs the same three-table query as GetInfoFromDB but only counts the rows, so it works
        /// without an instance.
        /// </summary>
        private static int GetInfoFromDBStatic()
        {
            StringBuilder sbSql = new StringBuilder("");

            try
            {
                sbSql.Append("SELECT CAST(1 AS SMALLINT) TIP, PL.ID, PL.UPDATE_VERSION ");
                sbSql.Append("FROM PRICE_LIST PL WHERE ((PL.DELETED IS NULL) OR (PL.DELETED = 0)) ");
                sbSql.Append("UNION ");
                sbSql.Append("SELECT CAST(2 AS SMALLINT) TIP, CL.ID, CL.UPDATE_VERSION ");
                sbSql.Append("FROM CENOVI_LISTI CL WHERE ((CL.DELETED IS NULL) OR (CL.DELETED = 0)) ");
                sbSql.Append("UNION ");
                sbSql.Append("SELECT CAST(3 AS SMALLINT) TIP, KK.ID, KK.UPDATE_VERSION ");
                sbSql.Append("FROM PL_BY_CONTRAGENTS KK WHERE ((KK.DELETED IS NULL) OR (KK.DELETED = 0))");

                System.Data.DataSet srcRecords = Global.DataSource.GetDataTable(sbSql.ToString());
                return srcRecords.Tables[0].Rows.Count;
            }
            catch
            {
                throw;
            }
        }

        public void RefreshPriceLists()
        {
            // Clearing first keeps GetInfoFromDB, which only appends, from doubling the rows.
            // DeleteInvalidPL is not called here, so a list deleted in the database since
            // construction stays in bufering and in the files; only new or newer lists are
            // reloaded.
            DataInfoList.Clear();
            GetInfoFromDB();
            CheckData();
        }

        private void GetInfoFromDB()
        {
            StringBuilder sbSql = new StringBuilder("");

            try
            {
                // TIP 1, 2 and 3 tag rows from PRICE_LIST, CENOVI_LISTI and PL_BY_CONTRAGENTS;
                // each is cast to PriceListType below and must line up with the cases UpdatePLInfo
                // switches on. A row counts as live when DELETED is null or 0.
                sbSql.Append("SELECT CAST(1 AS SMALLINT) TIP, PL.ID, PL.UPDATE_VERSION ");
                sbSql.Append("FROM PRICE_LIST PL WHERE ((PL.DELETED IS NULL) OR (PL.DELETED = 0)) ");
                sbSql.Append("UNION ");
                sbSql.Append("SELECT CAST(2 AS SMALLINT) TIP, CL.ID, CL.UPDATE_VERSION ");
                sbSql.Append("FROM CENOVI_LISTI CL WHERE ((CL.DELETED IS NULL) OR (CL.DELETED = 0)) ");
                sbSql.Append("UNION ");
                sbSql.Append("SELECT CAST(3 AS SMALLINT) TIP, KK.ID, KK.UPDATE_VERSION ");
                sbSql.Append("FROM PL_BY_CONTRAGENTS KK WHERE ((KK.DELETED IS NULL) OR (KK.DELETED = 0))");

                System.Data.DataSet srcRecords = Global.DataSource.GetDataTable(sbSql.ToString());
                foreach (System.Data.DataRow dr in srcRecords.Tables[0].Rows)
                {
                    ysDataRow row = new ysDataRow(dr);
                    DBInfo dbInfo = new DBInfo();
                    dbInfo.Tip = (PriceListType)(byte)row["TIP"].AsInt();
                    dbInfo.Id = row["ID"].AsInt();
                    dbInfo.Version = row["UPDATE_VERSION"].AsInt();
                    // Every row is marked not deleted because the query already leaves deleted
                    // lists out.
                    dbInfo.IsDeleted = false;
                    DataInfoList.Add(dbInfo);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reloads every live list whose buffered copy is missing or older, and reports whether
        /// anything changed. An exception from a reload is passed on, leaving bufering with only
        /// the lists reloaded before it.
        /// </summary>
        private bool LoadBasicInfoFromDBAndCheck()
        {
            if (DataInfoList.Count == 0)
                return false;
            bool res = false;
            try
            {
                foreach (DBInfo item in DataInfoList)
                {
                    if (!item.IsDeleted && HaveToUpdatePL(item.Tip, item.Id, item.Version))
                    {
                        UpdatePLInfo(item.Tip, item.Id);
                        res = true;
                    }
                }
            }
            catch
            {
                throw;
            }
            return res;
        }

        /// <summary>
        /// A list needs loading when the buffer is empty, when the list is not buffered, or when
        /// the buffered version is lower; the first buffered match decides. Example: buffered 4 and
        /// database 5 gives true, while 5 and 5 gives false.
        /// </summary>
        private bool HaveToUpdatePL(PriceListType tip, int id, int version)
        {
            if (bufering.Count == 0)
            {
                return true;
            }
            else
            {
                foreach (priceList_info_holder item in bufering)
                {
                    if (item.type == tip && item.id == id)
                    {
                        if (item.version < version)
                        {
                            return true;
                        }
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// The stale copy is removed first so the reload cannot leave a duplicate. A type outside
        /// the three cases is only removed. If the row vanished from the database in between, the
        /// load adds nothing and the list ends up dropped.
        /// </summary>
        private void UpdatePLInfo(PriceListType tip, int id)
        {
            RemovePLFromList(tip, id);
            switch (tip)
            {
                case PriceListType.poStoki:
                    LoadStocksPL(id);
                    break;
                case PriceListType.poGrupi:
                    LoadGroupPL(id);
                    break;
                case PriceListType.poKontragenti:
                    LoadClientPL(id);
                    break;
            }
        }

        private void RemovePLFromList(PriceListType tip, int id)
        {
            // Walking backwards keeps RemoveAt from shifting entries still to be checked, and
            // every matching copy is removed.
            for (int i = bufering.Count - 1; i >= 0; i--)
            {
                if (bufering[i].type == tip && bufering[i].id == id)
                    bufering.RemoveAt(i);
            }
        }

        /// <summary>
        /// Reads one PRICE_LIST row into a new holder, tagged as a stock list. The holder is handed
        /// to priceList_info and LoadPlItems is called on it before the holder is appended to
        /// bufering.
        /// </summary>
        private void LoadStocksPL(int id)
        {
            List<LanlaTra.WebReference.ParamInfo> param = new List<LanlaTra.WebReference.ParamInfo>();

            string sql = string.Format("SELECT PL.NAME, PL.ACTIVE_FROM, PL.ACTIVE_TO, PL.DELETED, PL.UPDATE_VERSION, " +
                "       PL.ACTIVITY_SETTINGS, PL.WEEKDAYS_ACTIVITY, PL.STARTTIME, PL.ENDTIME, " +
                "       PL.DEFAULT_PRICELIST, PL.PO_DOGOVOR, PL.VALUE_TYPE " +
                "FROM PRICE_LIST PL WHERE (ID = {0})", id);

            System.Data.DataSet srcRecords = Global.DataSource.GetTableDataParams(sql, param);
            foreach (System.Data.DataRow dr in srcRecords.Tables[0].Rows)
            {
                ysDataRow row = new ysDataRow(dr);
                priceList_info_holder item = new priceList_info_holder();
                item.id = id;
                item.type = PriceListType.poStoki;
                item.default_pricelist = (byte)row["DEFAULT_PRICELIST"].AsInt();
                item.version = row["UPDATE_VERSION"].AsInt();
                item.po_dogovor = (byte)row["PO_DOGOVOR"].AsInt();
                item.activity_settings = row["ACTIVITY_SETTINGS"].AsInt();
                item.weekdays_activity = row["WEEKDAYS_ACTIVITY"].AsInt();
                item.active_from = row["ACTIVE_FROM"].AsDateTime();
                item.active_to = row["ACTIVE_TO"].AsDateTime();
                item.starttime = row["STARTTIME"].AsDateTime();
                item.endtime = row["ENDTIME"].AsDateTime();
                priceList_info tmpPL = new priceList_info(ref item);
                tmpPL.LoadPlItems();
                bufering.Add(item);
            }
        }

        /// <summary>
        /// Same pattern as LoadStocksPL for a CENOVI_LISTI row, except that the date range comes
        /// from STARTDATE and ENDDATE.
        /// </summary>
        private void LoadGroupPL(int id)
        {
            List<LanlaTra.WebReference.ParamInfo> param = new List<LanlaTra.WebReference.ParamInfo>();

            string sql = string.Format("SELECT CL.QUANTITY, CL.DISCOUNT, CL.DISCOUNT_APPLICATION, CL.DESCRIPTION, " +
                "       CL.DEFAULT_PRICELIST, CL.ACTIVITY_SETTINGS, CL.WEEKDAYS_ACTIVITY, " +
                "       CL.STARTDATE, CL.ENDDATE, CL.STARTTIME, CL.ENDTIME, CL.UPDATE_VERSION, " +
                "       CL.DISCOUNT_TYPE, CL.PO_DOGOVOR " +
                "FROM CENOVI_LISTI CL WHERE (ID = {0})", id);

            System.Data.DataSet srcRecords = Global.DataSource.GetTableDataParams(sql, param);
            foreach (System.Data.DataRow dr in srcRecords.Tables[0].Rows)
            {
                ysDataRow row = new ysDataRow(dr);
                priceList_info_holder item = new priceList_info_holder();
                item.id = id;
                item.type = PriceListType.poGrupi;
                item.default_pricelist = (byte)row["DEFAULT_PRICELIST"].AsInt();
                item.version = row["UPDATE_VERSION"].AsInt();
                item.po_dogovor = (byte)row["PO_DOGOVOR"].AsInt();
                item.activity_settings = row["ACTIVITY_SETTINGS"].AsInt();
                item.weekdays_activity = row["WEEKDAYS_ACTIVITY"].AsInt();
                item.active_from = row["STARTDATE"].AsDateTime();
                item.active_to = row["ENDDATE"].AsDateTime();
                item.starttime = row["STARTTIME"].AsDateTime();
                item.endtime = row["ENDTIME"].AsDateTime();
                priceList_info tmpPL = new priceList_info(ref item);
                tmpPL.LoadPlItems();
                bufering.Add(item);
            }
        }

        /// <summary>
        /// Same pattern for a PL_BY_CONTRAGENTS row, tagged as a client list and dated from
        /// STARTDATE and ENDDATE.
        /// </summary>
        private void LoadClientPL(int id)
        {
            List<LanlaTra.WebReference.ParamInfo> param = new List<LanlaTra.WebReference.ParamInfo>();

            string sql = string.Format("SELECT PP.NAME, PP.QUANTITY, PP.DEFAULT_PRICELIST, PP.PO_DOGOVOR, PP.ACTIVITY_SETTINGS, " +
                "       PP.WEEKDAYS_ACTIVITY, PP.STARTDATE, PP.ENDDATE, PP.STARTTIME, PP.ENDTIME, " +
                "       PP.UPDATE_VERSION, PP.PRICE_TYPE " +
                "FROM PL_BY_CONTRAGENTS PP WHERE (ID = {0})", id);

            System.Data.DataSet srcRecords = Global.DataSource.GetTableDataParams(sql, param);
            foreach (System.Data.DataRow dr in srcRecords.Tables[0].Rows)
            {
                ysDataRow row = new ysDataRow(dr);
                priceList_info_holder item = new priceList_info_holder();
                item.id = id;
                item.type = PriceListType.poKontragenti;
                item.default_pricelist = (byte)row["DEFAULT_PRICELIST"].AsInt();
                item.version = row["UPDATE_VERSION"].AsInt();
                item.po_dogovor = (byte)row["PO_DOGOVOR"].AsInt();
                item.activity_settings = row["ACTIVITY_SETTINGS"].AsInt();
                item.weekdays_activity = row["WEEKDAYS_ACTIVITY"].AsInt();
                item.active_from = row["STARTDATE"].AsDateTime();
                item.active_to = row["ENDDATE"].AsDateTime();
                item.starttime = row["STARTTIME"].AsDateTime();
                item.endtime = row["ENDTIME"].AsDateTime();
                priceList_info tmpPL = new priceList_info(ref item);
                tmpPL.LoadPlItems();
                bufering.Add(item);
            }
        }

        /// <summary>
        /// Each enabled check must pass, so a list with none of bits 1 to 3 set in
        /// activity_settings counts as active. IsBitSet tests 1 &lt;&lt; bit, so bit 1 is mask 2,
        /// bit 2 is mask 4 and bit 3 is mask 8. Example: activity_settings 6 enables the weekday
        /// and date checks but not the time check.
        /// </summary>
        private bool IsActive(priceList_info_holder data)
        {
            bool res = true;
            // Today's number from DayOfWeekToByte picks the bit in weekdays_activity. Example: 62
            // sets bits 1 to 5, so Monday to Friday pass and Saturday (bit 6) fails.
            if (IsBitSet(data.activity_settings, 1))
            {
                res = IsBitSet(data.weekdays_activity, DayOfWeekToByte());
            }
            if (!res)
                return false;

            DateTime dtFrom;
            DateTime dtTo;
            int i;
            // The window runs from midnight of active_from to 23:59:59 of active_to, with the
            // start inclusive and the end exclusive.
            if (IsBitSet(data.activity_settings, 2))
            {
                dtFrom = new DateTime(data.active_from.Year, data.active_from.Month, data.active_from.Day,
                    0, 0, 0);
                dtTo = new DateTime(data.active_to.Year, data.active_to.Month, data.active_to.Day,
                    23, 59, 59);

                i = DateTime.Compare(dtFrom, DateTime.Now);
                res = (i <= 0 && DateTime.Compare(dtTo, DateTime.Now) > 0);
            }
            if (!res)
                return false;
            // Compares the stored starttime and endtime, date part included, with now truncated to
            // whole minutes by the format-and-parse round trip.
            if (IsBitSet(data.activity_settings, 3))
            {
                DateTime dt = DateTime.Parse(DateTime.Now.ToString("dd.MM.yyyy HH:mm"));
                i = DateTime.Compare(data.starttime, dt);
                res = (i <= 0 && DateTime.Compare(data.endtime, dt) > 0);
            }
            return res;
        }

        /// <summary>
        /// Example: IsBitSet(10, 3) tests 10 &amp; 8, which is 8, so it is true; IsBitSet(10, 2)
        /// tests 10 &amp; 4, which is 0, so it is false.
        /// </summary>
        private bool IsBitSet(int value, byte bit)
        {
            return ((value & (0x01 << bit)) != 0);
        }

        /// <summary>
        /// Maps Monday to 1 through Sunday to 7 to match the weekday bits in IsActive, so bit 0 of
        /// weekdays_activity is never tested.
        /// </summary>
        private byte DayOfWeekToByte()
        {
            if (DateTime.Today.DayOfWeek == DayOfWeek.Monday)
                return 1;
            if (DateTime.Today.DayOfWeek == DayOfWeek.Tuesday)
                return 2;
            if (DateTime.Today.DayOfWeek == DayOfWeek.Wednesday)
                return 3;
            if (DateTime.Today.DayOfWeek == DayOfWeek.Thursday)
                return 4;
            if (DateTime.Today.DayOfWeek == DayOfWeek.Friday)
                return 5;
            if (DateTime.Today.DayOfWeek == DayOfWeek.Saturday)
                return 6;
            if (DateTime.Today.DayOfWeek == DayOfWeek.Sunday)
                return 7;
            return 1;
        }

        /// <summary>
        /// Searches lists flagged po_dogovor whose id is in fInfo.pl_id, in buffer order, matching
        /// the id only and not the type. Nothing is searched without a positive kontragentID. Stock
        /// and group lists are probed with quantity 1, so only entries with a threshold of at most
        /// 1 can match; client lists use fInfo.quantity. The first inactive candidate ends the
        /// search with null, and tipActive is set for each probed list even when nothing matched.
        /// </summary>
        private PriceList_item CheckDogovorPL(ref FindInfoStruct fInfo)
        {
            if (fInfo.kontragentID <= 0)
                return null;

            PriceList_item item = null;

            foreach (priceList_info_holder plInfo in bufering)
            {
                if (!fInfo.pl_id.Contains(plInfo.id))
                    continue;

                if (plInfo.po_dogovor != 1)
                    continue;

                {
                    // Only one of the three type branches can apply to a given list; each later
                    // branch runs only while item is still null.
                    if (plInfo.type == PriceListType.poStoki)
                    {
                        if (!IsActive(plInfo))
                            return null;
                        item = CheckSubItem(plInfo.items, fInfo.stk_id, 1);
                        fInfo.tipActive = PriceListType.poStoki;
                    }
                    if (item == null)
                    {
                        if (plInfo.type == PriceListType.poGrupi)
                        {
                            if (!IsActive(plInfo))
                                return null;
                            item = CheckSubItem(plInfo.items, fInfo.gr_id, 1);
                            fInfo.tipActive = PriceListType.poGrupi;
                        }
                    }
                    if (item == null)
                    {
                        if (plInfo.type == PriceListType.poKontragenti)
                        {
                            if (!IsActive(plInfo))
                                return null;
                            item = CheckSubItem(plInfo.items, fInfo.client_id, fInfo.quantity);
                            fInfo.tipActive = PriceListType.poKontragenti;
                        }
                    }
                    if (item != null)
                        return item;
                }
            }
            return item;
        }

        /// <summary>
        /// Same scan as CheckDogovorPL, over lists with default_pricelist 1, with no kontragent or
        /// id filter, and with fInfo.quantity used for every type.
        /// </summary>
        private PriceList_item CheckActionPL(ref FindInfoStruct fInfo)
        {
            PriceList_item item = null;
            foreach (priceList_info_holder plInfo in bufering)
            {
                if (plInfo.default_pricelist != 1)
                    continue;
                {
                    if (plInfo.type == PriceListType.poStoki)
                    {
                        if (!IsActive(plInfo))
                            return null;
                        item = CheckSubItem(plInfo.items, fInfo.stk_id, fInfo.quantity);
                        fInfo.tipActive = PriceListType.poStoki;
                    }
                    if (item == null)
                    {
                        if (plInfo.type == PriceListType.poGrupi)
                        {
                            if (!IsActive(plInfo))
                                return null;
                            item = CheckSubItem(plInfo.items, fInfo.gr_id, fInfo.quantity);
                            fInfo.tipActive = PriceListType.poGrupi;
                        }
                    }
                    if (item == null)
                    {
                        if (plInfo.type == PriceListType.poKontragenti)
                        {
                            if (!IsActive(plInfo))
                                return null;
                            item = CheckSubItem(plInfo.items, fInfo.client_id, fInfo.quantity);
                            fInfo.tipActive = PriceListType.poKontragenti;
                        }
                    }
                    if (item != null)
                        return item;
                }
            }
            return item;
        }

        /// <summary>
        /// Walks bufering, in buffer order rather than request order, for a list whose type and id
        /// appear at the same index of fInfo.tip and fInfo.pl_id. The item key follows the list's
        /// type: stk_id, gr_id or client_id, else 0. On a hit, pl_id_active and tipActive record
        /// which list answered. The first matching but inactive list ends the search with null.
        /// </summary>
        public PriceList_item CheckOtherPL(ref FindInfoStruct fInfo)
        {
            PriceList_item item;
            int id;
            PriceListType tip;
            int i, j;
            foreach (priceList_info_holder plInfo in bufering)
            {
                item = null;
                id = 0;
                tip = PriceListType.poNone;
                for (j = 0; j < fInfo.tip.Count; j++)
                {
                    if (fInfo.tip[j] == plInfo.type && fInfo.pl_id[j] == plInfo.id)
                    {
                        id = fInfo.pl_id[j];
                        tip = plInfo.type;
                        break;
                    }
                }
                // id stays 0 when the list is not requested, so a list whose id is 0 can never be
                // chosen here.
                if (id == 0)
                    continue;
                if (tip == PriceListType.poNone)
                    return null;

                if (!IsActive(plInfo))
                    return null;

                i = 0;
                switch (plInfo.type)
                {
                    case PriceListType.poStoki:
                        i = fInfo.stk_id;
                        break;
                    case PriceListType.poGrupi:
                        i = fInfo.gr_id;
                        break;
                    case PriceListType.poKontragenti:
                        i = fInfo.client_id;
                        break;
                }

                item = CheckSubItem(plInfo.items, i, fInfo.quantity);

                if (item != null)
                {
                    fInfo.pl_id_active = id;
                    fInfo.tipActive = tip;
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Tries po_dogovor lists, then default lists, then the requested lists, and returns the
        /// first hit. A null from one stage, even one cut short by an inactive list, still lets the
        /// next stage run. fInfo is passed by ref so tipActive and pl_id_active set by a stage
        /// reach the caller.
        /// </summary>
        public PriceList_item FindPLInfo(ref FindInfoStruct fInfo)
        {
            PriceList_item item = null;

            item = CheckDogovorPL(ref fInfo);
            if (item != null)
                return item;

            item = CheckActionPL(ref fInfo);
            if (item != null)
                return item;
            return CheckOtherPL(ref fInfo);
        }

        /// <summary>
        /// Returns the first entry in list order with the wanted id whose quantity threshold the
        /// request reaches, not the highest such threshold. Example: entries for id 7 with
        /// thresholds 10 then 1; quantity 12 returns the first, 5 returns the second, and 0.5
        /// returns nothing.
        /// </summary>
        private PriceList_item CheckSubItem(List<PriceList_item> infoItems, int ident, double quantity)
        {
            foreach (PriceList_item item in infoItems)
            {
                if (item.id == ident && quantity >= item.quantity)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// For a stock list, dtValue returns value_total as the price itself. On other list types,
        /// and for every other discount type, value_total is a signed percentage applied to the
        /// chosen base price from prices. An unknown discount type returns sellPrice_01 unchanged,
        /// and any exception shows a message and returns 0.
        /// </summary>
        public double GetPrice(PriceList_item info, PriceListType plType, LanlaTra.WebReference.StkPrices prices)
        {
            try
            {
                switch (info.value_type)
                {
                    case PriceListDiscountType.dtValue:
                        if (plType == PriceListType.poStoki)
                        {
                            return info.value_total;
                        }
                        else
                        {
                            return CalcPrice(prices.avgBuyPrice, info.value_total);
                        }
                    case PriceListDiscountType.dtBasicDeliveryPrice:
                        return CalcPrice(prices.basicBuyPrice, info.value_total);
                    case PriceListDiscountType.dtLastDeliveryPrice:
                        return CalcPrice(prices.lastBuyPrice, info.value_total);
                    case PriceListDiscountType.dtFirstSellPrice:
                        return CalcPrice(prices.sellPrice_01, info.value_total);
                    case PriceListDiscountType.dtSecondSellPrice:
                        return CalcPrice(prices.sellPrice_02, info.value_total);
                    case PriceListDiscountType.dtThirdSellPrice:
                        return CalcPrice(prices.sellPrice_03, info.value_total);
                    case PriceListDiscountType.dtFourthSellPrice:
                        return CalcPrice(prices.sellPrice_04, info.value_total);
                    case PriceListDiscountType.dtFifthSellPrice:
                        return CalcPrice(prices.sellPrice_05, info.value_total);
                    case PriceListDiscountType.dtSixthSellPrice:
                        return CalcPrice(prices.sellPrice_06, info.value_total);
                    case PriceListDiscountType.dtSeventhSellPrice:
                        return CalcPrice(prices.sellPrice_07, info.value_total);
                    case PriceListDiscountType.dtEightSellPrice:
                        return CalcPrice(prices.sellPrice_08, info.value_total);
                    case PriceListDiscountType.dtNinthSellPrice:
                        return CalcPrice(prices.sellPrice_09, info.value_total);
                    case PriceListDiscountType.dtTenthSellPrice:
                        return CalcPrice(prices.sellPrice_10, info.value_total);
                    default:
                        return prices.sellPrice_01;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return 0;
            }
        }

        private double CalcPrice(double price, double discount)
        {
            // Adds discount percent of price and rounds to four decimals, so a negative value
            // lowers the price. Example: price 20 with discount -15 gives 20 - 3 = 17, and price
            // 12.5 with discount 10 gives 13.75.
            return Math.Round(price + (price * discount) / 100, 4);
        }

        /// <summary>
        /// Each list becomes a header line "i@
        /// type|id|default_pricelist|version|po_dogovor|from|to|start|end|activity_settings|weekdays_activity"
        /// followed by item lines "i.j@ id|value_type|value_total|quantity". Dates are stored as
        /// file times, which DateTime.FromFileTime reads back. value_total is written with two
        /// decimals in the current culture, so further digits are lost on reload. The id file and
        /// timestamp are then rewritten from the lists written.
        /// </summary>
        private void CustomSave()
        {
            if (!Directory.Exists(DataPath))
                Directory.CreateDirectory(DataPath);
            StreamWriter swr = null;
            List<IdData> tmpIdList = new List<IdData>();
            try
            {
                swr = new StreamWriter(BufferPath, false, Encoding.UTF8);
                StringBuilder sbHead = new StringBuilder("");
                StringBuilder sbBuff = new StringBuilder("");
                for (int i = 0; i < bufering.Count; i++)
                {
                    sbHead.Remove(0, sbHead.Length);
                    sbHead.Append(string.Format("{0}@ ", i));
                    sbHead.Append(string.Format("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}|{8}|{9}|{10}",
                        (byte)bufering[i].type, bufering[i].id, bufering[i].default_pricelist,
                        bufering[i].version,
                        bufering[i].po_dogovor,
                        bufering[i].active_from.ToFileTime(),
                        bufering[i].active_to.ToFileTime(),
                        bufering[i].starttime.ToFileTime(),
                        bufering[i].endtime.ToFileTime(),
                        bufering[i].activity_settings,
                        bufering[i].weekdays_activity));
                    swr.WriteLine(sbHead);
                    tmpIdList.Add(new IdData(bufering[i].id, bufering[i].type));
                    for (int j = 0; j < bufering[i].items.Count; j++)
                    {
                        sbBuff.Remove(0, sbBuff.Length);
                        sbBuff.Append(string.Format("{0}.{1}@ ", i, j));
                        sbBuff.Append(string.Format("{0}|{1}|{2}|{3}",
                            bufering[i].items[j].id, (byte)bufering[i].items[j].value_type,
                            bufering[i].items[j].value_total.ToString("F2"),
                            bufering[i].items[j].quantity));
                        swr.WriteLine(sbBuff);
                    }
                }
            }
            catch (Exception ex)
            {
                // A write error is shown and the loop stops; the id and timestamp files below are
                // still rewritten, using the ids collected before the error.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                swr.Close();
            }
            SaveIDList(tmpIdList);
            SavePriceListInfo();
        }

        /// <summary>
        /// Overwrites the id file with one "id|tip" line per entry, id first, the reverse of the
        /// buffer header's type-then-id order.
        /// </summary>
        private void SaveIDList(List<IdData> myList)
        {
            using (StreamWriter str = new StreamWriter(IdFilePath, false, Encoding.UTF8))
            {
                foreach (IdData item in myList)
                {
                    str.WriteLine(string.Format("{0}|{1}", item.ID, (int)(byte)item.Tip));
                }
            }
        }

        /// <summary>
        /// Rebuilds bufering from the buffer file, replacing its contents. A header line starts a
        /// new holder and pushes the previous one, while item lines join the current holder, so the
        /// file must begin with a header. A missing file leaves bufering unchanged.
        /// </summary>
        private void CustomLoad()
        {
            if (!Directory.Exists(DataPath))
                Directory.CreateDirectory(DataPath);
            if (!File.Exists(BufferPath))
                return;

            StreamReader srd = new StreamReader(BufferPath, Encoding.UTF8);
            try
            {
                priceList_info_holder pl = null;
                if (bufering == null)
                    bufering = new List<priceList_info_holder>();
                else
                {
                    bufering.Clear();
                }
                int count = 0;
                while (!srd.EndOfStream)
                {
                    count++;
                    string s = srd.ReadLine();
                    string s1 = s.Substring(0, s.IndexOf('@'));
                    // The +2 skips the '@' and the following space; the numbers before the '@' are
                    // used only for the dot test.
                    string[] vals = s.Substring(s.IndexOf('@') + 2).Split('|');
                    if (s1.IndexOf('.') < 0)
                    {
                        if (pl != null)
                            bufering.Add(pl);
                        pl = new priceList_info_holder();
                        pl.type = (PriceListType)(byte)int.Parse(vals[0]);
                        pl.id = int.Parse(vals[1]);
                        pl.default_pricelist = byte.Parse(vals[2]);
                        pl.version = int.Parse(vals[3]);
                        pl.po_dogovor = byte.Parse(vals[4]);
                        pl.active_from = DateTime.FromFileTime(long.Parse(vals[5]));
                        pl.active_to = DateTime.FromFileTime(long.Parse(vals[6]));
                        pl.starttime = DateTime.FromFileTime(long.Parse(vals[7]));
                        pl.endtime = DateTime.FromFileTime(long.Parse(vals[8]));
                        pl.activity_settings = int.Parse(vals[9]);
                        pl.weekdays_activity = int.Parse(vals[10]);
                        pl.items = new List<PriceList_item>();
                    }
                    else
                    {
                        PriceList_item item = new PriceList_item();
                        item.id = int.Parse(vals[0]);
                        item.value_type = (PriceListDiscountType)(byte)int.Parse(vals[1]);
                        // Replacing '.' with the current decimal separator lets a value written
                        // with a point parse under a culture that uses another separator.
                        item.value_total = double.Parse(vals[2].Replace('.',
                            System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]));
                        item.quantity = double.Parse(vals[3]);
                        pl.items.Add(item);
                    }
                }
                if (pl != null)
                    bufering.Add(pl);
            }
            catch (Exception ex)
            {
                // A parse error shows a message and stops the load. Lists completed before the bad
                // line stay in bufering, and the one in progress is dropped.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                srd.Close();
            }
        }

        private void SerializePlBuff()
        {
            CustomSave();
        }

        private void DeserializePlBuff()
        {
            CustomLoad();
        }

        /// <summary>
        /// Returns the highest buffered version among lists of the given type, or 0 when none of
        /// that type is buffered.
        /// </summary>
        private int GetMaxUpdateVersion(PriceListType tip)
        {
            int res = 0;
            for (int i = 0; i < bufering.Count; i++)
            {
                if (bufering[i].type == tip)
                {
                    if (bufering[i].version > res)
                        res = bufering[i].version;
                }
            }
            return res;
        }

        private void UpdatePL_List(ref ysDataRow row, PriceListType tip)
        {
        }

        public static PriceListReturnInfo calculate_price(priceList_info priceList, ref PL_Prices price, int stock_id, int gr_id, double quantity)
        {
            return null;
        }

        private static double GetPriceForDiscount(PriceList_item item, PL_Prices price)
        {
            return 0;
        }

        #endregion
    }
}

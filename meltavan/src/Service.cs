/*
 * A SOAP service whose methods mostly pass a Firebird connection string on to DataClass or
 * garvovikExecute. Which database a call uses depends on a static table of choices keyed by device
 * name and server number. setOptionsDatbase_New, InitService and setDataBase fill that table;
 * every other call finds its entry by reading code, server and device from its own URL query.
 * WorkConnection looks the code up in the DATABASES table of the login database on each call. The
 * cash-desk methods keep one transaction open across calls in garvovikExecute's pool, and they
 * take a lock on it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Web;
using System.Web.Services;
using FirebirdSql.Data.FirebirdClient;

namespace meltavan
{
    /// <summary>
    /// The SOAP web service (Service.asmx) the handhelds call. server_opt chooses each device's
    /// login database and working database (setOptionsDatbase_New, InitService; LanlaTra's
    /// setDataBase); every call's URL ends in "?{db code}+{server 1|2}+{device name}", and the
    /// working database is the login database's entry for that code (else the path chosen). The
    /// Firebird host, user and password are the site's appSettings.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Service : System.Web.Services.WebService
    {
        /// <summary>
        /// Both paths start empty. An empty LoginPath makes WorkConnection skip the lookup in the
        /// login database.
        /// </summary>
        class DbChoice
        {
            public string LoginPath = "";
            public string Database = "";
        }

        // Device name + "|" + server number → what was chosen for it.
        static Dictionary<string, DbChoice> choices = new Dictionary<string, DbChoice>();

        /// <summary>
        /// The dictionary is static and shared by concurrent requests, hence the lock. With create
        /// false, an unknown device gives null. The key for device PDA1 on server 2 is "PDA1|2".
        /// </summary>
        static DbChoice Choice(string deviceName, int server, bool create)
        {
            lock (choices)
            {
                DbChoice c;
                string key = deviceName + "|" + server;
                if (!choices.TryGetValue(key, out c) && create)
                    choices[key] = c = new DbChoice();
                return c;
            }
        }

        static void ReadQuery(out int code, out int server, out string deviceName)
        {
            // The limit of 3 lets the device name keep further '+' signs: "?5+2+A+B" gives code 5,
            // server 2 and device "A+B", and "?5+2+PDA%201" gives device "PDA 1".
            string[] parts = HttpContext.Current.Request.Url.Query.TrimStart('?').Split(new char[] { '+' }, 3);
            // A code that is not a number counts as 0.
            if (parts.Length < 1 || !int.TryParse(parts[0], out code)) code = 0;
            // Anything but "2", including a missing part, counts as server 1.
            server = parts.Length > 1 && parts[1] == "2" ? 2 : 1;
            deviceName = parts.Length > 2 ? Uri.UnescapeDataString(parts[2]) : "";
        }

        static string ConnectionString(string database)
        {
            // Host and credentials come from appSettings, so the device only chooses the database
            // path.
            FbConnectionStringBuilder cs = new FbConnectionStringBuilder();
            cs.DataSource = ConfigurationManager.AppSettings["FirebirdHost"];
            cs.UserID = ConfigurationManager.AppSettings["FirebirdUser"];
            cs.Password = ConfigurationManager.AppSettings["FirebirdPassword"];
            cs.Database = database;
            // Dialect 3 and the WIN1251 charset match the code page the encode_win1251 helpers
            // use. With pooling off, each connection is a new physical connection that closes when
            // disposed.
            cs.Dialect = 3;
            cs.Charset = "WIN1251";
            cs.Pooling = false;
            return cs.ToString();
        }

        static DbChoice QueryChoice(out int code)
        {
            int server;
            string deviceName;
            ReadQuery(out code, out server, out deviceName);
            // The URL must name a device that one of the setup methods has registered first;
            // otherwise the exception reaches the device as a SOAP fault.
            DbChoice c = Choice(deviceName, server, false);
            if (c == null)
                throw new Exception("Няма избрана база данни за устройство \"" + deviceName + "\".");
            return c;
        }

        /// <summary>The login database of the calling device.</summary>
        string LoginConnection
        {
            get
            {
                int code;
                return ConnectionString(QueryChoice(out code).LoginPath);
            }
        }

        /// <summary>The working database of the calling device.</summary>
        string WorkConnection
        {
            get
            {
                int code;
                DbChoice c = QueryChoice(out code);
                // Code -1 uses the chosen path directly. For any other code, every row with that
                // code overwrites the path, so the last such row wins. Only a Firebird error is
                // swallowed here; any other exception still fails the call.
                string path = c.Database;
                // A login database that does not list the code, or cannot be read, leaves the path chosen.
                if (code != -1 && c.LoginPath != "")
                    try
                    {
                        foreach (LoginDatabasesInfo db in ReadLoginDatabases(c.LoginPath))
                            if (db.Code == code) path = db.Path;
                    }
                    catch (FbException)
                    {
                    }
                return ConnectionString(path);
            }
        }

        /// <summary>The folder of files the devices download (getFileFromServer): "files" in the site.</summary>
        static string FilesFolder
        {
            // The "files" folder under the site's physical root.
            get { return Path.Combine(HttpRuntime.AppDomainAppPath, "files"); }
        }

        static List<LoginDatabasesInfo> ReadLoginDatabases(string loginPath)
        {
            List<LoginDatabasesInfo> list = new List<LoginDatabasesInfo>();
            // Read through ysDataRow, so a NULL CODE becomes 0 and a NULL NAME or PATH becomes "".
            DataSet ds = DataClass.SelectSQL("SELECT CODE, NAME, PATH FROM DATABASES ORDER BY CODE", ConnectionString(loginPath));
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                LanlaTra.ysDataRow row = new LanlaTra.ysDataRow(dr);
                LoginDatabasesInfo db = new LoginDatabasesInfo();
                db.Code = row["CODE"].AsInt();
                db.Name = row["NAME"].AsString();
                db.Path = row["PATH"].AsString();
                list.Add(db);
            }
            return list;
        }

        #region Database choice (server_opt, LanlaTra)

        [WebMethod]
        public string setOptionsDatbase_New(string ipserver, string DataBasePath, string LoginPath, int server, string DeviceName)
        {
            // Keyed by the arguments, not the URL, with any server other than 2 stored as 1, as
            // ReadQuery reads it.
            DbChoice c = Choice(DeviceName, server == 2 ? 2 : 1, true);
            c.LoginPath = LoginPath;
            c.Database = DataBasePath;
            return "";
        }

        [WebMethod]
        public string InitService(string ipserver, string LoginPath, string DataBasePath, string DeviceName)
        {
            int code, server;
            string deviceName;
            ReadQuery(out code, out server, out deviceName);
            // The device comes from the argument, but the server comes from this call's URL.
            DbChoice c = Choice(DeviceName, server, true);
            c.LoginPath = LoginPath;
            // An empty DataBasePath keeps the path chosen earlier, which is "" for a new entry.
            if (DataBasePath != "")
                c.Database = DataBasePath;
            return "";
        }

        [WebMethod]
        public void setDataBase(string ipserver, string DataBasePath)
        {
            int code, server;
            string deviceName;
            ReadQuery(out code, out server, out deviceName);
            // Keyed entirely from the URL, so this call only reaches an entry whose device name
            // appears in its query.
            Choice(deviceName, server, true).Database = DataBasePath;
        }

        [WebMethod]
        public bool TestConnectionToDB(string ipserver, string port, string DataBasePath, bool isLoginDB)
        {
            // Opens the given path on the configured host and disposes the connection at once. Any
            // exception returns false instead of a fault.
            try
            {
                using (FbConnection conn = new FbConnection(ConnectionString(DataBasePath)))
                    conn.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        [WebMethod]
        public GetLoginDatabases_Return GetLoginDatabases(string ipserver, string port, string LoginPath)
        {
            try
            {
                // A failure comes back as a null list with the error text, not as a fault.
                return new GetLoginDatabases_Return(ReadLoginDatabases(LoginPath), "");
            }
            catch (Exception e)
            {
                return new GetLoginDatabases_Return(null, e.Message);
            }
        }

        #endregion

        #region Generic data and files

        [WebMethod]
        public DataSet srvGetDataTable(string SQLSelect)
        {
            // Runs the caller's SELECT on its working database; srvGetDataTableLogin does the same
            // on the login database.
            return DataClass.SelectSQL(SQLSelect, WorkConnection);
        }

        [WebMethod]
        public DataSet srvGetDataTableLogin(string SQLSelect)
        {
            return DataClass.SelectSQL(SQLSelect, LoginConnection);
        }

        [WebMethod]
        public DataSet srvGetTableDataParams(string SQLSelect, ParamInfo[] paramInfo)
        {
            // A null parameter array becomes an empty list.
            return DataClass.SelectSQL_Params(SQLSelect, new List<ParamInfo>(paramInfo ?? new ParamInfo[0]), WorkConnection);
        }

        [WebMethod]
        public ParamInfo srvGetParamInfo(FbDbType type, string name, object Value)
        {
            // Returns a ParamInfo built on the server, for a caller to pass to
            // srvGetTableDataParams.
            return new ParamInfo(type, name, Value);
        }

        [WebMethod]
        public StocksClass srvGetStock(string stockCode)
        {
            return new StocksClass(stockCode, WorkConnection);
        }

        [WebMethod]
        public bool srvsaveTextFile(string[] data, string Directory, string fileName, string Ext, bool DosCodePage)
        {
            return DataClass.saveTxtFile(new List<string>(data), Directory, fileName, Ext, DosCodePage);
        }

        [WebMethod]
        public bool srvsaveTextFileFiskal(string[] data, string Directory, string fileName, string Ext)
        {
            // The fiscal variant always writes with DosCodePage false.
            return DataClass.saveTxtFile(new List<string>(data), Directory, fileName, Ext, false);
        }

        [WebMethod]
        public DataSet srvGetData()
        {
            // Like most of the methods below, this builds WorkConnection again on each call, so a
            // change to the login database's table takes effect on the next request.
            return garvovikExecute.srvGetData(WorkConnection);
        }

        [WebMethod]
        public int getVersionMobile()
        {
            return garvovikExecute.getVersionMobile(WorkConnection);
        }

        /// <summary>A round trip that does nothing.</summary>
        [WebMethod]
        public void HelloWorld()
        {
        }

        /// <summary>Writes updater.xml, the version stamp of Support.saveIni, into the folder of files.</summary>
        [WebMethod]
        public void savefile()
        {
            // CreateDirectory does nothing if the folder already exists, so savefile can run
            // repeatedly.
            Directory.CreateDirectory(FilesFolder);
            Support.saveIni(FilesFolder);
        }

        [WebMethod]
        public byte[] getFileFromServer(string fileName)
        {
            // The file is looked up in the same folder that savefile writes to.
            return garvovikExecute.getFileFromServer(fileName, FilesFolder);
        }

        [WebMethod]
        public string srvInsertStation(string PC_ID_, string PC_NAME_, string INFORMATION_)
        {
            // Stations are recorded in the login database, not the working one; srvUpdateStation
            // does the same.
            return garvovikExecute.InsertStation(PC_ID_, PC_NAME_, INFORMATION_, LoginConnection);
        }

        [WebMethod]
        public string srvUpdateStation(string PC_ID_, string PC_NAME_, string INFORMATION_)
        {
            return garvovikExecute.UpdateStation(PC_ID_, PC_NAME_, INFORMATION_, LoginConnection);
        }

        #endregion

        #region Sign-in, clients, goods

        [WebMethod]
        public TUserInfoUse login_User(string user_code, string password)
        {
            // The user's credentials are checked against the working database the device chose.
            return garvovikExecute.login_User(user_code, password, WorkConnection);
        }

        [WebMethod]
        public string DecryptUserPassword(string aPass)
        {
            return garvovikExecute.DecryptUserPassword(aPass);
        }

        [WebMethod]
        public bool CheckAccess(string accessName, int userID)
        {
            return garvovikExecute.CheckAccess(accessName, userID, WorkConnection);
        }

        [WebMethod]
        public userRight[] getUserRight(int User_id, string virtualFolder, string[] rights)
        {
            // A null rights array becomes an empty one.
            return garvovikExecute.getUserRight(User_id, virtualFolder, rights ?? new string[0], WorkConnection);
        }

        [WebMethod]
        public kasInfo[] getKasInfo(int sub_idnumb)
        {
            return garvovikExecute.getKasInfo(sub_idnumb, WorkConnection);
        }

        [WebMethod]
        public int getStorageSmetki(int sub_id)
        {
            return garvovikExecute.getStorageSmetki(sub_id, WorkConnection);
        }

        [WebMethod]
        public TSelbuyInfo GetSelbuyInfo(string id_number)
        {
            return garvovikExecute.GetSelbuyInfo(id_number, WorkConnection);
        }

        [WebMethod]
        public TSelbuyInfo getSelbuyOtherInfo(int Selbuy_idnumb)
        {
            return garvovikExecute.getSelbuyOtherInfo(Selbuy_idnumb, WorkConnection);
        }

        [WebMethod]
        public TInfoGroup[] getSelbuy_Page()
        {
            return garvovikExecute.getSelbuy_Page(WorkConnection);
        }

        [WebMethod]
        public TInfoGroup[] getSelbuy_Group(int PageIndex)
        {
            return garvovikExecute.getSelbuy_Group(PageIndex, WorkConnection);
        }

        [WebMethod]
        public TInfoGroup[] getListSelbuy(int PageIndex, int PageRows, string wherestr, int Group)
        {
            // The filter text is passed on as the caller sends it.
            return garvovikExecute.getListSelbuy(PageIndex, PageRows, wherestr, Group, WorkConnection);
        }

        [WebMethod]
        public double getSaldoSelbuy(int Selbuy_idnumb)
        {
            return garvovikExecute.getSaldoSelbuy(Selbuy_idnumb, WorkConnection);
        }

        [WebMethod]
        public PriceList[] getPriceListStocks(PriceList[] listStocks, int Selbuy_idnumb)
        {
            return garvovikExecute.getPriceListStocks(listStocks, Selbuy_idnumb, WorkConnection);
        }

        [WebMethod]
        public TStock_Pages[] getStocks_Pages_info()
        {
            return garvovikExecute.getStocks_Pages_info(WorkConnection);
        }

        [WebMethod]
        public TStock_Group[] getPageGroup(int page)
        {
            return garvovikExecute.getPageGroup(page, WorkConnection);
        }

        [WebMethod]
        public TStock_Group[] getSubGroup(int pid)
        {
            return garvovikExecute.getSubGroup(pid, WorkConnection);
        }

        [WebMethod]
        public StockInformation getStockInformation(int stock_idnumb, int sub_id)
        {
            return garvovikExecute.getStockInformation(stock_idnumb, sub_id, WorkConnection);
        }

        [WebMethod]
        public StockListInfo[] getStockListInfo(int subID, string groupsList, bool showAvailableOnly)
        {
            return garvovikExecute.getStockListInfo(subID, groupsList, showAvailableOnly, WorkConnection);
        }

        [WebMethod]
        public PriceCheckInfo PriceCheck(PriceCheckIn inInfo)
        {
            return garvovikExecute.PriceCheck(inInfo, WorkConnection);
        }

        #endregion

        #region Sale, price and delivery documents, stock count, transfer, goods receipt

        [WebMethod]
        public TinsStocksBuff insStocksBuff(string Code, int sellPrice_type, int selbuy_idnumb, int sub_id)
        {
            // Sale, price, delivery, count, transfer and receipt calls below each take the
            // caller's working database and open their own connection, without the pool lock.
            return garvovikExecute.insStocksBuff(Code, sellPrice_type, selbuy_idnumb, sub_id, WorkConnection);
        }

        [WebMethod]
        public TEndKasaResult EndofKasaBuff(PriceBuff[] buff, EndKasaPrice KasaOptions)
        {
            return garvovikExecute.EndofKasaBuff(buff, KasaOptions, WorkConnection);
        }

        [WebMethod]
        public double GetDdsPercent(string groupName)
        {
            return garvovikExecute.GetDdsPercent(groupName, WorkConnection);
        }

        [WebMethod]
        public TExtraKasaData_Server GetDocInfo(long docID)
        {
            return garvovikExecute.GetDocInfo(docID, WorkConnection);
        }

        [WebMethod]
        public TinsStocksBuff insStocksBuff_Dostavki(string Code)
        {
            return garvovikExecute.insStocksBuff_Dostavki(Code, WorkConnection);
        }

        [WebMethod]
        public TEndPriceResult EndofPriceBuff(DostavkaBuf[] buff, add_price_param KasaOptions)
        {
            return garvovikExecute.EndofPriceBuff(buff, KasaOptions, WorkConnection);
        }

        [WebMethod]
        public string addPriceBuff(int idstocks, double quantity, string partida, int sub_id, int user_idnumb_in, string PCName, double Price_in)
        {
            return garvovikExecute.addPriceBuff(idstocks, quantity, partida, sub_id, user_idnumb_in, PCName, Price_in, WorkConnection);
        }

        [WebMethod]
        public string ExecuteDostavki(TInfoDostavkiBuff[] InfoDostavkiBuff, TInfoDostavkiExecute InfoDostavkiExecute)
        {
            return garvovikExecute.ExecuteDostavki(InfoDostavkiBuff, InfoDostavkiExecute, WorkConnection);
        }

        [WebMethod]
        public TinsRevisionBuff insStocksBuff_Revision(string Code, int sub_id, double moreQuanity)
        {
            return garvovikExecute.insStocksBuff_Revision(Code, sub_id, moreQuanity, WorkConnection);
        }

        [WebMethod]
        public TEndInspectionResult EndofInspectionBuff(Inspection_Buff[] buff, TInspectionOptions options)
        {
            return garvovikExecute.EndofInspectionBuff(buff, options, WorkConnection);
        }

        [WebMethod]
        public TInfoGroup[] getAccessStorage(int user_idnumb)
        {
            return garvovikExecute.getAccessStorage(user_idnumb, WorkConnection);
        }

        [WebMethod]
        public Touch_folder_info Get_Touch_info(int Group_stk_idnumb, int sub_id, int activeGroupType)
        {
            return garvovikExecute.Get_Touch_info(Group_stk_idnumb, sub_id, activeGroupType, WorkConnection);
        }

        [WebMethod]
        public TinsTransferStocks insStocksBuff_TransferStocks(string Code, int sub_id, double moreQuanity)
        {
            return garvovikExecute.insStocksBuff_TransferStocks(Code, sub_id, moreQuanity, WorkConnection);
        }

        [WebMethod]
        public TransferStocksPriceList[] getTransferStocksPriceList(TransferStocksPriceList[] listStocks)
        {
            return garvovikExecute.getTransferStocksPriceList(listStocks, WorkConnection);
        }

        [WebMethod]
        public string EndOfTransferStocks(TInfoTransferStocksBuff[] InfoTransferStocksBuff, TInfoTransferStocksDoc InfoTransferStocksDoc)
        {
            return garvovikExecute.EndOfTransferStocks(InfoTransferStocksBuff, InfoTransferStocksDoc, WorkConnection);
        }

        [WebMethod]
        public TPriemaneNaStoka_Result PriemaneNaStoka(Priemane_Stoka_Buff[] buff, PriemaneNaStoka proc)
        {
            // The goods receipt gets its buffer and procedure data from the caller as they are.
            return garvovikExecute.PriemaneNaStoka(buff, proc, WorkConnection);
        }

        [WebMethod]
        public TOrderInfo[] GetStkInfo(string barcode)
        {
            return garvovikExecute.GetStkInfo(barcode, WorkConnection);
        }

        [WebMethod]
        public ZaqvkaInfo GetZaqvkaInfo(int zaqvkaID)
        {
            return garvovikExecute.GetZaqvkaInfo(zaqvkaID, WorkConnection);
        }

        #endregion

        #region Cash desk: one transaction held across calls (the pool is shared by all requests)

        [WebMethod]
        public IntResult OpenConnection()
        {
            // WorkConnection is built before the lock is taken, so the lookup in the login
            // database does not hold up other pool calls.
            string cs = WorkConnection;
            // A single lock on the shared pool serializes every pool call across all devices. The
            // id it returns is what CloseConnection, KasovOrder and PaySelectedDocuments take
            // later.
            lock (garvovikExecute.ConnectionPool)
                return garvovikExecute.OpenConnection(cs);
        }

        [WebMethod]
        public BoolResult CloseConnection(int id, bool cancelAll)
        {
            // Works by id alone: the URL's device plays no part, so any caller holding an id
            // reaches that connection.
            lock (garvovikExecute.ConnectionPool)
                return garvovikExecute.CloseConnection(id, cancelAll);
        }

        [WebMethod]
        public TSafe_Result KasovOrder(Safe_Info safeInfo, int connID)
        {
            // Runs on the held connection identified by connID, not on a new connection string.
            lock (garvovikExecute.ConnectionPool)
                return garvovikExecute.KasovOrder(safeInfo, connID);
        }

        [WebMethod]
        public string PaySelectedDocuments(PayDocumentInfo[] payDocInfo, int connID)
        {
            // Like KasovOrder, uses the connection opened earlier and shares its transaction.
            lock (garvovikExecute.ConnectionPool)
                return garvovikExecute.PaySelectedDocuments(payDocInfo, connID);
        }

        [WebMethod]
        public UnPayedDocumentsInfo[] GetPayedDocsInfo(int sb_idnumb, int Period)
        {
            // Uses a fresh connection to the working database outside the pool, so it does not see
            // uncommitted work on a held transaction unless garvovikExecute arranges otherwise.
            return garvovikExecute.GetPayedDocsInfo(sb_idnumb, Period, WorkConnection);
        }

        #endregion
    }
}

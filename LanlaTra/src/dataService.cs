/*
 * Gives the rest of the program one object for talking to a remote service. Each public method
 * forwards its arguments unchanged to the matching method on the shared srv proxy and returns that
 * result as is. Nothing is cached, checked or retried, and exceptions are not caught, so any
 * failure from srv reaches the caller directly. setFullPath should run before other calls, because
 * every later call goes to the address it sets.
 */
using System.Data ;
using System.Windows.Forms ;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Data.SqlClient;
using System.IO;
using LanlaTra.WebReference;

namespace LanlaTra
{
    public class dataService
    {
        /// <summary>
        /// Public and shared by every method, so replacing it or changing its Url redirects all
        /// later calls made through this instance.
        /// </summary>
        public Service srv;
       /// <summary>
       /// Each dataService builds its own proxy, so an address set with setFullPath on one instance
       /// does not affect another.
       /// </summary>
       public dataService()
        {
            this.srv = new LanlaTra.WebReference.Service();
        }

       public int getVersionMobile()
       {
           return this.srv.getVersionMobile();
       }


        /// <summary>
        /// The SQL text is sent to srv exactly as given, with no parameters; for values, use
        /// GetTableDataParams instead.
        /// </summary>
        public System.Data.DataSet GetDataTable(string SQLSelect)
        {
            return this.srv.srvGetDataTable(SQLSelect);
        }

        public System.Data.DataSet GetDataTableLogin(string SQLSelect)
        {
            return this.srv.srvGetDataTableLogin(SQLSelect);
        }

        public LanlaTra.WebReference.StocksClass GetStock(string stockCode)
        {
            return this.srv.srvGetStock(stockCode);
        }


        /// <summary>
        /// The Code string, price type and Selbuy_idnumb are passed through unchanged; the returned
        /// TinsStocksBuff comes straight from srv.
        /// </summary>
        public LanlaTra.WebReference.TinsStocksBuff insStocksBuff(string Code, int sellPrice_type, int Selbuy_idnumb)
        {
            return this.srv.insStocksBuff(Code, sellPrice_type, Selbuy_idnumb);
        }

        public LanlaTra.WebReference.TinsStocksBuff insStocksBuff_Dostavki(string Code)
        {
            return this.srv.insStocksBuff_Dostavki(Code);
        }

        public LanlaTra.WebReference.TinsRevisionBuff insStocksBuff_Revision(string Code, int sub_id, double moreQuantity)
        {
            return this.srv.insStocksBuff_Revision(Code, sub_id, moreQuantity);
        }

        /// <summary>
        /// The whole buffer array and the options object go to srv in one call, so the server gets
        /// the full set of lines at once rather than one line per call.
        /// </summary>
        public LanlaTra.WebReference.TEndKasaResult EndofKasaBuff(LanlaTra.WebReference.PriceBuff[] buff, LanlaTra.WebReference.EndKasaPrice KasaOptions)
        {
            return this.srv.EndofKasaBuff(buff, KasaOptions);
        }

        public LanlaTra.WebReference.TEndInspectionResult EndofInspectionBuff(LanlaTra.WebReference.Inspection_Buff[] buff, LanlaTra.WebReference.TInspectionOptions options)
        {
            return this.srv.EndofInspectionBuff(buff, options);
        }

        public LanlaTra.WebReference.TEndPriceResult EndofPriceBuff(LanlaTra.WebReference.DostavkaBuf[] buff, LanlaTra.WebReference.add_price_param KasaOptions)
        {
            return this.srv.EndofPriceBuff(buff, KasaOptions);
        }

        /// <summary>
        /// Sends seven separate values per line in one remote call, so adding n lines this way
        /// takes n round trips.
        /// </summary>
        public string addPriceBuff(int idstocks, double quantity, string partida, int sub_id, int user_idnumb_in, string PCName, double Price_in)
        {
            return this.srv.addPriceBuff(idstocks, quantity, partida, sub_id, user_idnumb_in, PCName, Price_in);
        }

        // функции инсталлера
        public string InsertStation(string PC_ID_, string PC_NAME_, string INFORMATION_)
        {
            return this.srv.srvInsertStation(PC_ID_, PC_NAME_, INFORMATION_);
        }

        public string UpdateStation(string PC_ID_, string PC_NAME_, string INFORMATION_)
        {
            return this.srv.srvUpdateStation(PC_ID_, PC_NAME_, INFORMATION_);
        }

        /// <summary>
        /// The write is done by the srv call, not by this class, which does no file input or output
        /// of its own; DosCodePage is only passed on as a flag.
        /// </summary>
        public bool saveTextFile(string[] data, string Directory, string fileName, string Ext, bool DosCodePage)
        {
            return this.srv.srvsaveTextFile(data, Directory, fileName, Ext, DosCodePage);
        }


        public bool srvsaveTextFileFiskal(string[] data, string Directory, string fileName, string Ext)
        {
            return this.srv.srvsaveTextFileFiskal(data, Directory, fileName, Ext);
        }
        
        //функции инсталлера конец 

        public System.Data.DataSet GetData()
        {
            return this.srv.srvGetData();
        }

        /// <summary>
        /// Each ParamInfo is built by a remote call, so preparing a query with three parameters
        /// takes three GetParamInfo round trips before the single GetTableDataParams call.
        /// </summary>
        public LanlaTra.WebReference.ParamInfo GetParamInfo(LanlaTra.WebReference.FbDbType type, string name, object Value)
        {
            return srv.srvGetParamInfo(type, name, Value);
        }

        /// <summary>
        /// paramInfo is normally filled with results from GetParamInfo; the SQL text and the array
        /// are passed on together unchanged.
        /// </summary>
        public System.Data.DataSet GetTableDataParams(string SQLSelect, LanlaTra.WebReference.ParamInfo[] paramInfo)
        {
            return this.srv.srvGetTableDataParams(SQLSelect, paramInfo);

        }

        /// <summary>
        /// Only sets the proxy Url and always returns true, without checking the address; a bad
        /// address shows up as an exception on the next remote call, not here.
        /// </summary>
        public bool setFullPath(string fullPath)
        {
            this.srv.Url = fullPath;
            return true;
        }


        /// <summary>
        /// Returns nothing; if the call fails, the exception reaches the caller, so a call that
        /// returns normally means srv answered.
        /// </summary>
        public void HelloWorld()
        {
            this.srv.HelloWorld();
        }

        /// <summary>
        /// The server address and database path are passed to srv as strings without any checks;
        /// this class keeps neither value.
        /// </summary>
        public void setDataBase(string ipserver, string DataBasePath)
        {
            this.srv.setDataBase(ipserver, DataBasePath);
        }

        public void saveFile()
        {
            this.srv.savefile();
        }

        // функции доступные при разных правах и настройках

        public LanlaTra.WebReference.TUserInfoUse login_User(string user_code, string password)
        {
            return this.srv.login_User(user_code, password);
        }

        public LanlaTra.WebReference.TSelbuyInfo GetSelbuyInfo(string id_number)
        {
            return this.srv.GetSelbuyInfo(id_number);
        }

        public string ExecuteDostavki(LanlaTra.WebReference.TInfoDostavkiBuff[] InfoDostavkiBuff, LanlaTra.WebReference.TInfoDostavkiExecute InfoDostavkiExecute)
        {
            return this.srv.ExecuteDostavki(InfoDostavkiBuff, InfoDostavkiExecute);
        }

        public LanlaTra.WebReference.TInfoGroup[] getSelbuy_Page()
        {
            return this.srv.getSelbuy_Page();
        }

        public LanlaTra.WebReference.TInfoGroup[] getSelbuy_Group(int PageIndex)
        {
            return this.srv.getSelbuy_Group(PageIndex);
        }
        
        /// <summary>
        /// PageIndex, PageRows, the wherestr text and Group are passed through unchanged; any
        /// paging or filtering is done by srv, not here.
        /// </summary>
        public LanlaTra.WebReference.TInfoGroup[] getListSelbuy(int PageIndex, int PageRows, string wherestr, int Group)
        {
            return this.srv.getListSelbuy(PageIndex, PageRows, wherestr, Group);
        }
        
        public double getSaldoSelbuy(int Selbuy_idnumb)
        {
            return this.srv.getSaldoSelbuy(Selbuy_idnumb);
        }

        /// <summary>
        /// The rights array goes to srv as given and the userRight array comes back unchanged, so
        /// an empty or null array is whatever srv returns.
        /// </summary>
        public LanlaTra.WebReference.userRight[] getUserRight(int User_id, string virtualFolder, string[] rights)
        {
            return this.srv.getUserRight(User_id, virtualFolder, rights);             
        }

        public LanlaTra.WebReference.TInfoGroup[] getAccessStorage(int user_idnumb)
        {
            return this.srv.getAccessStorage(user_idnumb);
        }

        public LanlaTra.WebReference.kasInfo[] getKasInfo(int sub_idnumb)
        {
            return this.srv.getKasInfo(sub_idnumb);
        }

        public LanlaTra.WebReference.TSelbuyInfo getSelbuyOtherInfo(int Selbuy_idnumb)
        {
            return this.srv.getSelbuyOtherInfo(Selbuy_idnumb);
        }

        public int getStorageSmetki(int sub_id)
        {
            return this.srv.getStorageSmetki(sub_id);
        }

        /// <summary>
        /// The file contents come back as one byte array from a single call, with nothing split
        /// into parts or cached locally.
        /// </summary>
        public byte[] getFileFromServer(string fileName)
        {
            return this.srv.getFileFromServer(fileName);
            
        }

        public LanlaTra.WebReference.Touch_folder_info Get_Touch_info(int Group_stk_idnumb, int sub_id, int activeGroupType)
        {
            return this.srv.Get_Touch_info(Group_stk_idnumb, sub_id,activeGroupType);
        }

        public LanlaTra.WebReference.TStock_Pages[] getStocks_Pages_info()
        {
            return this.srv.getStocks_Pages_info();
        }

        public LanlaTra.WebReference.TStock_Group[] getPageGroup(int page)
        {
            return this.srv.getPageGroup(page);
        }

        public LanlaTra.WebReference.TStock_Group[] getSubGroup(int pid)
        {
            return this.srv.getSubGroup(pid);
        }

        public LanlaTra.WebReference.PriceList[] getPriceListStocks(LanlaTra.WebReference.PriceList[] listStocks, int Selbuy_idnumb)
        {
            return this.srv.getPriceListStocks(listStocks, Selbuy_idnumb);
        }

        public LanlaTra.WebReference.StockInformation getStockInformation(int stock_idnumb, int sub_id)
        {
            return this.srv.getStockInformation(stock_idnumb, sub_id);
        }

        /// <summary>
        /// moreQuanity is passed to srv as the moreQuanity argument without any check on its sign
        /// or range.
        /// </summary>
        public LanlaTra.WebReference.TinsTransferStocks insStocksBuff_TransferStocks(string Code, int sub_id, double moreQuanity)
        {
            return this.srv.insStocksBuff_TransferStocks(Code, sub_id, moreQuanity);
        }

        /// <summary>
        /// The buffer array and the document object are sent together, and the string srv returns
        /// is passed back unchanged.
        /// </summary>
        public string EndOfTransferStocks(LanlaTra.WebReference.TInfoTransferStocksBuff[] InfoTransferStocksBuff, LanlaTra.WebReference.TInfoTransferStocksDoc InfoTransferStocksDoc)
        {
            return this.srv.EndOfTransferStocks(InfoTransferStocksBuff, InfoTransferStocksDoc);
        }

        public LanlaTra.WebReference.TransferStocksPriceList[] getTransferStocksPriceList(LanlaTra.WebReference.TransferStocksPriceList[] listStocks)
        {
            return this.srv.getTransferStocksPriceList(listStocks);
        }

        public bool CheckAccess(string accessName, int userID)
        {
            return this.srv.CheckAccess(accessName, userID);
        }

        /// <summary>
        /// Decryption happens in the srv call; this method only passes aPass through and returns
        /// the resulting string.
        /// </summary>
        public string DecryptUserPassword(string aPass)
        {
            return this.srv.DecryptUserPassword(aPass);
        }

        public LanlaTra.WebReference.TPriemaneNaStoka_Result PriemaneNaStoka(LanlaTra.WebReference.Priemane_Stoka_Buff[] buff, LanlaTra.WebReference.PriemaneNaStoka proc)
        {
            return this.srv.PriemaneNaStoka(buff, proc);
        }

        /// <summary>
        /// connID is forwarded as an int; this class keeps no connection id of its own, so callers
        /// must keep the id they pass here and later to CloseConnection.
        /// </summary>
        public string PaySelectedDocuments(LanlaTra.WebReference.PayDocumentInfo[] payDocInfo, int connID)
        {
            return this.srv.PaySelectedDocuments(payDocInfo, connID);
        }

        /// <summary>
        /// The IntResult from srv is returned unchanged; this class does not store it, so callers
        /// must keep it themselves.
        /// </summary>
        public LanlaTra.WebReference.IntResult OpenConnection()
        {
            return this.srv.OpenConnection();
        }

        /// <summary>
        /// Takes the id and the cancelAll flag from the caller and returns the BoolResult from srv
        /// unchanged, without checking that the id came from OpenConnection.
        /// </summary>
        public LanlaTra.WebReference.BoolResult CloseConnection(int id, bool cancelAll)
        {
            return this.srv.CloseConnection(id, cancelAll);
        }

        /// <summary>
        /// safeInfo and connID go to srv as given, and the TSafe_Result comes back unchanged.
        /// </summary>
        public LanlaTra.WebReference.TSafe_Result KasovOrder(LanlaTra.WebReference.Safe_Info safeInfo, int connID)
        {
            return this.srv.KasovOrder(safeInfo, connID);
        }

        public LanlaTra.WebReference.TOrderInfo[] GetStkInfo(string barcode)
        {
            return this.srv.GetStkInfo(barcode);
        }

        public LanlaTra.WebReference.ZaqvkaInfo GetZaqvkaInfo(int zaqvkaID)
        {
            return this.srv.GetZaqvkaInfo(zaqvkaID);
        }

        public LanlaTra.WebReference.UnPayedDocumentsInfo[] GetPayedDocsInfo(int sb_idnumb, int Period)
        {
            return this.srv.GetPayedDocsInfo(sb_idnumb, Period);
        }

        /// <summary>
        /// docID is a long, unlike the int ids used elsewhere in this class, and is passed on
        /// without conversion.
        /// </summary>
        public LanlaTra.WebReference.TExtraKasaData_Server GetDocInfo(long docID)
        {
            return this.srv.GetDocInfo(docID);
        }

        /// <summary>
        /// The percentage is looked up remotely by group name on every call; nothing is kept
        /// between calls.
        /// </summary>
        public double GetDdsPercent(string groupName)
        {
            return this.srv.GetDdsPercent(groupName);
        }
    }
}

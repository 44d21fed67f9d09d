/*
 * Routes the program's data requests to one of two backends, picked by the TypeConnection passed
 * to the constructor. Each method switches on that value; the tpDataService case and the default
 * case always go to Source_Service. Only GetDataTable, GetStock, GetData and GetTableDataParams
 * send the tpDirectFirebirdConnection case to Source_Firebird; every other method uses
 * Source_Service in that mode too. The constructor creates only the service object, so a
 * direct-mode call to one of those four needs Source_Firebird assigned first. Results and
 * exceptions from the backend pass back unchanged.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace LanlaTra
{
    public class DataSources
    {
        /// <summary>
        /// Private and set only in the constructor, so the routing choice is fixed for the object's
        /// lifetime.
        /// </summary>
        TypeConnection TypeDataSource;
        /// <summary>
        /// Created in the constructor, so it is non-null from the start; most methods call it
        /// whatever the mode.
        /// </summary>
        public dataService Source_Service = null;
        /// <summary>
        /// Used only by the four methods that route direct mode here; nothing in this class creates
        /// it.
        /// </summary>
        public DirectFirebirdConnection Source_Firebird = null;
        /// <summary>
        /// Stores the mode and builds the service object; the direct backend is not created here.
        /// </summary>
        public DataSources(TypeConnection Connection, Global dModule)
        {
            TypeDataSource = Connection;

            Source_Service = new dataService();
        }
        /// <summary>
        /// One of the four methods that follow direct mode: the same SQL text goes to the direct
        /// connection instead of the service.
        /// </summary>
        public DataSet GetDataTable(string SQLSelect)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetDataTable(SQLSelect);
                case TypeConnection.tpDirectFirebirdConnection:
                    // Precondition: Source_Firebird must have been assigned, since the constructor
                    // leaves it null.
                    return Source_Firebird.GetDataTable(SQLSelect);
                // A value outside the two named modes falls back to the service, here and in every
                // other method.
                default:
                    return Source_Service.GetDataTable(SQLSelect);
            }
        }
        /// <summary>
        /// No switch here: the service answers in every mode.
        /// </summary>
        public int getVersionMobile()
        {
            return Source_Service.getVersionMobile();
        }
        /// <summary>
        /// Unlike GetDataTable, login queries reach the service even in direct mode, so they work
        /// while Source_Firebird is unset.
        /// </summary>
        public DataSet GetDataTableLogin(string SQLSelect)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetDataTableLogin(SQLSelect);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.GetDataTableLogin(SQLSelect);
                default:
                    return Source_Service.GetDataTableLogin(SQLSelect);
            }
        }
        /// <summary>
        /// Direct mode resolves the stock code through the direct connection; both backends return
        /// the same WebReference.StocksClass type, so callers see no difference.
        /// </summary>
        public LanlaTra.WebReference.StocksClass GetStock(string stockCode)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetStock(stockCode);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Firebird.GetStock(stockCode);
                default:
                    return Source_Service.GetStock(stockCode);
            }
        }
        /// <summary>
        /// All three branches call the service, so the price buffer array and options go there in
        /// one call whatever the mode.
        /// </summary>
        public LanlaTra.WebReference.TEndKasaResult EndofKasaBuff(LanlaTra.WebReference.PriceBuff[] buff, LanlaTra.WebReference.EndKasaPrice KasaOptions)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.EndofKasaBuff(buff, KasaOptions);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.EndofKasaBuff(buff, KasaOptions);
                default:
                    return Source_Service.EndofKasaBuff(buff, KasaOptions);
            }
        }
        /// <summary>
        /// Service in every mode; the code, price type and id are forwarded in order without checks
        /// here.
        /// </summary>
        public LanlaTra.WebReference.TinsStocksBuff insStocksBuff(string Code, int sellPrice_type, int Selbuy_idnumb)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.insStocksBuff(Code, sellPrice_type, Selbuy_idnumb);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.insStocksBuff(Code, sellPrice_type, Selbuy_idnumb);
                default:
                    return Source_Service.insStocksBuff(Code, sellPrice_type, Selbuy_idnumb);
            }
        }
        /// <summary>
        /// Goes to the service in every mode; the code string is passed as given and the returned
        /// TinsStocksBuff is handed back without inspection.
        /// </summary>
        public LanlaTra.WebReference.TinsStocksBuff insStocksBuff_Dostavki(string Code)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.insStocksBuff_Dostavki(Code);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.insStocksBuff_Dostavki(Code);
                default:
                    return Source_Service.insStocksBuff_Dostavki(Code);
            }
        }
        /// <summary>
        /// Service only; sub_id and moreQuantity are forwarded untouched, and this class does no
        /// rounding or sign check on the quantity.
        /// </summary>
        public LanlaTra.WebReference.TinsRevisionBuff insStocksBuff_Revision(string Code, int sub_id, double moreQuantity)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.insStocksBuff_Revision(Code, sub_id, moreQuantity);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.insStocksBuff_Revision(Code, sub_id, moreQuantity);
                default:
                    return Source_Service.insStocksBuff_Revision(Code, sub_id, moreQuantity);
            }
        }
        /// <summary>
        /// Service in every mode: the whole Inspection_Buff array and its options go out in one
        /// call.
        /// </summary>
        public LanlaTra.WebReference.TEndInspectionResult EndofInspectionBuff(LanlaTra.WebReference.Inspection_Buff[] buff, LanlaTra.WebReference.TInspectionOptions options)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.EndofInspectionBuff(buff, options);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.EndofInspectionBuff(buff, options);
                default:
                    return Source_Service.EndofInspectionBuff(buff, options);
            }
        }
        /// <summary>
        /// Service in every mode. The service's string comes back as is; this class does not
        /// interpret it, so the caller must read any status it carries.
        /// </summary>
        public string addPriceBuff(int idstocks, double quantity, string partida, int sub_id, int user_idnumb_in, string PCName, double Price_in)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.addPriceBuff(idstocks, quantity, partida, sub_id, user_idnumb_in, PCName, Price_in);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.addPriceBuff(idstocks, quantity, partida, sub_id, user_idnumb_in, PCName, Price_in);
                default:
                    return Source_Service.addPriceBuff(idstocks, quantity, partida, sub_id, user_idnumb_in, PCName, Price_in);
            }
        }
        /// <summary>
        /// Sends the DostavkaBuf array with its add_price_param options to the service in one call,
        /// in either mode.
        /// </summary>
        public LanlaTra.WebReference.TEndPriceResult EndofPriceBuff(LanlaTra.WebReference.DostavkaBuf[] buff, LanlaTra.WebReference.add_price_param KasaOptions)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.EndofPriceBuff(buff, KasaOptions);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.EndofPriceBuff(buff, KasaOptions);
                default:
                    return Source_Service.EndofPriceBuff(buff, KasaOptions);
            }
        }
        /// <summary>
        /// Service in every mode; the three strings are forwarded with no trimming or null checks.
        /// </summary>
        public string InsertStation(string PC_ID_, string PC_NAME_, string INFORMATION_)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.InsertStation(PC_ID_, PC_NAME_, INFORMATION_);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.InsertStation(PC_ID_, PC_NAME_, INFORMATION_);
                default:
                    return Source_Service.InsertStation(PC_ID_, PC_NAME_, INFORMATION_);
            }
        }
        /// <summary>
        /// Same routing and argument handling as InsertStation: every mode reaches the service's
        /// UpdateStation.
        /// </summary>
        public string UpdateStation(string PC_ID_, string PC_NAME_, string INFORMATION_)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.UpdateStation(PC_ID_, PC_NAME_, INFORMATION_);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.UpdateStation(PC_ID_, PC_NAME_, INFORMATION_);
                default:
                    return Source_Service.UpdateStation(PC_ID_, PC_NAME_, INFORMATION_);
            }
        }
        /// <summary>
        /// Service in every mode; the path parts and the DosCodePage flag are passed on, and the
        /// returned bool is the only outcome this class reports.
        /// </summary>
        public bool saveTextFile(string[] data, string Directory, string fileName, string Ext, bool DosCodePage)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.saveTextFile(data, Directory, fileName, Ext, DosCodePage);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.saveTextFile(data, Directory, fileName, Ext, DosCodePage);
                default:
                    return Source_Service.saveTextFile(data, Directory, fileName, Ext, DosCodePage);
            }
        }
        /// <summary>
        /// Takes the same arguments as saveTextFile without the code page flag, and again goes to
        /// the service in every mode.
        /// </summary>
        public bool srvsaveTextFileFiskal(string[] data, string Directory, string fileName, string Ext)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.srvsaveTextFileFiskal(data, Directory, fileName, Ext);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.srvsaveTextFileFiskal(data, Directory, fileName, Ext);
                default:
                    return Source_Service.srvsaveTextFileFiskal(data, Directory, fileName, Ext);
            }
        }
        /// <summary>
        /// One of the four direct-mode methods: data comes from Source_Firebird under
        /// tpDirectFirebirdConnection and from the service otherwise.
        /// </summary>
        public DataSet GetData()
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetData();
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Firebird.GetData();
                default:
                    return Source_Service.GetData();
            }
        }
        /// <summary>
        /// Builds the ParamInfo through the service in every mode, so the parameters that
        /// GetTableDataParams forwards have the same WebReference type for both backends.
        /// </summary>
        public LanlaTra.WebReference.ParamInfo GetParamInfo(LanlaTra.WebReference.FbDbType type, string name, object Value)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetParamInfo(type, name, Value);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.GetParamInfo(type, name, Value);
                default:
                    return Source_Service.GetParamInfo(type,name,Value);
            }
        }
        /// <summary>
        /// Follows direct mode. ToArray copies the list before the call, so later changes to
        /// paramInfo do not affect the query. A null list throws NullReferenceException before
        /// either backend is reached.
        /// </summary>
        public DataSet GetTableDataParams(string SQLSelect, List<LanlaTra.WebReference.ParamInfo> paramInfo)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetTableDataParams(SQLSelect, paramInfo.ToArray());
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Firebird.GetTableDataParams(SQLSelect, paramInfo.ToArray());
                default:
                    return Source_Service.GetTableDataParams(SQLSelect, paramInfo.ToArray());
            }
        }
        /// <summary>
        /// Service in every mode; the service's bool is returned unchanged.
        /// </summary>
        public bool setFullPath(string fullPath)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.setFullPath(fullPath);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.setFullPath(fullPath);
                default:
                    return Source_Service.setFullPath(fullPath);
            }
        }
        /// <summary>
        /// Returns nothing and calls the service in every mode, so a failure can only surface as an
        /// exception from that call.
        /// </summary>
        public void HelloWorld()
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    Source_Service.HelloWorld();
                    break;
                case TypeConnection.tpDirectFirebirdConnection:
                    Source_Service.HelloWorld();
                    break;
                default:
                    Source_Service.HelloWorld();
                    break;
            }
        }
        /// <summary>
        /// Returns nothing and goes to the service in every mode, including direct mode, so this
        /// method never passes ipserver or DataBasePath to Source_Firebird.
        /// </summary>
        public void setDataBase(string ipserver, string DataBasePath)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    Source_Service.setDataBase(ipserver, DataBasePath);
                    break;
                case TypeConnection.tpDirectFirebirdConnection:
                    Source_Service.setDataBase(ipserver, DataBasePath);
                    break;
                default:
                    Source_Service.setDataBase(ipserver, DataBasePath);
                    break;
            }
        }
        /// <summary>
        /// Login goes through the service in every mode; user_code and password are forwarded as
        /// given.
        /// </summary>
        public LanlaTra.WebReference.TUserInfoUse login_User(string user_code,string password)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.login_User(user_code, password);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.login_User(user_code, password);
                default:
                    return Source_Service.login_User(user_code, password);
            }
        }
        /// <summary>
        /// Service in every mode; id_number is passed as a string, while getSelbuyOtherInfo takes
        /// an int id and returns the same TSelbuyInfo type.
        /// </summary>
        public LanlaTra.WebReference.TSelbuyInfo GetSelbuyInfo(string id_number)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetSelbuyInfo(id_number);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.GetSelbuyInfo(id_number);
                default:
                    return Source_Service.GetSelbuyInfo(id_number);
            }
        }
        /// <summary>
        /// Forwards the buffer array and the execute options to the service in one call in any
        /// mode, and returns its string unchanged.
        /// </summary>
        public string ExecuteDostavki(LanlaTra.WebReference.TInfoDostavkiBuff[] InfoDostavkiBuff, LanlaTra.WebReference.TInfoDostavkiExecute InfoDostavkiExecute)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.ExecuteDostavki(InfoDostavkiBuff, InfoDostavkiExecute);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.ExecuteDostavki(InfoDostavkiBuff, InfoDostavkiExecute);
                default:
                    return Source_Service.ExecuteDostavki(InfoDostavkiBuff, InfoDostavkiExecute);
            }
        }
        /// <summary>
        /// Takes no arguments and asks the service in every mode.
        /// </summary>
        public LanlaTra.WebReference.TInfoGroup[] getSelbuy_Page()
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getSelbuy_Page();
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getSelbuy_Page();
                default:
                    return Source_Service.getSelbuy_Page();
            }
        }
        /// <summary>
        /// Service in every mode; PageIndex is forwarded without range checks.
        /// </summary>
        public LanlaTra.WebReference.TInfoGroup[] getSelbuy_Group(int PageIndex)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getSelbuy_Group(PageIndex);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getSelbuy_Group(PageIndex);
                default:
                    return Source_Service.getSelbuy_Group(PageIndex);
            }
        }
        /// <summary>
        /// Service in every mode; wherestr is handed on as text and is not inspected or escaped
        /// here.
        /// </summary>
        public LanlaTra.WebReference.TInfoGroup[] getListSelbuy(int PageIndex, int PageRows, string wherestr, int Group)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getListSelbuy(PageIndex, PageRows, wherestr, Group);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getListSelbuy(PageIndex, PageRows, wherestr, Group);
                default:
                    return Source_Service.getListSelbuy(PageIndex, PageRows, wherestr, Group);
            }
        }
        /// <summary>
        /// Returns the service's double as is, in every mode.
        /// </summary>
        public double getSaldoSelbuy(int Selbuy_idnumb)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getSaldoSelbuy(Selbuy_idnumb);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getSaldoSelbuy(Selbuy_idnumb);
                default:
                    return Source_Service.getSaldoSelbuy(Selbuy_idnumb);
            }
        }
        /// <summary>
        /// Service in every mode; the rights array is passed whole and the returned userRight array
        /// is not filtered here.
        /// </summary>
        public LanlaTra.WebReference.userRight[] getUserRight(int User_id, string virtualFolder, string[] rights)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getUserRight(User_id, virtualFolder, rights);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getUserRight(User_id, virtualFolder, rights);
                default:
                    return Source_Service.getUserRight(User_id, virtualFolder, rights);
            }
        }
        /// <summary>
        /// Service in every mode; user_idnumb is forwarded unchanged.
        /// </summary>
        public LanlaTra.WebReference.TInfoGroup[] getAccessStorage(int user_idnumb)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getAccessStorage(user_idnumb);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getAccessStorage(user_idnumb);
                default:
                    return Source_Service.getAccessStorage(user_idnumb);
            }
        }
        /// <summary>
        /// Service in every mode; sub_idnumb is forwarded unchanged and the kasInfo array returned
        /// as received.
        /// </summary>
        public LanlaTra.WebReference.kasInfo[] getKasInfo(int sub_idnumb)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getKasInfo(sub_idnumb);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getKasInfo(sub_idnumb);
                default:
                    return Source_Service.getKasInfo(sub_idnumb);
            }
        }
        /// <summary>
        /// Service in every mode; the int id is forwarded and the TSelbuyInfo returned as received.
        /// </summary>
        public LanlaTra.WebReference.TSelbuyInfo getSelbuyOtherInfo(int Selbuy_idnumb)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getSelbuyOtherInfo(Selbuy_idnumb);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getSelbuyOtherInfo(Selbuy_idnumb);
                default:
                    return Source_Service.getSelbuyOtherInfo(Selbuy_idnumb);
            }
        }
        /// <summary>
        /// Service in every mode; the int comes back unchanged.
        /// </summary>
        public int getStorageSmetki(int sub_id)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getStorageSmetki(sub_id);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getStorageSmetki(sub_id);
                default:
                    return Source_Service.getStorageSmetki(sub_id);
            }
        }
        /// <summary>
        /// Service in every mode; the byte array is returned as received, with no size or null
        /// check here.
        /// </summary>
        public byte[] getFileFromServer(string fileName)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getFileFromServer(fileName);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getFileFromServer(fileName);
                default:
                    return Source_Service.getFileFromServer(fileName);
            }
        }
        /// <summary>
        /// Service in every mode; the three ints are forwarded in order.
        /// </summary>
        public LanlaTra.WebReference.Touch_folder_info Get_Touch_info(int Group_stk_idnumb, int sub_id, int activeGroupType)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.Get_Touch_info(Group_stk_idnumb, sub_id, activeGroupType);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.Get_Touch_info(Group_stk_idnumb, sub_id, activeGroupType);
                default:
                    return Source_Service.Get_Touch_info(Group_stk_idnumb, sub_id, activeGroupType);
            }
        }
        /// <summary>
        /// Takes no arguments; the service answers in every mode.
        /// </summary>
        public LanlaTra.WebReference.TStock_Pages[] getStocks_Pages_info()
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getStocks_Pages_info();
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getStocks_Pages_info();
                default:
                    return Source_Service.getStocks_Pages_info();
            }
        }
        /// <summary>
        /// Service in every mode; page is forwarded unchanged.
        /// </summary>
        public LanlaTra.WebReference.TStock_Group[] getPageGroup(int page)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getPageGroup(page);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getPageGroup(page);
                default:
                    return Source_Service.getPageGroup(page);
            }
        }
        /// <summary>
        /// Service in every mode; pid is forwarded unchanged.
        /// </summary>
        public LanlaTra.WebReference.TStock_Group[] getSubGroup(int pid)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getSubGroup(pid);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getSubGroup(pid);
                default:
                    return Source_Service.getSubGroup(pid);
            }
        }
        /// <summary>
        /// Service in every mode; listStocks is sent together with Selbuy_idnumb, and the service's
        /// array is returned.
        /// </summary>
        public LanlaTra.WebReference.PriceList[] getPriceListStocks(LanlaTra.WebReference.PriceList[] listStocks,int Selbuy_idnumb)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getPriceListStocks(listStocks, Selbuy_idnumb);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getPriceListStocks(listStocks, Selbuy_idnumb);
                default:
                    return Source_Service.getPriceListStocks(listStocks, Selbuy_idnumb);
            }
        }
        /// <summary>
        /// Service in every mode; both ids are forwarded in order.
        /// </summary>
        public LanlaTra.WebReference.StockInformation getStockInformation(int stock_idnumb,int sub_id)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getStockInformation(stock_idnumb, sub_id);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getStockInformation(stock_idnumb, sub_id);
                default:
                    return Source_Service.getStockInformation(stock_idnumb, sub_id);
            }
        }
        /// <summary>
        /// Service in every mode; Code, sub_id and moreQuanity are forwarded without checks.
        /// </summary>
        public LanlaTra.WebReference.TinsTransferStocks insStocksBuff_TransferStocks(string Code, int sub_id, double moreQuanity)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.insStocksBuff_TransferStocks(Code,sub_id,moreQuanity);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.insStocksBuff_TransferStocks(Code, sub_id, moreQuanity);
                default:
                    return Source_Service.insStocksBuff_TransferStocks(Code, sub_id, moreQuanity);
            }
        }
        /// <summary>
        /// Sends the transfer buffer array and the document info to the service in one call in any
        /// mode; the string result is not inspected here.
        /// </summary>
        public string EndOfTransferStocks(LanlaTra.WebReference.TInfoTransferStocksBuff[] InfoTransferStocksBuff, LanlaTra.WebReference.TInfoTransferStocksDoc InfoTransferStocksDoc)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.EndOfTransferStocks(InfoTransferStocksBuff, InfoTransferStocksDoc);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.EndOfTransferStocks(InfoTransferStocksBuff, InfoTransferStocksDoc);
                default:
                    return Source_Service.EndOfTransferStocks(InfoTransferStocksBuff, InfoTransferStocksDoc);
            }
        }
        /// <summary>
        /// Service in every mode; the array passed in is sent, and whatever array the service
        /// returns is handed back.
        /// </summary>
        public  LanlaTra.WebReference.TransferStocksPriceList[] getTransferStocksPriceList(LanlaTra.WebReference.TransferStocksPriceList[] listStocks)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.getTransferStocksPriceList(listStocks);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.getTransferStocksPriceList(listStocks);
                default:
                    return Source_Service.getTransferStocksPriceList(listStocks);
            }
        }
        /// <summary>
        /// Service in every mode; the answer is the service's bool, with no caching in this class.
        /// </summary>
        public bool CheckAccess(string accessName, int userID)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.CheckAccess(accessName, userID);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.CheckAccess(accessName, userID);
                default:
                    return Source_Service.CheckAccess(accessName, userID);
            }
        }
        /// <summary>
        /// Service in every mode; aPass is forwarded and the service's string returned unchanged.
        /// </summary>
        public string DecryptUserPassword(string aPass)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.DecryptUserPassword(aPass);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.DecryptUserPassword(aPass);
                default:
                    return Source_Service.DecryptUserPassword(aPass);
            }
        }
        /// <summary>
        /// Service in every mode; the buffer array and the proc options go in one call.
        /// </summary>
        public LanlaTra.WebReference.TPriemaneNaStoka_Result PriemaneNaStoka(LanlaTra.WebReference.Priemane_Stoka_Buff[] buff, LanlaTra.WebReference.PriemaneNaStoka proc)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.PriemaneNaStoka(buff, proc);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.PriemaneNaStoka(buff, proc);
                default:
                    return Source_Service.PriemaneNaStoka(buff, proc);
            }
        }
        /// <summary>
        /// Service in every mode; connID goes along with the document array unchanged.
        /// </summary>
        public string PaySelectedDocuments(LanlaTra.WebReference.PayDocumentInfo[] payDocInfo, int connID)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.PaySelectedDocuments(payDocInfo, connID);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.PaySelectedDocuments(payDocInfo, connID);
                default:
                    return Source_Service.PaySelectedDocuments(payDocInfo, connID);
            }
        }
        /// <summary>
        /// Service in every mode, including direct mode, so Source_Firebird is not involved in
        /// producing the IntResult.
        /// </summary>
        public LanlaTra.WebReference.IntResult OpenConnection()
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.OpenConnection();
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.OpenConnection();
                default:
                    return Source_Service.OpenConnection();
            }
        }
        /// <summary>
        /// Service in every mode; id and cancelAll are forwarded as given.
        /// </summary>
        public LanlaTra.WebReference.BoolResult CloseConnection(int id, bool cancelAll)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.CloseConnection(id, cancelAll);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.CloseConnection(id, cancelAll);
                default:
                    return Source_Service.CloseConnection(id, cancelAll);
            }
        }
        /// <summary>
        /// Service in every mode; safeInfo and connID go in one call.
        /// </summary>
        public LanlaTra.WebReference.TSafe_Result KasovOrder(LanlaTra.WebReference.Safe_Info safeInfo, int connID)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.KasovOrder(safeInfo, connID);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.KasovOrder(safeInfo, connID);
                default:
                    return Source_Service.KasovOrder(safeInfo, connID);
            }
        }
        /// <summary>
        /// Service in every mode, whereas GetStock uses the direct backend in direct mode.
        /// </summary>
        public LanlaTra.WebReference.TOrderInfo[] GetStkInfo(string barcode)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetStkInfo(barcode);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.GetStkInfo(barcode);
                default:
                    return Source_Service.GetStkInfo(barcode);
            }
        }
        /// <summary>
        /// Service in every mode; zaqvkaID is forwarded unchanged.
        /// </summary>
        public LanlaTra.WebReference.ZaqvkaInfo GetZaqvkaInfo(int zaqvkaID)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetZaqvkaInfo(zaqvkaID);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.GetZaqvkaInfo(zaqvkaID);
                default:
                    return Source_Service.GetZaqvkaInfo(zaqvkaID);
            }
        }
        /// <summary>
        /// Service in every mode; both ints are forwarded in order.
        /// </summary>
        public LanlaTra.WebReference.UnPayedDocumentsInfo[] GetPayedDocsInfo(int sb_idnumb, int Period)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetPayedDocsInfo(sb_idnumb, Period);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.GetPayedDocsInfo(sb_idnumb, Period);
                default:
                    return Source_Service.GetPayedDocsInfo(sb_idnumb, Period);
            }
        }
        /// <summary>
        /// Service in every mode; docID is a long and is forwarded unchanged.
        /// </summary>
        public LanlaTra.WebReference.TExtraKasaData_Server GetDocInfo(long docID)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetDocInfo(docID);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.GetDocInfo(docID);
                default:
                    return Source_Service.GetDocInfo(docID);
            }
        }
        /// <summary>
        /// Service in every mode; like most methods here, it sends direct mode to the service as
        /// well.
        /// </summary>
        public double GetDdsPercent(string groupName)
        {
            switch (TypeDataSource)
            {
                case TypeConnection.tpDataService:
                    return Source_Service.GetDdsPercent(groupName);
                case TypeConnection.tpDirectFirebirdConnection:
                    return Source_Service.GetDdsPercent(groupName);
                default:
                    return Source_Service.GetDdsPercent(groupName);
            }
        }
    }
}

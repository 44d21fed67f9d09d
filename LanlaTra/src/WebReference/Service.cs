// SOAP client of the PELNOVIA web service (Service.asmx, XML namespace http://tempuri.org/): one method per
// web method the client calls, document/literal, each named as on the service with its parameter names.
namespace LanlaTra.WebReference {
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Binds the proxy to the ServiceSoap binding in the ns namespace. The endpoint address comes
    /// from the inherited Url property, and each call is a synchronous HTTP post that blocks the
    /// calling thread until the reply or a failure arrives.
    /// </summary>
    [WebServiceBinding(Name = "ServiceSoap", Namespace = ns)]
    [System.ComponentModel.DesignerCategory("code")]
    public class Service : SoapHttpClientProtocol {
        /// <summary>
        /// Used for every SOAPAction and for the request and response element namespaces, so
        /// changing it moves all methods at once; it must match the service's namespace or the
        /// calls fail.
        /// </summary>
        const string ns = "http://tempuri.org/";

        /// <summary>
        /// Wrapped, literal style: the request is one element named after the method, holding one
        /// child per parameter named after the C# parameter, so renaming a parameter or the method
        /// changes what is sent. Invoke returns the reply's out values as an object array; element
        /// 0 is the return value, unboxed here to int.
        /// </summary>
        [SoapDocumentMethod(ns + "getVersionMobile", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int getVersionMobile() { return (int)this.Invoke("getVersionMobile", new object[] {})[0]; }

        /// <summary>
        /// Passes the SQL text as one string, with no parameters, and casts element 0 of the reply
        /// to DataSet.
        /// </summary>
        [SoapDocumentMethod(ns + "srvGetDataTable", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet srvGetDataTable(string SQLSelect) { return (DataSet)this.Invoke("srvGetDataTable", new object[] { SQLSelect })[0]; }

        /// <summary>
        /// On this side it differs from srvGetDataTable only in the web method it names.
        /// </summary>
        [SoapDocumentMethod(ns + "srvGetDataTableLogin", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet srvGetDataTableLogin(string SQLSelect) { return (DataSet)this.Invoke("srvGetDataTableLogin", new object[] { SQLSelect })[0]; }

        /// <summary>
        /// One string in, one StocksClass out; a SOAP fault from the service surfaces as a
        /// SoapException thrown from Invoke rather than as a returned value.
        /// </summary>
        [SoapDocumentMethod(ns + "srvGetStock", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StocksClass srvGetStock(string stockCode) { return (StocksClass)this.Invoke("srvGetStock", new object[] { stockCode })[0]; }

        /// <summary>
        /// Arguments go into the object array in declaration order, which is also the order of the
        /// child elements in the wrapped request.
        /// </summary>
        [SoapDocumentMethod(ns + "insStocksBuff", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TinsStocksBuff insStocksBuff(string Code, int sellPrice_type, int selbuy_idnumb) { return (TinsStocksBuff)this.Invoke("insStocksBuff", new object[] { Code, sellPrice_type, selbuy_idnumb })[0]; }

        /// <summary>
        /// Single-argument variant with the same TinsStocksBuff return type as insStocksBuff.
        /// </summary>
        [SoapDocumentMethod(ns + "insStocksBuff_Dostavki", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TinsStocksBuff insStocksBuff_Dostavki(string Code) { return (TinsStocksBuff)this.Invoke("insStocksBuff_Dostavki", new object[] { Code })[0]; }

        /// <summary>
        /// The double goes out as an XML schema double; the reply is cast to TinsRevisionBuff, not
        /// TinsStocksBuff.
        /// </summary>
        [SoapDocumentMethod(ns + "insStocksBuff_Revision", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TinsRevisionBuff insStocksBuff_Revision(string Code, int sub_id, double moreQuanity) { return (TinsRevisionBuff)this.Invoke("insStocksBuff_Revision", new object[] { Code, sub_id, moreQuanity })[0]; }

        /// <summary>
        /// Sends a PriceBuff array plus one EndKasaPrice object; the XmlSerializer writes each
        /// array item as a child element, and the reply is read back into the TEndKasaResult class
        /// kept with this proxy.
        /// </summary>
        [SoapDocumentMethod(ns + "EndofKasaBuff", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TEndKasaResult EndofKasaBuff(PriceBuff[] buff, EndKasaPrice KasaOptions) { return (TEndKasaResult)this.Invoke("EndofKasaBuff", new object[] { buff, KasaOptions })[0]; }

        /// <summary>
        /// Same array-plus-options pattern as EndofKasaBuff, with Inspection_Buff items and a
        /// TEndInspectionResult reply.
        /// </summary>
        [SoapDocumentMethod(ns + "EndofInspectionBuff", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TEndInspectionResult EndofInspectionBuff(Inspection_Buff[] buff, TInspectionOptions options) { return (TEndInspectionResult)this.Invoke("EndofInspectionBuff", new object[] { buff, options })[0]; }

        /// <summary>
        /// A DostavkaBuf array plus an add_price_param options object; the reply is cast to
        /// TEndPriceResult.
        /// </summary>
        [SoapDocumentMethod(ns + "EndofPriceBuff", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TEndPriceResult EndofPriceBuff(DostavkaBuf[] buff, add_price_param KasaOptions) { return (TEndPriceResult)this.Invoke("EndofPriceBuff", new object[] { buff, KasaOptions })[0]; }

        /// <summary>
        /// Seven scalar arguments packed in the declared order; the first reply value is cast to
        /// string.
        /// </summary>
        [SoapDocumentMethod(ns + "addPriceBuff", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string addPriceBuff(int idstocks, double quantity, string partida, int sub_id, int user_idnumb_in, string PCName, double Price_in) { return (string)this.Invoke("addPriceBuff", new object[] { idstocks, quantity, partida, sub_id, user_idnumb_in, PCName, Price_in })[0]; }

        /// <summary>
        /// Three strings whose trailing-underscore names are the element names on the wire.
        /// </summary>
        [SoapDocumentMethod(ns + "srvInsertStation", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string srvInsertStation(string PC_ID_, string PC_NAME_, string INFORMATION_) { return (string)this.Invoke("srvInsertStation", new object[] { PC_ID_, PC_NAME_, INFORMATION_ })[0]; }

        /// <summary>
        /// Same parameters as srvInsertStation; only the web method name differs.
        /// </summary>
        [SoapDocumentMethod(ns + "srvUpdateStation", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string srvUpdateStation(string PC_ID_, string PC_NAME_, string INFORMATION_) { return (string)this.Invoke("srvUpdateStation", new object[] { PC_ID_, PC_NAME_, INFORMATION_ })[0]; }

        /// <summary>
        /// The string array goes out as a sequence of elements; the bool reply is unboxed from
        /// element 0.
        /// </summary>
        [SoapDocumentMethod(ns + "srvsaveTextFile", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool srvsaveTextFile(string[] data, string Directory, string fileName, string Ext, bool DosCodePage) { return (bool)this.Invoke("srvsaveTextFile", new object[] { data, Directory, fileName, Ext, DosCodePage })[0]; }

        /// <summary>
        /// Like srvsaveTextFile without the DosCodePage flag.
        /// </summary>
        [SoapDocumentMethod(ns + "srvsaveTextFileFiskal", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool srvsaveTextFileFiskal(string[] data, string Directory, string fileName, string Ext) { return (bool)this.Invoke("srvsaveTextFileFiskal", new object[] { data, Directory, fileName, Ext })[0]; }

        /// <summary>
        /// No arguments, yet Invoke still needs an empty object array.
        /// </summary>
        [SoapDocumentMethod(ns + "srvGetData", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet srvGetData() { return (DataSet)this.Invoke("srvGetData", new object[] {})[0]; }

        /// <summary>
        /// Value is declared object, so the serializer writes its runtime type into the XML; a
        /// value whose type the serializer cannot map makes Invoke throw.
        /// </summary>
        [SoapDocumentMethod(ns + "srvGetParamInfo", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ParamInfo srvGetParamInfo(FbDbType type, string name, object Value) { return (ParamInfo)this.Invoke("srvGetParamInfo", new object[] { type, name, Value })[0]; }

        /// <summary>
        /// Carries the SQL text and a ParamInfo array, each item a type, name and value, the same
        /// ParamInfo type that QueryExecuter.AddParam fills.
        /// </summary>
        [SoapDocumentMethod(ns + "srvGetTableDataParams", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet srvGetTableDataParams(string SQLSelect, ParamInfo[] paramInfo) { return (DataSet)this.Invoke("srvGetTableDataParams", new object[] { SQLSelect, paramInfo })[0]; }

        /// <summary>
        /// Void web methods call Invoke and drop its result array, so nothing is read back.
        /// </summary>
        [SoapDocumentMethod(ns + "HelloWorld", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void HelloWorld() { this.Invoke("HelloWorld", new object[] {}); }

        /// <summary>
        /// Returns nothing; a fault still arrives as an exception.
        /// </summary>
        [SoapDocumentMethod(ns + "setDataBase", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void setDataBase(string ipserver, string DataBasePath) { this.Invoke("setDataBase", new object[] { ipserver, DataBasePath }); }

        /// <summary>
        /// No arguments and no return value, so only an exception tells the caller that the call
        /// failed.
        /// </summary>
        [SoapDocumentMethod(ns + "savefile", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void savefile() { this.Invoke("savefile", new object[] {}); }

        /// <summary>
        /// Returns the reply deserialized as TUserInfoUse; the names user_code and password are the
        /// element names on the wire.
        /// </summary>
        [SoapDocumentMethod(ns + "login_User", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TUserInfoUse login_User(string user_code, string password) { return (TUserInfoUse)this.Invoke("login_User", new object[] { user_code, password })[0]; }

        /// <summary>
        /// One string in, one string out, element 0 cast to string.
        /// </summary>
        [SoapDocumentMethod(ns + "DecryptUserPassword", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string DecryptUserPassword(string aPass) { return (string)this.Invoke("DecryptUserPassword", new object[] { aPass })[0]; }

        /// <summary>
        /// Arguments go in the order accessName, then userID; the reply is unboxed from element 0
        /// as bool.
        /// </summary>
        [SoapDocumentMethod(ns + "CheckAccess", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool CheckAccess(string accessName, int userID) { return (bool)this.Invoke("CheckAccess", new object[] { accessName, userID })[0]; }

        /// <summary>
        /// Takes the id as a string, while getSelbuyOtherInfo takes an int; both return
        /// TSelbuyInfo.
        /// </summary>
        [SoapDocumentMethod(ns + "GetSelbuyInfo", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TSelbuyInfo GetSelbuyInfo(string id_number) { return (TSelbuyInfo)this.Invoke("GetSelbuyInfo", new object[] { id_number })[0]; }

        /// <summary>
        /// A TInfoDostavkiBuff array plus one TInfoDostavkiExecute; the reply is a single string.
        /// </summary>
        [SoapDocumentMethod(ns + "ExecuteDostavki", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ExecuteDostavki(TInfoDostavkiBuff[] InfoDostavkiBuff, TInfoDostavkiExecute InfoDostavkiExecute) { return (string)this.Invoke("ExecuteDostavki", new object[] { InfoDostavkiBuff, InfoDostavkiExecute })[0]; }

        /// <summary>
        /// Returns a TInfoGroup array; the serializer builds the whole array before Invoke returns,
        /// so a large reply is held in memory at once.
        /// </summary>
        [SoapDocumentMethod(ns + "getSelbuy_Page", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TInfoGroup[] getSelbuy_Page() { return (TInfoGroup[])this.Invoke("getSelbuy_Page", new object[] {})[0]; }

        /// <summary>
        /// Same return type as getSelbuy_Page, with a page index as the only argument.
        /// </summary>
        [SoapDocumentMethod(ns + "getSelbuy_Group", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TInfoGroup[] getSelbuy_Group(int PageIndex) { return (TInfoGroup[])this.Invoke("getSelbuy_Group", new object[] { PageIndex })[0]; }

        /// <summary>
        /// Four arguments in this order: PageIndex, PageRows, wherestr, Group; each keeps its name
        /// as its element name.
        /// </summary>
        [SoapDocumentMethod(ns + "getListSelbuy", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TInfoGroup[] getListSelbuy(int PageIndex, int PageRows, string wherestr, int Group) { return (TInfoGroup[])this.Invoke("getListSelbuy", new object[] { PageIndex, PageRows, wherestr, Group })[0]; }

        /// <summary>
        /// The reply value is unboxed from element 0 as double.
        /// </summary>
        [SoapDocumentMethod(ns + "getSaldoSelbuy", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public double getSaldoSelbuy(int Selbuy_idnumb) { return (double)this.Invoke("getSaldoSelbuy", new object[] { Selbuy_idnumb })[0]; }

        /// <summary>
        /// The rights string array and the returned userRight array are both serialized as repeated
        /// child elements.
        /// </summary>
        [SoapDocumentMethod(ns + "getUserRight", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public userRight[] getUserRight(int User_id, string virtualFolder, string[] rights) { return (userRight[])this.Invoke("getUserRight", new object[] { User_id, virtualFolder, rights })[0]; }

        /// <summary>
        /// Same TInfoGroup[] reply type as getSelbuy_Page, keyed by one int.
        /// </summary>
        [SoapDocumentMethod(ns + "getAccessStorage", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TInfoGroup[] getAccessStorage(int user_idnumb) { return (TInfoGroup[])this.Invoke("getAccessStorage", new object[] { user_idnumb })[0]; }

        /// <summary>
        /// Returns kasInfo[] for one int argument.
        /// </summary>
        [SoapDocumentMethod(ns + "getKasInfo", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public kasInfo[] getKasInfo(int sub_idnumb) { return (kasInfo[])this.Invoke("getKasInfo", new object[] { sub_idnumb })[0]; }

        /// <summary>
        /// Int-keyed counterpart of GetSelbuyInfo, returning the same TSelbuyInfo type.
        /// </summary>
        [SoapDocumentMethod(ns + "getSelbuyOtherInfo", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TSelbuyInfo getSelbuyOtherInfo(int Selbuy_idnumb) { return (TSelbuyInfo)this.Invoke("getSelbuyOtherInfo", new object[] { Selbuy_idnumb })[0]; }

        /// <summary>
        /// Int in, int out, unboxed from element 0.
        /// </summary>
        [SoapDocumentMethod(ns + "getStorageSmetki", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public int getStorageSmetki(int sub_id) { return (int)this.Invoke("getStorageSmetki", new object[] { sub_id })[0]; }

        /// <summary>
        /// The byte array travels base64-encoded in the XML as xs:base64Binary and is decoded back
        /// to byte[] before the cast.
        /// </summary>
        [SoapDocumentMethod(ns + "getFileFromServer", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] getFileFromServer(string fileName) { return (byte[])this.Invoke("getFileFromServer", new object[] { fileName })[0]; }

        /// <summary>
        /// Three ints in the declared order; the reply is a single Touch_folder_info object.
        /// </summary>
        [SoapDocumentMethod(ns + "Get_Touch_info", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public Touch_folder_info Get_Touch_info(int Group_stk_idnumb, int sub_id, int activeGroupType) { return (Touch_folder_info)this.Invoke("Get_Touch_info", new object[] { Group_stk_idnumb, sub_id, activeGroupType })[0]; }

        /// <summary>
        /// No arguments; returns an array of TStock_Pages.
        /// </summary>
        [SoapDocumentMethod(ns + "getStocks_Pages_info", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TStock_Pages[] getStocks_Pages_info() { return (TStock_Pages[])this.Invoke("getStocks_Pages_info", new object[] {})[0]; }

        /// <summary>
        /// One int in, an array of TStock_Group out.
        /// </summary>
        [SoapDocumentMethod(ns + "getPageGroup", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TStock_Group[] getPageGroup(int page) { return (TStock_Group[])this.Invoke("getPageGroup", new object[] { page })[0]; }

        /// <summary>
        /// Same TStock_Group[] reply as getPageGroup, keyed by pid.
        /// </summary>
        [SoapDocumentMethod(ns + "getSubGroup", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TStock_Group[] getSubGroup(int pid) { return (TStock_Group[])this.Invoke("getSubGroup", new object[] { pid })[0]; }

        /// <summary>
        /// Sends a PriceList array and gets a PriceList array back. The reply is a new array built
        /// by the serializer, so changes made by the service show up only in the returned array,
        /// never in the one passed in.
        /// </summary>
        [SoapDocumentMethod(ns + "getPriceListStocks", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public PriceList[] getPriceListStocks(PriceList[] listStocks, int Selbuy_idnumb) { return (PriceList[])this.Invoke("getPriceListStocks", new object[] { listStocks, Selbuy_idnumb })[0]; }

        /// <summary>
        /// Two ints in, one StockInformation object out.
        /// </summary>
        [SoapDocumentMethod(ns + "getStockInformation", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public StockInformation getStockInformation(int stock_idnumb, int sub_id) { return (StockInformation)this.Invoke("getStockInformation", new object[] { stock_idnumb, sub_id })[0]; }

        /// <summary>
        /// Same argument list as insStocksBuff_Revision, returning TinsTransferStocks.
        /// </summary>
        [SoapDocumentMethod(ns + "insStocksBuff_TransferStocks", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TinsTransferStocks insStocksBuff_TransferStocks(string Code, int sub_id, double moreQuanity) { return (TinsTransferStocks)this.Invoke("insStocksBuff_TransferStocks", new object[] { Code, sub_id, moreQuanity })[0]; }

        /// <summary>
        /// A TInfoTransferStocksBuff array plus one TInfoTransferStocksDoc; the reply is a string.
        /// </summary>
        [SoapDocumentMethod(ns + "EndOfTransferStocks", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string EndOfTransferStocks(TInfoTransferStocksBuff[] InfoTransferStocksBuff, TInfoTransferStocksDoc InfoTransferStocksDoc) { return (string)this.Invoke("EndOfTransferStocks", new object[] { InfoTransferStocksBuff, InfoTransferStocksDoc })[0]; }

        /// <summary>
        /// As with getPriceListStocks, the returned TransferStocksPriceList array is separate from
        /// the one sent.
        /// </summary>
        [SoapDocumentMethod(ns + "getTransferStocksPriceList", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TransferStocksPriceList[] getTransferStocksPriceList(TransferStocksPriceList[] listStocks) { return (TransferStocksPriceList[])this.Invoke("getTransferStocksPriceList", new object[] { listStocks })[0]; }

        /// <summary>
        /// Takes a barcode string and returns an array of TOrderInfo.
        /// </summary>
        [SoapDocumentMethod(ns + "GetStkInfo", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TOrderInfo[] GetStkInfo(string barcode) { return (TOrderInfo[])this.Invoke("GetStkInfo", new object[] { barcode })[0]; }

        /// <summary>
        /// One int in, a ZaqvkaInfo object out.
        /// </summary>
        [SoapDocumentMethod(ns + "GetZaqvkaInfo", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public ZaqvkaInfo GetZaqvkaInfo(int zaqvkaID) { return (ZaqvkaInfo)this.Invoke("GetZaqvkaInfo", new object[] { zaqvkaID })[0]; }

        /// <summary>
        /// A Priemane_Stoka_Buff array plus one PriemaneNaStoka object, a type that shares its name
        /// with the web method; the reply is cast to TPriemaneNaStoka_Result.
        /// </summary>
        [SoapDocumentMethod(ns + "PriemaneNaStoka", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TPriemaneNaStoka_Result PriemaneNaStoka(Priemane_Stoka_Buff[] buff, PriemaneNaStoka proc) { return (TPriemaneNaStoka_Result)this.Invoke("PriemaneNaStoka", new object[] { buff, proc })[0]; }

        /// <summary>
        /// String in, double unboxed from element 0.
        /// </summary>
        [SoapDocumentMethod(ns + "GetDdsPercent", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public double GetDdsPercent(string groupName) { return (double)this.Invoke("GetDdsPercent", new object[] { groupName })[0]; }

        /// <summary>
        /// docID is a long, so it goes out as an xs:long element; the reply is cast to
        /// TExtraKasaData_Server.
        /// </summary>
        [SoapDocumentMethod(ns + "GetDocInfo", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TExtraKasaData_Server GetDocInfo(long docID) { return (TExtraKasaData_Server)this.Invoke("GetDocInfo", new object[] { docID })[0]; }

        /// <summary>
        /// No arguments; the reply is cast to IntResult.
        /// </summary>
        [SoapDocumentMethod(ns + "OpenConnection", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public IntResult OpenConnection() { return (IntResult)this.Invoke("OpenConnection", new object[] {})[0]; }

        /// <summary>
        /// An int and a bool, in that order; the reply is a BoolResult object, not a bare bool.
        /// </summary>
        [SoapDocumentMethod(ns + "CloseConnection", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public BoolResult CloseConnection(int id, bool cancelAll) { return (BoolResult)this.Invoke("CloseConnection", new object[] { id, cancelAll })[0]; }

        /// <summary>
        /// A Safe_Info object followed by an int named connID.
        /// </summary>
        [SoapDocumentMethod(ns + "KasovOrder", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public TSafe_Result KasovOrder(Safe_Info safeInfo, int connID) { return (TSafe_Result)this.Invoke("KasovOrder", new object[] { safeInfo, connID })[0]; }

        /// <summary>
        /// A PayDocumentInfo array followed by connID; the reply is a string.
        /// </summary>
        [SoapDocumentMethod(ns + "PaySelectedDocuments", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string PaySelectedDocuments(PayDocumentInfo[] payDocInfo, int connID) { return (string)this.Invoke("PaySelectedDocuments", new object[] { payDocInfo, connID })[0]; }

        /// <summary>
        /// Two ints in, an array of UnPayedDocumentsInfo out.
        /// </summary>
        [SoapDocumentMethod(ns + "GetPayedDocsInfo", RequestNamespace = ns, ResponseNamespace = ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public UnPayedDocumentsInfo[] GetPayedDocsInfo(int sb_idnumb, int Period) { return (UnPayedDocumentsInfo[])this.Invoke("GetPayedDocsInfo", new object[] { sb_idnumb, Period })[0]; }

    }
}

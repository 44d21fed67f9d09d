/*
 * SOAP client proxy for the web service. Each method packs its arguments into an object array in
 * the method's own parameter order and sends one wrapped document/literal call through Invoke. It
 * then casts element 0 of the returned array, which is the call's return value, to the method's
 * result type. The action URI and the request and response namespaces in each attribute must match
 * the ones the service declares.
 */
namespace server_opt.WebReference {
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Web.Services.Description;
    
    
    /// <summary>
    /// SOAP client of the PELNOVIA Service.asmx web service, with the calls server_opt makes. Url is set
    /// by the caller before each use.
    /// </summary>
    [WebServiceBinding(Name="ServiceSoap", Namespace="http://tempuri.org/")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Service : SoapHttpClientProtocol {
        
        [SoapDocumentMethod("http://tempuri.org/TestConnectionToDB", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool TestConnectionToDB(string ipserver, string port, string DataBasePath, bool isLoginDB) {
            return (bool)this.Invoke("TestConnectionToDB", new object[] {ipserver, port, DataBasePath, isLoginDB})[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/GetLoginDatabases", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public GetLoginDatabases_Return GetLoginDatabases(string ipserver, string port, string LoginPath) {
            // The response part is deserialized into GetLoginDatabases_Return; a fault returned by
            // the service surfaces as a SoapException thrown from Invoke.
            return (GetLoginDatabases_Return)this.Invoke("GetLoginDatabases", new object[] {ipserver, port, LoginPath})[0];
        }
        
        /// <summary>
        /// DataBasePath comes before LoginPath here but after it in InitService, so callers must
        /// follow each signature's own order.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/setOptionsDatbase_New", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string setOptionsDatbase_New(string ipserver, string DataBasePath, string LoginPath, int server, string DeviceName) {
            // server travels as an int, unlike the string arguments around it.
            return (string)this.Invoke("setOptionsDatbase_New", new object[] {ipserver, DataBasePath, LoginPath, server, DeviceName})[0];
        }
        
        [SoapDocumentMethod("http://tempuri.org/InitService", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string InitService(string ipserver, string LoginPath, string DataBasePath, string DeviceName) {
            return (string)this.Invoke("InitService", new object[] {ipserver, LoginPath, DataBasePath, DeviceName})[0];
        }
    }
}

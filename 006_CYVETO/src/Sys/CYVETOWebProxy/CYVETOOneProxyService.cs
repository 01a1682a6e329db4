namespace CYVETO.Sys.CYVETOWebProxy {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Klient webové služby jednoho proxy (CallProcedure.Invoke při AvTrace.OneProxyWS): volání metody
    /// serverové třídy, parametry a výsledek přenáší jako Base64 serializované objekty.
    /// Adresu nastaví volající (WebServicesUtils.VratAdresuWeServisu).
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="CYVETOOneProxyServiceSoap", Namespace="http://cyveto.cz/")]
    public partial class CYVETOOneProxyService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public CYVETOOneProxyService() {
        }
        
        /// <summary>
        /// Zavolá metodu typu na serveru; vrací výsledek jako Base64 serializovaný objekt.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cyveto.cz/WebInvoke", RequestNamespace="http://cyveto.cz/", ResponseNamespace="http://cyveto.cz/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WebInvoke(string typ, string metoda, string[] parametry, int pokusCislo, string idAkce) {
            object[] results = this.Invoke("WebInvoke", new object[] {
                        typ,
                        metoda,
                        parametry,
                        pokusCislo,
                        idAkce});
            return ((string)(results[0]));
        }
    }
}

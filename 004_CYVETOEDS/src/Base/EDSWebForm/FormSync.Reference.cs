namespace CYVETO.EDS.Base.EDSWebForm {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FormSyncSoap", Namespace="http://cyveto.cz/")]
    public partial class FormSync : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback TestSpojeniOperationCompleted;
        
        private System.Threading.SendOrPostCallback InfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DejStavOperationCompleted;
        
        private System.Threading.SendOrPostCallback UlozDataOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public FormSync() {
            this.Url = global::CYVETO.EDS.Base.Properties.Settings.Default.caEDSBase_EDSWebForm_FormSync;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event TestSpojeniCompletedEventHandler TestSpojeniCompleted;
        
        /// <remarks/>
        public event InfoCompletedEventHandler InfoCompleted;
        
        /// <remarks/>
        public event DejStavCompletedEventHandler DejStavCompleted;
        
        /// <remarks/>
        public event UlozDataCompletedEventHandler UlozDataCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cyveto.cz/TestSpojeni", RequestNamespace="http://cyveto.cz/", ResponseNamespace="http://cyveto.cz/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string TestSpojeni(string s) {
            object[] results = this.Invoke("TestSpojeni", new object[] {
                        s});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void TestSpojeniAsync(string s) {
            this.TestSpojeniAsync(s, null);
        }
        
        /// <remarks/>
        public void TestSpojeniAsync(string s, object userState) {
            if ((this.TestSpojeniOperationCompleted == null)) {
                this.TestSpojeniOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTestSpojeniOperationCompleted);
            }
            this.InvokeAsync("TestSpojeni", new object[] {
                        s}, this.TestSpojeniOperationCompleted, userState);
        }
        
        private void OnTestSpojeniOperationCompleted(object arg) {
            if ((this.TestSpojeniCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.TestSpojeniCompleted(this, new TestSpojeniCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cyveto.cz/Info", RequestNamespace="http://cyveto.cz/", ResponseNamespace="http://cyveto.cz/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Info() {
            object[] results = this.Invoke("Info", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void InfoAsync() {
            this.InfoAsync(null);
        }
        
        /// <remarks/>
        public void InfoAsync(object userState) {
            if ((this.InfoOperationCompleted == null)) {
                this.InfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInfoOperationCompleted);
            }
            this.InvokeAsync("Info", new object[0], this.InfoOperationCompleted, userState);
        }
        
        private void OnInfoOperationCompleted(object arg) {
            if ((this.InfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InfoCompleted(this, new InfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cyveto.cz/DejStav", RequestNamespace="http://cyveto.cz/", ResponseNamespace="http://cyveto.cz/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DejStav(string ID) {
            object[] results = this.Invoke("DejStav", new object[] {
                        ID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void DejStavAsync(string ID) {
            this.DejStavAsync(ID, null);
        }
        
        /// <remarks/>
        public void DejStavAsync(string ID, object userState) {
            if ((this.DejStavOperationCompleted == null)) {
                this.DejStavOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDejStavOperationCompleted);
            }
            this.InvokeAsync("DejStav", new object[] {
                        ID}, this.DejStavOperationCompleted, userState);
        }
        
        private void OnDejStavOperationCompleted(object arg) {
            if ((this.DejStavCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DejStavCompleted(this, new DejStavCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://cyveto.cz/UlozData", RequestNamespace="http://cyveto.cz/", ResponseNamespace="http://cyveto.cz/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string UlozData(DBGuid eProjekt_ID, System.Data.DataTable projekt1, System.Data.DataTable ucastnik1, System.Data.DataTable investTable, System.Data.DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, System.Data.DataTable harmonogramTable, System.Data.DataTable parametryTable, System.Data.DataTable cileTable, System.Data.DataTable indikatoryTable, System.Data.DataTable poznamkyTable) {
            object[] results = this.Invoke("UlozData", new object[] {
                        eProjekt_ID,
                        projekt1,
                        ucastnik1,
                        investTable,
                        neinvestTable,
                        ai_minRokI,
                        ai_maxRokI,
                        ai_minRokN,
                        ai_maxRokN,
                        harmonogramTable,
                        parametryTable,
                        cileTable,
                        indikatoryTable,
                        poznamkyTable});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void UlozDataAsync(DBGuid eProjekt_ID, System.Data.DataTable projekt1, System.Data.DataTable ucastnik1, System.Data.DataTable investTable, System.Data.DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, System.Data.DataTable harmonogramTable, System.Data.DataTable parametryTable, System.Data.DataTable cileTable, System.Data.DataTable indikatoryTable, System.Data.DataTable poznamkyTable) {
            this.UlozDataAsync(eProjekt_ID, projekt1, ucastnik1, investTable, neinvestTable, ai_minRokI, ai_maxRokI, ai_minRokN, ai_maxRokN, harmonogramTable, parametryTable, cileTable, indikatoryTable, poznamkyTable, null);
        }
        
        /// <remarks/>
        public void UlozDataAsync(DBGuid eProjekt_ID, System.Data.DataTable projekt1, System.Data.DataTable ucastnik1, System.Data.DataTable investTable, System.Data.DataTable neinvestTable, int ai_minRokI, int ai_maxRokI, int ai_minRokN, int ai_maxRokN, System.Data.DataTable harmonogramTable, System.Data.DataTable parametryTable, System.Data.DataTable cileTable, System.Data.DataTable indikatoryTable, System.Data.DataTable poznamkyTable, object userState) {
            if ((this.UlozDataOperationCompleted == null)) {
                this.UlozDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUlozDataOperationCompleted);
            }
            this.InvokeAsync("UlozData", new object[] {
                        eProjekt_ID,
                        projekt1,
                        ucastnik1,
                        investTable,
                        neinvestTable,
                        ai_minRokI,
                        ai_maxRokI,
                        ai_minRokN,
                        ai_maxRokN,
                        harmonogramTable,
                        parametryTable,
                        cileTable,
                        indikatoryTable,
                        poznamkyTable}, this.UlozDataOperationCompleted, userState);
        }
        
        private void OnUlozDataOperationCompleted(object arg) {
            if ((this.UlozDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UlozDataCompleted(this, new UlozDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://cyveto.cz/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3053")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DBGuid {
        
        private bool isAccessDenyField;
        
        private string vnitrniHodnotaNepouzivatField;
        
        /// <remarks/>
        public bool IsAccessDeny {
            get {
                return this.isAccessDenyField;
            }
            set {
                this.isAccessDenyField = value;
            }
        }
        
        /// <remarks/>
        public string VnitrniHodnotaNepouzivat {
            get {
                return this.vnitrniHodnotaNepouzivatField;
            }
            set {
                this.vnitrniHodnotaNepouzivatField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TestSpojeniCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal TestSpojeniCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void TestSpojeniCompletedEventHandler(object sender, TestSpojeniCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void InfoCompletedEventHandler(object sender, InfoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class InfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void DejStavCompletedEventHandler(object sender, DejStavCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DejStavCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DejStavCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void UlozDataCompletedEventHandler(object sender, UlozDataCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class UlozDataCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UlozDataCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}

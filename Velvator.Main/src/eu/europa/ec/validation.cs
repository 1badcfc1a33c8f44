namespace Velvator.eu.europa.ec {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.2558.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="validationSoapBinding", Namespace="http://eori.ws.eos.dds.s/")]
    public partial class validation : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback validateEORIOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        public validation() {
            this.Url = global::Velvator.Properties.Settings.Default.Velvator_Main_eu_europa_ec_validation;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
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
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event validateEORICompletedEventHandler validateEORICompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("", RequestNamespace="http://eori.ws.eos.dds.s/", ResponseNamespace="http://eori.ws.eos.dds.s/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("return", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public eoriValidationResult validateEORI([System.Xml.Serialization.XmlElementAttribute("eori")] string[] eori) {
            object[] results = this.Invoke("validateEORI", new object[] {
                        eori});
            return ((eoriValidationResult)(results[0]));
        }
        
        public void validateEORIAsync(string[] eori) {
            this.validateEORIAsync(eori, null);
        }
        
        public void validateEORIAsync(string[] eori, object userState) {
            if ((this.validateEORIOperationCompleted == null)) {
                this.validateEORIOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvalidateEORIOperationCompleted);
            }
            this.InvokeAsync("validateEORI", new object[] {
                        eori}, this.validateEORIOperationCompleted, userState);
        }
        
        private void OnvalidateEORIOperationCompleted(object arg) {
            if ((this.validateEORICompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.validateEORICompleted(this, new validateEORICompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
}

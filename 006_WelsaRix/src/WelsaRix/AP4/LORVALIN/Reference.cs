namespace WelsaRix.AP4.LORVALIN
{
    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public delegate void ActivateUserCompletedEventHandler(object sender, ActivateUserCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public delegate void ActivateUsersCompletedEventHandler(object sender, ActivateUsersCompletedEventArgs e);

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.Xml.Serialization.XmlType(Namespace = "http://welsarixserver/services/")]
    public enum AddressType
    {
        Fax = 0,
        Email = 1,
        FaxRaw = 2,
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public delegate void AssignMessageCompletedEventHandler(object sender, AssignMessageCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public delegate void AuthenticateUserCompletedEventHandler(object sender, AuthenticateUserCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public delegate void CancelMessageCompletedEventHandler(object sender, CancelMessageCompletedEventArgs e);

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public partial class ActivateUserCompletedEventArgs : System.EventArgs
    {
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public partial class ActivateUsersCompletedEventArgs : System.EventArgs
    {
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public partial class AssignMessageCompletedEventArgs : System.EventArgs
    {
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public partial class AuthenticateUserCompletedEventArgs : System.EventArgs
    {
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public partial class CancelMessageCompletedEventArgs : System.EventArgs
    {
    }

    [System.CodeDom.Compiler.GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    [System.Diagnostics.DebuggerStepThrough]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Web.Services.WebServiceBinding(Name = "wfApiSoap", Namespace = "http://welsarixserver/services/")]
    public partial class wfApi : System.Web.Services.Protocols.SoapHttpClientProtocol
    {
        public wfApi()
        {
            this.Url = System.Configuration.ConfigurationManager.AppSettings["WelsaRix.AP4.LORVALIN.wfApi"];
        }

        [System.Web.Services.Protocols.SoapDocumentMethod("http://welsarixserver/services/AuthenticateUser", RequestNamespace = "http://welsarixserver/services/", ResponseNamespace = "http://welsarixserver/services/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long AuthenticateUser(string user, string password)
        {
            object[] results = this.Invoke("AuthenticateUser", new object[] {
                        user,
                        password});
            return ((long)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethod("http://welsarixserver/services/GetMessageDetails", RequestNamespace = "http://welsarixserver/services/", ResponseNamespace = "http://welsarixserver/services/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetMessageDetails(string msgID)
        {
            object[] results = this.Invoke("GetMessageDetails", new object[] {
                        msgID});
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethod("http://welsarixserver/services/DownloadMessageByte", RequestNamespace = "http://welsarixserver/services/", ResponseNamespace = "http://welsarixserver/services/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string DownloadMessageByte(string msgID, int docIndex, string fileType, int pageNo, [System.Xml.Serialization.XmlElement(DataType = "base64Binary")] out byte[] fileBytes)
        {
            object[] results = this.Invoke("DownloadMessageByte", new object[] {
                        msgID,
                        docIndex,
                        fileType,
                        pageNo});
            fileBytes = ((byte[])(results[1]));
            return ((string)(results[0]));
        }
    }
}

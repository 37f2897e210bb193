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
}

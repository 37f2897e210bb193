namespace WelsaRix.AP4
{

    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Label header;
        protected global::System.Web.UI.WebControls.TextBox txtHeader;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}

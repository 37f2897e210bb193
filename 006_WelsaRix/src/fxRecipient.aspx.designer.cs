
public partial class fxRecipient
{
    protected global::System.Web.UI.WebControls.GridView grdAB;
}

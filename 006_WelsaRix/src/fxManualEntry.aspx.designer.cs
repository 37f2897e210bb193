
public partial class fxManualEntry
{
    protected global::System.Web.UI.WebControls.CheckBox chkRaw;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.TextBox txtFaxNo;
    protected global::System.Web.UI.WebControls.TextBox txtRecpName;
}

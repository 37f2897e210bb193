
public partial class fxFaxOption
{
    protected global::System.Web.UI.WebControls.CheckBox chkNOF;
    protected global::System.Web.UI.WebControls.CheckBox chkNOS;
    protected global::System.Web.UI.WebControls.Label lblError;
    protected global::System.Web.UI.WebControls.TextBox txtBilling;
    protected global::System.Web.UI.WebControls.TextBox txtNotifyEmail;
    protected global::System.Web.UI.WebControls.TextBox txtScheduleDate;
    protected global::System.Web.UI.WebControls.TextBox txtTrackingInfo;
}


public partial class Error
{
    protected global::System.Web.UI.WebControls.Button goToTopButton;
    protected global::System.Web.UI.WebControls.Label messageLabel;
    protected global::System.Web.UI.WebControls.Label titleLabel;
}

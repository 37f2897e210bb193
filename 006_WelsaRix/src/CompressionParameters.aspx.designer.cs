
public partial class CompressionParameters
{
    protected global::System.Web.UI.WebControls.Button ButtonMoveBasicScanParameter;
    protected global::System.Web.UI.WebControls.DropDownList DropDownListCompressionBilevel;
    protected global::System.Web.UI.WebControls.DropDownList DropDownListLossyLevel;
    protected global::System.Web.UI.WebControls.DropDownList DropDownListMultilevel;
    protected global::System.Web.UI.WebControls.Button goToTopButton;
    protected global::System.Web.UI.WebControls.Literal LiteralBilevel;
    protected global::System.Web.UI.WebControls.Literal LiteralCompressionParameters;
    protected global::System.Web.UI.WebControls.Literal LiteralLossyLevel;
    protected global::System.Web.UI.WebControls.Literal LiteralMultilevel;
    protected global::System.Web.UI.WebControls.Button optionScanParameterButton;
    protected global::System.Web.UI.WebControls.Button scanButton;
    protected global::System.Web.UI.WebControls.Label validateErrorMessageLabel;
}

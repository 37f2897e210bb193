
public partial class Scan
{
    protected global::System.Web.UI.WebControls.CheckBox CheckBoxThumbnails;
    protected global::System.Web.UI.WebControls.DropDownList colorModeDropDownList;
    protected global::System.Web.UI.WebControls.DropDownList darknessDropDownList;
    protected global::System.Web.UI.WebControls.DropDownList duplexDropDownList;
    protected global::System.Web.UI.WebControls.DropDownList fileFormatDropDownList;
    protected global::System.Web.UI.WebControls.DropDownList imageModeDropDownList;
}

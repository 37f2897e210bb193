/*
 * Lets a user pick optional scan settings (resolution, input and output medium size,
 * magnification, head position and the next-original flag) and carries them between pages in
 * session state. On the first request Page_Load fills the labels from the localized resource file,
 * builds every drop-down list, and then selects the values already held in session. Every
 * navigation button writes the current choices back to session before transferring to another
 * page, so the choices survive the move. The session keys written by saveScanParameterToSession
 * are the same ones loadScanParameterToSession reads on the next visit. Unhandled page errors put
 * their message in session and move to Error.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Resources;
using TalviTec.AIP.Lib;

/// <summary>
/// IRequiresSessionState gives the handler read-write session access, which every method here
/// depends on.
/// </summary>
public class OptionScanParameters : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    //Literals
    protected System.Web.UI.WebControls.Literal optionScanParameterLabel;
    /// <summary>
    /// The control fields are bound by ID to the page markup. Their text is assigned from the
    /// resource file on the first request.
    /// </summary>
    protected System.Web.UI.WebControls.Literal resolutionLabel;
    protected System.Web.UI.WebControls.Literal inputMediumSizeLabel;
    protected System.Web.UI.WebControls.Literal outputMediumSizeLabel;
    protected System.Web.UI.WebControls.Literal magnificationLabel;
    protected System.Web.UI.WebControls.Literal headPositionLabel;
    protected System.Web.UI.WebControls.Literal enableNextOriginalLabel;

    /// <summary>
    /// These label the two radio buttons of the next-original choice.
    /// </summary>
    protected System.Web.UI.WebControls.Literal enableNextOriginalTrueRadioButtonLabel;
    protected System.Web.UI.WebControls.Literal enableNextOriginalFalseRadioButtonLabel;
    /// <summary>
    /// Shows the text stored in session under ValidateErrorMessageKey.
    /// </summary>
    protected System.Web.UI.WebControls.Literal validateErrorMessageLabel;

    //Buttons
    protected System.Web.UI.WebControls.Button basicScanParameterButton;
    protected System.Web.UI.WebControls.Button ButtonCompressionParameters;
    protected System.Web.UI.WebControls.Button goToTopButton;
    protected System.Web.UI.WebControls.Button scanButton;

    //DropDownLists
    protected System.Web.UI.WebControls.DropDownList resolutionDropDownList;
    protected System.Web.UI.WebControls.DropDownList inputMediumSizeDropDownList;
    protected System.Web.UI.WebControls.DropDownList outputMediumSizeDropDownList;
    protected System.Web.UI.WebControls.DropDownList magnificationDropDownList;
    protected System.Web.UI.WebControls.DropDownList headPositionDropDownList;

    //RadioButtons
    protected System.Web.UI.HtmlControls.HtmlInputRadioButton enableNextOriginalTrueRadioButton;
    /// <summary>
    /// Only the 'true' button is read when saving; the 'false' button is set only when loading.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputRadioButton enableNextOriginalFalseRadioButton;

    //Tables
    protected System.Web.UI.HtmlControls.HtmlTable Table1;
    protected System.Web.UI.HtmlControls.HtmlTable bottunList;

    //Form
    protected System.Web.UI.HtmlControls.HtmlForm scan;

    /// <summary>
    /// All setup runs only on the first request. On postbacks the lists and labels rely on the
    /// controls' saved state, and only a button handler does work.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Title = Resources.Resource.Title;
            resolutionLabel.Text = Resources.Resource.ResolutionLabel;
            headPositionLabel.Text = Resources.Resource.HeadPositionLabel;
            inputMediumSizeLabel.Text = Resources.Resource.InputMediumSizeLabel;
            magnificationLabel.Text = Resources.Resource.MagnificationLabel;
            outputMediumSizeLabel.Text = Resources.Resource.OutputMediumSizeLabel;
            enableNextOriginalLabel.Text = Resources.Resource.EnableNextOriginalLabel;
            enableNextOriginalTrueRadioButtonLabel.Text = Resources.Resource.EnableNextOriginalTrueRadioButtonLabel;
            enableNextOriginalFalseRadioButtonLabel.Text = Resources.Resource.EnableNextOriginalFalseRadioButtonLabel;
            optionScanParameterLabel.Text = Resources.Resource.OptionScanParameterLabel;
            basicScanParameterButton.Text = Resources.Resource.BasicScanParameterButtonLabel;
            ButtonCompressionParameters.Text = Resources.Resource.CompressionParametersButtonLabel;
            goToTopButton.Text = Resources.Resource.GoToTopButtonLabel;
            scanButton.Text = Resources.Resource.ScanButtonLabel;

            TalviTec.AIP.Lib.DevCapDB.DeviceInfo deviceInfo = (TalviTec.AIP.Lib.DevCapDB.DeviceInfo)Session["DeviceInfoKey"];

            // The menus must be filled before loadScanParameterToSession runs. Setting
            // SelectedValue on a list that has items throws when the value is not among them, and
            // the saved values are item texts.
            buildResolutionMenu();
            buildInputMediumSizeMenu();
            buildOutputMediumSizeMenu();
            buildMagnificationMenu();
            buildHeadPositionMenu();

            // Copies the choices saved in session into the controls.
            loadScanParameterToSession();

            // Puts an empty string in session so this read and later reads find text rather than a
            // missing entry.
            if (Session["ValidateErrorMessageKey"] == null)
            {
                Session["ValidateErrorMessageKey"] = "";
            }
            validateErrorMessageLabel.Text = (string)Session["ValidateErrorMessageKey"];
        }
    }
    /// <summary>
    /// Items.Add(string) makes each item's text and value the same resource string. The value saved
    /// to session is therefore the localized display text.
    /// </summary>
    private void buildResolutionMenu()
    {
        resolutionDropDownList.Items.Add(Resources.Resource.Resolution_Dpi200);
        resolutionDropDownList.Items.Add(Resources.Resource.Resolution_Dpi300);
        resolutionDropDownList.Items.Add(Resources.Resource.Resolution_Dpi400);
        resolutionDropDownList.Items.Add(Resources.Resource.Resolution_Dpi600);
    }
    private void buildInputMediumSizeMenu()
    {
        // Auto and Mixed appear only in the input list.
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_Auto);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_Mixed);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A3SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A4LEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A4SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A5LEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A5SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A6SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_B4SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_B5LEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_B5SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_JIS_B4SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_JIS_B5LEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_JIS_B5SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_JIS_B6SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_JP_PostCard_SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_Ledger_SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_Legal_SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_Letter_LEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_Letter_SEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_TW_16KaiSEF);
        inputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_TW_8KaiSEF);
    }
    private void buildOutputMediumSizeMenu()
    {
        // The output list starts with NotSpecified. After that it has the same sizes in the same
        // order as the input list.
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_NotSpecified);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A3SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A4LEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A4SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A5LEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A5SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_A6SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_B4SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_B5LEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_ISO_B5SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_JIS_B4SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_JIS_B5LEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_JIS_B5SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_JIS_B6SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_JP_PostCard_SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_Ledger_SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_Legal_SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_Letter_LEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_Letter_SEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_TW_16KaiSEF);
        outputMediumSizeDropDownList.Items.Add(Resources.Resource.DocumentSize_TW_8KaiSEF);
    }
    private void buildMagnificationMenu()
    {
        // 100 is listed first, so a drop-down with no selection shows it.
        magnificationDropDownList.Items.Add(Resources.Resource.Magnification_100);
        magnificationDropDownList.Items.Add(Resources.Resource.Magnification_Auto);
        magnificationDropDownList.Items.Add(Resources.Resource.Magnification_50);
        magnificationDropDownList.Items.Add(Resources.Resource.Magnification_70);
        magnificationDropDownList.Items.Add(Resources.Resource.Magnification_81);
        magnificationDropDownList.Items.Add(Resources.Resource.Magnification_86);
        magnificationDropDownList.Items.Add(Resources.Resource.Magnification_115);
        magnificationDropDownList.Items.Add(Resources.Resource.Magnification_122);
        magnificationDropDownList.Items.Add(Resources.Resource.Magnification_141);
    }
    private void buildHeadPositionMenu()
    {
        // Only two head positions are offered.
        headPositionDropDownList.Items.Add(Resources.Resource.HeadPosition_Left);
        headPositionDropDownList.Items.Add(Resources.Resource.HeadPosition_Top);
    }
    /// <summary>
    /// Stores each list's SelectedValue. EnableNextOriginal is saved as a bool taken from the
    /// 'true' button alone, so if neither button is checked it is saved as false.
    /// </summary>
    private void saveScanParameterToSession()
    {
        Session["ResolutionKey"] = resolutionDropDownList.SelectedValue;
        Session["InputMediumSizeKey"] = inputMediumSizeDropDownList.SelectedValue;
        Session["OutputMediumSizeKey"] = outputMediumSizeDropDownList.SelectedValue;
        Session["MagnificationKey"] = magnificationDropDownList.SelectedValue;
        Session["HeadPositionKey"] = headPositionDropDownList.SelectedValue;
        Session["EnableNextOriginalKey"] = enableNextOriginalTrueRadioButton.Checked;
    }
    /// <summary>
    /// A null session string clears that list's selection, and a string not among the items throws.
    /// The bool unboxing needs EnableNextOriginalKey to be present in session already.
    /// </summary>
    private void loadScanParameterToSession()
    {
        resolutionDropDownList.SelectedValue = (string)Session["ResolutionKey"];
        inputMediumSizeDropDownList.SelectedValue = (string)Session["InputMediumSizeKey"];
        outputMediumSizeDropDownList.SelectedValue = (string)Session["OutputMediumSizeKey"];
        magnificationDropDownList.SelectedValue = (string)Session["MagnificationKey"];
        headPositionDropDownList.SelectedValue = (string)Session["HeadPositionKey"];

        // Only one button of the pair is set as checked here.
        if ((bool)Session["EnableNextOriginalKey"])
        {
            enableNextOriginalTrueRadioButton.Checked = true;
        }
        else
        {
            enableNextOriginalFalseRadioButton.Checked = true;
        }
    }
    /// <summary>
    /// Each navigation handler saves first because Server.Transfer ends this page's processing. The
    /// target page then runs in the same request and reads the session.
    /// </summary>
    protected void basicScanParameterButton_Click(object sender, System.EventArgs e)
    {
        saveScanParameterToSession();
        // This button and scanButton both transfer to Scan.aspx.
        Server.Transfer("Scan.aspx");
    }
    protected void ButtonCompressionParameters_Click(object sender, System.EventArgs e)
    {
        saveScanParameterToSession();
        Server.Transfer("CompressionParameters.aspx");
    }
    protected void goToTopButton_Click(object sender, System.EventArgs e)
    {
        saveScanParameterToSession();
        Server.Transfer("fxMainMenu.aspx");
    }
    protected void scanButton_Click(object sender, System.EventArgs e)
    {
        saveScanParameterToSession();
        Server.Transfer("Scan.aspx");
    }
    /// <summary>
    /// Copies the last server error's message into session for Error.aspx, then transfers there.
    /// </summary>
    protected void Page_Error(Object sender, EventArgs e)
    {
        Session["ErrorMessageKey"] = Server.GetLastError().Message;
        Server.Transfer("Error.aspx");
    }
}

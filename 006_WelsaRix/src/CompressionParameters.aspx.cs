/*
 * Lets the user pick lossy, multilevel and bilevel compression settings for a scan, and offers
 * only the choices that the session's device reports it supports. On the first request Page_Load
 * labels the controls, fills the three drop-down lists from the DeviceInfo stored in session, and
 * then selects the values remembered in session. Each navigation button writes the current
 * selections back to the same three session keys before transferring. This lets the settings
 * survive moves between the scan parameter pages. An unhandled error on the page sends its message
 * through session to Error.aspx.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Profile;
using System.Drawing.Imaging;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using TalviTec.AIP.Lib;
using TalviTec.AIP.Lib.DevCapDB;

public partial class CompressionParameters : System.Web.UI.Page, IRequiresSessionState
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Everything below runs only on the first request. On postbacks the lists keep their items
        // and selections through view state, and the button handlers read them from there.
        if (IsPostBack == false)
        {
            this.Title = Resources.Resource.Title;

            LiteralCompressionParameters.Text = Resources.Resource.CompressionParametersLabel;
            LiteralLossyLevel.Text = Resources.Resource.Compression_LossyLevelLabel;
            LiteralMultilevel.Text = Resources.Resource.Compression_MultilevelLabel;
            LiteralBilevel.Text = Resources.Resource.Compression_BilevelLabel;

            ButtonMoveBasicScanParameter.Text = Resources.Resource.BasicScanParameterButtonLabel;
            optionScanParameterButton.Text = Resources.Resource.OptionScanParameterButtonLabel;

            goToTopButton.Text = Resources.Resource.GoToTopButtonLabel;
            scanButton.Text = Resources.Resource.ScanButtonLabel;

            // The device object must already be in session. Only a DeviceInfo310 can unlock
            // compression choices in the three builders.
            DeviceInfo deviceInfo = (DeviceInfo)Session["DeviceInfoKey"];
            buildLossyLevelMenu(deviceInfo);
            buildMultilevelMenu(deviceInfo);
            buildBilevelMenu(deviceInfo);

            // This must come after the three builders, because a selection can only pick an item
            // that is already in a list.
            loadScanParameterToSession();

            // An empty string means there is no validation error, so a missing entry is set to it
            // before the check below.
            if (Session["ValidateErrorMessageKey"] == null)
            {
                Session["ValidateErrorMessageKey"] = "";
            }
            string validateErroeMessage = (string)Session["ValidateErrorMessageKey"];
            if (validateErroeMessage == "")
            {
                // When no error is pending, the label shows the model name for DeviceInfo310
                // devices instead.
                if (deviceInfo is DeviceInfo310)
                {
                    DeviceInfo310 deviceInfo310 = (DeviceInfo310)deviceInfo;
                    validateErrorMessageLabel.Text = deviceInfo310.ModelName;
                }
                else
                {
                    validateErrorMessageLabel.Text = "";
                }
            }
            else
            {
                validateErrorMessageLabel.Text = (string)Session["ValidateErrorMessageKey"];
            }
        }
    }

    /// <summary>
    /// A non-310 device gets a disabled list with no items at all. A 310 device without compression
    /// gets a disabled list holding only Default. With compression enabled the list holds six
    /// entries, with Default first.
    /// </summary>
    private void buildLossyLevelMenu(DeviceInfo deviceInfo)
    {
        if (deviceInfo is DeviceInfo310)
        {
            // Items.Add(string) makes each item's text its own value, so the session stores the
            // localized label text, not a code.
            DropDownListLossyLevel.Items.Add(Resources.Resource.Compression_LossyLevel_Default);
            DeviceInfo310 deviceInfo310 = (DeviceInfo310)deviceInfo;
            if (deviceInfo310.EnableCompression)
            {
                DropDownListLossyLevel.Items.Add(Resources.Resource.Compression_LossyLevel_Low);
                DropDownListLossyLevel.Items.Add(Resources.Resource.Compression_LossyLevel_SlightlyLow);
                DropDownListLossyLevel.Items.Add(Resources.Resource.Compression_LossyLevel_Medium);
                DropDownListLossyLevel.Items.Add(Resources.Resource.Compression_LossyLevel_SlightlyHigh);
                DropDownListLossyLevel.Items.Add(Resources.Resource.Compression_LossyLevel_High);

                DropDownListLossyLevel.Enabled = true;
            }
            else
            {
                DropDownListLossyLevel.Enabled = false;
            }
        }
        else
        {
            DropDownListLossyLevel.Enabled = false;
        }
    }

    /// <summary>
    /// Unlike the lossy list, Default is always added. The list has one item when disabled and
    /// three when the device reports both compression and multilevel compression.
    /// </summary>
    private void buildMultilevelMenu(DeviceInfo deviceInfo)
    {
        {
            DropDownListMultilevel.Items.Add(Resources.Resource.Compression_Multilevel_Default);
            if (deviceInfo is DeviceInfo310)
            {
                DeviceInfo310 deviceInfo310 = (DeviceInfo310)deviceInfo;
                if (deviceInfo310.EnableCompression && deviceInfo310.EnableCompressionMultilevel)
                {
                    DropDownListMultilevel.Items.Add(Resources.Resource.Compression_Multilevel_JPEG);
                    DropDownListMultilevel.Items.Add(Resources.Resource.Compression_Multilevel_FLATE_JPEG);

                    DropDownListMultilevel.Enabled = true;
                }
                else
                {
                    DropDownListMultilevel.Enabled = false;
                }
            }
            else
            {
                DropDownListMultilevel.Enabled = false;
            }
        }
    }

    /// <summary>
    /// Auto is always present. With compression the list has four items (Auto, Default, MH, MMR),
    /// and six when JBIG2 is also supported. Otherwise it keeps only Auto and is disabled.
    /// </summary>
    private void buildBilevelMenu(DeviceInfo deviceInfo)
    {
        DropDownListCompressionBilevel.Items.Add(Resources.Resource.Compression_Bilevel_Auto);
        if (deviceInfo is DeviceInfo310)
        {
            DeviceInfo310 deviceInfo310 = (DeviceInfo310)deviceInfo;
            if (deviceInfo310.EnableCompression)
            {
                DropDownListCompressionBilevel.Items.Add(Resources.Resource.Compression_Bilevel_Default);
                DropDownListCompressionBilevel.Items.Add(Resources.Resource.Compression_Bilevel_MH);
                DropDownListCompressionBilevel.Items.Add(Resources.Resource.Compression_Bilevel_MMR);
                if (deviceInfo310.EnableJBIG2Compression)
                {
                    DropDownListCompressionBilevel.Items.Add(Resources.Resource.Compression_Bilevel_JBIG2A);
                    DropDownListCompressionBilevel.Items.Add(Resources.Resource.Compression_Bilevel_JBIG2H);
                }

                DropDownListCompressionBilevel.Enabled = true;
            }
            else
            {
                DropDownListCompressionBilevel.Enabled = false;
            }
        }
        else
        {
            DropDownListCompressionBilevel.Enabled = false;
        }
    }

    /// <summary>
    /// Reads the three session keys into the lists' selections, the reverse of
    /// saveScanParameterToSession.
    /// </summary>
    private void loadScanParameterToSession()
    {
        DropDownListLossyLevel.SelectedValue = (string)Session["CompressionLossyLevelKey"];
        DropDownListMultilevel.SelectedValue = (string)Session["CompressionMultilevelKey"];
        DropDownListCompressionBilevel.SelectedValue = (string)Session["CompressionBilevelKey"];
    }

    /// <summary>
    /// Stores the selected item text of each list under the keys that loadScanParameterToSession
    /// reads back.
    /// </summary>
    private void saveScanParameterToSession()
    {
        Session["CompressionLossyLevelKey"] = DropDownListLossyLevel.SelectedValue;
        Session["CompressionMultilevelKey"] = DropDownListMultilevel.SelectedValue;
        Session["CompressionBilevelKey"] = DropDownListCompressionBilevel.SelectedValue;
    }


    /// <summary>
    /// This button and the scan button both save and then go to Scan.aspx. Server.Transfer
    /// continues within the same request, so the browser's address stays on this page.
    /// </summary>
    protected void ButtonMoveBasicScanParameter_Click(object sender, EventArgs e)
    {
        saveScanParameterToSession();
        this.Server.Transfer("Scan.aspx");
    }

    protected void optionScanParameterButton_Click(object sender, EventArgs e)
    {
        saveScanParameterToSession();
        this.Server.Transfer("OptionScanParameters.aspx");
    }

    protected void goToTopButton_Click(object sender, EventArgs e)
    {
        saveScanParameterToSession();
        this.Server.Transfer("fxMainMenu.aspx");
    }
    protected void scanButton_Click(object sender, EventArgs e)
    {
        saveScanParameterToSession();
        this.Server.Transfer("Scan.aspx");
    }

    /// <summary>
    /// Keeps only the exception message in session for Error.aspx to show, then hands the request
    /// over to that page.
    /// </summary>
    protected void Page_Error(object sender, EventArgs e)
    {
        Session["ErrorMessageKey"] = Server.GetLastError().Message;
        Server.Transfer("Error.aspx");
    }
}

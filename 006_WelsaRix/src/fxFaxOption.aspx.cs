/*
 * Edits the fax options held in the session's "faxObj": the first load copies them into the form,
 * and Save checks the notify email and the schedule date, writes the fields back and redirects to
 * the main menu. Cancel leaves the object untouched.
 */
using System;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public partial class fxFaxOption : System.Web.UI.Page
{
    private Log logger;
    private List<FXObject> faxObj = new List<FXObject>();

    protected void Page_Load(object sender, EventArgs e)
    {
        logger = new Log(this.Server.MapPath(""));

        // Cleared on every request, so a validation message shows only on the postback that
        // produced it.
        lblError.Text = string.Empty;

        if (!IsPostBack)
        {
            FXObject fxObj = Session["faxObj"] as FXObject;

            txtNotifyEmail.Text = fxObj.MessageEmailNotify;
            txtBilling.Text = fxObj.BillingCode;
            txtScheduleDate.Text = fxObj.MessageSchedule;
            txtTrackingInfo.Text = fxObj.MessageTracking;

            chkNOF.Checked = fxObj.NotifyOnFail;
            chkNOS.Checked = fxObj.NotifyOnSucess;
        }
    }

    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.RedirectPermanent("fxMainMenu.aspx");
    }

    protected void btnSave_Click(object sender, EventArgs e)
    {
        string msg = string.Empty;

        FXObject faxObj = Session["faxObj"] as FXObject;
        // Starts from the stored address, so a blank box keeps it; a non-blank invalid one stops
        // the save before any field is changed.
        string notifyEmail = faxObj.MessageEmailNotify;

        if (!string.IsNullOrEmpty(txtNotifyEmail.Text.Trim()))
        {
            if (IsEmail(txtNotifyEmail.Text.Trim()))
            {
                notifyEmail = txtNotifyEmail.Text.Trim();
            }
            else
            {
                msg = "You have entered invalid email address. Please try again.";
                lblError.Text = msg;
                return;
            }
        }

        // Same rule for the schedule: empty keeps the old value, invalid stops the save.
        if (!string.IsNullOrEmpty(txtScheduleDate.Text.Trim()))
        {
            if (IsValidDate(txtScheduleDate.Text.Trim()))
            {
                faxObj.MessageSchedule = txtScheduleDate.Text.Trim();
            }
            else
            {
                msg = "You have entered invalid date. Please try again.";
                lblError.Text = msg;
                return;
            }
        }

        faxObj.MessageEmailNotify = notifyEmail;
        // Billing, tracking and both check boxes are always overwritten, so blanking these boxes
        // clears the stored values.
        faxObj.BillingCode = txtBilling.Text.Trim();
        faxObj.MessageTracking = txtTrackingInfo.Text.Trim();
        faxObj.NotifyOnFail = chkNOF.Checked;
        faxObj.NotifyOnSucess = chkNOS.Checked;
        Session["faxObj"] = faxObj;
        Response.RedirectPermanent("fxMainMenu.aspx");

    }

    /// <summary>
    /// Determines whether [is email] [the specified email].
    /// </summary>
    /// <param name="email">The email.</param>
    /// <returns>
    /// 	<c>true</c> if [is email] [the specified email]; otherwise, <c>false</c>.
    /// </returns>
    private bool IsEmail(string email)
    {
        return Regex.IsMatch(email, @"^([\w\.\-]+)@([\w\-]+)((\.(\w){2,})+)$", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
    }

    private bool IsValidDate(string date)
    {
        // Checks only the shape MM DD YYYY, with -, space, / or . as separators, and is not
        // anchored, so 02/31/2020 passes, as does any text containing such a date.
        return Regex.IsMatch(date, @"(0[1-9]|1[012])[- /.](0[1-9]|[12][0-9]|3[01])[- /.](19|20)\d\d");
    }

}

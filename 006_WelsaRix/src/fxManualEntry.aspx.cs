/*
 * Adds one fax recipient, typed in by hand, to the session's recipient list and returns to the
 * address book page.
 */
using WelsaRix.AP4;
using System;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class fxManualEntry : System.Web.UI.Page
{
    private Log logger = null;

    protected void Page_Load(object sender, EventArgs e)
    {
        // A logger rooted at the application's physical path is created on each request. The error
        // label is cleared so that an earlier message does not stay on screen.
        logger = new Log(this.Server.MapPath(""));
        lblError.Text = string.Empty;
    }

    public void btnCancel_Click(object sender, EventArgs e)
    {
        Response.RedirectPermanent("fxaddressbook.aspx");
    }

    public void btnSave_Click(object sender, EventArgs e)
    {
        // Only a non-blank fax number is accepted. Name and number are trimmed before they are
        // stored, and RedirectPermanent answers with a 301.
        if (!string.IsNullOrEmpty(txtFaxNo.Text.Trim()))
        {
            // The entry is added to the session's recipient list, or starts one.
            List<FXRecipient> ticks = Session["recipients"] as List<FXRecipient> ?? new List<FXRecipient>();
            ticks.Add(new FXRecipient(txtRecpName.Text.Trim(), string.Empty, txtFaxNo.Text.Trim(), string.Empty, string.Empty, chkRaw.Checked));
            Session["recipients"] = ticks;
            Response.RedirectPermanent("fxaddressbook.aspx");
        }
        else
            lblError.Text = "Missing fax number.";
    }
}

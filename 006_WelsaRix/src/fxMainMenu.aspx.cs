/*
 * Main fax menu: fills the sender and message fields from the session's "sender" and "faxObj"
 * objects and shows how many recipients are stored under "recipients". Each navigation button
 * except Inbox writes the form back through SavePageInfo before redirecting, so edits survive the
 * page change. Continue adds a typed fax number as one more recipient. If at least one recipient
 * exists, it appends any cover page to the attachments, stores device info read from the request
 * headers and moves to scan.aspx; otherwise it shows an error.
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
using System.Web.Profile;
using System.Net.NetworkInformation;

public partial class fxMainMenu : System.Web.UI.Page
{
    #region Private Field

    private Log logger;
    #endregion

    #region Protected Methods
 
    /// <summary>
    /// Runs on every request, so the error label is cleared and the recipient button recounted on
    /// each postback; sender and fax fields are filled only on first load so typed edits survive.
    /// </summary>
    protected void Page_Load(object source, EventArgs e)
    {
        logger = new Log(this.Server.MapPath(""));

        lblError.Text = string.Empty;

        if (!IsPostBack)
        {
            Sender sender = Session["sender"] as Sender;
            txtSenderComp.Text = sender.SenderCompany;
            txtSenderName.Text = sender.SenderName;

            FXObject faxObj = Session["faxObj"] as FXObject;
            txtSubject.Text = faxObj.MessageSubject;
            txtNote.Text = faxObj.MessageNote;
            // The priority is matched by its string form, so a stored 2 selects the item whose
            // value is "2".
            ddlPriority.SelectedValue = faxObj.Priority.ToString();
            chkHold.Checked = faxObj.IsOnHold;
        }

        if (Session["recipients"] != null)
        {
            //check recipient count
            int recpCount = (Session["recipients"] as List<FXRecipient>).Count;
            // The button shows only when at least one recipient is stored, and its text carries
            // the count, e.g. "Recipients [3]".
            btnRecipients.Visible = recpCount > 0 ? true : false; ;
            btnRecipients.Text = string.Format("Recipients [{0}]", recpCount.ToString());
        }

		logger.DebugLog("main menu page loaded.");

    }

    protected void btnFaxOption_Click(object sender, EventArgs e)
    {
        SavePageInfo();
        Response.RedirectPermanent("fxFaxOption.aspx");
    }

    protected void btnCoverPage_Click(object sender, EventArgs e)
    {
        SavePageInfo();
        Response.RedirectPermanent("fxCoverPage.aspx");

    }

    protected void btnAddressBook_Click(object sender, EventArgs e)
    {
        SavePageInfo();
        Response.RedirectPermanent("fxAddressBook.aspx");
    }

    protected void btnRecipients_Click(object sender, EventArgs e)
    {
        SavePageInfo();
        Response.RedirectPermanent("fxRecipient.aspx");
    }

    protected void btnContinue_Click(object sender, EventArgs e)
    {
        if (Session["resend"] != null)
        {
            Session.Remove("resend");
        }

        SavePageInfo();
        
        int count = 0;

        List<FXRecipient> recipts = Session["recipients"] as List<FXRecipient>;

        // "recipients" must already hold a list; the typed fax becomes a new entry with the typed
        // name and company, two empty fields and a true flag.
        if (!string.IsNullOrEmpty(txtRecpFax.Text.Trim()))
        {
            FXRecipient recipt = new FXRecipient(txtRecpName.Text.Trim(), txtRecpComp.Text.Trim(), txtRecpFax.Text.Trim(), string.Empty, string.Empty, true);
            recipts.Add(recipt);
            Session["recipients"] = recipts;
        }

        count = recipts.Count;

        if (count > 0)
        {
            //add cover page into attachdoc
            List<AttachDoc> attachdocs = Session["attachDocs"] as List<AttachDoc>;
            // Each time this branch runs, any stored cover page is appended to the attachment list
            // in session.
            if (Session["cp"] != null)
            {
                attachdocs.Add(Session["cp"] as AttachDoc);
                Session["attachDocs"] = attachdocs;
            }
            
            // Obtain Device Info from DB
            Session["DeviceInfoKey"] = TalviTec.AIP.Lib.DevCapDB.DeviceDataManager.GetDeviceInfo(Request.Headers);
			
            //transfer to scan page
            Response.RedirectPermanent("scan.aspx");
        }
        else
        {
            // If there is no any address and recipient is not yet added into recipient LB
            // Prompt error message
            string recipientErrMsg = "Please enter at least one recipient to continue.";

            lblError.Text = recipientErrMsg;
        }
    }

    private void SavePageInfo()
    {
        #region Update Fax Object

        FXObject faxObj = Session["faxObj"] as FXObject;
        faxObj.IsOnHold = chkHold.Checked;
        // The note is kept exactly as typed, while the subject and sender fields are trimmed.
        faxObj.MessageNote = txtNote.Text;
        faxObj.MessageSubject = txtSubject.Text.Trim();
        // The selected item's value must be a whole-number string, or Convert.ToInt32 throws.
        faxObj.Priority = Convert.ToInt32(ddlPriority.SelectedItem.Value);
        Session["faxObj"] = faxObj;

        #endregion 

        Sender sender = Session["sender"] as Sender;
        sender.SenderName = txtSenderName.Text.Trim();
        sender.SenderCompany = txtSenderComp.Text.Trim();
        Session["sender"] = sender;
        
    }

    protected void btnInbox_Click(object sender, EventArgs e)
    {
       
        Response.RedirectPermanent("fxInbox.aspx");
    }
    #endregion

    
}

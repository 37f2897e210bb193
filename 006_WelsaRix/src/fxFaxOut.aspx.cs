/*
 * Forwards every request to the confirmation page as soon as it loads. It also holds the
 * fax-sending steps found in fxConfirm: a lock test on the scan file, and a routine that gathers
 * the session's sender, options, cover page, recipients and scan into one FXFax.Send call. A Start
 * Over handler clears the recipients and cover page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;

public partial class fxFaxOut : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected string ErrorMessage
    {
        set
        {
            Session["ErrorMessageKey"] = value;
        }
    }

    protected string ErrorTitle
    {
        set
        {
            Session["WebScanPrint/SampleNameSpace/ErrorTitle"] = value;
        }
    }

    private Log logger;
    String _faxStatus = string.Empty;
    /// <summary>
    /// An instance field, so it starts false on each request; Page_Load only logs it.
    /// </summary>
    Boolean isStartOver = false;

    protected void Page_Load(object sender, EventArgs e)
    {
        logger = new Log(Server.MapPath(""));
        lblInfo.Text = string.Empty;
        logger.DebugLog("faxout page entry");
        logger.DebugLog("ispostback: " + IsPostBack);
        logger.DebugLog("isstartover: " + isStartOver);
        // Passing true ends the response here, so no later page events run after this call.
        Response.Redirect("fxConfirm.aspx", true);       
    }

    /// <summary>
    /// Any IOException, including a missing file, is reported as locked. The stream is closed in
    /// finally whether or not the open succeeded.
    /// </summary>
    private bool IsFileLocked(FileInfo fileInfo)
    {
        FileStream stream = null;

        try
        {
            stream = fileInfo.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
        }
        catch (IOException)
        {
            return true;
        }
        finally
        {
            if (stream != null)
            {
                stream.Close();
            }
        }

        return false;
    }

    /// <summary>
    /// Same sequence as fxConfirm.SendFax: read the session, order the cover page before the scan,
    /// send, store Session["faxResult"], delete the scan. It returns the send id or a "Send Fax
    /// Error:" text.
    /// </summary>
    private string SendFax()
    {
        string UID = string.Empty;
        string subject = string.Empty;
        string note = string.Empty;
        string schedule = string.Empty;
        string tracking = string.Empty;
        int priority = 60;
        string attachment = string.Empty; // this is the modified tiff to be sent
        string billingCode = string.Empty;
        string senderEmail = string.Empty;
        string result = string.Empty;
        bool isOnHold = false;
        //not in use for now
        string reserve1 = string.Empty;
        string reserve2 = string.Empty;
        string reserve3 = string.Empty;
        string reserve4 = string.Empty;
        bool logFail = false;
        bool logSuccess = false;
        bool fssSwitch = false;
        bool excludeCP = false;
        try
        {
            UID = Session["UID"].ToString();
            string scanFileName = Session["scanfilename"].ToString();
            logger.DebugLog("[FaxOut]Scan file path: " + scanFileName);
            attachment = Path.Combine(Server.MapPath(""), "scan", scanFileName + ".tif");
            logger.DebugLog("[SEND] attachment file path: " + attachment);
            // Only an absent recipient list stops the send early; an empty list is still passed to
            // FXFax.Send.
            if (Session["recipients"] == null)
            {
                return "Send Fax Error: No recipient, fax options being added";
            }

            Sender sender = Session["sender"] as Sender;
            if (Session["faxObj"] != null)
            {
                FXObject faxOptObj = Session["faxObj"] as FXObject;

                senderEmail = faxOptObj.MessageEmailNotify;
                billingCode = faxOptObj.BillingCode;
                schedule = faxOptObj.MessageSchedule;
                tracking = faxOptObj.MessageTracking;
                logFail = faxOptObj.NotifyOnFail;
                logSuccess = faxOptObj.NotifyOnSucess;
                isOnHold = faxOptObj.IsOnHold;
                subject = faxOptObj.MessageSubject.ToString();
                note = faxOptObj.MessageNote.ToString();
                priority = faxOptObj.Priority;
                
            }

            logger.DebugLog("prep recipient list");
            List<FXRecipient> reps = (Session["recipients"] as List<FXRecipient>);
            logger.DebugLog("recipients: " + reps.Count);
            List<AttachDoc> docs = new List<AttachDoc>();

            if (Session["CP"] != null)
            {
                AttachDoc cpDoc = Session["CP"] as AttachDoc;
                docs.Add(cpDoc);
                logger.DebugLog("cover page: " + cpDoc.CoverPageName);
            }
            else
            {
                // Without a session cover page, only the scan is sent, and both flags are passed
                // as true.
                excludeCP = true;
                fssSwitch = true;
            }
           
                AttachDoc attachDoc = new AttachDoc();
                logger.DebugLog("Attachment file name: " + attachment.ToString());
                FileInfo fnfo = new FileInfo(attachment);
                attachDoc.CoverPageName = fnfo.Name;
                string fPath = attachment.ToString(); 
                logger.DebugLog("pdf/tif path: " + fPath);
   
                attachDoc.CoverPagePath = fPath;
                attachDoc.IsMergeDoc = false;
                docs.Add(attachDoc);
                
                logger.DebugLog("document total: " + docs.Count);
                FXFax fax = new FXFax();
                result = fax.Send(UID, sender.SenderName, sender.SenderCompany, subject, 
                                    note, billingCode, priority, schedule, isOnHold, logSuccess, 
                                    logFail, excludeCP, fssSwitch, docs, reps, tracking, senderEmail);
                logger.DebugLog("send fax result ID: " + result);

                lblInfo.Text = result.ToString();
                Session["faxResult"] = result.ToString(); //pass the fax sendID to below ctrl          
                // Reached only when Send returns without throwing, so a failed send keeps the scan
                // file.
                File.Delete(attachDoc.CoverPagePath);

            
        }       
        catch (Exception exp)
        {
            logger.SysLog("Send Fax Error: " + exp.Message);
            result = "Send Fax Error: " + exp.Message;
            lblInfo.Text = result.ToString();
        }

        return result;
    }

    public void btnStartOver_Click(object sender, EventArgs e)
    {

        // Leaves an empty list so later pages see zero recipients rather than a missing session
        // entry.
        Session["recipients"] = new List<FXRecipient>(); 
        Session["CP"] = null;
        isStartOver = true;
        // Passing false keeps the rest of the request running after the redirect is set.
        Response.Redirect("fxMainMenu.aspx", false);
      }
}

/*
 * Sends the scanned page as a fax on the first request and shows the result. Page_Load waits until
 * the scan TIFF in the scan folder is no longer held open, then calls SendFax. SendFax builds the
 * document list, the session cover page first if there is one and then the scan, and passes it
 * with the session's recipients, sender and fax options to FXFax.Send. A numeric result is a send
 * id shown through a message template; any other text is shown as an error. Start Over resets the
 * session's recipients and cover page and returns to the main menu.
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
using System.Collections.Generic;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;

public partial class fxConfirm : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Write-only. Error.aspx is the page that receives the transfer when the scan file cannot be
    /// checked, and the message travels there through the session.
    /// </summary>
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
    /// <summary>
    /// Not read in the code shown.
    /// </summary>
    String _faxStatus = string.Empty;

    protected void Page_Load(object sender, EventArgs e)
    {
        logger = new Log(Server.MapPath(""));
        lblInfo.Text = string.Empty;
        logger.DebugLog("[CONFIRM]faxout page entry");
        logger.DebugLog("[CONFIRM]ispostback: " + IsPostBack);
        // Sending happens only on the first request, so a postback such as Start Over does not
        // send again.
        if (!IsPostBack)
        {
            string filePath;
            FileInfo scanFile;
            try
            {
                // The scan file name comes from Session["scanfilename"] and must already be set; a
                // missing entry throws and lands in the catch below.
                filePath = Path.Combine(Server.MapPath(""), "scan", Session["scanfilename"].ToString() + ".tif");
                scanFile = new FileInfo(filePath);

                // Polls every half second until the scan writer releases the file; a file that is
                // never released blocks the request indefinitely, a missing one is an error.
                while (IsFileLocked(scanFile))
                {
                    System.Threading.Thread.Sleep(500);
                }
            }
            catch (Exception exp)
            {
                // The inner exception's message is appended so the error page shows both causes.
                string excepMsg = exp.Message;
                if (exp.InnerException != null)
                {
                    excepMsg += exp.InnerException.Message;
                }
                logger.SysLog(excepMsg + exp.ToString());
                ErrorMessage  = excepMsg;
                ErrorTitle = "Fax Sending Error";
                // Server.Transfer ends this request, so the send below is not reached after an
                // error here.
                Server.Transfer("Error.aspx");
            }

            logger.DebugLog("[CONFIRM]call send fax");
            long sendID = 0;         

            string resultID = SendFax();
            // Only a result that parses as a 64-bit integer counts as a send id. Error texts from
            // SendFax begin with "Send Fax Error:" and fall through to the error branch.
            if (Int64.TryParse(resultID, out sendID))
            {
                
                FXFax fax = new FXFax();
                // The returned text is used as a format string, with {0} replaced by the send id.
                string msgNoText = fax.GetMsgNo(resultID);
                lblInfo.Text = String.Format(msgNoText, resultID);
            }
            else
            {
                lblInfo.Text = "Error: " + resultID;
            }
                    
        }

    }

    /// <summary>
    /// Opening the file for read and write with no sharing fails with an IOException while another
    /// process still has it open. That failure is read as "locked".
    /// </summary>
    private bool IsFileLocked(FileInfo fileInfo)
    {
        FileStream stream = null;

        try
        {
            stream = fileInfo.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
        }
        catch (FileNotFoundException)
        {
            throw;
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
    /// Returns the send id text from FXFax.Send, or a "Send Fax Error: ..." text; exceptions are
    /// caught and turned into that text, so callers always get a string back.
    /// </summary>
    private string SendFax()
    {
        string UID = string.Empty;
        string subject = string.Empty;
        string note = string.Empty;
        string schedule = string.Empty;
        string tracking = string.Empty;
        // Used as the default priority when the session holds no fax options.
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
            // An absent list stops the send early. An empty list still goes through to FXFax.Send.
            if (Session["recipients"] == null)
            {
                return "Send Fax Error: No recipient, fax options being added";
            }

            Sender sender = Session["sender"] as Sender;
            // Without a faxObj in the session, the defaults above are sent: empty texts, priority
            // 60, and all flags off.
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

            // The cover page, when present, is added first so it precedes the scan. Without one,
            // both excludeCP and fssSwitch are sent as true.
            if (Session["CP"] != null)
            {
                AttachDoc cpDoc = Session["CP"] as AttachDoc;
                docs.Add(cpDoc);
                logger.DebugLog("cover page: " + cpDoc.CoverPageName);
            }
            else
            {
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
                // The scan is deleted only after Send returns. If Send throws, the file stays in
                // the scan folder.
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

        // An empty list rather than null, so the address book hides its recipient button because
        // the count is 0.
        Session["recipients"] = new List<FXRecipient>(); 
        Session["CP"] = null;
        Session["resend"] = true; //avoid resendding fax
        // Passing false lets the rest of this request finish instead of ending it at the redirect.
        Response.Redirect("fxMainMenu.aspx", false);
      }
}

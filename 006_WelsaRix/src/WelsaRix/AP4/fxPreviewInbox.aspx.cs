/*
 * Shows one message's details and page images and sends the message to a printer. Page_Load takes
 * the message id from the request and the image host from the web service address; on first load
 * it fills the text boxes from the database in a fixed order and shows page one. Navigation state
 * lives in controls that survive postbacks: lblCurrentPage holds the 1-based page, txtPageCount
 * the total and txtMessageID the id, and Prev and Next turn the page into a 0-based image index.
 * Printing downloads the message as a TIF through the service, saves it under ~/doc, and runs an
 * lpr command from a generated batch file aimed at the requesting client's address.
 */
namespace WelsaRix.AP4
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Xml;
    using System.Data.SqlTypes;
    using System.IO;
    using System.Diagnostics;
    using GARTEVIO.AP4.Print;

    public partial class fxPreviewInbox : System.Web.UI.Page
    {

        #region local variable
        /// <summary>
        /// Read anew from the request on every load, postbacks included, so printing depends on
        /// MessageID still being present in the request.
        /// </summary>
        private string _messageID = String.Empty;
        /// <summary>
        /// 1-based page shown; fields are reset on each request, so the navigation handlers reload
        /// it from lblCurrentPage.
        /// </summary>
        private int _pageCounter = 1;
        private string _serverIP = "localhost";

        private SqlConnection sqlConnection = new SqlConnection((ConfigurationManager.ConnectionStrings["WelsaRix"]).ToString());
        private TalviTec.AIP.Lib.DevCapDB.DeviceInfo di;
        private PrintTargetFile[] printTargetFiles;
        /// <summary>
        /// Default lpr command, replaceable through the LPRCmd app setting; {0} fills both the
        /// server and the printer name and {1} the file path. With host HOST and file PATH it
        /// becomes "lpr -S HOST -P HOST -C,,a4 PATH".
        /// </summary>
        private string _lprCmd = "lpr -S {0} -P {0} -C,,a4 {1}";
        private Log logger;

        private const string printJobIsCanceledTitle = "Printing has been canceled";
        private const string printFilesNotFoundMessage = "The document to be printed cannot be found.";
        private const string internalPrintErrorMessage = "ContentsBridge ended abnormally.";
        private const string notSetPrinterIPAddrMsg = "Printer IP address for debug is not specified in the configuration file (Config.xml).";
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {

            logger = new Log(Server.MapPath(""));

            // A missing MessageID becomes an empty string, which skips all loading below.
            _messageID = Request.Params["MessageID"] ?? string.Empty;
            Session["MessageID"] = _messageID.ToString();
            lblState.Text = string.Empty;

            // The service address comes from app settings; the Uri constructor throws when it is
            // missing or not an absolute address.
            LORVALIN.wfApi ws = new LORVALIN.wfApi();
            string serverURL = ws.Url;
            Uri url = new Uri(serverURL);
            _serverIP = url.Host;

            if (ConfigurationManager.AppSettings["LPRCmd"] != null)
                _lprCmd = ConfigurationManager.AppSettings["LPRCmd"].ToString();

            if (!this.Page.IsPostBack)
            {
                btnNext.Enabled = true;
                btnPrev.Enabled = true;
                if (!String.IsNullOrEmpty(_messageID))
                {
                    // Order matters: LoadMessageDetail fills txtMessageID for the navigation
                    // handlers and LoadTransactDetail fills txtPageCount, which the check below
                    // parses; each of the three rethrows a database error and stops the load.
                    LoadMessageDetail(_messageID);
                    LoadTransactDetail(_messageID);
                    GetBarcodeValue(_messageID);


                    // txtPageCount must hold an integer here, or Convert.ToInt32 throws.
                    if (Convert.ToInt32(txtPageCount.Text) > 0)
                    {
                        // Image pages are 0-based, so page "0" is the first page while the label
                        // shows 1; scheme, host and port are taken from the service address.
                        imgFax.ImageUrl = string.Format("{3}://{0}:{4}/deliveryPage.aspx?id={1}&page={2}&width=300", url.Host, _messageID, "0", url.Scheme, url.Port);

                        // With three pages this reads "Current Page: 1/3".
                        lblPage.Text = (string.Format("{0}: {1}/{2}", "Current Page", _pageCounter,txtPageCount.Text));
                        lblCurrentPage.Text = "1";
                        btnPrev.Enabled = false;
                        // A single page leaves nowhere to go, so Next is disabled as well as Prev.
                        if (Convert.ToInt32(txtPageCount.Text) == 1)
                        {
                            btnNext.Enabled = false;
                        }
                    }
                    else
                    {
                        btnPrint.Enabled = false;
                        btnPrev.Enabled = false;
                        btnNext.Enabled = false;
                        
                    }
                }
            }
        }

        protected void btnPrev_Click(object sender, EventArgs e)
        {
            // On page 1 the click does nothing.
            if (Convert.ToInt32(lblCurrentPage.Text) > 1)
            {
                _pageCounter = Convert.ToInt32(lblCurrentPage.Text);
                _pageCounter--;
                lblCurrentPage.Text = _pageCounter.ToString();
                // From page 3 the label has just become 2 and image index 1 is requested; the
                // label must be set first because RefreshPageNumber reads it.
                LoadImg(txtMessageID.Text, _pageCounter - 1);

                // Disable previous button if
                // the page number on the screen been reduce to 1 after been clicked
                if (_pageCounter <= 1)
                {
                    btnPrev.Enabled = false;
                    btnNext.Enabled = true;

                }
                else
                {
                    btnPrev.Enabled = true;
                    btnNext.Enabled = true;
                }


            }

        }

        protected void btnNext_Click(object sender, EventArgs e)
        {
            // On the last page the click does nothing.
            if (Convert.ToInt32(lblCurrentPage.Text) < Convert.ToInt32(txtPageCount.Text))
            {
                _pageCounter = Convert.ToInt32(lblCurrentPage.Text);
                _pageCounter++;
                lblCurrentPage.Text = _pageCounter.ToString();
                // From page 2 of 3 this sets the label to 3 and requests image index 2, and the
                // check below then disables Next.
                LoadImg(txtMessageID.Text, _pageCounter - 1);

                // Disable next button if
                // the page number on the screen been increased to maximum page count after been clicked
                if (_pageCounter >= Convert.ToInt32(txtPageCount.Text))
                {
                    btnPrev.Enabled = true;
                    btnNext.Enabled = false;
                }
                else
                {
                    btnPrev.Enabled = true;
                    btnNext.Enabled = true;
                }

            }

        }

        /// <summary>
        /// Works in three steps: download through the service, save to disk, then print through
        /// DoPrint; saving and printing happen only when the download returns an empty result.
        /// </summary>
        public void btnPrint_Click(object sender, EventArgs e)
        {
            byte[] buffer = null;
            string result = string.Empty;
            string saveFilePath = string.Empty;

            bool fileFound = false;
            int cnt = 0;

            LORVALIN.wfApi ws = new LORVALIN.wfApi();
            // Requests document index 1, page 0, as TIF; an empty result string means success and
            // the bytes arrive in buffer, while any other string counts as an error and is only
            // logged.
            result = ws.DownloadMessageByte(_messageID, 1, "TIF", 0, out buffer);
            logger.DebugLog("Download file result: " + result);

            if (String.IsNullOrEmpty(result))
            {
                // Saved under ~/doc with a new GUID name, which the print command then refers to
                // by full path.
                saveFilePath = ReturnFile(buffer, "TIF", Server.MapPath("~/doc"));
                logger.DebugLog("Download file save path: " + saveFilePath);

                while (!fileFound)
                {
                    if (cnt < 6)
                    {
                        // The check runs before each one-second sleep, so a file already written
                        // ends the wait at once; ReturnFile writes synchronously, so the first
                        // pass normally finds it.
                        if (File.Exists(saveFilePath))
                        {
                            logger.DebugLog("File found.");

                            fileFound = true;
                            break;
                        }

                        System.Threading.Thread.Sleep(1000);
                        cnt++;
                    }
                }


                // On a false result the saved TIF stays in ~/doc and lblState shows no success
                // text.
                if (DoPrint(saveFilePath))
                {
                    logger.DebugLog(string.Format("File {0} printed.", saveFilePath));
                    lblState.Text = "This document is printing. Please wait...";
                    File.Delete(saveFilePath);
                }

            }
            else
            {
                // Any non-empty service result lands here with a generic message; the result
                // itself went only to the debug log.
                lblState.Text = "Error printing document. Please contact support.";
                lblState.ForeColor = System.Drawing.Color.Red;
            }
        }

        /// <summary>
        /// Returns whether the batch process could be started, not whether lpr succeeded; the first
        /// stage writes the command to a batch file, the second runs it and waits.
        /// </summary>
        private bool DoPrint(string printFilePath)
        {
            bool isPrintSuccess = false;
            Guid batJobID = Guid.NewGuid();
            string jobID = batJobID.ToString();
            var batFile = string.Empty;

            try
            {
                logger.DebugLog("MFP host address: " + Request.UserHostAddress);
                // The requesting client's address is used as both the lpr host and the queue name,
                // so the job goes to the address that made the request.
                var printCmd = string.Format(_lprCmd, Request.UserHostAddress, printFilePath);
                logger.DebugLog("LPR: " + printCmd);

                // Each job gets a new GUID name so simultaneous prints never share a batch file;
                // the JFS folder must already exist, because StreamWriter does not create
                // directories and that error returns false below.
                batFile = Path.Combine(Server.MapPath(""), "JFS", jobID + ".bat");

                using (var writer = new StreamWriter(batFile))
                {
                    writer.WriteLine("@ECHO off");
                    writer.WriteLine(printCmd);
                }

                logger.DebugLog("Batch file write to: " + batFile);
            }
            catch (Exception ex)
            {
                logger.SysLog("Error creating print bat file: " + ex.Message);
                // Returning here skips the second stage entirely, including its finally clause.
                return false;
            }

            try
            {
                // UseShellExecute lets the .bat file be started through its file association;
                // Start returns true when a new process begins.
                using (var process = new Process
                {
                    StartInfo =
                        {
                            FileName = batFile,
                            CreateNoWindow = true,
                            UseShellExecute = true
                        }
                })
                {
                    isPrintSuccess = process.Start();
                    // The batch file and the document it prints are deleted once the print command
                    // has run.
                    process.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                logger.SysLog(string.Format("Error executing print batch file {0}. Error: {1}", jobID, ex.Message));
                // The raw exception message is shown to the user.
                lblState.Text = ex.Message;
                isPrintSuccess = false;
            }
            finally
            {
                // Runs on both paths; File.Delete does not throw when the file is already gone.
                File.Delete(batFile);
            }

            return isPrintSuccess;
        }

        #region printfile, not used
        private bool DoPrint(PrintTargetFile.DocumentType type, string printFilePath)
        {

            try
            {
                string colorMode = "Auto";
                string duplex = "None";
                string nup = "1Up";
                string printJobTicket = System.Web.HttpContext.Current.Request.Headers.Get("FX-Access-Ticket");

                PrintFile printFile = new PrintFile
                {
                    ColorMode = colorMode,
                    Duplex = duplex,
                    Nup = nup,
                    PrinterAddress = Request.UserHostAddress,
                    PrintJobTicket = printJobTicket,
                    PrintFilePath = printFilePath
                };

                printFile.Print();
            }
            catch (PrintFileException ex)
            {
                string message = ex.Message;

                logger.SysLog(message + " " + ex.StackTrace);

                return false;
            }
            catch (CBException ex)
            {
                string message = ex.Message;

                logger.SysLog(message + " " + ex.StackTrace);

                return false;
            }
            catch (Exception ex)
            {
                string message = ex.Message;
                if (ex.InnerException != null)
                {
                    message += ex.InnerException.Message;
                }

                logger.SysLog(message + " " + ex.StackTrace);

                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Writes the bytes to a new file named by a fresh GUID with the type as extension, so path
        /// "dir" and type "TIF" give "dir\&lt;guid&gt;.TIF"; the folder is created first when
        /// absent.
        /// </summary>
        private string ReturnFile(byte[] buffer, string type, string path)
        {
            byte[] streamArray = buffer;
            Guid guid = Guid.NewGuid();
            string randomName = guid.ToString();
            string uploadPath = path + "\\" + randomName + "." + type.ToString();

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // CreateNew throws instead of overwriting when the name already exists, which the GUID
            // name makes practically impossible.
            using (FileStream fs = new FileStream(uploadPath, FileMode.CreateNew, FileAccess.Write, FileShare.ReadWrite))
            {

                fs.Write(streamArray, 0, streamArray.Length);
                fs.Flush();
                fs.Close();
            }

            return uploadPath;

        }

        public void btnBack_Click(object sender, EventArgs e)
        {
            Response.RedirectPermanent("fxInbox.aspx");
        }

        /// <summary>
        /// counter is the 0-based image index, one less than the page shown in lblCurrentPage.
        /// </summary>
        public void LoadImg(string messageID, int counter)
        {
            // A new service client is built only to read its configured address, so the URL
            // matches the one Page_Load builds.
            LORVALIN.wfApi ws = new LORVALIN.wfApi();
            string serverURL = ws.Url;
            Uri url = new Uri(serverURL);

            imgFax.ImageUrl = string.Format("{3}://{0}:{4}/deliveryPage.aspx?id={1}&page={2}&width=300", url.Host, messageID.ToString(), counter, url.Scheme, url.Port);
            RefreshPageNumber();
        }

        protected void RefreshPageNumber()
        {
            const string title = "Current Page";
            // Placeholders are in the order current, total, title: label 2 and count 5 give
            // "Current Page: 2/5".
            lblPage.Text = (string.Format("{2}: {0}/{1}", lblCurrentPage.Text, txtPageCount.Text, title));
        }

        /// <summary>
        /// Fills creation date, status text, page count and remote CSID from a transaction row of
        /// the message; with no rows the boxes keep their previous text.
        /// </summary>
        private void LoadTransactDetail(string id)
        {
            // Status 16 takes its error text from the render record, else the render job; statuses
            // 1 and 21 take the transmit error or 'No Error'; every other status gets ''. Counts
            // and times default to 0 when the helper functions return NULL.
            string strSQLTransact =
                @"SELECT t.xMsgTransactID, t.xParentMsgTransactID  
      ,t.xMessageID 
      ,t.xMsgTransactSeq 
      ,t.xCrDate 
      ,t.xTransactStatus 
      ,CASE WHEN t.xTransactStatus = 16 THEN ISNULL(r.xErrorInfo,j.xErrorInfo)  
            WHEN t.xTransactStatus IN (1,21) THEN ISNULL(dbo.fxfn_XmitErrInfo_get_byXsact(t.xMsgTransactID),'No Error') 
            WHEN t.xTransactStatus NOT IN (1,16,21) THEN ''  
       END AS xTransactStatusDef
      ,t.xMsgCompleteDate 
      ,t.xTransactAsTypeID 
      ,dbo.fxfn_Msg_TransactAsTypeDef_get(t.xTransactAsTypeID) AS xTransactAsTypeDef 
      ,t.xRecpCompName 
      ,t.xRecpName
      ,t.xMsgDisplayAddr 
      ,t.xAddressTypeID 
      ,dbo.fxfn_Address_TypeName_get(t.xAddressTypeID) AS xAddressTypeDef
      ,t.xLocalCSID 
      ,t.xDocumentID 
      ,t.xFaxDialString
      ,ISNULL(dbo.fxfn_XmitAttemptCount_get_byXsact(t.xMsgTransactID),0) AS xAttemptCount
      ,ISNULL(dbo.fxfn_XmitPageCount_get_byXsact(t.xMsgTransactID),0) AS xInitPageCount
      ,ISNULL(dbo.fxfn_XmitPageSent_get_byXsact(t.xMsgTransactID),0) AS xSentPageCount
      ,ISNULL(dbo.fxfn_XmitTime_get_byXsact(t.xMsgTransactID),0) AS xTransmitTimeTotal
      ,ISNULL(dbo.fxfn_XmitErrID_get_byXsact(t.xMsgTransactID),0) AS xTransmitErrID
      ,ISNULL(dbo.fxfn_XmitErrInfo_get_byXsact(t.xMsgTransactID),'No Error') AS xTransmitErrInfo
      ,ISNULL(dbo.fxfn_XmitRemoteCSID_get_byXsact(t.xMsgTransactID),'') AS xRemoteCSID
      ,ISNULL(dbo.fxfn_XmitSpeed_get_byXsact(t.xMsgTransactID),'') AS xTransmitSpeed 
      ,dbo.fxfn_Msg_TypeDef_get(m.xMsgTypeID) AS xMessageType             
      ,m.xMsgNo, m.xMsgTypeID
      ,ISNULL(dbo.fxfn_Msg_Tracking_Concat(m.xMessageID),'') AS xTrackValue
FROM dbo.fxtb_Messages_Transacts t WITH (NOLOCK) 
      LEFT JOIN dbo.fxtb_Messages m WITH (NOLOCK) ON (t.xMessageID = m.xMessageID) 
      LEFT JOIN dbo.fxtb_WF_Render r WITH (NOLOCK) ON (t.xDocumentID = r.xSourceID) 
        LEFT JOIN dbo.fxtb_WF_Render_Jobs j WITH (NOLOCK) ON (m.xMessageID = j.xSourceID AND j.xSourceTypeID = 2) 
WHERE t.xMessageID  = @MessageID;";

            SqlConnection sqlConn = new SqlConnection(sqlConnection.ConnectionString);
            SqlCommand cmd = new SqlCommand(strSQLTransact, sqlConn);
            cmd.Parameters.AddWithValue("@MessageID", id);
            string message = string.Empty;

            try
            {
                sqlConn.Open();
                System.Data.IDataReader rd = cmd.ExecuteReader();

                // Only the first row is read; the query has no ORDER BY, so which transaction that
                // is depends on the database.
                if (rd.Read())
                {
                    // Codes not listed below, such as 25 or anything above 28, keep this default
                    // of "Completed".
                    message = "Completed";
                    switch (Convert.ToInt32(rd["xTransactStatus"]))
                    {
                        case 0:
                            message = "Completed";
                            break;
                        case 1:
                            // Failure-type statuses append the trimmed detail from
                            // xTransactStatusDef, giving "Failed - " followed by the error text.
                            message = string.Format("{0} - {1}", "Failed", rd["xTransactStatusDef"].ToString().Trim());
                            break;
                        case 2:
                            message = "Blocked";
                            break;
                        case 3:
                            message = "Processing ...";
                            break;
                        case 4:
                            message = "Re - Attempting ...";
                            break;
                        case 5:
                            message = "In Queue";
                            break;
                        case 6:
                            message = "In Schedule";
                            break;
                        case 7:
                            message = "Sending ...";
                            break;
                        case 8:
                            message = "Receiving ...";
                            break;
                        case 9:
                            message = "Rendering ...";
                            break;
                        case 10:
                            message = "Awaiting Approval";
                            break;
                        case 11:
                            message = "Approved";
                            break;
                        case 12:
                            message = "Disapproved";
                            break;
                        case 13:
                            message = "On Hold - Schedule";
                            break;
                        case 14:
                            message = "On Hold - Queue";
                            break;
                        case 15:
                            message = "Cancelled";
                            break;
                        case 16:
                            message = string.Format("{0} - {1}", "Rendering Failed", rd["xTransactStatusDef"].ToString().Trim());
                            break;
                        case 17:
                            message = "Uploading ...";
                            break;
                        case 18:
                            message = "Partial Failed";
                            break;
                        case 19:
                            message = "On Hold - Message";
                            break;
                        case 20:
                            message = "No Permission";
                            break;
                        case 21:
                            message = string.Format("{0} - {1}", "Forced To Stop By Agent", rd["xTransactStatusDef"].ToString().Trim());
                            break;
                        case 22:
                            message = "In Render Queue";
                            break;
                        case 23:
                            message = "Pause";
                            break;
                        case 24:
                            message = "Resume";
                            break;
                        case 26:
                            message = "Purged";
                            break;
                        case 27:
                            message = "Deleted";
                            break;
                        case 28:
                            message = "Unauthorized Destination";
                            break;
                    }

                    txtCrDate.Text = rd["xCrDate"].ToString();
                    txtStatus.Text = message;

                    // xInitPageCount is 0 when no page count exists, which makes Page_Load disable
                    // printing and navigation.
                    txtPageCount.Text = rd["xInitPageCount"].ToString();
                    txtRemoteCSID.Text = rd["xRemoteCSID"].ToString();
                }

                rd.Close();
            }
            catch (Exception exc)
            {
                logger.SysLog("Load transact detail: " + exc.Message);
                // The error is logged and rethrown, so the page load fails instead of showing
                // partial details.
                throw exc;
            }
            finally
            {
                sqlConn.Close();
            }
        }

        /// <summary>
        /// Fills the id, number and subject boxes from the matching message row; the id written to
        /// txtMessageID is what Prev and Next pass on later, and no row leaves the boxes unchanged.
        /// </summary>
        private void LoadMessageDetail(string id)
        {
            string strSQL = "SELECT m.xMessageID " +
                                            @"					,m.xMsgNo 
									,m.xCrDate 
									,m.xScheduleDate 
									,m.xCompleteDate 
									,dbo.fxfn_Msg_TypeDef_get(m.xMsgTypeID) AS xMessageType 
									,dbo.fxfn_User_UserName_get(m.xUserID) AS xOwnerUserName 
									,dbo.fxfn_Domain_DomainName_get(m.xDomainID) AS xOwnerDomainName 
									,m.xSubject 
									,dbo.fxfn_msg_Tracking_Concat(m.xMessageID) AS xTrackValue 
									,(SELECT COUNT(d.xDocumentID) FROM dbo.fxtb_Messages_Docs d WITH (NOLOCK) WHERE d.xMessageID = m.xMessageID GROUP BY d.xMessageID) xDocCount 
									,(SELECT COUNT(t.xMessageID) FROM dbo.fxtb_Messages_Transacts t WITH (NOLOCK) WHERE t.xMessageID = m.xMessageID AND t.xIsNotifyTransaction = 0 GROUP BY t.xMessageID) xTransactCount 
									,RTRIM(CONVERT(CHAR,ISNULL(dbo.fxfn_Msg_XsactCount_get(m.xMessageID,0),0))) AS N'xComplCount' 
									,RTRIM(CONVERT(CHAR,ISNULL(dbo.fxfn_Msg_XsactCount_get(m.xMessageID,3),0))) AS N'xProcessCount' 
									,RTRIM(CONVERT(CHAR,ISNULL(dbo.fxfn_Msg_XsactCount_get(m.xMessageID,1),0))) AS N'xFailCount' 
									,m.xBillingCode 
									FROM dbo.fxtb_Messages m WITH (NOLOCK) 
									WHERE m.xMessageID = @MessageID";

            SqlConnection sqlConn = new SqlConnection(sqlConnection.ConnectionString);
            SqlCommand cmd = new SqlCommand(strSQL, sqlConn);
            cmd.Parameters.AddWithValue("@MessageID", id);

            try
            {
                sqlConn.Open();
                System.Data.IDataReader rd = cmd.ExecuteReader();

                if (rd.Read())
                {
                    txtMessageID.Text = rd["xMessageID"].ToString();
                    txtMsgNo.Text = rd["xMsgNo"].ToString();
                    txtSubject.Text = rd["xSubject"].ToString();
                }

                rd.Close();
            }
            catch (Exception exc)
            {
                logger.SysLog("Load msg detail: " + exc.Message);
                throw exc;
            }
            finally
            {
                sqlConn.Close();
            }
        }

        private void GetMessageDetails(string msgID)
        {
            string rejectReason = string.Empty;
            string bc = string.Empty;
            string msgNo = string.Empty;
            string rc = string.Empty;
            string mn = string.Empty;
            string dc = string.Empty;
            string st = string.Empty;
            string subjc = string.Empty;

            LORVALIN.wfApi lorvaLin = new LORVALIN.wfApi();
            string fax = lorvaLin.GetMessageDetails(msgID);

            XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
            xmlReaderSettings.IgnoreWhitespace = true;

            using (XmlReader reader = XmlReader.Create(new System.IO.StringReader(fax.Replace("\n", "").Trim()), xmlReaderSettings))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "Tracking":
                                reader.ReadElementContentAsString();
                                break;
                            case "MessageNo":
                                msgNo = reader.ReadElementContentAsString();
                                break;
                            case "BarCodes":
                                bc = reader.ReadElementContentAsString();
                                break;
                            case "CreatedDate":
                                dc = reader.ReadElementContentAsString();
                                break;
                            case "PageCount":
                                mn = reader.ReadElementContentAsString();
                                break;
                            case "RemoteCSID":
                                rc = reader.ReadElementContentAsString();
                                break;
                            case "Status":
                                st = reader.ReadElementContentAsString();
                                break;
                            case "Subject":
                                subjc = reader.ReadElementContentAsString();
                                break;

                        }
                    }

                }

            }

            txtBarcode.Text = bc;
            txtCrDate.Text = dc;
            txtMessageID.Text = _messageID;
            txtMsgNo.Text = msgNo;
            txtPageCount.Text = mn;
            txtRemoteCSID.Text = rc;
            txtStatus.Text = st;
            txtSubject.Text = subjc;
        }

        /// <summary>
        /// Shows the barcode value of the first barcode row found for the message; with none the
        /// barcode box keeps its text, and a database error is logged and rethrown.
        /// </summary>
        private void GetBarcodeValue(string id)
        {
            string strSQL = "SELECT xAppearInPage, xBarcodeValue, xBarCodeType from fxtb_messages_barcodes where xMessageID = @MessageID";

            SqlConnection sqlConn = new SqlConnection(sqlConnection.ConnectionString);
            SqlCommand cmd = new SqlCommand(strSQL, sqlConn);
            cmd.Parameters.AddWithValue("@MessageID", id);

            try
            {
                sqlConn.Open();
                System.Data.IDataReader rd = cmd.ExecuteReader();

                if (rd.Read())
                {
                    txtBarcode.Text = rd["xBarcodeValue"].ToString();
                }

                rd.Close();
            }
            catch (Exception exc)
            {
                logger.SysLog("Load barcode value: " + exc.Message);
                throw exc;
            }
            finally
            {
                sqlConn.Close();
            }
        }
    }

}

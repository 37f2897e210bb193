/*
 * Builds an XML scan job template for a multifunction device and saves a copy under the site's JFS
 * folder. It then sends the template as the response body, with a Return-Path header that points
 * the device back to fxfaxout.aspx inside the same cookieless session. Page_Load makes a
 * per-request logger, seeds any missing scan settings in session state, and on the first request
 * runs BeginScan, which writes the template and ends the response; scanButton_Click repeats that
 * work on a postback. Failures put a message under session key ErrorMessageKey, which Error.aspx
 * displays, and transfer there. The other buttons copy the drop-down choices into session before
 * transferring.
 */
using System;
using System.IO;
using System.Threading;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Configuration;
using System.Collections.Generic;

using System.Net.NetworkInformation;
using TalviTec.AIP.Lib.DevCapDB;

public partial class Scan : System.Web.UI.Page
{
    #region Private Constant
    /// <summary>
    /// Fixed texts for the error page: notCreateJFMessage and notJFcreateTitle replace the
    /// exception text when building or saving a template fails, and notSaveJFSclipt is the message
    /// SaveJFS wraps its failures in.
    /// </summary>
    private const string notJFcreateTitle = "Creation of Apeos JF SCLIPT failed";
    private const string accessErrorTitle = "Access denied";
    private const string accessErrorMessage = "Accessing to log folder failed.";
    private const string sessionTimeoutMessage = "Session timeout has occurred.";
    private const string pathLengthOverErrMessage = "Length of specified folder path is out or range.";
    private const string notSaveJFSclipt = "Saving of Apeos JF SCLIPT failed.";
    private const string notCreateJFMessage = "An abnormal error occurred while creating Apeos JF SCLIPT.";
    
    /// <summary>
    /// The {0} slot takes the application's path segment and the {1} slot the session ID, giving a
    /// cookieless-session path so the device's return call lands in this same session.
    /// </summary>
    private const string ReturnPath = @"/{0}(S({1}))/fxfaxout.aspx";    
    #endregion

    #region Private Fields
    /// <summary>
    /// Created anew in Page_Load on each request, rooted at the page's physical folder, so every
    /// handler that runs afterwards can use it.
    /// </summary>
    private Log logger;

    /// <summary>
    /// These values go into the template's AuthInfo, OperatorName and Password fields; with the
    /// values shown the template carries "UnAuth" and empty credentials.
    /// </summary>
    private string authModeInfo = "UnAuth";
    private string userPassword = string.Empty;
    private string userName = string.Empty;
    private string _sessionID = string.Empty;
    #endregion

    #region Private Propertys
    /// <summary>
    /// The protery for ErrorMessage
    /// </summary>
    protected string ErrorMessage
    {
        // Write-only; the value lands under ErrorMessageKey, the same key Error.aspx reads into
        // its message label, so it must be set before the transfer to that page.
        set { Session["ErrorMessageKey"] = value; }
    }

    /// <summary>
    /// The protery for ErrorTitle
    /// </summary>
    protected string ErrorTitle
    {
        // Kept under its own session key, separate from the message key.
        set { Session["WebScanPrint/SampleNameSpace/ErrorTitle"] = value; }
    }
    #endregion

    #region Protected Methods

    /// <summary>
    /// Handles the Load event of the Page control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    protected void Page_Load(object sender, EventArgs e) 
    {
        // Server.MapPath("") resolves to the physical folder of the current request path, so the
        // log and the JFS folder are both located relative to this page.
        logger = new Log(Server.MapPath(""));

        _sessionID = Session.SessionID;
        // Runs on every request and before any handler, so later code can rely on each
        // scan-setting key existing; it fills only keys that are still null, so choices saved
        // earlier survive.
        initializeScanParameter();

        if (!IsPostBack)
        {
            // BeginScan ends the response, so on a first request nothing after it in the page life
            // cycle is rendered.
            BeginScan();
        }
    }

    #region Optional/File Button Click

    /// <summary>
    /// Optional Click Event.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public void optionScanParameterButton_Click(object sender, EventArgs e)
    {
        // Saving first matters because Server.Transfer hands the request to another page, which
        // sees these choices only through session state.
        saveScanParameterToSession();
        Server.Transfer("OptionScanParameters.aspx");
    }

    /// <summary>
    /// Compression Parameters Button Click.
    /// </summary>
    /// <param name="sender">Event source object</param>
    /// <param name="e">Event data</param>
    public void ButtonCompressionParameters_Click(Object sender, EventArgs e)
    {
        saveScanParameterToSession();
        Server.Transfer("CompressionParameters.aspx");
    }

    /// <summary>
    /// Scan Click Event
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public void scanButton_Click(object sender, EventArgs e)
    {
        try
        {
            // The "N" format gives 32 hex digits without hyphens; the same name is used for the
            // saved XML file and as the document name inside the template, and is kept in session
            // under "scanfilename".
            Guid g = Guid.NewGuid();
            string file_name = g.ToString("N");
            Session["scanfilename"] = file_name;
            logger.DebugLog("[SCAN] scan file name: " + file_name);

            string jfsDirPath = Path.Combine(Server.MapPath(""), "JFS");
            JFSclipt xmlUpDate = new JFSclipt(jfsDirPath);

            xmlUpDate.Documentname = file_name;
            xmlUpDate.Foldername = jfsDirPath;
            xmlUpDate.ColorMode = "BlackAndWhite";
            xmlUpDate.ImageMode = "Mixture of Text and Photo";
            xmlUpDate.Duplex = "Simplex";

            Uri url = new Uri(HttpContext.Current.Request.Url.AbsoluteUri);
            UriBuilder ub = new UriBuilder(ConfigurationManager.AppSettings["WebServiceURL"]);
            ub.Port = url.Port;
            ub.Host = url.Host;
            xmlUpDate.IndexDocServiceURL = ub.ToString();
            xmlUpDate.OperatorName = userName;
            xmlUpDate.Password = userPassword;
            xmlUpDate.AuthInfo = authModeInfo;

            String updateXML;
            updateXML = xmlUpDate.CreateJobTemplate();

            // The copy is written to disk before anything is sent, so a save failure, raised as
            // ApplicationException, still reaches the error page instead of a partly written
            // response.
            SaveJFS(updateXML, file_name);

            // The encoding emits no byte order mark and GetBytes adds none, so Content-Length
            // below is the exact byte count of the body; it counts bytes, not characters, so a
            // non-ASCII character can add more than one.
            UTF8Encoding utf8 = new UTF8Encoding(false, false);
            byte[] updateBytes = utf8.GetBytes(updateXML);

            string updateXMLLength = updateBytes.Length.ToString();
            Response.AddHeader("Content-Length", updateXMLLength);
            Response.AddHeader("Return-Path", string.Format(ReturnPath, Request.Url.Segments[1], Session.SessionID));

            Response.ContentType = "application/vnd.talvitec.jfi+xml";
            // NoCache together with SetNoStore keeps the template out of caches, so a repeated
            // request gets a newly generated job with a new file name.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetNoStore();
            Stream s1 = Response.OutputStream;
            s1.Write(updateBytes, 0, updateBytes.Length);
            Response.Flush();
            // Response.End stops the request by raising ThreadAbortException; the first catch
            // absorbs it so it does not fall into the generic handler and send the user to the
            // error page.
            Response.End();
        }
        catch (ThreadAbortException)
        {
            //do nothing
        }
        catch (ApplicationException ex)
        {
            //CreateJobTemplate throw this
            String faultString = ex.Message;
            // The inner message is appended with no separator, and the stack trace follows it
            // directly in the same log string.
            if (ex.InnerException != null)
            {
                faultString += ex.InnerException.Message;
            }
            logger.SysLog(faultString + ex.StackTrace);
            // The user sees the fixed message; the exception details go only to the system log.
            ErrorMessage = notCreateJFMessage;
            ErrorTitle = notJFcreateTitle;
            Server.Transfer("Error.aspx");
        }
        catch (Exception ex)
        {
            String faultString = ex.Message;
            if (ex.InnerException != null)
            {
                faultString += ex.InnerException.Message;
            }
            logger.SysLog(faultString + ex.ToString());
            // Unlike the branch above, the raw exception text, including any inner message, is
            // what Error.aspx displays.
            ErrorMessage = faultString;
            ErrorTitle = notJFcreateTitle;
            Server.Transfer("Error.aspx");
        }
    }
    #endregion

    /// <summary>
    /// Begins the scan.
    /// </summary>
    private void BeginScan()
    {
        string rtn_path = string.Format("/{0}(S({1}))/fxfaxout.aspx", Request.Url.Segments[1], Session.SessionID);
        string hostname = new UriBuilder(Request.Url.Scheme, Request.Url.Host, Request.Url.Port, rtn_path).Uri.AbsoluteUri;

        // Next(0, 100) yields 0 through 99, appended below as a rand query, so Return-Path might
        // read .../fxfaxout.aspx?rand=42.
        int rand = new Random().Next(0, 100);
        string nextPath = rand.ToString();


        try
        {
            // Follows the same steps and error handling as scanButton_Click; the differences are
            // the absolute Return-Path with its rand query here, and the no-cache headers and
            // debug log line only there.
            Guid g = Guid.NewGuid();
            string file_name = g.ToString("N");
            Session["scanfilename"] = file_name;

            

            string jfsDirPath = Path.Combine(Server.MapPath(""), "JFS");
            JFSclipt xmlUpDate = new JFSclipt(jfsDirPath);

            xmlUpDate.Documentname = file_name;
            xmlUpDate.Foldername = jfsDirPath;
            xmlUpDate.ColorMode = "BlackAndWhite";
            xmlUpDate.ImageMode = "Mixture of Text and Photo";
            xmlUpDate.Duplex = "Simplex";

            Uri url = new Uri(HttpContext.Current.Request.Url.AbsoluteUri);
            UriBuilder ub = new UriBuilder(ConfigurationManager.AppSettings["WebServiceURL"]);
            ub.Port = url.Port;
            ub.Host = url.Host;
            xmlUpDate.IndexDocServiceURL = ub.ToString();
            xmlUpDate.OperatorName = userName;
            xmlUpDate.Password = userPassword;
            xmlUpDate.AuthInfo = authModeInfo;
            
            String updateXML;
            updateXML = xmlUpDate.CreateJobTemplate();

            SaveJFS(updateXML, file_name);

            UTF8Encoding utf8 = new UTF8Encoding(false, false);
            byte[] updateBytes = utf8.GetBytes(updateXML);

            string updateXMLLength = updateBytes.Length.ToString();
            Response.AddHeader("Content-Length", updateXMLLength);
            
            Response.ContentType = "application/vnd.talvitec.jfi+xml";
            Response.AddHeader("Return-Path", hostname + "?rand=" + nextPath);

            Stream s1 = Response.OutputStream;
            s1.Write(updateBytes, 0, updateBytes.Length);
            Response.Flush();
            Response.End();

            

        }
        catch (ThreadAbortException)
        {
            //do nothing
        }
        catch (ApplicationException ex)
        {
            //CreateJobTemplate throw this
            String faultString = ex.Message;
            if (ex.InnerException != null)
            {
                faultString += ex.InnerException.Message;
            }
            logger.SysLog(faultString + ex.StackTrace);
            ErrorMessage = notCreateJFMessage;
            ErrorTitle = notJFcreateTitle;
            Server.Transfer("Error.aspx");
        }
        catch (Exception ex)
        {
            String faultString = ex.Message;
            if (ex.InnerException != null)
            {
                faultString += ex.InnerException.Message;
            }
            logger.SysLog(faultString + ex.ToString());
            ErrorMessage = faultString;
            ErrorTitle = notJFcreateTitle;
            Server.Transfer("Error.aspx");
        }
    }

    /// <summary>
    /// Save JFS XML
    /// </summary>
	/// <param name="xml">The XML String</param>
    private void SaveJFS(string xml, string filename)
    {
        try
        {
            // Resolves to <page folder>/JFS/<name>.xml; StreamWriter does not create the JFS
            // folder, so it must already exist, and an existing file of the same name is
            // overwritten.
            string xmlFileFullPath = Path.Combine(Server.MapPath(""), "JFS", filename + ".xml");

            using (StreamWriter sw = new StreamWriter(xmlFileFullPath))
            {
                sw.Write(xml);                
            }
        }
        catch (Exception e)
        {
            logger.SysLog("Error saving JFS XML: " + e.Message);
            // Any failure is logged and rethrown as ApplicationException with a fixed message and
            // the original as inner exception, which sends it to the caller's ApplicationException
            // branch.
            throw new ApplicationException(notSaveJFSclipt, e);
        } 
    }
    
    #region DropDownList_Change event
    /// <summary>
    /// System go to top page.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    public void goToTopButton_Click(Object sender, EventArgs e)  
    {   
        // Stores the basic choices before leaving, as the other navigation buttons do.
        saveScanParameterToSession();
        Server.Transfer("fxMainMenu.aspx");
    }
    #endregion

    protected void Page_Error(object sender, EventArgs e)
     {
         // GetLastError returns the exception that went unhandled in this page; its message goes
         // into the key Error.aspx reads, and no title is set here.
         Session["ErrorMessageKey"] = Server.GetLastError().Message;

         Server.Transfer("Error.aspx");
     }
    #endregion

    #region Private Methods

    /// <summary>
    /// Build Color Mode drop-down List
    /// </summary>
    /// <param name="deviceInfo">Device Info obj</param>
    private void buildColorModeMenu(DeviceInfo deviceInfo)
    {
        // Auto is always first; then each supported mode adds its label in the order the device
        // lists them, and any mode other than these three adds nothing.
        this.colorModeDropDownList.Items.Add(Resources.Resource.ColorMode_Auto);
        foreach (DeviceColorMode colorMode in deviceInfo.ScanSupportColorMode)
        {
            if (colorMode == DeviceColorMode.BlackAndWhite)
            {
                this.colorModeDropDownList.Items.Add(Resources.Resource.ColorMode_BlackAndWhite);
            }
            else if (colorMode == DeviceColorMode.FullColor)
            {
                this.colorModeDropDownList.Items.Add(Resources.Resource.ColorMode_FullColor);
            }
            else if (colorMode == DeviceColorMode.Grayscale)
            {
                this.colorModeDropDownList.Items.Add(Resources.Resource.ColorMode_Grayscale);
            }
        }
    }
   
    /// <summary>
    /// Build Image Mode drop-down List
    /// </summary>
    private void buildImageModeMenu()
    {
        this.imageModeDropDownList.Items.Add(Resources.Resource.ImageMode_Text);
        this.imageModeDropDownList.Items.Add(Resources.Resource.ImageMode_Halftone);
        this.imageModeDropDownList.Items.Add(Resources.Resource.ImageMode_Mixed);
    }

    /// <summary>
    /// Build Duplex drop-down List
    /// </summary>
    private void buildDuplexMenu()
    {
        this.duplexDropDownList.Items.Add(Resources.Resource.Duplex_Simplex);
        this.duplexDropDownList.Items.Add(Resources.Resource.Duplex_Duplex);
        this.duplexDropDownList.Items.Add(Resources.Resource.Duplex_Tumble);
    }

    /// <summary>
    /// Build Darkness drop-down List
    /// </summary>
    private void buildDarknessMenu()
    {
        this.darknessDropDownList.Items.Add(Resources.Resource.Darkness_Default);
        this.darknessDropDownList.Items.Add(Resources.Resource.Darkness_D100);
        this.darknessDropDownList.Items.Add(Resources.Resource.Darkness_D60);
        this.darknessDropDownList.Items.Add(Resources.Resource.Darkness_D30);
        this.darknessDropDownList.Items.Add(Resources.Resource.Darkness_Medium);
        this.darknessDropDownList.Items.Add(Resources.Resource.Darkness_L30);
        this.darknessDropDownList.Items.Add(Resources.Resource.Darkness_L60);
        this.darknessDropDownList.Items.Add(Resources.Resource.Darkness_L100);
    }

    /// <summary>
    /// Build File Format drop-down List
    /// </summary>
    /// <param name="deviceInfo">ADC Info</param>
    private void buildFormatMenu(DeviceInfo deviceInfo)
    {
        // Four formats are always listed and "not specified" always comes last; XPS adds one, high
        // compression two or three, OCR two or four. For example, XPS and high compression without
        // OCR give 4 + 1 + 3 + 1 = 9 items.
        this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_TIFF_Single);
        this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_TIFF_Multi);
        this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_PDF);
        this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_DocuWorks);
        if (deviceInfo.EnableXPS == true)
        {
            this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_XPS);
        }
        if (deviceInfo.EnableHighCompression == true)
        {
            this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_High_Compression_PDF);
            this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_High_Compression_DocuWorks);
            if (deviceInfo.EnableXPS == true)
            {
                this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_High_Compression_XPS);
            }
        }
        if (deviceInfo.EnableOCR == true)
        {
            this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_OCR_PDF);
            this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_OCR_DocuWorks);
            if (deviceInfo.EnableHighCompression == true)
            {
                this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_High_Compression_OCR_PDF);
                this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_High_Compression_OCR_DocuWorks);
            }
        }

        this.fileFormatDropDownList.Items.Add(Resources.Resource.FileFormat_NotSpecified);
    }

    /// <summary>
    /// Initialize Scan Parameter
    /// </summary>
    private void initializeScanParameter()
    {
        #region Basic Button
        // Flags are seeded as a boxed false rather than left null, which
        // loadScanParameterToSession relies on when it casts ThumbnailEnableKey back to Boolean.
        if (Session["ColorModeKey"] == null)
        {
            Session["ColorModeKey"] = Resources.Resource.ColorMode_Auto;
        }
        if (Session["DuplexKey"] == null)
        {
            Session["DuplexKey"] = Resources.Resource.Duplex_Simplex;
        }
        if (Session["ImageModeKey"] == null)
        {
            Session["ImageModeKey"] = Resources.Resource.ImageMode_Text;
        }
        if (Session["DarknessKey"] == null)
        {
            Session["DarknessKey"] = Resources.Resource.Darkness_Default;
        }
        if (Session["FileFormatKey"] == null)
        {
            Session["FileFormatKey"] = Resources.Resource.FileFormat_PDF;
        }
        if (Session["ThumbnailEnableKey"] == null)
        {
            Session["ThumbnailEnableKey"] = false;
        }
        #endregion
        #region Optional Button
        // The optional and compression settings are seeded here as well, but only the basic group
        // is moved between session and the drop-downs in this page.
        if (Session["ResolutionKey"] == null)
        {
            Session["ResolutionKey"] = Resources.Resource.Resolution_Dpi200;

        }
        if (Session["InputMediumSizeKey"] == null)
        {
            Session["InputMediumSizeKey"] = Resources.Resource.DocumentSize_Auto;
        }
        if (Session["OutputMediumSizeKey"] == null)
        {
            Session["OutputMediumSizeKey"] = Resources.Resource.DocumentSize_NotSpecified;
        }
        if (Session["MagnificationKey"] == null)
        {
            Session["MagnificationKey"] = Resources.Resource.Magnification_100;
        }
        if (Session["HeadPositionKey"] == null)
        {
            Session["HeadPositionKey"] = Resources.Resource.HeadPosition_Left;
        }
        if (Session["EnableNextOriginalKey"] == null)
        {
            Session["EnableNextOriginalKey"] = false;
        }
        #endregion
        #region Compression Arameter
        if (Session["CompressionLossyLevelKey"] == null)
        {
            Session["CompressionLossyLevelKey"] = Resources.Resource.Compression_LossyLevel_Default;
        }
        if (Session["CompressionMultilevelKey"] == null)
        {
            Session["CompressionMultilevelKey"] = Resources.Resource.Compression_Multilevel_Default;
        }
        if (Session["CompressionBilevelKey"] == null)
        {
            Session["CompressionBilevelKey"] = Resources.Resource.Compression_Bilevel_Auto;
        }
        #endregion
    }

    /// <summary>
    /// Save Scan Parameter
    /// </summary>
    private void saveScanParameterToSession()
    {
        #region Basic Button
        // Only the six basic settings are copied, so the optional and compression keys keep
        // whatever other pages stored; SelectedValue is an empty string when a list has nothing
        // selected.
        Session["ColorModeKey"] = this.colorModeDropDownList.SelectedValue;
        Session["DuplexKey"] = this.duplexDropDownList.SelectedValue;
        Session["ImageModeKey"] = this.imageModeDropDownList.SelectedValue;
        Session["DarknessKey"] = this.darknessDropDownList.SelectedValue;
        Session["FileFormatKey"] = this.fileFormatDropDownList.SelectedValue;
        Session["ThumbnailEnableKey"] = this.CheckBoxThumbnails.Checked;
        #endregion
    }

    /// <summary>
    /// Load Scan Parameter
    /// </summary>
    private void loadScanParameterToSession()
    {
        #region Basic Button
        // When a drop-down already has items, assigning a SelectedValue that matches none of them
        // throws, so each stored string must equal one of the list's values.
        this.colorModeDropDownList.SelectedValue = (String)Session["ColorModeKey"];
        this.duplexDropDownList.SelectedValue = (String)Session["DuplexKey"];
        this.imageModeDropDownList.SelectedValue = (String)Session["ImageModeKey"];
        this.darknessDropDownList.SelectedValue = (String)Session["DarknessKey"];
        this.fileFormatDropDownList.SelectedValue = (String)Session["FileFormatKey"];
        this.CheckBoxThumbnails.Checked = (Boolean)Session["ThumbnailEnableKey"];
        #endregion
    }
    #endregion

}

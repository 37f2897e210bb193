/*
 * Receives job-flow invoke calls that deliver scanned documents either by FTP into a folder or as
 * SOAP-with-attachments parts. It collects the resulting file paths, copies the files into the
 * StoreFolderPath folder and appends a summary to its log.txt. Both entry points first decode the
 * Base64 fields of LinkageParameter, then build the file list and call UserMethod. Afterwards they
 * delete the delivered files or the FTP folder. Any failure is written to the same log by
 * ErrorHandler and returned as a server SOAP fault. Path checks use
 * ScanUploadService.IsInsideFolder to keep every path under its expected root.
 */
using TalviTec.SwA;
using System;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using System.Security;

[SoapDocumentService(RoutingStyle = SoapServiceRoutingStyle.SoapAction)]
[WebServiceAttribute(Namespace = LinkageService.LinkageServiceNamespace)]
public class LinkageService : WebService
{
    public LinkageService() { }

    /// <summary>
    /// Formats for which files arrive one per page in a subfolder; any other format value is
    /// treated as one multi-page document.
    /// </summary>
    private readonly string[] SINGLE_PAGE_FORMATS = { "TIFF/Single", "NotSpecified" };

    private const string LOG_FILE_NAME = "log.txt";

    internal const string LinkageServiceNamespace =
            @"http://www.talvitec.co.jp/2007/12/aip/library/linkageService";

    private const string LinkFileTransferSoapAction =
            LinkageServiceNamespace + @"#LinkFileTransfer";
    private const string LinkSwASoapAction =
            LinkageServiceNamespace + @"#LinkSwA";

    /// <summary>
    /// Copies the scanned files to the store folder and logs the result.
    /// </summary>
    /// <param name="param">linkage parameter.</param>
    /// <param name="scanFilePath">full path of files to be processed.</param>
    private void UserMethod(LinkageParameter param, IList<string> scanFilePath)
    {
        //copy to folder.
        string destLoc = ConfigurationManager.AppSettings["StoreFolderPath"];
        // The store folder is created on demand, and File.Copy overwrites existing files, so a
        // later job with equal file names replaces earlier copies.
        if (!Directory.Exists(destLoc))
        {
            Directory.CreateDirectory(destLoc);
        }
        foreach (string srcFile in scanFilePath)
        {
            File.Copy(srcFile, Path.Combine(destLoc, Path.GetFileName(srcFile)), true);
        }

        string logFileName = Path.Combine(destLoc, LOG_FILE_NAME);
        // UserString must hold at least two non-empty lines separated by "\n": the first is logged
        // as the file name, the second as the file type. With fewer lines the index access throws
        // after the files are already copied, and the caller logs that as an error.
        string[] split = param.UserString.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);

        // Append mode keeps earlier entries; each job adds a timestamp line, the copied file names
        // and the two UserString values, followed by a blank line.
        using (StreamWriter writer = new StreamWriter(logFileName, true))
        {
            writer.WriteLine(DateTime.Now + " Document has been saved.");
            writer.WriteLine("Filename:");
            foreach (string file in scanFilePath)
            {
                writer.WriteLine(Path.GetFileName(file));
            }
            writer.WriteLine("File Name:" + split[0]);
            writer.WriteLine("File Type:" + split[1] + Environment.NewLine);
        }
    }

    private void ErrorHandler(LinkageParameter param, Exception e)
    {
        // Uses the same store folder and log.txt as UserMethod, creating the folder if needed so
        // an error can be logged even before any file was stored.
        string destLoc = ConfigurationManager.AppSettings["StoreFolderPath"];
        if (!Directory.Exists(destLoc))
        {
            Directory.CreateDirectory(destLoc);
        }

        string logFileName = Path.Combine(destLoc, LOG_FILE_NAME);

        using (StreamWriter writer = new StreamWriter(logFileName, true))
        {
            writer.WriteLine(DateTime.Now + " An error occurred.");
            writer.WriteLine(e.ToString() + Environment.NewLine);
        }
    }
    
    [WebMethod(Description="This web service receives Invoke call of job flow that performs FTP transfer.")]
    [SoapDocumentMethod(Action = LinkFileTransferSoapAction, 
            RequestNamespace = LinkageServiceNamespace)]
    public void LinkFileTransfer(LinkageParameter param)
    {
        try
        {
            // Decoding must come first, because the FTP path arrives Base64-encoded and would fail
            // the containment check below in raw form.
            initializeFTPParam(param);

            // Only a folder below the FTP physical path of the settings is read and deleted.
            if (!ScanUploadService.IsInsideFolder(ConfigurationManager.AppSettings["FtpPhysicalPath"], param.FtpPhysicalPath) ||
                !Directory.Exists(param.FtpPhysicalPath))
            {
                throw new FileTransferException(Resources.Resource.NotFoundFtpPhysicalPath);
            }

            IList<string> filePath;
            // Single-page formats read every file in FolderName under the FTP path. Other formats
            // read the one file named DocumentName directly in the FTP path, so FolderName is
            // cleared for them.
            if (isSinglePageFormat(param.FileFormat))
            {
                filePath = getSinglePageFilePath(param);
            }
            else
            {
                initializeMultiPageParam(param);
                filePath = new List<string>();
                filePath.Add(getMultiPageFilePath(param));
            }

            UserMethod(param, filePath);

            // The whole delivered FTP folder is removed only after the copy and the log entry
            // succeed; on failure it stays in place.
            if (Directory.Exists(param.FtpPhysicalPath))
            {
                Directory.Delete(param.FtpPhysicalPath, true);
            }
            
        }
        catch (Exception e)
        {
            ErrorHandler(param, e);
            // Only the message is passed to the caller; the full exception text is kept in log.txt
            // by ErrorHandler.
            throw new SoapException(e.Message, SoapException.ServerFaultCode);
        }
    }

    private void initializeMultiPageParam(LinkageParameter param)
    {
        param.FolderName = "";
    }

    private IList<string> getSinglePageFilePath(LinkageParameter param)
    {
        string folderName = Path.Combine(param.FtpPhysicalPath, param.FolderName);
        // The subfolder must stay inside the FTP path and hold exactly ImageCount files:
        // ImageCount 3 with 3 files passes, while 2 or 4 files fail as an FTP error. Sorting by
        // name fixes the page order handed to UserMethod.
        if (ScanUploadService.IsInsideFolder(param.FtpPhysicalPath, folderName) && Directory.Exists(folderName))
        {
            string[] filePath = Directory.GetFiles(folderName);
            if (filePath.Length == param.ImageCount)
            {
                Array.Sort(filePath);
                return new List<string>(filePath);
            }
        }
        throw new FileTransferException(Resources.Resource.FtpError);
    }

    private string getMultiPageFilePath(LinkageParameter param)
    {
        string filePath = Path.Combine(param.FtpPhysicalPath, param.DocumentName);
        if (ScanUploadService.IsInsideFolder(param.FtpPhysicalPath, filePath) && File.Exists(filePath))
        {
            return filePath;
        }
        else
        {
            throw new FileTransferException(Resources.Resource.FtpError);
        }
    }

    /// <summary>
    /// Uses a case-sensitive exact match against SINGLE_PAGE_FORMATS, so a null or differently
    /// cased value counts as multi-page.
    /// </summary>
    private bool isSinglePageFormat(string fileFormat)
    {
        foreach (string format in SINGLE_PAGE_FORMATS)
        {
            if (fileFormat == format)
            {
                return true;
            }
        }
        return false;
    }

    [WebMethod(Description = "This web service receives Invoke call of job flow that performs SwA transfer.")]
    [SoapDocumentMethod(Action = LinkSwASoapAction, RequestNamespace = LinkageServiceNamespace)]
    [TalviTec.SwA.WebServiceExtension]
    public void LinkSwA(LinkageParameter param)
    {
        try
        {
            initializeSwAParam(param);

            AttachmentCollection attachments = SwaContext.Attachments;
            // A missing or empty attachment collection always fails. For single-page formats the
            // count must also equal ImageCount, while multi-page formats accept any nonzero count.
            if (attachments == null || attachments.Count == 0 || 
                (isSinglePageFormat(param.FileFormat) && attachments.Count != param.ImageCount))
            {
                throw new SwAException(Resources.Resource.SwAError);
            }

            IList<string> scanFilePath = new List<string>();

            // Each attachment file is renamed in place to carry the extension for its content type
            // before copying. The renamed paths are the ones deleted afterwards.
            for (int i = 0; i < attachments.Count; i++)
            {
                scanFilePath.Add(ChangeExtension(attachments[i]));
            }

            UserMethod(param, scanFilePath);

            foreach (string file in scanFilePath)
            {
                File.Delete(file);
            }
        }
        catch (Exception e)
        {
            ErrorHandler(param, e);
            throw new SoapException(e.Message, SoapException.ServerFaultCode);
        }
    }

    /// <summary>
    /// FTP URL、FTP物理パス、フォルダ名とドキュメント名は必ず空。
    /// </summary>
    /// <param name="param"></param>
    private void initializeSwAParam(LinkageParameter param)
    {
        // Only UserString is Base64-decoded here; the FTP fields are blanked because SwA delivers
        // the files as attachments.
        param.UserString = decode(param.UserString);
        param.FtpUrl = "";
        param.FtpPhysicalPath = "";
        param.FolderName = "";
        param.DocumentName = "";
    }

    private void initializeFTPParam(LinkageParameter param)
    {
        param.UserString = decode(param.UserString); 
        param.FtpUrl = decode(param.FtpUrl);
        param.FtpPhysicalPath = decode(param.FtpPhysicalPath);
    }

    private string decode(string str)
    {
        // Text that is not valid Base64 throws FormatException, which reaches the caller's catch
        // block and is logged and returned as a SOAP fault.
        byte[] binary = Convert.FromBase64String(str);
        return Encoding.GetEncoding("utf-8").GetString(binary);
    }

    /// <summary>
    /// Changes collection file name extension.
    /// </summary>
    /// <param name="attachment"></param>
    private string ChangeExtension(Attachment attachment)
    {
        // The extension is looked up by the attachment's content type; for an unlisted type the
        // lookup yields null, and Path.ChangeExtension then removes the extension.
        string newName = Path.ChangeExtension(attachment.Path, (string)extensions[attachment.ContentType]);
        File.Move(attachment.Path, newName);
        return newName;
    }

    /// <summary>
    /// the list of extensions.
    /// </summary>
    static LinkageService()
    {
        // Maps MIME content types to file extensions for ChangeExtension; the Hashtable lookup is
        // case-sensitive, so a content type must match a key exactly.
        extensions = new Hashtable();
        extensions.Add("image/jpeg", ".jpg");           // JPEG
        extensions.Add("image/tiff", ".tif");           // TIFF
        extensions.Add("application/pdf", ".pdf");     // PDF
        extensions.Add("application/vnd.talvitec.docuworks", ".xdw");      // DocuWorks
        extensions.Add("application/vnd.ms-xpsdocument", ".xps");           // XPS
    }
    private static readonly Hashtable extensions;
}

/// <summary>
/// Request payload shared by both web methods. Each field is serialized as an XML element in the
/// service namespace, and strings default to empty so elements absent from a request leave them
/// non-null.
/// </summary>
[XmlType(Namespace = LinkageService.LinkageServiceNamespace)]
public class LinkageParameter
{
    public LinkageParameter() { }

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public int ImageCount = 0;

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string UserString = "";

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string JobFlowID = "";

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string ColorMode = "";

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string Duplex = "";

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string InputMediumSize = "";

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string OutputMediumSize = "";

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string FileFormat = "";

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string FtpUrl = "";

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string FtpPhysicalPath = "";

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string FolderName = "";

    [XmlElement(Namespace = LinkageService.LinkageServiceNamespace)]
    public string DocumentName = "";
}

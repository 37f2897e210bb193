/*
 * SOAP-with-attachments web service that stores uploaded scan attachments as a TIFF file in the
 * Scan folder beside the service directory, logging progress and errors through Log. StoreDocument
 * resolves the storage path, validates the document name and copies attachments to
 * DocumentName.tif. IsInsideFolder is the shared path containment check that LinkageService also
 * uses.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.IO;
using TalviTec.SwA;

/// <summary>
/// Summary description for ScanUploadService
/// </summary>
[WebService(Namespace = "http://WelsaRix/AP4/StorageService")]
public class ScanUploadService : System.Web.Services.WebService
{
    private Log logger;

    public ScanUploadService()
    {
        // The constructor's logger writes into the service's own directory; StoreDocument replaces
        // it with one pointing at the parent directory.
        logger = new Log(Server.MapPath(""));
    }

    [WebMethod]
    [SoapDocumentMethod("http://WelsaRix/AP4/StorageService#StoreDocument")]
    [TalviTec.SwA.WebServiceExtension]
    public void StoreDocument(string DocumentName)
    {
        logger = new Log(Server.MapPath(".."));

        string physicalPath = Server.MapPath("..");
        string folderName = "Scan";
        // The Scan folder lives one level above the service directory and must already exist; it
        // is never created here.
        string storageFullPath = Path.Combine(physicalPath, folderName);

        logger.DebugLog("Storage path: " + storageFullPath);
        logger.DebugLog("physical path: " + physicalPath);
        logger.DebugLog("up dir: " + Server.MapPath(".."));

        try
        {
            AttachmentCollection attachments = SwaContext.Attachments;

            if (!Directory.Exists(storageFullPath))
            {
                logger.SysLog(string.Format("Storage or folder path '{0}' not found", storageFullPath));
                throw new DirectoryNotFoundException(string.Format("Storage or folder path '{0}' not found", storageFullPath));
            }

            // An empty or whitespace name is only logged, and the call returns normally without
            // storing anything.
            if (string.IsNullOrWhiteSpace(DocumentName))
            {
                logger.SysLog("Invalid or missing document name. Possible spam.");
            }
            else
            {
                string targetFile = Path.Combine(storageFullPath, DocumentName + ".tif");
                // Rejects names that resolve outside the Scan folder, such as ones containing ..\
                // segments.
                if (!IsInsideFolder(storageFullPath, targetFile))
                {
                    logger.SysLog(string.Format("Invalid document name '{0}'.", DocumentName));
                    throw new ArgumentException("Invalid document name.", "DocumentName");
                }

                try
                {
                    if (attachments != null)
                    {
                        // Every attachment is copied onto the same target with overwrite, so with
                        // several attachments only the last one remains as DocumentName.tif.
                        for (int i = 0; i < attachments.Count; i++)
                        {
                            logger.DebugLog("copying file from stream: " + attachments[i].Path);
                            File.Copy(attachments[i].Path, targetFile, true);
                        }
                    }
                }
                catch (IOException ex)
                {
                    logger.SysLog("File copy error: " + ex.Message);
                    // I/O errors are rethrown unchanged and other errors are wrapped with the
                    // original as inner exception; both are logged again by the outer catch.
                    throw;
                }
                catch (Exception ex)
                {
                    logger.SysLog("File collection error: " + ex.Message);
                    throw new Exception(ex.Message, ex);

                }
            }
        }
        catch (Exception ex)
        {
            logger.SysLog("Store Document Error: " + ex.Message);
            throw;
        }

        // Reached only when no exception was thrown, including the empty-name case.
        logger.DebugLog("Document name submitted: " + DocumentName);
    }

    internal static bool IsInsideFolder(string folder, string filePath)
    {
        // Both paths are normalized with GetFullPath, and one separator is appended to the folder,
        // so C:\Scan matches C:\Scan\a.tif but not C:\ScanOld\a.tif. The comparison ignores case,
        // and the folder itself does not count as inside it.
        string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }
}

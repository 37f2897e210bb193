/*
 * Web service that hands out and removes per-job upload folders under the configured FTP physical
 * root. CreateFolder makes a folder with a fresh GUID name and returns an FtpPath holding both its
 * FTP URL and its physical path. DeleteFolder later removes such a folder and everything in it,
 * but only when it sits directly under that same root.
 */
using System;
using TalviTec.AIP.Solution.WelsaRix.AP4.Print;
using System.Web.Services;
using System.Web;
using System.Configuration;
using System.IO;
using System.Web.Services.Protocols;
using Resources;

[WebServiceAttribute(Namespace=LinkageService.LinkageServiceNamespace)]
public class FtpFolderCreator : System.Web.Services.WebService
{
    public FtpFolderCreator() { }

    /// <summary>
    /// The maximum number to retry the folder generation.
    /// </summary>
    private const int RETRY_COUNT = 10;
    private const string URL_SEPARATOR = @"/";

    /// <summary>
    /// フォルダ名の生成、フォルダの作成および、FtpPathのインスタンスを返却する。
    /// </summary>
    /// <returns></returns>
    [WebMethod(Description="Create a folder with unique name to the FTP physical path, and then, return the instance of FtpPath class.A folder name is created as unique by using GUID.A folder creation will fail when same folder name exists even after 10 GUIDs are created.")]
    public FtpPath CreateFolder()
    {
        // The root must already exist; a missing or empty setting fails the check below and is
        // reported as a client fault rather than being created.
        string basePhysicalPath = ConfigurationManager.AppSettings.Get("FtpPhysicalPath");

        if (!Directory.Exists(basePhysicalPath))
        {
            throw new SoapException(Resource.NotFoundFtpPhysicalPath, SoapException.ClientFaultCode);
        }

        try
        {
            // Up to RETRY_COUNT (10) fresh GUIDs are tried, and a name is used only if neither a
            // file nor a directory of that name exists yet. If all ten collide, the loop ends and
            // the server fault after the try block is thrown.
            for (int i = 0; i < RETRY_COUNT; i++)
            {
                Guid uuid = Guid.NewGuid();
                string folderName = uuid.ToString();
                string folderPath = Path.Combine(basePhysicalPath, folderName);

                if (!File.Exists(folderPath) && !Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                    // The URL part joins the FtpURL setting and the same folder name, so both
                    // paths in the returned FtpPath point at one folder.
                    return new FtpPath(combine(ConfigurationManager.AppSettings.Get("FtpURL"), folderName), folderPath);
                }
            }
        }
        catch (Exception e)
        {
            // Any I/O or configuration failure inside the loop becomes a server fault that keeps
            // the cause as its inner exception.
            throw new SoapException(Resource.CouldNotCreateFolder, SoapException.ServerFaultCode, e);
        }

        throw new SoapException(Resource.CouldNotCreateFolder, SoapException.ServerFaultCode);
    }

    /// <summary>
    /// Adds a slash between URL and folder name only when the URL lacks one: "base" + "x" and
    /// "base/" + "x" both give "base/x".
    /// </summary>
    private string combine(string ftpUrl, string folderName)
    {
        if (ftpUrl.EndsWith(URL_SEPARATOR))
        {
            return ftpUrl + folderName;
        }
        else
        {
            return ftpUrl + URL_SEPARATOR + folderName;
        }
    }

    /// <summary>
    /// 指定されたフォルダおよびその配下のフォルダ、ファイルを削除する。
    /// 削除対象のパスが、"FtpPhysicalPath"直下のパスで無い場合、例外とする。
    /// </summary>
    /// <param name="ftpPhysicalPath"></param>
    [WebMethod(Description="The folder of specified path and its sub folders can be deleted.Only folders existing under the FTP physical path can be deleted.")]
    public void DeleteFolder(string ftpPhysicalPath)
    {
        // The allowed location is rebuilt from the configured root plus the last segment of the
        // given path. A path like root\a\b yields root\b, so its full name differs and the request
        // is refused as a client fault.
        DirectoryInfo deletePath = new DirectoryInfo(ftpPhysicalPath);
        string parentPath = Path.Combine(ConfigurationManager.AppSettings.Get("FtpPhysicalPath"), deletePath.Name);
        DirectoryInfo parentDirectory = new DirectoryInfo(parentPath);
        
        if (deletePath.FullName != parentDirectory.FullName)
        {
            throw new SoapException(Resource.CouldNotDeleteFolder, SoapException.ClientFaultCode);
        }

        try
        {
            // The recursive delete removes every subfolder and file; failures such as a missing
            // folder or a locked file become a server fault.
            Directory.Delete(ftpPhysicalPath, true);
        }
        catch (Exception e)
        {
            throw new SoapException(Resource.CouldNotDeleteFolder, SoapException.ServerFaultCode, e);
        }
    }
}

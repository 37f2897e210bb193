/*
 * Runs the library's job flows and the FTP folder service end to end. A test builds a
 * ScanInvokeSwA or ScanFileTransferInvoke flow, writes it to a temp XML file and runs the Mfp
 * program on it through ScanAndSendTests.RunMfp. It then reads the store's log.txt to see what the
 * linkage service recorded, taking the log's length first so that only the text appended by that
 * run is searched. Other tests post SOAP bodies straight to FtpFolderCreator.asmx and
 * LinkageService.asmx and check the status codes and whether folders and files survive. The tests
 * share fixed folders under /tmp/welsarix, and CreateFolder needs the FTP root to exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using TalviTec.AIP.Lib.DevCapDB;
using TalviTec.AIP.Lib.JFCreator;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Jobs 13 to 15: the library's job flows, run by the MFP stand-in against the site's services.</summary>
    public class LinkageTests
    {
        /// <summary>
        /// FTP root handed to the Mfp program with --ftp-root; the job folders from CreateFolder
        /// are expected below it, and one test renames it to make the service fail.
        /// </summary>
        private const string Ftp = "/tmp/welsarix/ftp";
        /// <summary>
        /// Folder holding the stored documents and log.txt; a stored file name read from the log is
        /// joined to this path to find its bytes.
        /// </summary>
        private const string Store = "/tmp/welsarix/store";
        /// <summary>
        /// SOAP namespace of both services; actions are formed from it with "/CreateFolder",
        /// "/DeleteFolder" or "#LinkFileTransfer".
        /// </summary>
        private const string Namespace = "http://www.talvitec.co.jp/2007/12/aip/library/linkageService";

        /// <summary>
        /// Gives each flow a new, uniquely named .xml file in the temp folder; the using closes the
        /// file before its path is handed to the Mfp program.
        /// </summary>
        private static string WriteFlow(Action<Stream> write)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            using (FileStream file = File.Create(path)) write(file);
            return path;
        }

        private static string SwAFlow(FileFormat format, string userString)
        {
            // Builds the flow for device code "1006" with JFI "3.0.11" and sends the scan to the
            // site, so the service receives it as an attachment.
            ScanInvokeSwA flow = new ScanInvokeSwA(DeviceCapabilityTests.Device("1006", "3.0.11"),
                new InvokeSwARequiredParameter(format, "1", Device.Site, "1", false, null));
            // The user string holds a document name and a file type on two lines; the log checks
            // look for them after "File Name:" and "File Type:".
            flow.UserString = userString;
            return WriteFlow(flow.WriteTo);
        }

        private static string FtpFlow(string ftpUrl, string physicalPath)
        {
            // Uses device code "1002" with JFI "3.0.3" and a fixed multi-page TIFF format, with
            // the FTP URL and physical path that the flow passes on to the service.
            ScanFileTransferInvoke flow = new ScanFileTransferInvoke(DeviceCapabilityTests.Device("1002", "3.0.3"),
                new FileTransferInvokeRequiredParameter(FileFormat.TIFF_Multi, "1", ftpUrl, physicalPath, Device.Site, "1", false, null));
            flow.UserString = "Invoice\nTIFF/Multi";
            return WriteFlow(flow.WriteTo);
        }

        private static string Log()
        {
            // Before the first job there may be no log; the empty string then gives a length of 0,
            // which Substring(before) accepts.
            string log = Path.Combine(Store, "log.txt");
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        private static string[] CreateFolder()
        {
            // Returns { FtpUrl, FtpPhysicalPath } taken from the answer by non-greedy regexes; an
            // element that is absent yields "", because an unmatched group's Value is empty.
            KeyValuePair<int, string> answer = ScanAndSendTests.Soap(Device.Site + "FtpFolderCreator.asmx", Namespace + "/CreateFolder",
                "<CreateFolder xmlns=\"" + Namespace + "\" />");
            Assert.Equal(200, answer.Key);
            return new[] { Regex.Match(answer.Value, "<FtpUrl>(.*?)</FtpUrl>").Groups[1].Value, Regex.Match(answer.Value, "<FtpPhysicalPath>(.*?)</FtpPhysicalPath>").Groups[1].Value };
        }

        [Fact]
        public void ScanInvokeSwAFlowStoresTheAttachedScanAndLogsIt()
        {
            // Length of the log before the run; Substring(before) then keeps only what this job
            // appended.
            int before = Log().Length;

            string output = ScanAndSendTests.RunMfp(SwAFlow(FileFormat.TIFF_Multi, "Contract\nTIFF/Multi"));

            Assert.Contains("LinkageService.asmx: 200", output);
            string log = Log().Substring(before);
            Assert.Contains("Document has been saved.", log);
            Assert.Contains("File Name:Contract", log);
            Assert.Contains("File Type:TIFF/Multi", log);
            // The stored file's name follows "Filename:" in the log; the file must hold exactly
            // the Tiff bytes the Mfp program sent.
            string stored = Regex.Match(log, @"Filename:\s*(\S+)").Groups[1].Value;
            Assert.EndsWith(".tif", stored);
            Assert.Equal(ScanAndSendTests.Tiff, File.ReadAllBytes(Path.Combine(Store, stored)));
        }

        [Fact]
        public void AttachmentCountThatDoesNotMatchASinglePageFormatIsASoapFault()
        {
            int before = Log().Length;
            // A second .tif path is passed after RunMfp's own page, so the single-page flow meets
            // more than one image and the service should answer with a fault.
            string tiff = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tif");
            File.WriteAllBytes(tiff, ScanAndSendTests.Tiff);

            string output = ScanAndSendTests.RunMfp(SwAFlow(FileFormat.TIFF_Single, "Pages\nTIFF/Single"), tiff);

            Assert.Contains("LinkageService.asmx: 500", output);
            Assert.Contains("System error has occured.", output);
            // The service also logs the failure, and the check covers only the text appended by
            // this run.
            Assert.Contains("An error occurred.", Log().Substring(before));
        }

        [Fact]
        public void ScanFileTransferInvokeFlowStoresTheFileFromTheFtpFolderAndRemovesTheFolder()
        {
            string[] folder = CreateFolder();
            // The URL must point at the local FTP host, and the physical folder must already exist
            // when the flow runs.
            Assert.StartsWith("ftp://127.0.0.1/", folder[0]);
            Assert.True(Directory.Exists(folder[1]));
            int before = Log().Length;

            // Passes the FTP root to the Mfp program together with the flow's URL and folder.
            string output = ScanAndSendTests.RunMfp(FtpFlow(folder[0], folder[1]), "--ftp-root", Ftp);

            Assert.Contains("LinkageService.asmx: 200", output);
            string log = Log().Substring(before);
            Assert.Contains("File Name:Invoice", log);
            Assert.Equal(ScanAndSendTests.Tiff, File.ReadAllBytes(Path.Combine(Store, Regex.Match(log, @"Filename:\s*(\S+)").Groups[1].Value)));
            // After storing the file, the service removes the job's folder.
            Assert.False(Directory.Exists(folder[1]));
        }

        [Fact]
        public void FileTransferWithAMissingPhysicalPathIsASoapFault()
        {
            string[] folder = CreateFolder();

            // The physical path names a folder that was never created under the FTP root, so the
            // service answers 500 and reports it "could not be found".
            string output = ScanAndSendTests.RunMfp(FtpFlow(folder[0], Path.Combine(Ftp, "missing")), "--ftp-root", Ftp);

            Assert.Contains("LinkageService.asmx: 500", output);
            Assert.Contains("could not be found", output);
        }

        /// <summary>
        /// Calls LinkFileTransfer without the Mfp program. UserString, FtpUrl and FtpPhysicalPath
        /// go as Base64 of their UTF-8 bytes, but DocumentName goes as plain text, so a "../" name
        /// reaches the service unchanged.
        /// </summary>
        private static KeyValuePair<int, string> LinkFileTransfer(string physicalPath, string documentName)
        {
            Func<string, string> base64 = text => Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(text));
            return ScanAndSendTests.Soap(Device.Site + "LinkageService.asmx", Namespace + "#LinkFileTransfer",
                "<LinkFileTransfer xmlns=\"" + Namespace + "\"><param><ImageCount>1</ImageCount><UserString>" + base64("Invoice\nTIFF/Multi") +
                "</UserString><FileFormat>TIFF/Multi</FileFormat><FtpUrl>" + base64("ftp://127.0.0.1/") + "</FtpUrl><FtpPhysicalPath>" +
                base64(physicalPath) + "</FtpPhysicalPath><DocumentName>" + documentName + "</DocumentName></param></LinkFileTransfer>");
        }

        [Fact]
        public void FileTransferTakesNoPathOutsideTheFtpFolder()
        {
            // A uniquely named sibling of the FTP root holds a file named ScanDocument, which both
            // calls below try to reach.
            string outside = Path.Combine(Path.GetDirectoryName(Ftp), "outside-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(outside);
            File.WriteAllBytes(Path.Combine(outside, "ScanDocument"), ScanAndSendTests.Tiff);
            // A real job folder lets the second call keep a valid physical path, so only its
            // document name points outside.
            string[] folder = CreateFolder();

            // A physical path that is not below the FTP path is neither read nor deleted.
            Assert.Equal(500, LinkFileTransfer(outside, "ScanDocument").Key);
            // Nor is a document name that leaves the job's folder.
            Assert.Equal(500, LinkFileTransfer(folder[1], "../../" + Path.GetFileName(outside) + "/ScanDocument").Key);

            // Neither failed call deleted the outside file or removed the job's folder.
            Assert.True(File.Exists(Path.Combine(outside, "ScanDocument")));
            Assert.True(Directory.Exists(folder[1]));
            Directory.Delete(outside, true);
        }

        [Fact]
        public void CreateFolderWithoutTheFtpPathIsAFault()
        {
            // With the FTP root renamed, CreateFolder must fail; finally moves it back so the
            // other tests find it.
            Directory.Move(Ftp, Ftp + ".away");
            try
            {
                KeyValuePair<int, string> answer = ScanAndSendTests.Soap(Device.Site + "FtpFolderCreator.asmx", Namespace + "/CreateFolder",
                    "<CreateFolder xmlns=\"" + Namespace + "\" />");
                Assert.Equal(500, answer.Key);
                Assert.Contains("Correct physical directory of", answer.Value);
            }
            finally
            {
                Directory.Move(Ftp + ".away", Ftp);
            }
        }

        [Fact]
        public void DeleteFolderRemovesOnlyAFolderDirectlyUnderTheFtpPath()
        {
            string[] folder = CreateFolder();
            // "inner" is two levels below the FTP root; DeleteFolder refuses it with 500 and
            // leaves it in place, then accepts the job folder itself and removes it along with
            // "inner".
            Directory.CreateDirectory(Path.Combine(folder[1], "inner"));

            KeyValuePair<int, string> nested = ScanAndSendTests.Soap(Device.Site + "FtpFolderCreator.asmx", Namespace + "/DeleteFolder",
                "<DeleteFolder xmlns=\"" + Namespace + "\"><ftpPhysicalPath>" + Path.Combine(folder[1], "inner") + "</ftpPhysicalPath></DeleteFolder>");
            Assert.Equal(500, nested.Key);
            Assert.True(Directory.Exists(Path.Combine(folder[1], "inner")));

            KeyValuePair<int, string> deleted = ScanAndSendTests.Soap(Device.Site + "FtpFolderCreator.asmx", Namespace + "/DeleteFolder",
                "<DeleteFolder xmlns=\"" + Namespace + "\"><ftpPhysicalPath>" + folder[1] + "</ftpPhysicalPath></DeleteFolder>");
            Assert.Equal(200, deleted.Key);
            Assert.False(Directory.Exists(folder[1]));
        }
    }
}

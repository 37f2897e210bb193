/*
 * Drives the fax scan flow end to end and holds the helpers that other test classes use. A
 * logged-in Device sets the cover page, options and recipients, and the main menu then serves a
 * job flow page that is also saved as an XML file. RunMfp starts the Mfp program on that flow, and
 * its output carries the confirmation page with the message number. Query reads the database rows
 * for that number to check what was stored. Soap posts raw SOAP 1.1 envelopes, used here for the
 * upload service and by LinkageTests. Root, found by walking up to the folder holding
 * BackEnd.slnx, anchors the relative paths.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Jobs 7 to 9: the scan page's job flow, run by the MFP stand-in, and the fax it sends.</summary>
    public class ScanAndSendTests
    {
        /// <summary>
        /// Set once when the class is loaded; RunMfp uses it as the working directory, so the
        /// relative path to Mfp.dll resolves from there.
        /// </summary>
        internal static readonly string Root = FindRoot();
        /// <summary>
        /// Ten bytes sent as the scanned page; stored files are compared with them byte for byte,
        /// and the 10 in the document query is this array's length.
        /// </summary>
        internal static readonly byte[] Tiff = { 0x49, 0x49, 0x2A, 0x00, 0x08, 0x00, 0x00, 0x00, 0x00, 0x00 };

        /// <summary>
        /// Climbs from the test binaries one parent at a time until a folder holds BackEnd.slnx;
        /// TrimEnd('/') is needed because GetDirectoryName of a path ending in '/' only drops the
        /// slash and does not move up.
        /// </summary>
        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "BackEnd.slnx"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }

        /// <summary>Runs the MFP stand-in on a job flow (URL or file) with one scanned page; its output.</summary>
        internal static string RunMfp(string flow, params string[] options)
        {
            // Each call writes a new temp .tif holding Tiff and passes it after the flow, with the
            // options after it. Only the flow is quoted, so the file path and the options must not
            // contain spaces.
            string tiff = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tif");
            File.WriteAllBytes(tiff, Tiff);
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "stubs/Mfp/bin/Debug/net10.0/Mfp.dll \"" + flow + "\" " + tiff + " " + string.Join(" ", options))
            {
                WorkingDirectory = Root, UseShellExecute = false, RedirectStandardOutput = true,
            };
            using (Process mfp = Process.Start(start))
            {
                // Reads all of stdout before WaitForExit, because waiting first can block once the
                // child fills the pipe.
                string output = mfp.StandardOutput.ReadToEnd();
                mfp.WaitForExit();
                return output;
            }
        }

        /// <summary>The rows of a query on one message, whose number is the parameter @no.</summary>
        internal static List<string> Query(string sql, string messageNo)
        {
            // Each row becomes its cells joined with "|"; Convert.ToString turns a database null
            // into "", which is why a row such as "1|True|" ends empty.
            List<string> rows = new List<string>();
            using (SqlConnection c = new SqlConnection(AppHelperTests.Database))
            {
                c.Open();
                SqlCommand command = new SqlCommand(sql, c);
                // messageNo must parse as a long, and @no is bound as that number.
                command.Parameters.AddWithValue("@no", long.Parse(messageNo));
                using (SqlDataReader r = command.ExecuteReader())
                {
                    while (r.Read())
                    {
                        string[] cells = new string[r.FieldCount];
                        for (int i = 0; i < r.FieldCount; i++) cells[i] = Convert.ToString(r.GetValue(i));
                        rows.Add(string.Join("|", cells));
                    }
                }
            }
            return rows;
        }

        [Fact]
        public void ScannedFaxIsSentWithItsCoverPageRecipientsAndOptions()
        {
            // FXFax's rules are checked on what reaches the fax server: raw numbers go as address
            // type 9 and others as 2, the cover page by its id, the scan's bytes, the notify address
            // for each recipient.
            Device device = Device.LoggedIn();
            device.Get("fxCoverPage.aspx").Post("btnSave", "rbtCoverPage", "1");
            device.Get("fxFaxOption.aspx").Post("btnSave", "txtNotifyEmail", "me@example.com", "txtBilling", "B-42", "txtTrackingInfo", "T-42");
            device.Get("fxManualEntry.aspx").Post("btnSave", "txtRecpName", "Ann", "txtFaxNo", "+1 555 0888");
            device.Get("fxMainMenu.aspx").Post("btnContinue", "txtSubject", "Contract", "txtRecpName", "Raw", "txtRecpFax", "5550999");
            Assert.Contains("jt:JobTemplate", device.Html);
            // The flow page must equal the JFS file named by its DocumentName, so the flow that is
            // served is the one that was saved.
            string documentName = Regex.Match(device.Html, @"DocumentName>(\w+)</").Groups[1].Value;
            Assert.Equal(device.Html, File.ReadAllText(Path.Combine(Root, "006_WelsaRix/src/JFS", documentName + ".xml")));

            string scans = Path.Combine(Root, "006_WelsaRix/src/Scan");
            // Counting the scan folder's .tif files before and after the job shows that the scan
            // file is not left behind once it is sent.
            int before = Directory.GetFiles(scans, "*.tif").Length;
            string output = RunMfp(device.Url.ToString());

            // The confirmation page starts at "Return-Path "; any output before it is dropped.
            string confirm = output.Substring(output.IndexOf("Return-Path ", StringComparison.Ordinal));
            Assert.Contains("Message submitted to WelsaRix. Message No: ", confirm);
            // "Message No: " is 12 characters, so +12 starts at the number, which runs up to the
            // next space.
            string messageNo = confirm.Substring(confirm.IndexOf("Message No: ", StringComparison.Ordinal) + 12).Split(' ')[0];
            Assert.Contains("Message No: " + messageNo + " -- Status: In Queue", confirm);
            Assert.Equal(new[] { "Contract|B-42|John Smith" }, Query("SELECT xSubject, xBillingCode, xSenderName FROM fxtb_Messages WHERE xMessageID = @no", messageNo));
            Assert.Equal(new[] { "Ann|+1 555 0888|2", "Raw|5550999|9" }, Query("SELECT xRecpName, xMsgDisplayAddr, xAddressTypeID FROM fxtb_Messages_Transacts WHERE xMessageID = @no ORDER BY xMsgTransactSeq", messageNo));
            // Document 1 is the merged cover page with no file bytes, and document 2 is the scan,
            // whose length of 10 matches Tiff.
            Assert.Equal(new[] { "1|True|", "2|False|10" }, Query("SELECT md.xDocSeq, md.xIsMerge, length(d.xFileBytes) FROM fxtb_Messages_Docs md JOIN fxtb_Documents d ON d.xDocumentID = md.xDocumentID WHERE md.xMessageID = @no ORDER BY md.xDocSeq", messageNo));
            Assert.Equal(new[] { "Ann|1|me@example.com", "Raw|1|me@example.com" }, Query("SELECT t.xRecpName, n.xAddressTypeID, n.xDisplayAddress FROM fxtb_Messages_Transacts t JOIN fxtb_Messages_Transacts_Notify n ON n.xMsgTransactID = t.xMsgTransactID WHERE t.xMessageID = @no ORDER BY t.xMsgTransactSeq", messageNo));
            Assert.Equal(new[] { "T-42" }, Query("SELECT xTrackValue FROM fxtb_Messages_Tracking WHERE xMessageID = @no", messageNo));
            Assert.Equal(before, Directory.GetFiles(scans, "*.tif").Length);

            // Start Over on the confirmation page clears the recipients and the cover page.
            device.Url = new Uri(confirm.Substring(12, confirm.IndexOf(": ", StringComparison.Ordinal) - 12));
            device.Html = confirm;
            device.Post("btnRemove");
            Assert.EndsWith("/fxmainmenu.aspx", device.Url.AbsolutePath.ToLowerInvariant());
            Assert.False(device.Html.Contains("id=\"btnRecipients\""));
            // No checked input remains on the cover page, so the cover page choice was cleared.
            Assert.DoesNotMatch("<input[^>]*checked", device.Get("fxCoverPage.aspx").Html);
        }

        [Fact]
        public void ScanErrorsAreShownOnTheErrorPage()
        {
            // A job flow that cannot be saved shows the scan page's message.
            string jfs = Path.Combine(Root, "006_WelsaRix/src/JFS");
            // Moving the JFS folder away makes saving the flow fail; finally moves it back whether
            // or not the assertion holds.
            Directory.Move(jfs, jfs + ".away");
            try
            {
                Device failed = Device.LoggedIn().Post("btnContinue", "txtRecpFax", "5550100");
                Assert.Equal("An abnormal error occurred while creating Apeos JF SCLIPT.", failed.Text("messageLabel"));
            }
            finally
            {
                Directory.Move(jfs + ".away", jfs);
            }

            // The send page does not wait for a scan that was never stored.
            Device device = Device.LoggedIn().Post("btnContinue", "txtRecpFax", "5550100").Get("fxConfirm.aspx");
            // This second visit reaches the scan page and goes straight to the confirmation page
            // without running the Mfp program, so the confirmation page reports a missing file.
            Assert.StartsWith("Could not find file", device.Text("messageLabel"));
        }

        /// <summary>Posts a SOAP 1.1 request; the HTTP status and the answer.</summary>
        internal static KeyValuePair<int, string> Soap(string url, string action, string body)
        {
            // The body is wrapped in a SOAP 1.1 envelope, and the SOAPAction header carries the
            // action in double quotes.
            string soap = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + body + "</soap:Body></soap:Envelope>";
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"" + action + "\"";
            byte[] bytes = Encoding.UTF8.GetBytes(soap);
            using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            // Tests check for 500 through this method, so fault answers return here with their
            // status and body.
            using (HttpWebResponse response = Device.Answer(request))
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return new KeyValuePair<int, string>((int)response.StatusCode, reader.ReadToEnd());
            }
        }

        [Fact]
        public void StoreDocumentRefusesANameOutsideTheScanFolder()
        {
            // A DocumentName that climbs two levels must be refused with a SOAP fault that says
            // "Invalid document name.".
            KeyValuePair<int, string> answer = Soap(Device.Site + "WebService/ScanUploadService.asmx", "http://WelsaRix/AP4/StorageService#StoreDocument",
                "<StoreDocument xmlns=\"http://WelsaRix/AP4/StorageService\"><DocumentName>../../outside</DocumentName></StoreDocument>");

            Assert.Equal(500, answer.Key);
            Assert.Contains("soap:Fault", answer.Value);
            Assert.Contains("Invalid document name.", answer.Value);
        }
    }
}

/*
 * Checks the received-fax list and its preview page: paging by eight, newest first, search from
 * any page, moving between preview pages, status text, and printing. Printing is checked by
 * comparing the file that appears in the doc folder with the document bytes ScanAndSendTests.Query
 * reads from the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Jobs 10 and 11: the received faxes and their preview.</summary>
    public class InboxTests
    {
        [Fact]
        public void InboxListsReceivedFaxesNewestFirstByPagesOfEight()
        {
            Device device = Device.LoggedIn().Post("btnInbox");
            List<string> rows = device.Rows("grdInbox");

            // There are ten faxes: page 1 starts at 1010 and page 2 holds 1002 and 1001.
            Assert.Equal(8, rows.Count);
            Assert.StartsWith("1010|", rows[0]);
            Assert.Equal("1/2", device.Text("lblPager"));

            device.Post("btnNext");
            Assert.Equal("2/2", device.Text("lblPager"));
            Assert.Equal(new[] { "1002|11/03/2026 14:41:00|Brown Logistics|5550401|2", "1001|11/02/2026 09:16:00|Archer Imports|5550301|3|PO-4411" },
                device.Rows("grdInbox").Select(r => r.TrimEnd('|')));
            device.Post("btnPrevious");
            Assert.Equal("1/2", device.Text("lblPager"));
        }

        [Fact]
        public void InboxSearchFindsTheMatchingFax()
        {
            Device device = Device.LoggedIn().Get("fxInbox.aspx").Post("btnSearch", "txtSearch", "archer");

            Assert.Equal(new[] { "1001" }, device.Rows("grdInbox").Select(r => r.Split('|')[0]));

            // A search from a later page shows the results from their first page.
            device.Get("fxInbox.aspx").Post("btnNext").Post("btnSearch", "txtSearch", "555");
            Assert.Equal("1/2", device.Text("lblPager"));
            Assert.Equal(8, device.Rows("grdInbox").Count);
        }

        [Fact]
        public void InboxSearchWithNoMatchShowsNoRows()
        {
            Assert.Empty(Device.LoggedIn().Get("fxInbox.aspx").Post("btnSearch", "txtSearch", "nobody").Rows("grdInbox"));
        }

        [Fact]
        public void PreviewShowsTheMessageAndMovesThroughItsPages()
        {
            Device device = Device.LoggedIn().Get("fxInbox.aspx").Post("btnNext");
            // Newest comes first, so the last preview button on page 2 is the oldest fax, 1001.
            device.Post(device.Names("btnPreview").Last());
            Assert.Contains("MessageID=1001", device.Url.Query);

            Assert.Equal("1001", device.Value("txtMsgNo"));
            Assert.Equal("Order 4411", device.Value("txtSubject"));
            Assert.Equal("Completed", device.Value("txtStatus"));
            Assert.Equal("3", device.Value("txtPageCount"));
            Assert.Equal("+1 555 0301", device.Value("txtRemoteCSID"));
            Assert.Equal("ORD-4411", device.Value("txtBarcode"));
            // Html keeps the &amp; entities, and pages are numbered from 0 in the URL: page=0 is
            // page 1 and page=2 is 3/3.
            Assert.Contains("src=\"http://127.0.0.1:8081/deliveryPage.aspx?id=1001&amp;page=0&amp;width=300\"", device.Html);
            Assert.Matches("<input[^>]*name=\"btnPrev\"[^>]*disabled", device.Html);

            device.Post("btnNext").Post("btnNext");
            Assert.Equal("Current Page: 3/3", device.Text("lblPage"));
            Assert.Contains("page=2&amp;width=300", device.Html);
            Assert.Matches("<input[^>]*name=\"btnNext\"[^>]*disabled", device.Html);
            device.Post("btnPrev");
            Assert.Equal("Current Page: 2/3", device.Text("lblPage"));
        }

        [Fact]
        public void PreviewOfAMessageWithoutTransactionsShowsNoPages()
        {
            // This id has no transactions, so the status is empty and Print is disabled.
            Device device = Device.LoggedIn().Get("fxPreviewInbox.aspx?MessageID=999999");

            Assert.Equal("", device.Value("txtStatus"));
            Assert.Matches("<input[^>]*name=\"btnPrint\"[^>]*disabled", device.Html);
        }

        [Fact]
        public void PreviewOfAFailedFaxShowsTheErrorText()
        {
            Assert.Equal("Failed - Line busy", Device.LoggedIn().Get("fxPreviewInbox.aspx?MessageID=1003").Value("txtStatus"));
        }

        [Fact]
        public void PrintDownloadsTheFaxIntoDocAndShowsTheErrorWhenTheServerHasNoDocument()
        {
            string doc = Path.Combine(ScanAndSendTests.Root, "006_WelsaRix/src/doc");
            // Taking a snapshot first lets Single find the one new file; it throws if none or
            // several appear.
            HashSet<string> before = new HashSet<string>(Directory.GetFiles(doc));
            Device.LoggedIn().Get("fxPreviewInbox.aspx?MessageID=1001").Post("btnPrint");
            string downloaded = Directory.GetFiles(doc).Single(f => !before.Contains(f));
            // The database gives lowercase hex, while BitConverter gives "AB-CD" style. So the
            // dashes are removed and the text is lowercased before comparing.
            Assert.Equal(ScanAndSendTests.Query("SELECT encode(d.xFileBytes, 'hex') FROM fxtb_Messages_Docs md JOIN fxtb_Documents d ON d.xDocumentID = md.xDocumentID WHERE md.xMessageID = @no", "1001"),
                new[] { BitConverter.ToString(File.ReadAllBytes(downloaded)).Replace("-", "").ToLowerInvariant() });

            Device device = Device.LoggedIn().Get("fxPreviewInbox.aspx?MessageID=1010").Post("btnPrint");
            // Fax 1010's print ends in the support message, which the test expects when the server
            // has no document.
            Assert.Equal("Error printing document. Please contact support.", device.Text("lblState"));
        }
    }
}

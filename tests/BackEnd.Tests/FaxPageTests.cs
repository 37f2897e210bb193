/*
 * Drives the fax preparation pages through Device after a login. It covers main menu fields
 * surviving a round trip, recipients entered by hand and from both address books, fax options and
 * cover pages kept between pages, and removing recipients. Each test chains calls on one Device,
 * so each page's state depends on what was posted before it. Recipients reads the list from grdAB
 * on fxRecipient.aspx.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Jobs 2 to 6: the pages that prepare a fax, as the MFP's browser uses them after a login.</summary>
    public class FaxPageTests
    {
        private static List<string> Recipients(Device device)
        {
            // This also moves the device to the recipient page, so any later Post acts on that
            // page.
            return device.Get("fxRecipient.aspx").Rows("grdAB");
        }

        [Fact]
        public void MainMenuKeepsTheFaxFieldsAndContinueWithATypedFaxNumberGoesToTheScan()
        {
            // The trip to the cover page and back by Cancel must keep the typed fields. Priority
            // "75" is the option shown as High, which Options marks with "*".
            Device device = Device.LoggedIn().Post("btnCoverPage", "txtSubject", "Quote", "txtNote", "Call me", "ddlPriority", "75", "chkHold", "on").Post("btnCancel");
            Assert.Equal("Quote", device.Value("txtSubject"));
            Assert.Equal("Call me", device.Text("txtNote"));
            Assert.Contains("*High", device.Options("ddlPriority"));
            Assert.True(device.Checked("chkHold"));

            // Continuing with a typed name and number adds them as a recipient and ends on
            // scan.aspx.
            device.Post("btnContinue", "txtRecpName", "Ann", "txtRecpFax", "+1 555 9999");

            Assert.EndsWith("/scan.aspx", device.Url.AbsolutePath.ToLowerInvariant());
            Assert.Equal("application/vnd.talvitec.jfi+xml", device.Headers["Content-Type"]);
            // The empty middle cell is the company, which a typed recipient does not have.
            Assert.Equal(new[] { "Ann||+1 555 9999" }, Recipients(device));
        }

        [Fact]
        public void MainMenuContinueWithNoRecipientShowsTheError()
        {
            Device device = Device.LoggedIn().Post("btnContinue");

            Assert.Equal("Please enter at least one recipient to continue.", device.Text("lblError"));
        }

        [Fact]
        public void ManualEntryAddsARecipientAndTheMainMenuCountsIt()
        {
            Device device = Device.LoggedIn().Get("fxManualEntry.aspx").Post("btnSave", "txtRecpName", "Bea", "txtFaxNo", "5550123");
            Assert.EndsWith("/fxaddressbook.aspx", device.Url.AbsolutePath.ToLowerInvariant());

            Assert.Equal("Recipients [1]", device.Get("fxMainMenu.aspx").Value("btnRecipients"));
            // A number of one space still counts as missing.
            Assert.Equal("Missing fax number.", device.Get("fxManualEntry.aspx").Post("btnSave", "txtFaxNo", " ").Text("lblError"));

            // A session that holds no recipient list yet starts one.
            Device fresh = new Device().Get("login.aspx").Get("fxManualEntry.aspx").Post("btnSave", "txtRecpName", "Cy", "txtFaxNo", "5550124");
            // The device never logged in; it only loaded the login page before adding the
            // recipient.
            Assert.Equal(new[] { "Cy||5550124" }, Recipients(fresh));
        }

        [Fact]
        public void FaxOptionsAreSavedAndShownAgain()
        {
            Device device = Device.LoggedIn().Get("fxFaxOption.aspx").Post("btnSave",
                "txtNotifyEmail", "me@example.com", "txtBilling", "B-7", "txtScheduleDate", "12/24/2026", "txtTrackingInfo", "T-1", "chkNOF", "on");
            Assert.EndsWith("/fxmainmenu.aspx", device.Url.AbsolutePath.ToLowerInvariant());

            device.Get("fxFaxOption.aspx");
            Assert.Equal("me@example.com", device.Value("txtNotifyEmail"));
            Assert.Equal("B-7", device.Value("txtBilling"));
            Assert.Equal("12/24/2026", device.Value("txtScheduleDate"));
            Assert.True(device.Checked("chkNOF"));
        }

        [Theory]
        [InlineData("not-an-address", "12/24/2026", "You have entered invalid email address. Please try again.")]
        [InlineData("me@example.com", "2026-12-24", "You have entered invalid date. Please try again.")]
        public void InvalidFaxOptionIsRefusedAndNothingIsSaved(string email, string date, string message)
        {
            Device device = Device.LoggedIn().Get("fxFaxOption.aspx").Post("btnSave",
                "txtNotifyEmail", email, "txtBilling", "B-9", "txtScheduleDate", date);

            Assert.Equal(message, device.Text("lblError"));
            // The billing field is empty after the refused post, which shows nothing was saved.
            Assert.Equal("", device.Get("fxMainMenu.aspx").Get("fxFaxOption.aspx").Value("txtBilling"));
        }

        [Fact]
        public void CoverPageIsChosenFromTheDatabaseAndPreselectedNextTime()
        {
            Device device = Device.LoggedIn().Get("fxCoverPage.aspx");
            Assert.Contains("Standard Cover", device.Html);
            Assert.Contains("Urgent Cover", device.Html);

            Assert.Equal("Please select a cover page to continue or press [Back] to cancel", device.Post("btnSave").Text("lblInfo"));

            // Only this override ticks a radio, because Post skips the page's unticked radios.
            device.Post("btnSave", "rbtCoverPage", "2");
            Assert.EndsWith("/fxmainmenu.aspx", device.Url.AbsolutePath.ToLowerInvariant());
            Assert.Matches("<input[^>]*value=\"2\"[^>]*checked", device.Get("fxCoverPage.aspx").Html);

            // A chosen cover page that the next user of the session cannot see is not preselected.
            device.Post("btnSave", "rbtCoverPage", "1").Get("login.aspx").Post("btnSubmit", "txtUN", "mlee", "txtPwd", "letmein");
            device.Get("fxCoverPage.aspx");
            Assert.Contains("Urgent Cover", device.Html);
            Assert.DoesNotMatch("<input[^>]*checked", device.Html);
        }

        [Fact]
        public void CompanyAddressBookPagesByEightAndKeepsTicksAcrossPages()
        {
            Device device = Device.LoggedIn().Get("fxAddressBook.aspx");
            List<string> first = device.Rows("grdAB");
            // There are nine rows in all, so page 1 shows eight and page 2 shows one.
            Assert.Equal(8, first.Count);
            Assert.Equal("Alice Archer|Archer Imports|+1 555 0301", first[0]);
            Assert.Equal("1/2", device.Text("lblPager"));

            // Index 1 ticks the second row on page 1 before paging on.
            device.Post("btnNext", device.Names("chkSelect")[1], "on");
            Assert.Equal("2/2", device.Text("lblPager"));
            Assert.Equal(new[] { "Irene Ives|Ives Insurance|+1 555 1101" }, device.Rows("grdAB"));

            device.Post("btnPrevious", device.Names("chkSelect")[0], "on");
            // Alice is unticked and Bob stays ticked from his page-1 tick. Checked reads Html at
            // call time, so it sees the page just loaded.
            Assert.Equal(new[] { false, true }, device.Names("chkSelect").Take(2).Select(device.Checked));

            device.Post("btnSave");
            // Saving adds the ticked rows from both pages: Bob from page 1 and Irene from page 2.
            Assert.Equal(new[] { "Bob Brown|Brown Logistics|+1 555 0401", "Irene Ives|Ives Insurance|+1 555 1101" }, Recipients(device));
        }

        [Fact]
        public void CompanyAddressBookSearchFiltersTheRows()
        {
            // Searching from page 2 starts again at page 1; "555" matches every row, so there are
            // still two pages.
            Device device = Device.LoggedIn().Get("fxAddressBook.aspx").Post("btnNext").Post("btnSearch", "txtSearch", "555");

            Assert.Equal("1/2", device.Text("lblPager"));
            Assert.Equal("Alice Archer|Archer Imports|+1 555 0301", device.Rows("grdAB")[0]);
            // Chen's number is stored without spaces, so the row shows 15550501.
            Assert.Equal(new[] { "Carol Chen|Chen Consulting|15550501" }, device.Post("btnSearch", "txtSearch", "chen").Rows("grdAB"));
        }

        [Fact]
        public void ExchangeAddressBookListsTheMailServerContactsAndSearchesThem()
        {
            Device device = Device.LoggedIn().Get("fxAddressBook.aspx").Post("btnEXAB");
            Assert.Equal("Outlook Address Book", device.Text("ldgAB"));
            Assert.Equal(4, device.Rows("grdAB").Count);
            Assert.Equal("1/1", device.Text("lblPager"));
            // Four rows fit on one page, so Next is disabled.
            Assert.Matches("<input[^>]*name=\"btnNext\"[^>]*disabled", device.Html);

            device.Post("btnSearch", "txtSearch", "baker");
            // One contact with two fax numbers gives two rows.
            Assert.Equal(new[] { "Andrew Baker|Baker Supplies|+1 555 0110", "Andrew Baker|Baker Supplies|+1 555 0111" }, device.Rows("grdAB"));

            device.Post("btnSave", device.Names("chkSelect")[0], "on");
            Assert.Equal(new[] { "Andrew Baker|Baker Supplies|+1 555 0110" }, Recipients(device));
        }

        [Fact]
        public void RecipientsPageRemovesTheTickedOnesOnEveryPage()
        {
            Device device = Device.LoggedIn().Get("fxAddressBook.aspx");
            // SelectMany turns every page-1 box name into a name, "on" pair, so all eight get
            // ticked. Saving Irene on page 2 then makes nine recipients, of which the first page
            // shows eight.
            device.Post("btnNext", device.Names("chkSelect").SelectMany(name => new[] { name, "on" }).ToArray());
            device.Post("btnSave", device.Names("chkSelect")[0], "on");
            device.Get("fxRecipient.aspx");
            Assert.Equal(8, device.Names("chkSelect").Count);

            // Grid paging goes through __EVENTTARGET grdAB and "Page$2" with no button, while
            // ticking Bob at index 1 on page 1.
            device.Post(null, device.Names("chkSelect")[1], "on", "__EVENTTARGET", "grdAB", "__EVENTARGUMENT", "Page$2");
            Assert.Contains("Irene Ives|Ives Insurance|+1 555 1101", device.Rows("grdAB"));
            device.Post(null, device.Names("chkSelect")[0], "on", "__EVENTTARGET", "grdAB", "__EVENTARGUMENT", "Page$1");
            Assert.Equal(new[] { false, true }, device.Names("chkSelect").Take(2).Select(device.Checked));

            device.Post("btnRemove");
            List<string> left = Recipients(device);
            // Nine recipients minus Bob and Irene leaves seven.
            Assert.Equal(7, left.Count);
            Assert.DoesNotContain("Bob Brown|Brown Logistics|+1 555 0401", left);
            Assert.DoesNotContain("Irene Ives|Ives Insurance|+1 555 1101", left);
        }
    }
}

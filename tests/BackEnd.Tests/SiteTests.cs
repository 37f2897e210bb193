/*
 * Checks login and navigation as the device's browser sees them, using Device to fetch pages and
 * post forms. A good login lands on the main menu with the sender fields filled from the user's
 * record, and a refused one shows its message in lblError. A card id in the login URL is stored at
 * login and read back through AuthenticateSSO.AuthenticateCID.
 */
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>The hosted site, as the MFP's browser opens it.</summary>
    public class SiteTests
    {
        [Fact]
        public void GoodLoginReachesTheMainMenuWithTheSender()
        {
            Device device = Device.LoggedIn();

            Assert.EndsWith("/fxmainmenu.aspx", device.Url.AbsolutePath.ToLowerInvariant());
            Assert.Equal("Example Trading", device.Value("txtSenderComp"));
            Assert.Equal("John Smith", device.Value("txtSenderName"));
        }

        [Fact]
        public void UserWithoutACompanyNameIsTheSenderWithAnEmptyCompany()
        {
            Device device = Device.LoggedIn("tkato", "welcome");

            Assert.Equal("Taro Kato", device.Value("txtSenderName"));
            // A user with no company still gets the field, rendered with an empty value.
            Assert.Equal("", device.Value("txtSenderComp"));
        }

        [Fact]
        public void WrongPasswordFails()
        {
            Device device = new Device().Get("login.aspx").Post("btnSubmit", "txtUN", "jsmith", "txtPwd", "wrong");

            Assert.Equal("Login Failed!", device.Text("lblError"));
        }

        [Fact]
        public void LoginWithACardIdShowsTheLabelAndStoresTheCard()
        {
            // The card id comes in the query string of the login page, which then shows lblSSO.
            Device device = new Device().Get("login.aspx?id=CARD-7777");
            Assert.NotNull(device.Text("lblSSO"));

            device.Post("btnSubmit", "txtUN", "jsmith", "txtPwd", "secret");

            Assert.EndsWith("/fxmainmenu.aspx", device.Url.AbsolutePath.ToLowerInvariant());
            // After the login, the stored card resolves to 5.
            Assert.Equal(5, AuthenticateSSO.AuthenticateCID(AppHelperTests.Database, "CARD-7777"));
        }

        [Fact]
        public void LoginWithAnEmptyPasswordIsRefused()
        {
            Device device = new Device().Get("login.aspx").Post("btnSubmit", "txtUN", "jsmith", "txtPwd", "");

            Assert.Equal("Missing username or password. Please try again", device.Text("lblError"));
        }

        [Fact]
        public void ErrorPageShowsTheErrorThatAFailedPageStored()
        {
            // The option page needs the scan settings of a scan page visit; before one it fails.
            Device device = new Device().Get("login.aspx").Get("OptionScanParameters.aspx");

            // The error page is reached when it shows a title and a non-empty message.
            Assert.NotNull(device.Text("titleLabel"));
            Assert.False(string.IsNullOrEmpty(device.Text("messageLabel")));
        }

        [Fact]
        public void DefaultPageButtonGoesToTheMainMenu()
        {
            // Button1 on Default.aspx leads to the main menu, which shows txtSubject.
            Device device = Device.LoggedIn().Get("Default.aspx").Post("Button1");

            Assert.EndsWith("/fxmainmenu.aspx", device.Url.AbsolutePath.ToLowerInvariant());
            Assert.NotNull(device.Value("txtSubject"));
        }
    }
}

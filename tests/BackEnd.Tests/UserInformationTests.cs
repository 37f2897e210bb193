/*
 * Checks the user-information manager, the typed counter reader and the realm manager against the
 * data their managers load. User requests are built by wrapping a stub request whose Items carry
 * the user ids, and results are read through TypedUserInformation. The checks cover a known user's
 * mail address and counters, Scope entries mixed into Items, an unknown id inside a batch, Service
 * attributes that are refused with set messages, and realm lookups by name and identifier or by
 * collection name.
 */
using System.Xml;
using AuthenticationAgent;
using UserInformation;
using Xunit;

namespace BackEnd.Tests
{
    public class UserInformationTests
    {
        private static GetUserInformation Request(params string[] ids)
        {
            // Items is an object array, so the string ids are stored in it unchanged.
            return new GetUserInformation(new UserInformationStub.GetUserInformation { Items = ids });
        }

        [Fact]
        public void KnownUserIsReturnedTypedWithItsCounters()
        {
            UserInformation.UserInformation[] users = new UserInformationManager().getUserInformation(Request("jsmith"));

            // Assert.Single checks that exactly one user came back and returns it.
            UserInformationStub.UserInformation user = Assert.Single(users).TypedUserInformation;
            Assert.Equal("jsmith", user.Item);
            Assert.Equal("John Smith", user.UserNameForPoolService);
            Assert.Equal("jsmith@example.com", user.MailAddress);
            Assert.Equal("page", user.AuthorizedRight.UnitType.type);
            Assert.Equal(2, user.AuthorizedRight.Counter.Length);
            // The second of the user's two counters is the fax counter.
            UserInformationStub.Counter fax = user.AuthorizedRight.Counter[1];
            Assert.Equal("2", fax.identifier);
            Assert.Equal("Faxes", fax.Name);
            Assert.Equal("35", fax.Current);
            Assert.Equal("1000", fax.Limit);
            Assert.Equal(UserInformationStub.ServiceTypeEnum.fax, fax.Service.type);
            Assert.Equal(UserInformationStub.ColorModeTypeEnum.monochrome, fax.Service.colormode);
        }

        [Fact]
        public void ScopeInARequestIsNotTakenForAUserId()
        {
            // Items holds a Scope object ahead of the id; only the string is treated as a user, so
            // one result comes back.
            GetUserInformation request = new GetUserInformation(new UserInformationStub.GetUserInformation
            {
                Items = new object[] { new UserInformationStub.Scope { from = "1", to = "10" }, "jsmith" },
            });

            Assert.Equal("jsmith", Assert.Single(new UserInformationManager().getUserInformation(request)).TypedUserInformation.Item);
        }

        [Fact]
        public void UnknownUserAmongKnownOnesThrowsUserNotFound()
        {
            // A single unknown id makes the whole call throw, even though "mlee" is asked for too.
            UserInformation.UserNotFoundException e = Assert.Throws<UserInformation.UserNotFoundException>(
                () => new UserInformationManager().getUserInformation(Request("mlee", "nobody")));
            // The exception thrown wraps the AuthenticationAgent exception of the same name as its
            // InnerException.
            Assert.IsType<AuthenticationAgent.UserNotFoundException>(e.InnerException);
        }

        [Theory]
        [InlineData("print", "colour", "Invalid value is set to the color mode.")]
        [InlineData("mail", "color", "Invalid value is set to the service type.")]
        public void CounterWithAnInvalidServiceIsRefused(string type, string colormode, string message)
        {
            XmlDocument doc = new XmlDocument();
            // Each case breaks one Service attribute and leaves the other valid: "colour" is a bad
            // color mode with a valid type, and "mail" is a bad type with a valid color mode.
            doc.LoadXml("<Counter xmlns='http://www.talvitec.co.jp/2005/4/ssm/management/user/information'>"
                + "<Name>n</Name><Service type='" + type + "' colormode='" + colormode + "'/></Counter>");

            // The error only appears once TypedCounter is read, not when the Counter is
            // constructed.
            UserInformationException e = Assert.Throws<UserInformationException>(() => new Counter(doc.DocumentElement).TypedCounter);
            Assert.Equal(message, e.Message);
        }

        [Fact]
        public void RealmIsFoundByNameAndIdentifierTogether()
        {
            RealmManager realms = new RealmManager();

            // There are two realms. getObject needs both the name and the identifier to match, so
            // OFFICE with "1" throws rather than returning null.
            Assert.Equal(2, realms.getCount());
            Assert.Equal("OFFICE", realms.getObject("OFFICE", "2").GetAttribute("name"));
            Assert.Throws<System.IndexOutOfRangeException>(() => realms.getObject("OFFICE", "1"));

            // The lists are those of the collection that the information names.
            Assert.Equal(2, realms.getObjectList(Common.Constants.AUTHENTICATION_AGENT_REALM_COLLECTION_OBJECT_NAME).ChildNodes.Count);
            // The attribute list's text, "2", matches the two child nodes in the object list.
            Assert.Equal("2", realms.getAttributeList(Common.Constants.AUTHENTICATION_AGENT_REALM_COLLECTION_OBJECT_NAME).InnerText);
            // An unknown collection name such as "LOCAL" throws IndexOutOfRangeException for both
            // lists.
            Assert.Throws<System.IndexOutOfRangeException>(() => realms.getObjectList("LOCAL"));
            Assert.Throws<System.IndexOutOfRangeException>(() => realms.getAttributeList("LOCAL"));
        }
    }
}

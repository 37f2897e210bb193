using System;
using System.Collections.Generic;
using System.Linq;
using ExchangeWS;
using Xunit;

namespace BackEnd.Tests
{
    /// <summary>Through ExchangeWS.EWS against the started Exchange stand-in.</summary>
    public class ExchangeTests
    {
        private static EWS Client()
        {
            return new EWS("http://127.0.0.1:8081", "OFFICE", "jsmith", "secret");
        }

        private static string Rows(List<EWSContact> contacts)
        {
            // Each contact becomes five comma fields and contacts are joined by "|". Empty values
            // leave empty fields, as in "Nora Field,,fax,+1 555 0130,".
            return string.Join("|", contacts.Select(c => c.DisplayName + "," + c.CompanyName + "," + c.AddressType + "," + c.Address + "," + c.NotifyAddress));
        }

        [Fact]
        public void TestConnectionIsEmptyOnSuccessAndTheMessageOnFailure()
        {
            Assert.Equal("", Client().TestConnection());
            // Nothing answers on port 9, so TestConnection returns a non-empty message instead of
            // throwing.
            Assert.NotEqual("", new EWS("http://127.0.0.1:9/", "", "u", "p").TestConnection());
        }

        [Fact]
        public void UserContactFoldersListTheContactsFolderThenItsSubfolders()
        {
            List<EWSFolder> folders = Client().GetUserCFolder();

            Assert.Equal(new[] { "Contacts", "Clients" }, folders.Select(f => f.DisplayName));
            Assert.Equal("contacts", folders[1].ParentFolderID);
        }

        [Fact]
        public void FolderContactsGiveFaxRowsAndEmailRowsOnlyWhenAsked()
        {
            List<EWSContact> fax = Client().GetFolderContacts("contacts", false);
            // Sorted by Address so that server order does not matter. One contact with two fax
            // numbers gives two rows.
            Assert.Equal(
                "Andrew Baker,Baker Supplies,fax,+1 555 0110,andrew@baker.example|" +
                "Andrew Baker,Baker Supplies,fax,+1 555 0111,andrew@baker.example|" +
                "Nora Field,,fax,+1 555 0130,|" +
                "Paula Quinn,Quinn Legal,fax,+1 555 0140,paula@quinnlegal.example", Rows(fax.OrderBy(c => c.Address).ToList()));

            List<EWSContact> all = Client().GetFolderContacts("contacts", true);
            Assert.Equal(
                "Andrew Baker,Baker Supplies,email,andrew@baker.example,andrew@baker.example|" +
                "Andrew Baker,Baker Supplies,email,orders@baker.example,andrew@baker.example|" +
                "Paula Quinn,Quinn Legal,email,paula@quinnlegal.example,paula@quinnlegal.example",
                Rows(all.Where(c => c.AddressType == "email").OrderBy(c => c.Address).ToList()));
            // Asking for email keeps the fax rows as well: 4 fax plus 3 email gives 7.
            Assert.Equal(7, all.Count);
        }

        [Fact]
        public void PublicContactsAreFoundByFolderNameBelowContactFoldersOnly()
        {
            Assert.Equal("Iris Moss,Moss Paper,fax,+1 555 0150,iris@moss.example", Rows(Client().GetPublicContacts("Suppliers", false)));
            Assert.Empty(Client().GetPublicContacts("Announcements", true));
            Assert.Empty(Client().GetPublicContacts("No Such Folder", true));
        }

        [Fact]
        public void ServerErrorAnswerBecomesAnException()
        {
            // The server's fault text arrives as a plain Exception, which Assert.Throws requires
            // exactly.
            Exception e = Assert.Throws<Exception>(() => Client().GetFolderContacts("no-such-folder", false));
            Assert.Equal("The specified folder could not be found in the store.", e.Message);
        }
    }
}

using Xunit;

namespace BackEnd.Tests
{
    /// <summary>The web app's helper calls (job 20), through the started stand-ins.</summary>
    public class AppHelperTests
    {
        internal const string Database = "Data Source=127.0.0.1,1433;Initial Catalog=gartevio;User ID=welsarix;Password=welsarix";

        [Fact]
        public void CardIdGivesItsUserAndAnUnknownCardZero()
        {
            Assert.Equal(6, AuthenticateSSO.AuthenticateCID(Database, "CARD-0006"));
            Assert.Equal(0, AuthenticateSSO.AuthenticateCID(Database, "CARD-9999"));

            // Each call gives its connection back: a pool of one serves one call after another.
            string onePool = Database + ";Max Pool Size=1;Connect Timeout=5";
            for (int i = 0; i < 3; i++) Assert.Equal(6, AuthenticateSSO.AuthenticateCID(onePool, "CARD-0006"));
        }
    }
}

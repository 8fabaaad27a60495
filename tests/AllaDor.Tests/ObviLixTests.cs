/*
 * Checks the PrideRo client's two ways of signing in (by name, user and password, or by an
 * existing token) and its schema read; SignedIn also gives QuotingTests a client for editing
 * records directly.
 */
using System.Linq;
using Newtonsoft.Json.Linq;
using ObviLix;
using Xunit;

namespace AllaDor.Tests
{
    public class ObviLixTests
    {
        private const string WebDataURL = StandIns.Root + "WebData/Data.svc";

        public ObviLixTests()
        {
            StandIns.Start();
        }

        public static PrideRoClient SignedIn()
        {
            PrideRoClient client = new PrideRoClient("ExcelQuoteAddinTest2", "MASTER", "YOUR_PASSWORD");
            client.Authenticate();
            return client;
        }

        [Fact]
        public void SignInWithTheSeededUserOrATokenAndRefuseOthers()
        {
            string token = new PrideRoClient("ExcelQuoteAddinTest2", "MASTER", "YOUR_PASSWORD").Authenticate();

            Assert.False(string.IsNullOrEmpty(token));
            // The address-only client checks a given token and returns it unchanged, whether the
            // token came from the password sign-in or from the OAuth token reply.
            Assert.Equal(token, new PrideRoClient(WebDataURL).Authenticate(token));
            string oauthToken = (string)StandIns.SignIn()["access_token"];
            Assert.Equal(oauthToken, new PrideRoClient(WebDataURL).Authenticate(oauthToken));
            Assert.Throws<PrideRoException>(() => new PrideRoClient("ExcelQuoteAddinTest2", "MASTER", "wrong").Authenticate());
            Assert.Throws<PrideRoException>(() => new PrideRoClient(WebDataURL).Authenticate("unknown"));
        }

        [Fact]
        public void ReadSchemaGivesTheAddressBookFields()
        {
            PrideRoSchema schema = new PrideRoSchema("ExcelQuoteAddinTest2", "MASTER", "YOUR_PASSWORD");
            schema.Authenticate();

            JObject fields = schema.ReadSchema();

            // The schema holds a single field here, so Single fails if more appear.
            Assert.Equal("Industry", (string)fields["Data"].Single()["Name"]);
        }
    }
}

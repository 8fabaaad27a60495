/*
 * Exercises the sign-in, alias, field and session controllers with tokens from a fresh OAuth
 * sign-in, checking each reply's Code and the tokens it hands back. Tokens go to the controllers
 * encrypted with Cipher and are decrypted in the asserts. Sign-in records are seeded with
 * HCHelper.SetAuthInfo under new GUID session IDs and are then listed, returned, removed or swept.
 */
using System;
using System.Linq;
using AllaDor.Controllers;
using HostedConfigurationHelper;
using Newtonsoft.Json.Linq;
using Utility;
using Xunit;

namespace AllaDor.Tests
{
    /// <summary>
    /// The sign-in and session jobs of rest/, through their controllers.
    /// </summary>
    public class WebApiTests
    {
        private readonly string accessToken;
        private readonly string refreshToken;

        /// <summary>
        /// xUnit builds a new instance for each test, so every test has its own access and refresh
        /// token pair; the refresh tests rely on this because a refresh token stops working once it
        /// is used.
        /// </summary>
        public WebApiTests()
        {
            StandIns.Start();
            StandIns.Request();
            JObject signIn = StandIns.SignIn();
            accessToken = (string)signIn["access_token"];
            refreshToken = (string)signIn["refresh_token"];
        }

        [Fact]
        public void AuthenticateChecksTheTokensAndRefreshesARefusedOne()
        {
            JObject accepted = new AuthenticateController().Get("excelquote", Cipher.Encrypt(accessToken), Cipher.Encrypt(refreshToken));
            Assert.Equal(0, (int)accepted["Code"]);
            Assert.Equal(accessToken, Cipher.Decrypt((string)accepted["AccessToken"]));
            Assert.Equal(StandIns.Root + "WebData/Data.svc", (string)accepted["Endpoint"]);

            // A refused access token makes the controller use the refresh token, and the reply
            // holds a new access token and a new refresh token.
            JObject refreshed = new AuthenticateController().Get("excelquote", Cipher.Encrypt("refused"), Cipher.Encrypt(refreshToken));
            Assert.Equal(0, (int)refreshed["Code"]);
            string newAccessToken = Cipher.Decrypt((string)refreshed["AccessToken"]);
            Assert.NotEqual(accessToken, newAccessToken);
            Assert.Equal(StandIns.Root + "WebData/Data.svc", (string)refreshed["Endpoint"]);
            Assert.NotEqual(refreshToken, Cipher.Decrypt((string)refreshed["RefreshToken"]));
            Assert.Equal(newAccessToken, new ObviLix.PrideRoClient(StandIns.Root + "WebData/Data.svc").Authenticate(newAccessToken));

            // The same call again fails with Code -1, since its refresh token was already
            // exchanged in the step before.
            JObject failed = new AuthenticateController().Get("excelquote", Cipher.Encrypt("refused"), Cipher.Encrypt(refreshToken));
            Assert.Equal(-1, (int)failed["Code"]);
        }

        [Fact]
        public void AuthenticatePostRefreshesThroughMaximizerClient()
        {
            // The same refresh path as above, but through Post, which nests the new tokens under
            // Data; a second Post with the used refresh token fails.
            var request = new JObject { { "Alias", "excelquote" }, { "AccessToken", Cipher.Encrypt("refused") }, { "RefreshToken", Cipher.Encrypt(refreshToken) } };

            JObject reply = new AuthenticateController().Post(request);

            Assert.Equal(0, (int)reply["Code"]);
            string newAccessToken = Cipher.Decrypt((string)reply["Data"]["AccessToken"]);
            Assert.Equal(newAccessToken, new ObviLix.PrideRoClient(StandIns.Root + "WebData/Data.svc").Authenticate(newAccessToken));
            Assert.Equal(-1, (int)new AuthenticateController().Post(request)["Code"]);
        }

        [Fact]
        public void CheckAliasTellsKnownFromUnknownAliases()
        {
            // Code 0 for an alias the server knows, 1 for one it does not.
            Assert.Equal(0, (int)new CheckAliasController().Get("excelquote")["Code"]);
            Assert.Equal(1, (int)new CheckAliasController().Get("nobody")["Code"]);
        }

        [Fact]
        public void EchoJsonFieldBindingAndFieldReadAnswer()
        {
            Assert.Empty(new EchoJsonController().Get("any"));
            // The first binding's field is Quote.ID; FieldRead takes a plain token and gives Code
            // -1 when it is refused.
            Assert.Equal("Quote.ID", (string)new FieldBindingController().Get()["JSON"]["Bindings"][0]["Field"]);

            JObject fields = new FieldReadController().Get(accessToken);
            Assert.Equal("Industry", (string)fields["Data"].Single()["Name"]);
            Assert.Equal(-1, (int)new FieldReadController().Get("refused")["Code"]);
        }

        [Fact]
        public void TheLoginFlagIsCreatedThenRead()
        {
            var request = new JObject { { "Alias", "excelquote" }, { "AccessToken", Cipher.Encrypt(accessToken) }, { "RefreshToken", Cipher.Encrypt(refreshToken) } };

            JObject created = new LoginFlagController().Post(request);
            JObject read = new LoginFlagController().Get(StandIns.Root + "WebData/Data.svc", accessToken);

            Assert.Equal(0, (int)created["Code"]);
            // The created flag's key sits at Data.Data.Key in the Post reply, while listed flags
            // give it at Key.Value.
            Assert.Contains(read["Data"], flag => (string)flag["Key"]["Value"] == (string)created["Data"]["Data"]["Key"]);
            // An endpoint that is not the configured address is refused with a message rather than
            // a Code.
            Assert.StartsWith("Not a Web Data address", (string)new LoginFlagController().Get(StandIns.Elsewhere, accessToken)["Error"]);
        }

        [Fact]
        public void ASessionsSignInIsListedReturnedAndRemoved()
        {
            string sessionId = Guid.NewGuid().ToString();
            HCHelper.SetAuthInfo(sessionId, "ExcelQuoteAddinTest2", "excelquote", accessToken, refreshToken);

            JObject list = new HostedConfigurationApiController().Get();
            // The listing returns the stored records with their access tokens still encrypted.
            Assert.Contains(list["Data"], record => Cipher.Decrypt((string)record["AccessToken"]) == accessToken);

            JObject returned = new PopupCloseController().Post(new JObject { { "sessionId", sessionId } });
            Assert.Equal("excelquote", (string)returned["Alias"]);
            Assert.Equal(refreshToken, Cipher.Decrypt((string)returned["RefreshToken"]));

            // After Logout the record is gone, so PopupClose answers with nothing but Code 0.
            Assert.Equal(0, (int)new LogoutController().Get(sessionId)["Code"]);
            Assert.Equal(new JObject { { "Code", 0 } }, new PopupCloseController().Post(new JObject { { "sessionId", sessionId } }));

            // Stores the record again to show that PopupClose's Delete, given the session and
            // alias, removes it as well.
            HCHelper.SetAuthInfo(sessionId, "ExcelQuoteAddinTest2", "excelquote", accessToken, refreshToken);
            new PopupCloseController().Delete(new JObject { { "sessionId", sessionId }, { "alias", "excelquote" } });
            Assert.Equal(new JObject { { "Code", 0 } }, new PopupCloseController().Post(new JObject { { "sessionId", sessionId } }));
        }

        [Fact]
        public void DeleteSweepsTheExpiredSignInsOnly()
        {
            string expired = Guid.NewGuid().ToString();
            string current = Guid.NewGuid().ToString();
            HCHelper.SetAuthInfo(current, "ExcelQuoteAddinTest2", "excelquote", accessToken, refreshToken);
            // Written straight to the configuration section so that its Expire can be set a minute
            // in the past.
            var record = new JObject { { "Alias", "old" }, { "Expire", DateTime.Now.AddMinutes(-1) } };
            HCHelper.HostedConfiguratinoFactory().WriteConfigurationValue(HCHelper.HostedConfiguratinoSection(), expired, record.ToString());

            Assert.Equal(0, (int)new HostedConfigurationApiController().Delete()["Code"]);

            var section = HCHelper.HostedConfiguratinoFactory().ReadConfigurationSection(HCHelper.HostedConfiguratinoSection());
            Assert.False(section.ContainsKey(expired));
            Assert.True(section.ContainsKey(current));
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using ClosedXML.Excel;
using ExcelUtility;
using HostedConfigurationHelper;
using Maximizer.Integrator.Config;
using Newtonsoft.Json.Linq;
using OAuthHelper;
using Utility;
using Xunit;

namespace AllaDor.Tests
{
    public class LibraryTests
    {
        public LibraryTests()
        {
            StandIns.Start();
        }

        [Fact]
        public void UpdateExcelWritesTheGivenCellsAndKeepsTheRest()
        {
            var workbook = new XLWorkbook();
            workbook.AddWorksheet("Quote").Cell("A1").Value = "Quote";
            workbook.AddWorksheet("Config").Cell("A2").Value = "OpportunityKey";
            var source = new MemoryStream();
            workbook.SaveAs(source);
            source.Position = 0;

            var cells = new Dictionary<string, Dictionary<string, string>>
            {
                { "Config", new Dictionary<string, string> { { "B2", "Opportunity-1" }, { "B5", "Db" } } }
            };
            MemoryStream output = MemoryStreamExcelHelper.UpdateExcel(source, cells);

            output.Position = 0;
            var updated = new XLWorkbook(output);
            Assert.Equal("Opportunity-1", updated.Worksheet("Config").Cell("B2").GetString());
            Assert.Equal("Db", updated.Worksheet("Config").Cell("B5").GetString());
            Assert.Equal("OpportunityKey", updated.Worksheet("Config").Cell("A2").GetString());
            Assert.Equal("Quote", updated.Worksheet("Quote").Cell("A1").GetString());
        }

        [Fact]
        public void HCHelperStoresReadsAndDeletesASignIn()
        {
            string sessionId = Guid.NewGuid().ToString();
            HCHelper.SetAuthInfo(sessionId, "Db", "alias", "access", "refresh");

            JObject stored = HCHelper.GetAuthInfo(sessionId);
            Assert.Equal("alias", (string)stored["Alias"]);
            Assert.Equal("Db", (string)stored["Database"]);
            Assert.Equal("access", Cipher.Decrypt((string)stored["AccessToken"]));
            Assert.Equal("refresh", Cipher.Decrypt((string)stored["RefreshToken"]));
            Assert.True(stored["Expire"].ToObject<DateTime>() > DateTime.Now);

            HCHelper.DeleteAuthInfoBySessionId(sessionId);
            Assert.Throws<ArgumentNullException>(() => HCHelper.GetAuthInfo(sessionId));
        }

        [Fact]
        public void TheSweepRemovesExpiredSignInsOnly()
        {
            string expired = Guid.NewGuid().ToString();
            string current = Guid.NewGuid().ToString();
            HCHelper.SetAuthInfo(current, "Db", "alias", "access", "refresh");
            var record = new JObject { { "Alias", "old" }, { "Expire", DateTime.Now.AddMinutes(-1) } };
            HCHelper.HostedConfiguratinoFactory().WriteConfigurationValue(HCHelper.HostedConfiguratinoSection(), expired, record.ToString());

            HCHelper.DeleteExpiredAuthInfoBySessionId();

            var section = HCHelper.HostedConfiguratinoFactory().ReadConfigurationSection(HCHelper.HostedConfiguratinoSection());
            Assert.False(section.ContainsKey(expired));
            Assert.True(section.ContainsKey(current));
        }

        [Fact]
        public void CreateMaximizerClientBuildsItsAddressesFromCRMLiveWebURL()
        {
            MaximizerClient client = MaximizerClient.CreateMaximizerClient("excelquote");

            Assert.Equal(StandIns.Root + "/OAuth2//Token", client.AuthorizationServer.TokenEndpoint.OriginalString);
            Assert.Equal(StandIns.Root + "/OAuth2//Authorize", client.AuthorizationServer.AuthorizationEndpoint.OriginalString);
            Assert.Equal("alladorclient", client.ClientIdentifier);
        }

        [Fact]
        public void OAuthRefreshReturnsANewTokenPairAndRefusesAWrongRefreshToken()
        {
            JObject signIn = StandIns.SignIn();
            MaximizerClient client = MaximizerClient.CreateMaximizerClient("excelquote");

            Token token = client.OAuthRefresh((string)signIn["access_token"], (string)signIn["refresh_token"]);

            Assert.False(string.IsNullOrEmpty(token.access_token));
            Assert.NotEqual((string)signIn["access_token"], token.access_token);
            Assert.NotEqual((string)signIn["refresh_token"], token.refresh_token);
            Assert.ThrowsAny<Exception>(() => client.OAuthRefresh(token.access_token, "wrong"));
        }

        [Fact]
        public void CipherRoundTripsAndRefusesAForeignText()
        {
            string secret = Cipher.Encrypt("token value");

            Assert.NotEqual("token value", secret);
            Assert.Equal("token value", Cipher.Decrypt(secret));
            Assert.ThrowsAny<Exception>(() => Cipher.Decrypt("not a cipher text"));
            Assert.ThrowsAny<CryptographicException>(() => Cipher.Decrypt(Convert.ToBase64String(new byte[8])));
        }
    }
}

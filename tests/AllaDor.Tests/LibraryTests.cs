/*
 * Checks three helper libraries against the in-process servers that StandIns.Start brings up: the
 * Excel cell writer, the sweep of expired sign-in records in the hosted configuration, and the
 * Cipher round trip. Each test builds its own input, so none depends on another.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using ClosedXML.Excel;
using ExcelUtility;
using HostedConfigurationHelper;
using Maximizer.Integrator.Config;
using Newtonsoft.Json.Linq;
using Utility;
using Xunit;

namespace AllaDor.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so this runs before each one; StandIns.Start
        /// creates the server only on its first call because it sits behind a Lazy.
        /// </summary>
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
            // SaveAs leaves the stream at its end, so it is rewound for UpdateExcel to read the
            // workbook from its start.
            source.Position = 0;

            // The outer key is the sheet name, the inner key the cell address, and the value the
            // text to write; the Quote sheet is not in the map, and the asserts show it and
            // Config's A2 come through unchanged.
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
        public void TheSweepRemovesExpiredSignInsOnly()
        {
            string expired = Guid.NewGuid().ToString();
            string current = Guid.NewGuid().ToString();
            HCHelper.SetAuthInfo(current, "Db", "alias", "access", "refresh");
            // Written straight to the configuration section rather than through SetAuthInfo, so
            // that its Expire can lie one minute in the past.
            var record = new JObject { { "Alias", "old" }, { "Expire", DateTime.Now.AddMinutes(-1) } };
            HCHelper.HostedConfiguratinoFactory().WriteConfigurationValue(HCHelper.HostedConfiguratinoSection(), expired, record.ToString());

            HCHelper.DeleteExpiredAuthInfoBySessionId();

            var section = HCHelper.HostedConfiguratinoFactory().ReadConfigurationSection(HCHelper.HostedConfiguratinoSection());
            Assert.False(section.ContainsKey(expired));
            Assert.True(section.ContainsKey(current));
        }

        [Fact]
        public void CipherRoundTripsAndRefusesAForeignText()
        {
            string secret = Cipher.Encrypt("token value");

            Assert.NotEqual("token value", secret);
            Assert.Equal("token value", Cipher.Decrypt(secret));
            Assert.ThrowsAny<Exception>(() => Cipher.Decrypt("not a cipher text"));
            // Well-formed Base64 whose bytes were not produced by Encrypt must fail in the
            // decryption itself, not in parsing the text.
            Assert.ThrowsAny<CryptographicException>(() => Cipher.Decrypt(Convert.ToBase64String(new byte[8])));
        }
    }
}

/*
 * Exercises the quote controllers end to end against the seeded opportunity. Each test first signs
 * in through the OAuth flow and sets the numbering settings it needs, then creates, reads or
 * changes records and checks the replies' Code, Data and Error fields. Several controllers take
 * either an Endpoint with a plain token or an alias with encrypted access and refresh tokens, and
 * the tests use both forms. Some steps go around the controllers with a PrideRoClient to plant
 * data, such as an unreadable last quote number or a document, and then check how the controllers
 * react.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using AllaDor.Controllers;
using AllaDor.Models;
using ClosedXML.Excel;
using Newtonsoft.Json.Linq;
using ObviLix;
using ObviLix.Opportunity;
using ObviLix.Utility;
using Utility;
using Xunit;

namespace AllaDor.Tests
{
    /// <summary>
    /// The quoting jobs of rest/, through their controllers, on the seeded opportunity.
    /// </summary>
    public class QuotingTests
    {
        private const string Endpoint = StandIns.Root + "WebData/Data.svc";
        private const string OpportunityKey = "Opportunity-2001";
        /// <summary>
        /// A fresh OAuth access token for each test, since xUnit builds a new instance for each
        /// one.
        /// </summary>
        private readonly string token;

        public QuotingTests()
        {
            StandIns.Start();
            StandIns.Request();
            JObject signIn = StandIns.SignIn();
            token = (string)signIn["access_token"];
        }

        /// <summary>
        /// Round-trips the request through JSON, so any model with Alias, AccessToken and
        /// RefreshToken properties can be signed the same way; both token fields get the encrypted
        /// access token.
        /// </summary>
        private T Signed<T>(T request) where T : class
        {
            JObject json = JObject.FromObject(request);
            json["Alias"] = "excelquote";
            json["AccessToken"] = Cipher.Encrypt(token);
            json["RefreshToken"] = Cipher.Encrypt(token);
            return json.ToObject<T>();
        }

        /// <summary>
        /// A null key makes a new quote; passing an existing quote's key makes a further revision
        /// of it, as the numbering test shows.
        /// </summary>
        private JObject NewQuote(string name, string key = null)
        {
            return new ExcelQuoteController().Post(Signed(new Quote { Name = name, Key = key, OpportunityKey = OpportunityKey }));
        }

        /// <summary>
        /// Reads the settings record first because Put needs its Key; the settings give the quote
        /// ID prefix, its zero-padded width and the last number used.
        /// </summary>
        private void SetSettings(string prefix, int numOfDigits, int lastQuoteNumber)
        {
            string key = (string)new SettingsController().Get(Endpoint, token)["Data"]["Key"];
            new SettingsController().Put(new Settings
            {
                Endpoint = Endpoint, Token = token, Key = key, Prefix = prefix, NumOfDigits = numOfDigits,
                NumOfDaysBeforeExpiry = 10, lastQuoteNumber = lastQuoteNumber
            });
        }

        [Fact]
        public void SettingsAreReadAndUpdated()
        {
            SetSettings("S-", 3, 41);

            JObject settings = new SettingsController().Get("excelquote", Cipher.Encrypt(token), Cipher.Encrypt(token));

            Assert.Equal("S-", (string)settings["Data"]["Prefix"]);
            Assert.Equal(3, (int)settings["Data"]["NumOfDigits"]);
            Assert.Equal(10, (int)settings["Data"]["NumOfDaysBeforeExpiry"]);
            Assert.Equal(41, (int)settings["Data"]["lastQuoteNumber"]);
            // A token the server refuses gives Code -1 instead of an exception.
            Assert.Equal(-1, (int)new SettingsController().Get(Endpoint, "refused")["Code"]);
        }

        [Fact]
        public void NewQuotesAreNumberedFromTheSettingsAndRevisionsKeepTheirID()
        {
            // With width 4 and last number 9, the first quote takes 9 + 1 = 10, shown as T-0010,
            // and the second takes T-0011.
            SetSettings("T-", 4, 9);

            JObject first = NewQuote("First");
            JObject second = NewQuote("Second");
            // Revisions of the same key keep the ID T-0010 and count up 1 and then 2, but each is
            // stored as a new record with its own key and the opportunity copied.
            JObject revision = NewQuote("First", (string)first["Data"]["Key"]);
            JObject nextRevision = NewQuote("First", (string)first["Data"]["Key"]);

            Assert.Equal(0, (int)first["Code"]);
            Assert.Equal("T-0010", (string)first["Data"]["ID"]);
            Assert.Equal(0, (int)first["Data"]["Revision"]);
            Assert.Equal("T-0011", (string)second["Data"]["ID"]);
            Assert.Equal("T-0010", (string)revision["Data"]["ID"]);
            Assert.Equal(1, (int)revision["Data"]["Revision"]);
            Assert.Equal(2, (int)nextRevision["Data"]["Revision"]);
            Assert.NotEqual((string)first["Data"]["Key"], (string)revision["Data"]["Key"]);
            Assert.Equal(OpportunityKey, (string)revision["Data"]["OpportunityKey"]);
        }

        [Fact]
        public void AnUnreadableLastQuoteIsResetToZero()
        {
            SetSettings("R-", 2, 5);
            PrideRoClient client = ObviLixTests.SignedIn();
            // Finds the Custom record named LastQuote under application XLQUOT, which holds the
            // counter in Text1, and overwrites it with text.
            var lastQuote = client.CustomRead(new List<Criteria> { new Criteria("ApplicationId", "XLQUOT"), new Criteria("Name", "LastQuote") }.CriteriaFactory()).Single();
            client.CRUD(new JObject { { "Custom", new JObject { { "Data", new JObject { { "Key", lastQuote.Key.Value }, { "Text1", "not a number" } } } } } }, "Custom", "Update");

            JObject quote = NewQuote("After reset");

            // Code 1 marks success with a warning: the unreadable counter is reset to 0 and that 0
            // becomes this quote's number, R-00, so the next quote is R-01.
            Assert.Equal(1, (int)quote["Code"]);
            Assert.Contains("reset to zero", (string)quote["Error"]);
            Assert.Equal("R-00", (string)quote["Data"]["ID"]);
            Assert.Equal("R-01", (string)NewQuote("Next")["Data"]["ID"]);
        }

        [Fact]
        public void AQuoteIsReadListedUpdatedAndDeleted()
        {
            SetSettings("Q-", 3, 0);
            string key = (string)NewQuote("Listed")["Data"]["Key"];

            JObject read = new ExcelQuoteController().Get("excelquote", Cipher.Encrypt(token), Cipher.Encrypt(token), key);
            Assert.Equal("Listed", (string)read["Data"]["Name"]);
            // Listing by opportunity key includes the new quote; with neither an opportunity nor a
            // quote key the call fails with Code -1 but still reports the field limits under
            // Boundary.
            Assert.Contains(new QuoteController().Get(Endpoint, token, OpportunityKey, null)["Data"], q => (string)q["Key"] == key);
            Assert.Equal(-1, (int)new QuoteController().Get(Endpoint, token, null, null)["Code"]);
            Assert.Equal(1024, (int)new QuoteController().Get(Endpoint, token, null, null)["Boundary"]["DESCRIPTION_LENGTH"]);

            // The update carries only the key, name and description, and the reply keeps the ID
            // the quote got at creation from last number 0.
            JObject updated = new ExcelQuoteController().Put(Signed(new Quote { Key = key, Name = "Renamed", Description = "Changed" }));
            Assert.Equal("Q-001", (string)updated["Data"]["ID"]);
            Assert.Equal("Changed", (string)new QuoteController().Get(Endpoint, token, null, key)["Data"]["Description"]);

            Assert.Equal(0, (int)new QuoteController().Delete(new JObject { { "Token", token }, { "Endpoint", Endpoint }, { "QuoteKey", key } })["Code"]);
            Assert.Equal(-1, (int)new QuoteController().Get(Endpoint, token, null, key)["Code"]);
        }

        [Fact]
        public void ChangingAQuotesIDRenamesItsDocument()
        {
            SetSettings("D-", 2, 0);
            JObject quote = NewQuote("Documented");
            string key = (string)quote["Data"]["Key"];
            PrideRoClient client = ObviLixTests.SignedIn();
            // Plants a document on the quote, named by the pattern Quote_ID_Revision, here for ID
            // D-01 and revision 0.
            client.CRUD(new JObject { { "Document", new JObject { { "Data", new JObject { { "ParentKey", key }, { "Name", "Quote_D-01_0" } } } } } }, "Document", "Create");

            // Changing the ID to D-07 renames that document to Quote_D-07_0 and writes the new ID
            // into Text1 of the quote's child record.
            JObject put = new QuoteController().Put(new Quote { Endpoint = Endpoint, Token = token, Key = key, ID = "D-07", Revision = 0, Name = "Documented" });

            Assert.Equal(0, (int)put["Code"]);
            JObject document = new QuoteInDocumentController().Get(Endpoint, token, key);
            Assert.Equal("Quote_D-07_0", (string)document["Document"]["Name"]);
            JObject child = new SearchQuoteController().Post(new JObject { { "Alias", "excelquote" }, { "AccessToken", Cipher.Encrypt(token) }, { "RefreshToken", Cipher.Encrypt(token) }, { "QuoteKey", key } });
            Assert.Equal("D-07", (string)child["Data"].Single()["Text1"]);
        }

        [Fact]
        public void QuoteStatusesAreAddedOnceListedRenamedAndDeleted()
        {
            var controller = new QuoteStatusController();
            // The GUID keeps the name unique among the statuses already in the shared store.
            string name = "Status " + System.Guid.NewGuid();

            JObject added = controller.Post(new QuoteStatus { Endpoint = Endpoint, Token = token, Name = name });
            string key = (string)added["Data"].Single(s => (string)s["Name"] == name)["Key"];
            // Adding a name that already exists changes nothing and returns an empty Data list.
            Assert.Empty(controller.Post(new QuoteStatus { Endpoint = Endpoint, Token = token, Name = name })["Data"]);
            Assert.Single(controller.Get("excelquote", Cipher.Encrypt(token), Cipher.Encrypt(token))["Data"], s => (string)s["Name"] == name);

            controller.Put(new QuoteStatus { Endpoint = Endpoint, Token = token, Key = key, Name = name + " renamed" });
            Assert.Single(controller.Get(Endpoint, token)["Data"], s => (string)s["Name"] == name + " renamed");

            JObject deleted = controller.Delete(new QuoteStatus { Endpoint = Endpoint, Token = token, Key = key });
            // Delete answers with the remaining statuses.
            Assert.DoesNotContain(deleted["Data"], s => (string)s["Key"] == key);
        }

        [Fact]
        public void TheLastQuoteNoFieldIsFoundByItsTagOnceCreated()
        {
            var controller = new LastQuoteNoController();
            // Before the field exists, a lookup with the flag false returns an empty object.
            Assert.Empty(controller.Get(Endpoint, token, "false"));

            // With the flag true the field is created, and its schema reply carries the tag
            // ExcelAddin_LastQuoteNo, by which later lookups find it.
            JObject created = controller.Get("excelquote", Cipher.Encrypt(token), Cipher.Encrypt(token), "true");
            JObject found = controller.Get(Endpoint, token, "false");

            Assert.Equal("ExcelAddin_LastQuoteNo", (string)created["Schema"]["Data"]["TAG"]);
            Assert.Equal("Last Quote No.", (string)found["Name"]);
            Assert.Equal("ExcelAddin_LastQuoteNo", (string)controller.POST(Endpoint, token, true)["Schema"]["Data"]["TAG"]);
            // An endpoint that is not the configured Web Data address is refused with an Error
            // message.
            Assert.StartsWith("Not a Web Data address", (string)controller.Get(StandIns.Elsewhere, token, "false")["Error"]);
        }

        [Fact]
        public void SearchOpportunitiesGivesTheOpportunityWithItsParentContactAndStatus()
        {
            var request = new JObject { { "Alias", "excelquote" }, { "AccessToken", Cipher.Encrypt(token) }, { "RefreshToken", Cipher.Encrypt(token) }, { "Refresh", "false" }, { "Search", OpportunityKey } };

            JObject found = new SearchOpportunitiesController().Post(request);

            Assert.Equal(0, (int)found["Code"]);
            Assert.Equal("Northwind Traders", (string)found["Data"]["Parent"]["CompanyName"]);
            Assert.Equal("Anna Smith", (string)found["Data"]["Contact"]["FullName"]);
            Assert.Equal("In Progress", (string)found["Data"]["Status"]);
            request["Search"] = "none";
            // A search that matches no opportunity gives Code 1.
            Assert.Equal(1, (int)new SearchOpportunitiesController().Post(request)["Code"]);
        }

        [Fact]
        public void TheQuoteTotalGoesToActualRevenueWhenWonElseToForecastRevenue()
        {
            PrideRoClient client = ObviLixTests.SignedIn();
            JObject read = new JObject { { "Opportunity", new JObject {
                { "Criteria", new JObject { { "SearchQuery", PrideRoClientUtil.SearchQueryByKey(OpportunityKey) } } },
                { "Scope", PrideRoClientUtil.ReadScope(new JObject { { "ActualRevenue", 1 }, { "ForecastRevenue", 1 } }) } } } };

            // A Won status with total 300 writes 300 to ActualRevenue.
            new OpportunityController().Put(Signed(new ExcelAddinOpportunity { Status = "Won", TotalAmount = 300m, Data = new Opportunity { Key = OpportunityKey } }));
            JObject won = (JObject)client.CRUD(read, "Opportunity", "Read")["Data"].Single();
            // When the status is not Won, the total of 200 goes to ForecastRevenue, and
            // ActualRevenue keeps 300 even though the posted data carries 1.
            new OpportunityController().Put(Signed(new ExcelAddinOpportunity { Status = "In Progress", TotalAmount = 200m, Data = new Opportunity { Key = OpportunityKey, ActualRevenue = 1m } }));
            JObject open = (JObject)client.CRUD(read, "Opportunity", "Read")["Data"].Single();

            Assert.Equal(300m, (decimal)won["ActualRevenue"]);
            Assert.Equal(300m, (decimal)open["ActualRevenue"]);
            Assert.Equal(200m, (decimal)open["ForecastRevenue"]);
        }

        [Fact]
        public void AStoredTemplateIsStreamedBackWithItsConfigCellsFilled()
        {
            var templates = new QuoteTemplateController();
            // Before any template is stored, Head answers BadRequest, while Get still returns a
            // workbook named Quote.xlsx.
            Assert.Equal(HttpStatusCode.BadRequest, templates.Head(Endpoint, token).StatusCode);
            Assert.Equal("Quote.xlsx", templates.Get(Endpoint, token).Content.Headers.ContentDisposition.FileName);

            byte[] workbook = File.ReadAllBytes("download/CRMLive_ExcelQuote_Template.xlsx");
            var upload = Signed(new UploadFile { FileContent = workbook });
            Assert.Equal(0, (int)new StoreQuoteTemplateController().Post(upload)["Code"]);
            Assert.Equal(0, (int)new StoreQuoteTemplate2Controller().Post(upload)["Code"]);
            // An empty upload is refused with Code -1; the template stored just before stays, so
            // Head now answers OK.
            upload.FileContent = new byte[0];
            Assert.Equal(-1, (int)new StoreQuoteTemplateController().Post(upload)["Code"]);
            Assert.Equal(HttpStatusCode.OK, templates.Head(Endpoint, token).StatusCode);

            // Config cells B2 to B5 get the opportunity key, the quote argument, a No flag and the
            // name ExcelQuoteAddinTest2; the flag is No when there is no quote or the revision is
            // 0, and empty for revision 1.
            IXLWorksheet forOpportunity = Config(templates.Get(Endpoint, token, OpportunityKey));
            Assert.Equal(new[] { OpportunityKey, "", "No", "ExcelQuoteAddinTest2" }, Cells(forOpportunity));
            IXLWorksheet forRevision = Config(templates.Get(Endpoint, token, OpportunityKey, "Quote-1", "00001", "1", null, null, ".xlsx"));
            Assert.Equal(new[] { OpportunityKey, "Quote-1", "", "ExcelQuoteAddinTest2" }, Cells(forRevision));
            IXLWorksheet forNewQuote = Config(templates.Get(Endpoint, token, OpportunityKey, "Quote-2", "00002", "0", null, null, ".xlsx"));
            Assert.Equal("No", forNewQuote.Cell("B4").GetString());

            var client = new AllaDorDataClient(Endpoint);
            client.Authenticate(token);
            // Reads the key of the first document stored under the XLQUOT template, then asks for
            // it by document key with no opportunity; Config only checks that it comes back as a
            // workbook with a Config sheet.
            string documentKey = (string)client.DocumentReadByParentKey(client.GetQuoteTemplate("XLQUOT").Key.Value)[0]["Key"];
            Config(templates.Get(Endpoint, token, null, null, null, null, documentKey, "Stored", ".xlsx"));
            var elsewhere = templates.Get(StandIns.Elsewhere, token, null, null, null, null, documentKey, "Stored", ".xlsx");
            Assert.Contains("Not a Web Data address", elsewhere.Content.ReadAsStringAsync().Result);
        }

        private static IXLWorksheet Config(System.Net.Http.HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // Reads the whole body into memory and opens the Config sheet; the status check comes
            // first, so an error reply fails there rather than as a workbook parse error.
            return new XLWorkbook(new MemoryStream(response.Content.ReadAsByteArrayAsync().Result)).Worksheet("Config");
        }

        private static string[] Cells(IXLWorksheet config)
        {
            // Returns the four cells as text in the order B2, B3, B4, B5, empty where unset.
            return new[] { "B2", "B3", "B4", "B5" }.Select(cell => config.Cell(cell).GetString()).ToArray();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;
using ObviLix;
using ObviLix.CRMLive;
using ObviLix.Utility;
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
            Assert.Equal(token, new PrideRoClient(WebDataURL).Authenticate(token));
            string oauthToken = (string)StandIns.SignIn()["access_token"];
            Assert.Equal(oauthToken, new PrideRoClient(WebDataURL).Authenticate(oauthToken));
            Assert.Throws<PrideRoException>(() => new PrideRoClient("ExcelQuoteAddinTest2", "MASTER", "wrong").Authenticate());
            Assert.Throws<PrideRoException>(() => new PrideRoClient(WebDataURL).Authenticate("unknown"));
        }

        [Fact]
        public void CustomRecordsAreCreatedReadByCriteriaUpdatedAndDeleted()
        {
            PrideRoClient client = SignedIn();
            string applicationId = Guid.NewGuid().ToString("N").Substring(0, 6);
            client.CustomCreate(applicationId, "First", "Kind", "1", "", "", "");
            string key = (string)client.CustomCreate(applicationId, "Second", "Kind", "2", "", "", "")["Data"]["Key"];
            client.CustomCreate("other", "Second", "Kind", "3", "", "", "");

            var byName = new List<Criteria> { new Criteria("ApplicationId", applicationId), new Criteria("Name", "Second") };
            var found = client.CustomRead(byName.CriteriaFactory());
            Assert.Equal("2", found.Single().Text1);
            Assert.Equal(key, found.Single().Key.Value);

            client.CustomUpdate(key, "Renamed", "Kind");
            var all = client.CustomRead(new List<Criteria> { new Criteria("ApplicationId", applicationId) }.CriteriaFactory());
            Assert.Equal(new[] { "First", "Renamed" }, all.Select(c => c.Name).OrderBy(n => n));
            Assert.Equal("2", all.Single(c => c.Name == "Renamed").Text1);

            client.CustomDelete(key);
            Assert.Equal("First", client.CustomRead(new List<Criteria> { new Criteria("ApplicationId", applicationId) }.CriteriaFactory()).Single().Name);
            Assert.Throws<PrideRoException>(() => client.CustomDelete(key));
        }

        [Fact]
        public void CustomChildAndDocumentReadsReturnTheScopedFields()
        {
            PrideRoClient client = SignedIn();
            string name = Guid.NewGuid().ToString();
            var created = client.CRUD(new JObject { { "CustomChild", new JObject { { "Data", new JObject {
                { "ApplicationId", "XLQUOT" }, { "Name", name }, { "Text1", "00007" }, { "Number1", 2 }, { "ParentKey", "Opportunity-2001" } } } } } },
                "CustomChild", "Create");
            string key = (string)created["Data"]["Key"];
            client.CRUD(new JObject { { "Document", new JObject { { "Data", new JObject { { "ParentKey", key }, { "Name", "Quote_00007_2" } } } } } }, "Document", "Create");

            var child = client.CustomChildRead(new List<Criteria> { new Criteria("Name", name), new Criteria("Number1", 2) }.CriteriaFactory()).Single();
            Assert.Equal(key, child.Key);
            Assert.Equal("Opportunity-2001", child.ParentKey);
            Assert.Equal("00007", child.Text1);

            JArray documents = client.DocumentRead(new List<Criteria> { new Criteria("ParentKey", key) }.CriteriaFactory(),
                PrideRoClientUtil.ReadScope(new JObject { { "Key", 1 }, { "Name", 1 } }));
            JObject document = (JObject)documents.Single();
            Assert.Equal("Quote_00007_2", (string)document["Name"]);
            Assert.Equal(JTokenType.String, document["Key"].Type);
            Assert.Null(document["ParentKey"]);
        }

        [Fact]
        public void AnOpportunityIsReadWithItsKeysAndUpdated()
        {
            PrideRoClient client = SignedIn();
            JObject read = new JObject { { "Opportunity", new JObject {
                { "Criteria", new JObject { { "SearchQuery", PrideRoClientUtil.SearchQueryByKey("Opportunity-2001") } } },
                { "Scope", PrideRoClientUtil.ReadScope(new JObject { { "ParentKey", new JObject { { "ID", 1 }, { "Number", 1 } } }, { "ForecastRevenue", 1 } }) } } } };

            client.OpportunityUpdate(new JObject { { "Data", new JObject { { "Key", "Opportunity-2001" }, { "ForecastRevenue", 1234.5 } } } });
            JObject opportunity = (JObject)client.CRUD(read, "Opportunity", "Read")["Data"].Single();

            Assert.Equal("1001", (string)opportunity["ParentKey"]["ID"]);
            Assert.Null(opportunity["ParentKey"]["Value"]);
            Assert.Equal(1234.5m, (decimal)opportunity["ForecastRevenue"]);
            Assert.Throws<PrideRoException>(() => client.OpportunityUpdate(new JObject { { "Data", new JObject { { "Key", "none" } } } }));
        }

        [Fact]
        public void SchemaReadsFindTheFieldsOfAnEntityByTag()
        {
            PrideRoClient client = SignedIn();
            var byTag = new JArray(new JObject { { "Alias", new JObject { { "$IN", "Udf/$TAG(Test_Tag)" } } } });
            Assert.Empty(JObject.Parse(client.SchemaRead("Opportunity", "$AND", byTag))["Schema"]["Data"]);

            client.SchemaCreate(JObject.Parse("{'Schema':{'Data':{'Name':'Tagged','AppliesTo':['Opportunity'],'TAG':'Test_Tag'}}}"));

            JObject reply = JObject.Parse(client.SchemaRead("Opportunity", "$AND", byTag));
            Assert.Equal(0, (int)reply["Code"]);
            Assert.Equal("Tagged", (string)reply["Schema"]["Data"].Single()["Name"]);
            Assert.Empty(JObject.Parse(client.SchemaRead("AbEntry", "$AND", byTag))["Schema"]["Data"]);
        }

        [Fact]
        public void ReadSchemaGivesTheAddressBookFields()
        {
            PrideRoSchema schema = new PrideRoSchema("ExcelQuoteAddinTest2", "MASTER", "YOUR_PASSWORD");
            schema.Authenticate();

            JObject fields = schema.ReadSchema();

            Assert.Equal("Industry", (string)fields["Data"].Single()["Name"]);
            Assert.Null(fields["Data"].Single()["AppliesTo"]);
        }

        [Fact]
        public void AnUploadedDocumentIsDownloadedWithItsToken()
        {
            PrideRoClient client = SignedIn();
            string token = client.Authenticate();
            string key = (string)client.CRUD(JObject.Parse("{'Document':{'Data':{'Name':'Doc'}}}"), "Document", "Create")["Data"]["Key"];

            Assert.True(client.UploadFile(token, key, "Doc.xlsx", new MemoryStream(new byte[] { 1, 2, 3 })));

            string url = StandIns.Root + "WebData/download.aspx?DocKey=" + key + "&token=" + token;
            Assert.Equal(new byte[] { 1, 2, 3 }, Util.GetMemoryStream(url).ToArray());
            Assert.Equal(".xlsx", (string)client.DocumentReadByParentKey(null).Cast<JObject>().Single(d => (string)d["Key"] == key)["Ext"]);
            Assert.Throws<WebException>(() => Util.GetMemoryStream(url.Replace(token, "unknown")));
        }

        [Fact]
        public void TheDirectoryKnowsTheSeededAliasOnly()
        {
            Assert.Equal("ExcelQuoteAddinTest2", CRMLivePrideRoClient.GetDatabase("excelquote"));
            Assert.Equal(WebDataURL, CRMLivePrideRoClient.GetWebDataEndpointURL("excelquote"));
            Assert.Equal("Error:Provided URL is incorrect.", CRMLivePrideRoClient.GetDatabase("nobody"));
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ObviLix;
using ObviLix.Utility;
using CustomChild = ObviLix.CustomChild.Read.CustomChild;

namespace AllaDor.Models
{
    /// <summary>
    /// A quote: one CustomChild record of the app under the opportunity it belongs to; Text1 holds
    /// its ID and Number1 its revision. Alias, the tokens, Endpoint and Token come with requests and
    /// are not stored.
    /// </summary>
    public class Quote
    {
        public string Key { get; set; }
        public string OpportunityKey { get; set; }
        public string ID { get; set; }
        public int Revision { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public string Alias { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public string Endpoint { get; set; }
        public string Token { get; set; }

        public static Quote FromCustomChild(CustomChild record)
        {
            return new Quote
            {
                Key = record.Key,
                OpportunityKey = record.ParentKey,
                ID = record.Text1,
                Revision = record.Number1 ?? 0,
                Name = record.Name,
                Description = record.Description
            };
        }

        public static Quote GetQuoteByKey(PrideRoClient client, string key)
        {
            var criteria = new List<Criteria> { new Criteria("Key", key) };
            return FromCustomChild(client.CustomChildRead(criteria.CriteriaFactory()).FirstOrDefault());
        }

        public static Quote[] GetQuotesByOpportunityKey(PrideRoClient client, string opportunityKey)
        {
            var criteria = new List<Criteria>
            {
                new Criteria("ApplicationId", Utility.AppSettings.GetApplicationId()),
                new Criteria("ParentKey", opportunityKey)
            };
            return client.CustomChildRead(criteria.CriteriaFactory()).Select(FromCustomChild).ToArray();
        }

        /// <summary>
        /// The reply with the quote of quoteKey, or else with the quotes of the opportunity.
        /// </summary>
        public static JObject Get(PrideRoClient client, string opportunityKey, string quoteKey)
        {
            JObject result = new JObject();
            result["Code"] = 0;
            result["Data"] = string.IsNullOrEmpty(quoteKey)
                ? (JToken)JArray.FromObject(GetQuotesByOpportunityKey(client, opportunityKey))
                : JObject.FromObject(GetQuoteByKey(client, quoteKey));
            return result;
        }

        public JObject CreateQuote(PrideRoClient client, string applicationId)
        {
            JObject data = Data(applicationId);
            data["ParentKey"] = OpportunityKey;
            return client.CRUD(new JObject { { "CustomChild", new JObject { { "Data", data } } } }, "CustomChild", "Create");
        }

        public JObject UpdateQuote(PrideRoClient client, string applicationId)
        {
            JObject data = Data(applicationId);
            data["Key"] = Key;
            return client.CRUD(new JObject { { "CustomChild", new JObject { { "Data", data } } } }, "CustomChild", "Update");
        }

        public static JObject DeleteQuote(PrideRoClient client, string key)
        {
            return client.CRUD(new JObject { { "CustomChild", new JObject { { "Data", new JObject { { "Key", key } } } } } }, "CustomChild", "Delete");
        }

        private JObject Data(string applicationId)
        {
            return new JObject
            {
                { "ApplicationId", applicationId }, { "Name", Name }, { "Description", Description },
                { "Text1", ID }, { "Number1", Revision }
            };
        }
    }
}

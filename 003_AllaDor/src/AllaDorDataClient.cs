using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ObviLix;
using ObviLix.Custom.Read;
using ObviLix.Utility;

namespace AllaDor
{
    /// <summary>
    /// The Web Data calls only this app makes: its LoginFlag and QuoteTemplate Custom records.
    /// </summary>
    public class AllaDorDataClient : PrideRoClient
    {
        public AllaDorDataClient(string endpoint)
            : base(endpoint)
        {
        }

        private Custom[] ApplicationCustomRead(string applicationId, string name)
        {
            var criteria = new List<Criteria> { new Criteria("ApplicationId", applicationId), new Criteria("Name", name) };
            return CustomRead(criteria.CriteriaFactory());
        }

        public Custom[] LoginFlagCustomRead(string applicationId)
        {
            return ApplicationCustomRead(applicationId, "LoginFlag");
        }

        public JObject LoginFlagCustomCreate(string applicationId)
        {
            return CustomCreate(applicationId, "LoginFlag", "Signed in to the add-in", "", "", "", "");
        }

        /// <summary>
        /// The record the quote template document hangs under, created when absent.
        /// </summary>
        public Custom GetQuoteTemplate(string applicationId)
        {
            Custom template = ApplicationCustomRead(applicationId, "QuoteTemplate").FirstOrDefault();
            if (template == null)
            {
                CustomCreate(applicationId, "QuoteTemplate", "Quote template", "", "", "", "");
                template = ApplicationCustomRead(applicationId, "QuoteTemplate").First();
            }
            return template;
        }
    }
}

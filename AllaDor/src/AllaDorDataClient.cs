using System;
using System.Collections.Generic;
using System.Configuration;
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
            : base(KnownEndpoint(endpoint))
        {
        }

        /// <summary>
        /// The endpoint when it is on the scheme, host and port of the WebDataURL or CRMLiveWebURL
        /// setting; throws for any other address, so no call goes to a host the caller chose.
        /// </summary>
        public static string KnownEndpoint(string endpoint)
        {
            Uri uri;
            foreach (string known in new[] { ConfigurationManager.AppSettings["WebDataURL"], ConfigurationManager.AppSettings["CRMLiveWebURL"] })
            {
                if (!string.IsNullOrEmpty(known) && Uri.TryCreate(endpoint, UriKind.Absolute, out uri)
                    && Uri.Compare(uri, new Uri(known), UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return endpoint;
                }
            }
            throw new ArgumentException("Not a Web Data address of this server: " + endpoint);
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

/*
 * Finds the first document whose ParentKey is a given quote key and returns it in a JSON envelope,
 * after authenticating a data client with the caller's endpoint and token. On success the envelope
 * holds Code 0 and Document, and on any exception it holds Code -1 and the exception message.
 */
namespace AllaDor.Controllers
{
    using AllaDor.Models;
    using ObviLix;
    using ObviLix.Utility;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web.Http;
    using Utility;

    public class QuoteInDocumentController : ApiController
    {
        /// <summary>
        /// Get the document attached to a quote
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="token"></param>
        /// <param name="quoteKey"></param>
        /// <returns></returns>
        public JObject Get(string endpoint, string token, string quoteKey)
        {
            JObject result = new JObject();

            string applicationId = AppSettings.GetApplicationId();

            try
            {
                PrideRoClient client = new AllaDorDataClient(endpoint);
                client.Authenticate(token);

                List<Criteria> criteria = new List<Criteria>();

                // The quote is resolved before the document lookup, so any exception while
                // resolving it goes to the error branch and no document is read.
                Quote quote = Quote.FromCustomChild(Util.GetQuoteCustomChild(client, applicationId, quoteKey));
                string quoteId = quote.ID;

                //Fetch parent
                criteria.Add(new Criteria("ParentKey", quoteKey));

                // FirstOrDefault keeps one document even when several share the parent key; with
                // none, document is null and Document is stored as a JSON null.
                JObject document = client.DocumentRead(PrideRoClientUtil.CriteriaFactory(criteria), PrideRoClientUtil.DocumentReadScope()).FirstOrDefault() as JObject;

                result["Code"] = 0;
                result["Document"] = document;

            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result["Error"] = ex.Message;
            }


            return result;
        }

        /// <summary>
        /// Get document revision in document name
        /// </summary>
        /// <param name="document"></param>
        /// <returns></returns>
        private int GetDocumentRevision(JToken document)
        {
            string name = string.Format("{0}", document["Name"]);
            // Removes every case-insensitive Quote_<digits>_ run and parses what is left, e.g.
            // Name Quote_12_3 gives 3; if anything else remains, such as Quote_12_3.xlsx leaving
            // 3.xlsx, Int32.Parse throws.
            int revision = Int32.Parse(Regex.Replace(name, @"Quote_\d+_", "", RegexOptions.IgnoreCase));
            return revision;
        }
    }
}

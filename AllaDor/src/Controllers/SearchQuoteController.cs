/*
 * Reads the custom child records whose Key equals the request's QuoteKey. It returns them as an
 * array under Data with Code 0, or returns Code -1 with the exception message on any failure.
 * Authentication never refreshes the token, and the client is authenticated before the read.
 */
using ObviLix;
using ObviLix.AbEntry;
using ObviLix.AbEntry.Read;
using ObviLix.CustomChild;
using ObviLix.Utility;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace AllaDor.Controllers
{
    public class SearchQuoteController : ApiControllerTemplate
    {
        public JObject Post(JObject value)
        {
            JObject response = new JObject();

            string authenticatedToken = null;

            try
            {
                // Get fields
                var alias = string.Format("{0}", value["Alias"]);
                var accessToken = string.Format("{0}", value["AccessToken"]);
                var refreshToken = string.Format("{0}", value["RefreshToken"]);
                

                // Authenticate
                authenticatedToken = AuthenticateWithoutRefresh(alias, accessToken, refreshToken).access_token;

                // Open Client
                ObviLix.PrideRoClient client = new ObviLix.PrideRoClient(webDataUrl);

                client.Authenticate(authenticatedToken);

                // building search criteria
                JObject criteria = new JObject();
                JObject searchQuery = new JObject();

                JObject key = new JObject();

                // A missing QuoteKey formats to empty text, so the query becomes {"SearchQuery":
                // {"$EQ": {"Key": ""}}} instead of failing here.
                key.Add("Key", string.Format("{0}", value["QuoteKey"]));

                searchQuery.Add("$EQ", key);

                criteria.Add("SearchQuery", searchQuery);
                var results = client.CustomChildRead(criteria);

                response["Code"] = 0;
                response["Data"] = JArray.FromObject(results);

            }
            catch (Exception e)
            {
                response["Code"] = -1;
                response.Add("Error", e.Message);
            }


            return response;
        }
    }
}

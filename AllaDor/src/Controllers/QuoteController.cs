/*
 * Serves quote records through GET, PUT and DELETE. Each action builds an AllaDorDataClient from
 * the caller's endpoint and authenticates it with the caller's token before any read or write.
 * Each replies with a JSON object holding Code 0 and Data, or Code -1 and Error. GET also returns
 * the maximum string lengths from Boundary so a client can limit its input. PUT renames the linked
 * document when the quote's ID differs from the stored one, then saves the quote, and DELETE
 * removes a quote by key.
 */
using AllaDor.Models;
using ObviLix;
using ObviLix.CustomChild;
using ObviLix.Json;
using ObviLix.Utility;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.UI.WebControls;
using Utility;

namespace AllaDor.Controllers
{
    public class QuoteController : ApiControllerTemplate
    {
        //GET api/quote?endpoint={endpoint}&token={token}&opportunityKey={opportunityKey}&quoteKey={quoteKey}
        public JObject Get(string endpoint, string token, string opportunityKey, string quoteKey)
        {
            // The Boundary limits are set before the try, so they appear in the reply even when
            // the lookup fails.
            JObject result = new JObject(new JProperty("Boundary", new JObject(
                new JProperty("LENGTH", Boundary.MaxString.LENGTH),
                new JProperty("NAME_LENGTH", Boundary.MaxString.NAME_LENGTH),
                new JProperty("DESCRIPTION_LENGTH", Boundary.MaxString.DESCRIPTION_LENGTH)
                )));
            try
            {
                AllaDorDataClient client = new AllaDorDataClient(endpoint);
                client.Authenticate(token);

                // opportunityKey takes priority: when both keys are given, the opportunity's quote
                // list is returned and quoteKey is ignored. With neither key, the thrown exception
                // becomes Code -1.
                if (!string.IsNullOrEmpty(opportunityKey))
                {
                    Quote[] quotes = Quote.GetQuotesByOpportunityKey(client, opportunityKey);
                    result["Code"] = 0;
                    result["Data"] = JArray.FromObject(quotes);
                }
                else if (!string.IsNullOrEmpty(quoteKey))
                {
                    Quote quote = Quote.GetQuoteByKey(client, quoteKey);
                    result["Code"] = 0;
                    result["Data"] = JObject.FromObject(quote);
                }
                else 
                {
                    throw new Exception("Unexpected condition");
                }

                return result;

            }
            catch (Exception e)
            {
                result["Code"] = -1;
                result["Error"] = e.Message;
                return result;
            }
        } // Get()

        // PUT api/Quote
        [HttpPut]
        public JObject Put(Quote quote)
        {
            JObject result = new JObject();

            try
            {
                //get current parent document information.
                //if parent document is changed, change the name of this document.
                AllaDorDataClient client = new AllaDorDataClient(quote.Endpoint);
                client.Authenticate(quote.Token);

                //read custom child
                List<Criteria> criteriaList = new List<Criteria>();
                criteriaList.Add(new Criteria("Key", quote.Key));
                // The stored copy is read by Key so its ID can be compared with the incoming one.
                ObviLix.CustomChild.Read.CustomChild customChild = client.CustomChildRead(PrideRoClientUtil.CriteriaFactory(criteriaList)).FirstOrDefault();

                Quote quoteParent = Quote.FromCustomChild(customChild);

                //if document is dirty, change the name
                if (quote.ID != quoteParent.ID)
                {
                    // Rename failures are caught here and put in Error without stopping the save,
                    // so a reply can carry Code 0 together with Error.
                    try {
                        //set document name
                        JObject query = new JObject(
                                            new JProperty("SearchQuery", new JObject(
                                                new JProperty("$EQ", new JObject(
                                                    new JProperty("ParentKey", quote.Key)
                                                    ))))
                                            );

                        JObject fields = new JObject(
                                            new JProperty("Fields", new JObject(
                                                    new JProperty("Key", 1)
                                                ))
                                              );
                        JArray docs = client.DocumentRead(query, fields);

                        //set document if the doc exists
                        if (docs.Count > 0)
                        {
                            // Only the first matching document is renamed, to
                            // Quote_{ID}_{Revision}; for ID 12 and Revision 3 the name is
                            // Quote_12_3.
                            JObject docUpdate = new JObject(
                                                    new JProperty("Data",
                                                    new JObject(
                                                        new JProperty("Name", "Quote_" + quote.ID + "_" + quote.Revision),
                                                        new JProperty("Key", docs[0]["Key"])
                                                        )));
                            client.DocumentUpdate(docUpdate);
                        }

                    }
                    catch (Exception ex)
                    {
                        result["Error"] = ex.Message;
                    }
                }

                string applicationId = AppSettings.GetApplicationId();
                JObject obj = quote.UpdateQuote(client, applicationId);
                result["Code"] =  0;

                // Data is the quote as it stands after UpdateQuote, serialized to a string and
                // parsed back into a JObject.
                result["Data"] = JsonConvert.DeserializeObject<JObject>(JsonConvert.SerializeObject(quote));
                    
                return result;
            }
            catch (Exception e)
            {
                result["Code"] = -1;
                result["Error"] = e.Message;
                return result;
            }

        } // Put()

        [HttpDelete]
        // DELETE api/Quote
        public JObject Delete(JObject data)
        {
            //get ApplicationId
            string applicationId = AppSettings.GetApplicationId();

            JObject result = new JObject();

            try
            {
                // string.Format turns a missing Token, Endpoint or QuoteKey into an empty string
                // rather than null, so absent fields reach the client calls as empty strings.
                string token = string.Format("{0}", data["Token"]);
                string endpoint = string.Format("{0}", data["Endpoint"]);
                string quoteKey = string.Format("{0}", data["QuoteKey"]);

                ObviLix.PrideRoClient client = new AllaDorDataClient(endpoint);
                client.Authenticate(token);

                Quote.DeleteQuote(client, quoteKey);
                result["Code"] = 0;

                return result;
            }
            catch (Exception e)
            {
                result["Code"] = -1;
                result["Error"] = e.Message;
                return result;
            }

        } // delete()
    }
}

/*
 * Web API endpoints that save and read quotes as custom child records of the data service for an
 * Excel client. Each action first turns the caller's alias and tokens into a live access token,
 * builds an AllaDorDataClient on webDataUrl and works through it. Post either adds a revision to
 * an existing quote or takes a new quote number from a shared last-quote record, then saves the
 * quote and reads it back. Put rewrites a stored quote in place. Every result is a JObject with
 * Code and either Data or Error, and exceptions become Code -1 rather than HTTP errors.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Utility;
using System.Net.Http.Headers;
using ObviLix;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using AllaDor.Models;
using ObviLix.CustomChild;
using ObviLix.CustomChild.Read;
using ObviLix.Custom.Read;
using ObviLix.Utility;
using OAuthHelper;

namespace AllaDor.Controllers
{
    public class ExcelQuoteController : ApiControllerTemplate
    {
        /// <summary>
        /// Creates a quote record. With a Key, the quote keeps the stored ID and gets the next
        /// revision; without one, it takes a fresh number from the last-quote counter at revision
        /// 0. Success returns Code 0, or Code 1 when the counter could not be parsed and was reset.
        /// </summary>
        public JObject Post(Quote quote)
        {
            var applicationId = AppSettings.GetApplicationId();
            var retVal = new JObject();
            Custom lastQuote = null;
            // Stays 0 unless the stored counter text fails to parse; it is reported as Code on
            // success.
            int p_ReturnCode = 0;

            try
            {

                // The token pair returned here is the one sent back encrypted in Data, so the
                // client should keep those values for its next call.
                var token = Authenticate(quote.Alias, quote.AccessToken, quote.RefreshToken);
                var accessToken = token.access_token;

                var client = new AllaDorDataClient(webDataUrl);
                client.Authenticate(accessToken);

                if (!string.IsNullOrEmpty(quote.Key))
                {
                    // Only ID is taken from the stored quote. The revision is recomputed across
                    // all records that share that ID, so a key to any revision produces a revision
                    // above the highest.
                    var updateQuote = Models.Quote.GetQuoteByKey(client, quote.Key);
                    quote.ID = updateQuote.ID;
                    quote.Revision = GetRevision(client, applicationId, quote.ID);
                }
                else
                {
                    lastQuote = GetLastQuote(client, applicationId);
                    int newQuoteNo = 0;

                    // With no counter record yet, one is created holding 0, and the new quote
                    // takes number 0.
                    if (lastQuote == null)
                    {

                        CreateLastQuote(client, applicationId, newQuoteNo);

                    }
                    else
                    {
                        // Text1 holds the counter as text. For example, "41" parses, becomes 42
                        // and is written back. Text that does not parse restarts the counter at 0,
                        // with Code 1 and an Error message beside the data.
                        if (!Int32.TryParse(lastQuote.Text1, out newQuoteNo))
                        {
                            newQuoteNo = 0;
                            p_ReturnCode = 1;
                            retVal["Error"] = "Error! Failed to read the next Quote ID from the database record. Quote ID is now reset to zero.";
                        }
                        else
                        {
                            newQuoteNo++;
                        }

                        string key = lastQuote.Key.Value;

                        // The counter is written back before the quote is created, so a later
                        // failure in this request still uses up the number.
                        UpdateLastQuote(client, key, applicationId, newQuoteNo);

                    }

                    Settings settings = Models.Settings.Read(client, applicationId);
                    // Settings turn the bare number into the quote ID format; the counter itself
                    // stores only the number.
                    quote.ID = settings.ParseQuoteID(newQuoteNo);
                    quote.Revision = 0;
                }
                

                var p = quote.CreateQuote(client, applicationId);


                // The record just saved is read back by application, name, ID and revision, so the
                // response shows what the store holds rather than the submitted object.
                List<Criteria> criteriaList = new List<Criteria>();
                criteriaList.Add(new Criteria("ApplicationId", applicationId));
                criteriaList.Add(new Criteria("Name", quote.Name));
                criteriaList.Add(new Criteria("Text1", quote.ID));
                criteriaList.Add(new Criteria("Number1", quote.Revision));
                var criteria = criteriaList.CriteriaFactory();


                var q = client.CustomChildRead(criteria).FirstOrDefault();
                var inserted = Models.Quote.FromCustomChild(q);


                //success
                retVal["Code"] = p_ReturnCode;
                retVal["Data"] = JObject.FromObject(inserted);

                retVal["Data"]["AccessToken"] = Cipher.Encrypt(token.access_token);
                retVal["Data"]["RefreshToken"] = Cipher.Encrypt(token.refresh_token);

                return retVal;
            }
            catch (Exception ex)
            {

                retVal["Code"] = -1;
                retVal["Error"] = ex.Message + "; Trace:" + ex.StackTrace;

                return retVal;
            }


        }

        /// <summary>
        /// Returns whatever Quote.Get builds for quoteKey, without the Code/Data wrapper on
        /// success; only failures use the Code -1 shape. No tokens are returned here.
        /// </summary>
        public JObject Get(string alias, string accessToken, string refreshToken, string quoteKey)
        {
            var retVal = new JObject();

            try
            {
                var token = AuthenticateWithoutRefresh(alias, accessToken, refreshToken);

				var client = new AllaDorDataClient(webDataUrl);
				client.Authenticate(token.access_token);

                return Quote.Get(client, "", quoteKey);
            }
            catch (Exception ex)
            {
                retVal["Code"] = -1;
                retVal["Error"] = ex.Message + "; Trace:" + ex.StackTrace;
                return retVal;
            }
        }

        /// <summary>
        /// Updates an existing quote found by Key. ID and Revision are overwritten from the stored
        /// record, so the caller cannot move the quote to another number or revision. The response
        /// echoes the submitted quote rather than rereading it.
        /// </summary>
        [System.Web.Http.HttpPut]
        public JObject Put(Quote quote)
        {
            var applicationId = AppSettings.GetApplicationId();

            var retVal = new JObject();

            try
            {
                var token = Authenticate(quote.Alias, quote.AccessToken, quote.RefreshToken);
                var accessToken = token.access_token;

                var client = new AllaDorDataClient(webDataUrl);
				client.Authenticate(accessToken);

                List<Criteria> criteriaList = new List<Criteria>();
                criteriaList.Add(new Criteria("Key", quote.Key));
                var criteria = criteriaList.CriteriaFactory();
                var q = client.CustomChildRead(criteria).FirstOrDefault();
                var updateQuote = Models.Quote.FromCustomChild(q);

                quote.ID = updateQuote.ID;
                quote.Revision = updateQuote.Revision;

                var p = quote.UpdateQuote(client, applicationId);


                //success
                retVal["Code"] = 0;
                retVal["Data"] = JObject.FromObject(quote);

                retVal["Data"]["AccessToken"] = Cipher.Encrypt(token.access_token);
                retVal["Data"]["RefreshToken"] = Cipher.Encrypt(token.refresh_token);

                return retVal;

            }
            catch (Exception ex)
            {
                retVal["Code"] = -1;
                retVal["Error"] = ex.Message + "; Trace:" + ex.StackTrace;
                return retVal;
            }
        }

        /// <summary>
        /// Gives the next revision for a quote ID: the highest Revision among all its records plus
        /// one. For example, revisions 0, 1 and 2 give 3. With no matching records, Max throws
        /// InvalidOperationException, which Post reports as Code -1.
        /// </summary>
        private int GetRevision(AllaDorDataClient client, string applicationId, string quoteID)
        {
            var criteriaList = new List<Criteria>();
            criteriaList.Add(new Criteria("ApplicationId", applicationId));
            criteriaList.Add(new Criteria("Text1", quoteID));

            var customChildren = client.CustomChildRead(criteriaList.CriteriaFactory());
            var items = customChildren.Select(customChild => Models.Quote.FromCustomChild(customChild));
            var result = items.Max(q => q.Revision);

            return result + 1;

        }

    }
}

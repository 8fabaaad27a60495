/*
 * Lets callers create, list, rename and delete quote statuses, each stored as a custom record of
 * the configured application and tagged QuoteStatus. Every action builds its own data client from
 * the caller's endpoint and token, except the OAuth Get, which takes its token from the base class
 * and uses webDataUrl. After any change the action reads the whole list again through
 * GetQuoteStatusList, so the response carries the current set. All actions return the same
 * envelope: Code 0 with Data on success, or Code -1 with the exception message as Error.
 */
namespace AllaDor.Controllers
{
    using AllaDor.Models;
    using ObviLix;
    using ObviLix.Custom;
    using ObviLix.Custom.Read;
    using ObviLix.Utility;
    using Newtonsoft.Json.Linq;
    using OAuthHelper;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Http;
    using System.Web.Http;
    using Utility;

    /// <summary>
    /// Authenticate and webDataUrl, used by the OAuth Get, come from the ApiControllerTemplate base
    /// class.
    /// </summary>
    public class QuoteStatusController : ApiControllerTemplate
    {
        /// <summary>
        /// The read filter matches this value against Description, and the same constant is passed
        /// to CustomCreate and CustomUpdate, so the lists only show records written with this exact
        /// value.
        /// </summary>
        private const string QUOTE_STATUS = "QuoteStatus";

        /// <summary>
        /// Add quote status
        /// </summary>
        /// <param name="quoteStatus"></param>
        /// <returns></returns>
        public JObject Post(QuoteStatus quoteStatus)
        {
            string applicationId = AppSettings.GetApplicationId();

            JObject result = new JObject();

            try
            {
                AllaDorDataClient client =
                    new AllaDorDataClient(quoteStatus.Endpoint);
                client.Authenticate(quoteStatus.Token);

                /// Check if exist
                if (IsExist(client, applicationId, quoteStatus.Name))
                {
                    result["Code"] = 0;
                    result["Data"] = new JArray();
                }
                else
                {
                    JObject createResult =
                        client.CustomCreate(applicationId, quoteStatus.Name, QUOTE_STATUS, "", "", "", "");

                    JObject data = createResult["Data"] as JObject;

                    // The list is read again rather than built from the create result, so Data
                    // comes from the same read path as Get.
                    QuoteStatus[] quoteStatusList = GetQuoteStatusList(client, applicationId);

                    result["Code"] = 0;
                    result["Data"] = JArray.FromObject(quoteStatusList);
                }
                return result;
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result["Error"] = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Get quote statuses
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public JObject Get(string endpoint, string token)
        {
            string applicationId = AppSettings.GetApplicationId();

            JObject result = new JObject();

            try
            {
                AllaDorDataClient client =
                    new AllaDorDataClient(endpoint);
                client.Authenticate(token);

                QuoteStatus[] quoteStatusList = GetQuoteStatusList(client, applicationId);

                result["Code"] = 0;
                result["Data"] = JArray.FromObject(quoteStatusList);
                return result;
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result["Error"] = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Get quote statuses with oauth authentication
        /// </summary>
        /// <param name="alias"></param>
        /// <param name="accessToken"></param>
        /// <param name="refreshToken"></param>
        /// <returns></returns>
        public JObject Get(string alias, string accessToken, string refreshToken)
        {
            string applicationId = AppSettings.GetApplicationId();

            JObject result = new JObject();

            try
            {
                // The Token returned by the base class's Authenticate supplies the access token
                // for the client, and the endpoint is webDataUrl rather than a value from the
                // caller.
                Token token = Authenticate(alias, accessToken, refreshToken);
                string accessTokenStr = token.access_token;

                AllaDorDataClient client =
                    new AllaDorDataClient(webDataUrl);
                client.Authenticate(accessTokenStr);

                QuoteStatus[] quoteStatusList = GetQuoteStatusList(client, applicationId);

                result["Code"] = 0;
                result["Data"] = JArray.FromObject(quoteStatusList);
                // Both tokens of the Token used for this request go back to the caller after
                // passing through Cipher.Encrypt.
                result["AccessToken"] = Cipher.Encrypt(token.access_token);
                result["RefreshToken"] = Cipher.Encrypt(token.refresh_token);
                return result;
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result["Error"] = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Update quote status
        /// </summary>
        /// <param name="quoteStatus"></param>
        /// <returns></returns>
        [HttpPut]
        public JObject Put(QuoteStatus quoteStatus)
        {
            string applicationId = AppSettings.GetApplicationId();

            JObject result = new JObject();

            try
            {
                // string.Format with {0} turns a null property into an empty string, so a missing
                // field reaches the client as an empty value instead of null.
                string token = string.Format("{0}", quoteStatus.Token);
                string endpoint = string.Format("{0}", quoteStatus.Endpoint);
                string key = string.Format("{0}", quoteStatus.Key);
                string name = string.Format("{0}", quoteStatus.Name);

                AllaDorDataClient client =
                    new AllaDorDataClient(endpoint);
                client.Authenticate(token);

                // Renames by key only; unlike Post there is no name check, so a status can be
                // given a name that already exists.
                JObject updateResult = client.CustomUpdate(key, name, QUOTE_STATUS);

                QuoteStatus[] quoteStatusList = GetQuoteStatusList(client, applicationId);

                result["Code"] = 0;
                result["Data"] = JArray.FromObject(quoteStatusList);
                return result;
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result["Error"] = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Delete quote status
        /// </summary>
        /// <param name="quoteStatus"></param>
        /// <returns></returns>
        [HttpDelete]
        public JObject Delete(QuoteStatus quoteStatus)
        {
            string applicationId = AppSettings.GetApplicationId();

            JObject result = new JObject();

            try
            {
                string token = string.Format("{0}", quoteStatus.Token);
                string endpoint = string.Format("{0}", quoteStatus.Endpoint);
                string key = string.Format("{0}", quoteStatus.Key);

                AllaDorDataClient client =
                    new AllaDorDataClient(endpoint);
                client.Authenticate(token);

                // Only Key is used to delete; Name in the posted model is ignored.
                client.CustomDelete(key);

                QuoteStatus[] quoteStatusList = GetQuoteStatusList(client, applicationId);

                result["Code"] = 0;
                result["Data"] = JArray.FromObject(quoteStatusList);
                return result;
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result["Error"] = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Get quote status list
        /// </summary>
        /// <param name="client"></param>
        /// <param name="applicationId"></param>
        /// <returns></returns>
        private QuoteStatus[] GetQuoteStatusList(AllaDorDataClient client, string applicationId)
        {
            /// Set criteria
            List<Criteria> criteria = new List<Criteria>();

            // Limits the read to records of this application whose Description is QuoteStatus.
            Criteria criteriaByApplicationId = new Criteria("ApplicationId", applicationId);
            criteria.Add(criteriaByApplicationId);

            Criteria criteriaByDescription = new Criteria("Description", QUOTE_STATUS);
            criteria.Add(criteriaByDescription);
            
            Custom[] quoteStatusCustomList = client.CustomRead(PrideRoClientUtil.CriteriaFactory(criteria));
            
            // Only Name and Key are copied into each item, so Token and Endpoint stay unset in the
            // returned list, and the order is whatever CustomRead returns.
            QuoteStatus[] quoteStatusList = quoteStatusCustomList.Select(custom => new QuoteStatus()
                                            {
                                                Name = custom.Name,
                                                Key = custom.Key.Value
                                            }).ToArray();

            return quoteStatusList;
        }

        /// <summary>
        /// Check if quote status is exist
        /// </summary>
        /// <param name="client"></param>
        /// <param name="applicationId"></param>
        /// <param name="quoteStatusName"></param>
        /// <returns></returns>
        private bool IsExist(AllaDorDataClient client, string applicationId, string quoteStatusName)
        {
            // Reads the full list and compares names with ==, so the check is exact and
            // case-sensitive, and each Post costs one extra list read before creating.
            QuoteStatus[] quoteStatusList = GetQuoteStatusList(client, applicationId);

            return quoteStatusList.Any(x => x.Name == quoteStatusName);
        }
    }
}

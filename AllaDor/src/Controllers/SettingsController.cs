/*
 * Reads and updates the application's settings record together with a separate last-quote-number
 * record, through a data client authenticated on each request. The two Get actions differ only in
 * how they authenticate: one uses an endpoint and token, the other OAuth through the base class
 * with webDataUrl. Both delegate to the private Get(client), which creates any missing record
 * before reading. Put first makes sure the last-quote record exists, updates it when the supplied
 * number parses, then updates the settings fields and returns a fresh read.
 */
namespace AllaDor.Controllers
{
    using ObviLix.Custom;
    using ObviLix.Custom.Read;
    using Models;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Net.Http;
    using System.Web.Http;
    using Utility;

    public class SettingsController : ApiControllerTemplate
    {
        /// <summary>
        /// Get settings to edit by token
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
                /// Authentication
                AllaDorDataClient client =
                    new AllaDorDataClient(endpoint);
                client.Authenticate(token);

                /// Get Settings
                
                return Get(client);
                
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result["Error"] = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Get settings to edit by OAUTH
        /// </summary>
        /// <param name="alias"></param>
        /// <param name="accessToken"></param>
        /// <param name="refreshToken"></param>
        /// <returns></returns>
        public JObject Get(string alias, string accessToken, string refreshToken)
        {
            JObject result = new JObject();

            try
            {
                /// Authentication
                string token = AuthenticateWithoutRefresh(alias, accessToken, refreshToken).access_token;
                AllaDorDataClient client =
                    new AllaDorDataClient(webDataUrl);
                client.Authenticate(token);

                /// Get Settings
                
                return Get(client);
                
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result["Error"] = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// Update settings
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        [HttpPut]
        public JObject Put(Settings settings)
        {
            string applicationId = AppSettings.GetApplicationId();

            JObject result = new JObject();
            int qn = 0;
            try
            {
                // string.Format turns null properties into empty strings, so a null Prefix, for
                // example, is passed to Settings.Update as an empty prefix.
                string token = string.Format("{0}", settings.Token);
                string endpoint = string.Format("{0}", settings.Endpoint);
                string key = string.Format("{0}", settings.Key);
                string prefix = string.Format("{0}", settings.Prefix);
                string numOfDigits = string.Format("{0}", settings.NumOfDigits);
                string numOfDaysBeforeExpiry = string.Format("{0}", settings.NumOfDaysBeforeExpiry);
                string lastQuoteNumber = string.Format("{0}", settings.lastQuoteNumber);

                /// Authentication
                AllaDorDataClient client =
                    new AllaDorDataClient(endpoint);
                client.Authenticate(token);

                
                //create last quote number record
                Custom lastQuote = GetLastQuote(client, applicationId);
                // Starts at 0, so when the last-quote record is missing it is created holding 0
                // and the supplied lastQuoteNumber is ignored on this call.
                int lastQuoteNumbercompare = 0;
                if (lastQuote == null)
                {
                    CreateLastQuote(client, applicationId, lastQuoteNumbercompare);
                }
                else
                {
                    string lastQuoteKey = lastQuote.Key.Value;
                        //update
                        if (Int32.TryParse(lastQuoteNumber,out lastQuoteNumbercompare))//check
                        {
                            JObject customUpdateLastQuote = UpdateLastQuote(client, lastQuoteKey, applicationId, lastQuoteNumbercompare);
                        }
                }

                /// Update settings
                AllaDor.Models.Settings.Update(client, key, prefix, numOfDigits, numOfDaysBeforeExpiry);

                // The settings are read back after the update so that Data shows what was stored
                // rather than the submitted model.
                AllaDor.Models.Settings updateSettings =
                    Models.Settings.Read(client, applicationId);

                result["Code"] = 0;
                result["Data"] = JObject.FromObject(updateSettings);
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
        /// Get settings
        /// </summary>
        /// <param name="client"></param>
        /// <returns></returns>
        private JObject Get(AllaDorDataClient client)
        {
            JObject result = new JObject();

            try
            {
                string applicationId = AppSettings.GetApplicationId();

                /// Read setting
                AllaDor.Models.Settings settings =
                    AllaDor.Models.Settings.Read(client, applicationId);

                /// Create setting if not exist
                if (settings == null)
                {
                    JObject createResult = AllaDor.Models.
                        Settings.Create(client, applicationId);

                    JObject createData = createResult["Data"] as JObject;

                    settings = AllaDor.Models.Settings.Read(client, applicationId);
                }


                /// Read Last Quote Number 
                Custom LastQuoteNumber = GetLastQuote(client, applicationId);
                int lastQuoteNumber = 0;
                string paName = "";
                // Reading also creates a missing last-quote record, holding 0, and 0 is then
                // reported.
                if (LastQuoteNumber == null)
                {
                    CreateLastQuote(client, applicationId, lastQuoteNumber);
                }
                else
                {
                    // Text1 holds the number as text; if it does not parse, TryParse leaves 0, so
                    // an unreadable value is reported as 0.
                    Int32.TryParse(LastQuoteNumber.Text1, out lastQuoteNumber);
                }
                settings.lastQuoteNumber = lastQuoteNumber;


                /// Put in result
                result["Code"] = 0;
                result["Data"] = JObject.FromObject(settings);
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                // Unlike the public actions, the error text here also carries the stack trace
                // after a semicolon.
                result["Error"] = ex.Message + ";" + ex.StackTrace;
            }

            return result;
        }
    }
}

/*
 * Base class for the API controllers. It picks the data-service endpoint for the current platform
 * type and checks encrypted access tokens against that endpoint. It renews tokens with an OAuth
 * refresh_token grant, and it reads or writes the custom record named LastQuote, which holds a
 * counter. Config must run before a client is built from webDataUrl, because on CRMLive the
 * constructor leaves the field null and Config resolves it per alias. platformType and webDataUrl
 * are per-instance state: the constructor sets them and each Config call overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using ObviLix;
using ObviLix.CRMLive;
using ObviLix.Custom.Read;
using ObviLix.Custom;
using ObviLix.Utility;
using OAuthHelper;
using System.Configuration;
using System.Net;
using System.IO;
using Newtonsoft.Json;

namespace AllaDor.Controllers
{
    public class ApiControllerTemplate : ApiController
    {
        /// <summary>
        /// Read from Util at construction and read again on every Config call, so it holds the
        /// latest lookup.
        /// </summary>
        protected PlatformType platformType;
        /// <summary>
        /// This is the endpoint handed to new PrideRoClient instances. It stays null until Config
        /// runs on CRMLive, and for any platform type the constructor's switch does not list.
        /// </summary>
        protected string webDataUrl;
        protected string customerAlias = null;

        public ApiControllerTemplate()
        {
            platformType = Util.GetPlatformType();
            // On-premise installs share one endpoint from app settings. CRMLive endpoints depend
            // on the alias, which is not known yet, so they are left to Config.
            switch (platformType)
            {
                case PlatformType.CRMLive:
                    webDataUrl = null;
                    break;
                case PlatformType.OnPremise:
                    webDataUrl = ConfigurationManager.AppSettings["WebDataURL"];
                    break;
            }
        }

        /// <summary>
        /// Decrypts both tokens, resolves the endpoint for the alias and tries the access token
        /// first. If that call throws, a client created for the alias refreshes the pair, and the
        /// method authenticates again with the new access token. A failure on that retry is not
        /// caught and reaches the caller. The Token returned holds decrypted values, so callers
        /// must encrypt them before sending them out.
        /// </summary>
        protected Token Authenticate(string alias, string accessToken, string refreshToken)
        {
            Token token = new Token();
            string authenticatedToken = null;
            accessToken = Utility.Cipher.Decrypt(accessToken);
            refreshToken = Utility.Cipher.Decrypt(refreshToken);

            Config(alias);

            PrideRoClient client = new PrideRoClient(webDataUrl);

            try
            {
                authenticatedToken = client.Authenticate(accessToken);
                token.access_token = accessToken;
                token.refresh_token = refreshToken;
            }
            catch (Exception)
            {
                // Any exception from the first Authenticate lands here, not only a refused token.
                MaximizerClient valrariaWebAPI = MaximizerClient.CreateMaximizerClient(alias);
                string endpoint;
                valrariaWebAPI.GetCustomParameters(out endpoint);
                token = valrariaWebAPI.OAuthRefresh(accessToken, refreshToken);
                authenticatedToken = client.Authenticate(token.access_token);
            }

            // A call that returns without throwing can still yield null or empty, and that counts
            // as a rejected login.
            if (string.IsNullOrEmpty(authenticatedToken))
            {
                throw new Exception("Unauthenticated: " + alias);
            }

            return token;
        }

        /// <summary>
        /// Same check as Authenticate, but without the refresh step. Any failure of the access
        /// token reaches the caller, who must handle renewal.
        /// </summary>
        protected Token AuthenticateWithoutRefresh(string alias, string accessToken, string refreshToken)
        {
            Token token = new Token();
            string authenticatedToken = null;
            accessToken = Utility.Cipher.Decrypt(accessToken);
            refreshToken = Utility.Cipher.Decrypt(refreshToken);

            Config(alias);

            PrideRoClient client = new PrideRoClient(webDataUrl);

            try
            {
                authenticatedToken = client.Authenticate(accessToken);
                token.access_token = accessToken;
                token.refresh_token = refreshToken;
            }
            catch (Exception ex)
            {
                throw ex; 
            }

            if (string.IsNullOrEmpty(authenticatedToken))
            {
                throw new Exception("Unauthenticated: " + alias);
            }

            return token;
        }

        /// <summary>
        /// Sets platformType and webDataUrl for the alias. Every platform type other than OnPremise
        /// resolves the endpoint from the alias.
        /// </summary>
        public void Config(string alias)
        {
            platformType = Util.GetPlatformType();
            switch (platformType)
            {
                case PlatformType.CRMLive:
                    webDataUrl = CRMLivePrideRoClient.GetWebDataEndpointURL(alias);
                    break;
                case PlatformType.OnPremise:
                    webDataUrl = ConfigurationManager.AppSettings["WebDataURL"];
                    break;
                default:
                    webDataUrl = CRMLivePrideRoClient.GetWebDataEndpointURL(alias);
                    break;
            }
        }
        
        /// <summary>
        /// Builds a client from address book credentials instead of an endpoint. Any unlisted
        /// platform type gets the CRMLive client, matching Config's default.
        /// </summary>
        protected PrideRoClient PrideRoClientFactory(PlatformType platformType, string addressbookDatabase, string addressbookLogin, string addressbookPassword)
        {
            PrideRoClient retVal;
            switch (platformType)
            {
                case PlatformType.CRMLive:
                    retVal = new CRMLivePrideRoClient(addressbookDatabase, addressbookLogin, addressbookPassword);
                    break;
                case PlatformType.OnPremise:
                    retVal = new PrideRoClient(addressbookDatabase, addressbookLogin, addressbookPassword);
                    break;
                default:
                    retVal = new CRMLivePrideRoClient(addressbookDatabase, addressbookLogin, addressbookPassword);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Posts a form-encoded refresh_token grant to OAuth2/{alias}/Token under the configured
        /// web URL and turns the JSON reply into a Token. For alias abc the request goes to
        /// &lt;base&gt;OAuth2/abc/Token. Any failure, including a non-success status that
        /// GetResponse raises as WebException, is rethrown with the stack trace, message, alias and
        /// URI. The URI is empty if the failure came before it was built.
        /// </summary>
        protected Token OAuthRefresh(string alias, string refresh_token)
        {
            string requestUri = "";
            try
            {
                string param = Utility.AppSettings.GetCRMLiveWebURL() + "OAuth2/" + alias;
                requestUri = param + "/Token";
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(requestUri);
                httpRequest.ContentType = "application/x-www-form-urlencoded";
                httpRequest.Method = "POST";
                // The body must be written and the stream closed before GetResponse is called, and
                // the using block makes sure of this.
                using (var streamWriter = new StreamWriter(httpRequest.GetRequestStream()))
                {
                    string payload = RequestData(refresh_token);
                    streamWriter.Write(payload);
                    streamWriter.Flush();
                    streamWriter.Close();
                }

                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                Token token = null;
                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                {
                    string result = streamReader.ReadToEnd();
                    token = JsonConvert.DeserializeObject<Token>(result);
                }
                return token;
            }
            catch (Exception ex)
            {
                throw new Exception("Oauth Token Refresh failed(" + ex.StackTrace + "): " + ex.Message + " Alias: " + alias + ". Request Uri: " + requestUri);
            }
        }

        /// <summary>
        /// Builds the form body. Values are escaped with Uri.EscapeDataString so that an &amp; or =
        /// inside a token cannot split fields. grant_type is a fixed literal and needs no escaping.
        /// A missing app setting makes EscapeDataString throw ArgumentNullException.
        /// </summary>
        private string RequestData(string refresh_token)
        {
            string clientId = ConfigurationManager.AppSettings["maximizerClientID"];
            string clientSecret = ConfigurationManager.AppSettings["maximizerClientSecret"];
            string grant_type = "refresh_token";
            return string.Format(@"client_id={0}&client_secret={1}&grant_type={2}&refresh_token={3}", Uri.EscapeDataString(clientId), Uri.EscapeDataString(clientSecret), grant_type, Uri.EscapeDataString(refresh_token));
        }

        /// <summary>
        /// Each field name is set to 1, while Phone and Address hold nested objects of the same
        /// form. A new object is built on each call, so callers may change it.
        /// </summary>
        protected JObject ReadAbEntryFields()
        {
            JObject dataJObject = new JObject();
            dataJObject.Add(new JProperty("Key", 1));
            dataJObject.Add(new JProperty("Email", 1));

            JObject phone2JObject = new JObject();
            phone2JObject.Add(new JProperty("Default", 1));
            phone2JObject.Add(new JProperty("Description", 1));
            phone2JObject.Add(new JProperty("Number", 1));
            phone2JObject.Add(new JProperty("Extension", 1));
            dataJObject.Add(new JProperty("Phone", phone2JObject));

            dataJObject.Add(new JProperty("FullName", 1));
            dataJObject.Add(new JProperty("Position", 1));
            dataJObject.Add(new JProperty("Department", 1));
            dataJObject.Add(new JProperty("CompanyName", 1));

            JObject address2JObject = new JObject(); ;
            address2JObject.Add(new JProperty("AddressLine1", 1));
            address2JObject.Add(new JProperty("AddressLine2", 1));
            address2JObject.Add(new JProperty("City", 1));
            address2JObject.Add(new JProperty("StateProvince", 1));
            address2JObject.Add(new JProperty("Country", 1));
            dataJObject.Add(new JProperty("Address", address2JObject));

            dataJObject.Add(new JProperty("Type", 1));
            return dataJObject;
        }

        //*****************************
        //Custom: Last Quote customized
        //*****************************

        protected ObviLix.Custom.Read.Custom GetLastQuote(PrideRoClient client, string applicationId)
        {
            // Reads custom records matching both ApplicationId and Name LastQuote and returns the
            // first one, or null when none exist. If several match, the rest are ignored.
            ObviLix.Custom.Read.Custom lastQuote = null;
            try
            {
                List<Criteria> criteria = new List<Criteria>();
                criteria.Add(new Criteria("ApplicationId", applicationId));
                criteria.Add(new Criteria("Name", "LastQuote"));
                ObviLix.Custom.Read.Custom[] customRecords = client.CustomRead(PrideRoClientUtil.CriteriaFactory(criteria), PrideRoClientUtil.CustomReadScope());
                if (customRecords.Length == 0)
                {
                    return null;
                }
                lastQuote = customRecords[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return lastQuote;
        }

        /// <summary>
        /// Stores the counter as the text of a new LastQuote record. Nothing is returned, so a
        /// caller that needs the new key must read the record back with GetLastQuote.
        /// </summary>
        protected void CreateLastQuote(PrideRoClient client, string applicationId, int lastQuoteNumber)
        {
            JObject lastQuoteData = null;
            try
            {
                JObject lastQuote = client.CustomCreate(applicationId, "LastQuote", "Universal unique last quote #", String.Format(@"{0}", lastQuoteNumber), "", "", "");
                lastQuoteData = lastQuote["Data"] as JObject;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wraps the fields as {Custom:{Data:{...}}}. Key is left out when it is empty, and
        /// negative numbers are clamped, so -5 is stored as Text1 "0" and 42 as "42".
        /// </summary>
        private JObject CreateUpdateLastQuoteRequestData(string key, string applicationId, string name, string description, int lastQuoteNumber)
        {
            JObject retVal = new JObject();
            JObject custom = new JObject();
            JObject data = new JObject();
            if (!String.IsNullOrEmpty(key))
            {
                data.Add("Key", key);
            }
            if (lastQuoteNumber < 0) lastQuoteNumber = 0;
            string text1 = String.Format(@"{0}", lastQuoteNumber);
            data.Add("ApplicationId", applicationId);
            data.Add("Name", name);
            data.Add("Description", description);
            data.Add("Text1", text1);
            custom.Add("Data", data);
            retVal.Add("Custom", custom);
            return retVal;
        }

        /// <summary>
        /// Sends an Update for the record with this key and returns its Data, or null when the
        /// response's Data is not a JSON object.
        /// </summary>
        protected JObject UpdateLastQuote(PrideRoClient client, string key, string applicationId, int lastQuoteNumber)
        {
            JObject lastQuoteData = null;
            try
            {
                JObject lastQuote = CreateUpdateLastQuoteRequestData(key, applicationId, "LastQuote", "Universal unique last quote #", lastQuoteNumber);
                var tmp = client.CRUD(lastQuote, "Custom", "Update", PrideRoClient.UTCGlobalization());
                lastQuoteData = tmp["Data"] as JObject;
                return lastQuoteData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

/*
 * Reads and sets the per-application login flag kept as custom records in the data service. Get
 * works from an endpoint and token supplied by the caller and returns the records as a JArray in
 * Data. Post takes alias and tokens from the JSON body, creates a flag record and returns the
 * encrypted token pair at the top level beside Data. Failures give Code -1 with Error.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using Utility;
using System.Net.Http.Headers;
using ObviLix;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace AllaDor.Controllers
{
    public class LoginFlagController : ApiControllerTemplate
    {
        public JObject Get(string endpoint, string token)
        {
            var retVal = new JObject();

            try
            {
				var client = new AllaDorDataClient(endpoint);
				client.Authenticate(token);

                var applicationId = AppSettings.GetApplicationId();
                var q = client.LoginFlagCustomRead(applicationId);

                //success
                retVal["Code"] = 0;
                retVal["Data"] = JArray.FromObject(q);

                return retVal;

            }
            catch (Exception ex)
            {
                retVal["Code"] = -1;
                retVal["Error"] = ex.Message;
                return retVal;
            }
        }


        public JObject Post(JObject data)
        {
			var retVal = new JObject();
			var applicationId = AppSettings.GetApplicationId();

			try
			{
				// string.Format turns a missing property (a null token) into an empty string
				// instead of throwing, so absent fields reach Authenticate as "".
				var alias = string.Format("{0}", data["Alias"]);
				var accessToken = string.Format("{0}", data["AccessToken"]);
				var refreshToken = string.Format("{0}", data["RefreshToken"]);

                var token = Authenticate(alias, accessToken, refreshToken);
                var tokenAccessToken = token.access_token;

                var client = new AllaDorDataClient(webDataUrl);
                client.Authenticate(tokenAccessToken);

				var jObj = client.LoginFlagCustomCreate(applicationId);

                //success
				retVal["Code"] = 0;
				retVal["Data"] = jObj;

                retVal["AccessToken"] = Cipher.Encrypt(token.access_token);
                retVal["RefreshToken"] = Cipher.Encrypt(token.refresh_token);
			}
			catch (Exception ex)
			{
                retVal["Code"] = -1;
				retVal["Error"] = ex.Message + " " + ex.StackTrace;
            }

			return retVal;
        }
    }
}

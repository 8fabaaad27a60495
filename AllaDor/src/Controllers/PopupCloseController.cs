/*
 * Web API endpoints for a popup's session. POST looks up the auth info stored under a sessionId,
 * checks the token against the data service, and returns Alias, Database and both tokens. DELETE
 * removes the stored auth info for that sessionId. Both report Code 0 on success or Code -1 with
 * the exception message.
 */
using System;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Utility;
using HostedConfigurationHelper;

namespace AllaDor.Controllers
{
    public class PopupCloseController : ApiControllerTemplate
    {
        public JObject Post(JObject value)
        {
            JObject result = new JObject();
            result["Code"] = 0;

            try
            {
                string sessionId = string.Format("{0}", value["sessionId"]);

                JObject authInfo = HCHelper.GetAuthInfo(sessionId);
                // An unknown session returns Code 0 with no auth fields, so callers must check for
                // Alias rather than rely on Code.
                if (authInfo == null)
                {
                    return result;
                }
                string accessToken = string.Format("{0}", authInfo["AccessToken"]);
                // The stored token is encrypted; the decrypted form is used only to call the data
                // service, and the response returns the encrypted one.
                string originalAccessToken = Cipher.Decrypt(accessToken);

                AllaDorDataClient client = new AllaDorDataClient(webDataUrl);
                client.Authenticate(originalAccessToken);
                JObject sessionInfo = client.GetSessionInfo(originalAccessToken);

                // If the response lacks Data or AddressBook, indexing null throws, so the result
                // gets Code -1 and none of the auth fields below.
                string rep = string.Format("{0}", sessionInfo["Data"]["AddressBook"]["DisplayValue"]);

                result["Alias"] = string.Format("{0}", authInfo["Alias"]);
                result["Database"] = string.Format("{0}", authInfo["Database"]);
                result["AccessToken"] = accessToken;
                result["RefreshToken"] = string.Format("{0}", authInfo["RefreshToken"]);
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result.Add("Error", ex.Message);
            }

            return result;
        }

        [HttpDelete]
        public JObject Delete(JObject value)
        {
            JObject result = new JObject();
            try
            {
                string sessionId = string.Format("{0}", value["sessionId"]);
                string alias = string.Format("{0}", value["alias"]);

                // Code 0 is set only after the delete call returns without throwing.
                HCHelper.DeleteAuthInfoBySessionId(sessionId);
                result["Code"] = 0;
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result.Add("Error", ex.Message);
            }

            return result;
        }
    }
}

/*
 * Endpoints that check a user's encrypted tokens against the data service and hand back encrypted
 * tokens, renewed when the access token is refused. Get also returns the endpoint and the
 * authentication result, and it refreshes over HTTP itself. Post goes through the base class
 * Authenticate and returns only the token pair. Both report failure in the JSON as Code -1, not as
 * an HTTP error.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.SessionState;
using Newtonsoft.Json.Linq;
using OAuthHelper;
using ObviLix;
using ObviLix.CRMLive;
using Newtonsoft.Json;
using Utility;

namespace AllaDor.Controllers
{
    public class AuthenticateController : ApiControllerTemplate
    {
        public JObject Get(string alias, string accessToken, string refreshToken)
        {
            JObject retVal = new JObject();
            string authenticatedToken = null;
            
            try
            {
                accessToken = Utility.Cipher.Decrypt(accessToken);
                refreshToken = Utility.Cipher.Decrypt(refreshToken);

                Config(alias);

                PrideRoClient client = new PrideRoClient(webDataUrl);
                
                // Code starts at 0. The outer catch overwrites it with -1 if any later step
                // throws, including a step on the refresh path.
                retVal["Code"] = 0;

                try
                {
                    authenticatedToken = client.Authenticate(accessToken);
                    retVal["AccessToken"] = Utility.Cipher.Encrypt(accessToken);
                    retVal["RefreshToken"] = Utility.Cipher.Encrypt(refreshToken);
                    retVal["Endpoint"] = webDataUrl;
                    retVal["authenticatedToken"] = authenticatedToken;
                }
                catch (Exception)
                {
                    // The refresh uses the OAuth token URL for the alias, and both tokens it
                    // returns replace the ones sent in.
                    Token accessTokenObj = OAuthRefresh(alias, refreshToken);
                    authenticatedToken = client.Authenticate(accessTokenObj.access_token);
                    retVal["AccessToken"] = Utility.Cipher.Encrypt(accessTokenObj.access_token);
                    retVal["RefreshToken"] = Utility.Cipher.Encrypt(accessTokenObj.refresh_token);
                    retVal["Endpoint"] = webDataUrl;
                    retVal["authenticatedToken"] = authenticatedToken;
                    // These checks run only on the refresh path, after the token fields are
                    // filled. A missing context or session therefore turns a successful refresh
                    // into Code -1, and the filled fields stay in the reply.
                    HttpContext current = HttpContext.Current;
                    if (current == null)
                    {
                        throw new Exception("current is null");
                    }
                    if (current.Session == null)
                    {
                        throw new Exception("current.Session is null");
                    }
                }
            }
            catch (Exception ex)
            {
                retVal["Code"] = -1;
                // Message carries the stack trace along with the text.
                retVal["Message"] = ex.Message + " at " + ex.StackTrace;
            }
            
            return retVal;
        }

        public JObject Post(JObject value)
        {
            JObject retVal = new JObject();
            Token token = new Token();

            try
            {
                // string.Format turns a missing property into an empty string instead of null, so
                // absent fields reach Authenticate as empty strings.
                string alias = string.Format(@"{0}",value["Alias"]);
                string accessToken = string.Format(@"{0}",value["AccessToken"]);
                string refreshToken = string.Format(@"{0}",value["RefreshToken"]);

                token = Authenticate(alias, accessToken, refreshToken);

                JObject data = new JObject();
                // Authenticate returns decrypted tokens, so they are encrypted again before
                // leaving the service.
                data.Add("AccessToken", Utility.Cipher.Encrypt(token.access_token));
                data.Add("RefreshToken", Utility.Cipher.Encrypt(token.refresh_token));

                retVal["Code"] = 0;
                retVal.Add("Data", data);
            }
            catch (Exception ex)
            {
                retVal["Code"] = -1;
                retVal.Add("Error", ex.Message);
            }

            return retVal;
        }
    }
}

/*
 * Handles a logout GET by passing the session id to HCHelper.DeleteAuthInfoBySessionId and
 * returning a JSON object whose Code field reports the outcome.
 */
using HostedConfigurationHelper;
using Newtonsoft.Json.Linq;
using System;
using System.Web.Http;

namespace AllaDor.Controllers
{
    public class LogoutController : ApiControllerTemplate
    {
        public JObject Get(string sessionId)
        {
            var jo = new JObject();
            try
            {
                HCHelper.DeleteAuthInfoBySessionId(sessionId);
                // Code 0 means the delete call returned without throwing.
                jo["Code"] = 0;
            }
            catch(Exception ex)
            {
                // Any exception becomes Code -1 plus its message under Error, so the caller gets
                // this JSON object instead of an unhandled exception.
                jo["Code"] = -1;
                jo.Add("Error", ex.Message);
            }
            return jo;
        }
    }
}

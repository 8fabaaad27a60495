/*
 * Exposes the hosted configuration section over HTTP. GET parses every stored JSON string into an
 * object and returns them as the Data array. DELETE reads the same section and removes the auth
 * info of each key whose Expire time has passed. Both actions reach the section through HCHelper's
 * factory and answer with Code 0, or with Code -1 and the exception message.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObviLix;
using Utility;
using System.Net.Http.Headers;
using HostedConfigurationHelper;

namespace AllaDor.Controllers
{
    public class HostedConfigurationApiController : ApiController
    {
        // GET api/<controller>
        public JObject Get()
        {
            JObject result = new JObject();

            try
            {
                Dictionary<string, string> systemConfigurations = HCHelper.HostedConfiguratinoFactory().ReadConfigurationSection(HCHelper.HostedConfiguratinoSection());
                JArray systemConfigList = new JArray();

                //parse setting json => JArray
                foreach (string key in systemConfigurations.Keys)
                {
                    // Every value must parse as a JSON object; one bad value aborts the whole
                    // read, and the reply then has Code -1 and no Data.
                    JObject config = JsonConvert.DeserializeObject<JObject>(systemConfigurations[key]);
                    systemConfigList.Add(config);               //string => JObject
                }

                result["Code"] = 0;
                result["Data"] = systemConfigList;
            }
            catch (Exception e)
            {
                result["Code"] = -1;
                result["Error"] = e.Message;
            }

            return result;
        }

        [HttpDelete]
        // DELETE api/<controller>
        public JObject Delete()
        {
            JObject result = new JObject();

            try
            {
                Dictionary<string, string> systemConfigs = HCHelper.HostedConfiguratinoFactory().ReadConfigurationSection(HCHelper.HostedConfiguratinoSection());
                JObject systemConfigObj;
                DateTime expire;

                foreach (string key in systemConfigs.Keys)
                {
                    // string => json
                    systemConfigObj = JsonConvert.DeserializeObject<JObject>(systemConfigs[key]);
                    expire = systemConfigObj["Expire"].ToObject<DateTime>();

                    // Expire is compared with local DateTime.Now, and an entry expiring exactly
                    // now is kept.
                    if (DateTime.Now > expire)
                    {
                        // The dictionary key is the session id. Deletions made before a later
                        // entry throws are not undone, and the entries after it are left in place.
                        HCHelper.DeleteAuthInfoBySessionId(key);
                    }
                }

                result["Code"] = 0;
            }
            catch (Exception e)
            {
                result["Code"] = -1;
                result["Error"] = e.Message;
            }

            return result;
        }
    }

}

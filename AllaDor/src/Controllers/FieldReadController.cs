/*
 * Reads the field schema of the AbEntry type for the holder of maxToken and returns it as JSON.
 * SchemaRead's string is parsed into a Response whose Code is copied, and on Code 0 the Data of
 * the first result entry is copied too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ObviLix;
using Utility;

namespace AllaDor.Controllers
{
    public class FieldReadController : ApiControllerTemplate
    {
        //GET api/fieldread?maxToken={maxToken}
        public JObject Get(string maxToken)
        {
            JObject result = new JObject();

            try
            {
                //only for cloud
                ObviLix.PrideRoClient client = new PrideRoClient(webDataUrl);
                string databaseName = client.Authenticate(maxToken);

                string schema = client.SchemaRead("AbEntry", null, null);
                ObviLix.Json.Response resp = JsonConvert.DeserializeObject<ObviLix.Json.Response>(schema);

                result.Add("Code", resp.Code);

                if (resp.Code == 0)
                {
                    // An empty Result dictionary makes FirstOrDefault yield a pair with a null
                    // Value, so the Data lookup throws and the catch reports Code -1.
                    JObject jobj = ((Dictionary<string, object>)resp.Result).FirstOrDefault().Value as JObject;
                    result.Add("Data", jobj["Data"]);
                }
            }
            catch (Exception e)
            {
                // The indexer is used because Code may already have been added above, and Add
                // would throw on the duplicate key.
                result["Code"] = -1;
                result.Add("Error", e.Message);
            }

            return result;
        }
    }
}

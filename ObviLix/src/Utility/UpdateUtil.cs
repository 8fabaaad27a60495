/*
 * Filters a JSON object down to Key plus the named properties and wraps the result as
 * {"Data":{...}}.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ObviLix.Utility
{
    public class UpdateUtil
    {
        public static JObject Select(JObject data, params string[] list)
        {
            JEnumerable<JToken> jList = data.Children();
            JObject jData = new JObject();
            foreach (JToken item in jList)
            {
                JProperty pro = (JProperty)item;
                string keyName = pro.Name;
                // Key is always kept and absent names are ignored: list "Name" on {Key,Name,Phone}
                // keeps Key and Name.
                if (keyName == "Key" || list.ToList().Contains(keyName))
                {
                    jData.Add(pro.Name, pro.Value);
                }
            }
            JObject obj = new JObject(
                new JProperty("Data", jData)
            );
            return obj;
        }
    }

   
}

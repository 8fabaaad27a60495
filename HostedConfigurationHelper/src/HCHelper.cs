/*
 * Keeps each add-in session's OAuth sign-in as a compact JSON string in one hosted configuration
 * section, keyed by session id. Every method builds a new HostedConfiguration from the app
 * settings' vendor id and app key, then reads, writes or deletes values in that section.
 * SetAuthInfo writes the record, GetAuthInfo parses it back, and the two delete methods remove one
 * session or every expired one.
 */
using System;
using System.Linq;
using Maximizer.Integrator.Config;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HostedConfigurationHelper
{
    public class HCHelper
    {
        public static string HostedConfiguratinoSection()
        {
            return "ExcelAddinOAuthTempId";
        }

        public static HostedConfiguration HostedConfiguratinoFactory()
        {
            string section = HostedConfiguratinoSection();

            string vendorId = Utility.AppSettings.GetVendorId();
            string appKey = Utility.AppSettings.GetAppKey();
            HostedConfiguration hc = new HostedConfiguration(vendorId, appKey);

            return hc;
        }

        public static JObject GetAuthInfo(string sessionId)
        {
            string section = HostedConfiguratinoSection();
            HostedConfiguration hc = HostedConfiguratinoFactory();

            var auths = hc.ReadConfigurationSection(section);
            // Only an exact, case-sensitive match on the session id counts; with no match the key
            // is null and the method returns null rather than throwing.
            string key = auths.Keys.Where(k => k == sessionId).FirstOrDefault();
            // AccessToken and RefreshToken come back still encrypted, exactly as SetAuthInfo
            // stored them.
            var jobj = key == null ? null : JsonConvert.DeserializeObject<JObject>(auths[key]);

            return jobj;
        }

        /// <summary>
        /// Stores an add-in session's OAuth sign-in under its session id; the tokens are
        /// encrypted, and Expire is in local time, as DeleteExpiredAuthInfoBySessionId expects.
        /// </summary>
        public static void SetAuthInfo(string sessionId, string database, string alias, string accessToken, string refreshToken)
        {
            string section = HostedConfiguratinoSection();
            HostedConfiguration hc = HostedConfiguratinoFactory();

            JObject jobj = new JObject();
            jobj["Alias"] = alias;
            jobj["Database"] = database;
            jobj["AccessToken"] = Utility.Cipher.Encrypt(accessToken);
            jobj["RefreshToken"] = Utility.Cipher.Encrypt(refreshToken);
            // Gives a one-day lifetime: a record written at 10:00 becomes removable by
            // DeleteExpiredAuthInfoBySessionId after 10:00 the next day.
            jobj["Expire"] = DateTime.Now.AddDays(1);
            hc.WriteConfigurationValue(section, sessionId, jobj.ToString(Formatting.None));
        }

        /// <summary>
        /// 根据sessionId清除保存在HostedConfiguration中的信息
        /// 当用户退出登陆活用户无权访问hosted configuration 时，应调用此方法，清除终端保存的登录信息
        /// </summary>
        public static void DeleteAuthInfoBySessionId(string sessionId)
        {
            string section = HostedConfiguratinoSection();
            HostedConfiguration hc = HostedConfiguratinoFactory();
            hc.DeleteConfigurationValue(section, sessionId);
        }

        /// <summary>
        /// 根据时间（当前时间超出时间则清除）清除保存在HostedConfiguration中的信息
        /// </summary>
        public static void DeleteExpiredAuthInfoBySessionId()
        {
            string section = HostedConfiguratinoSection();
            HostedConfiguration hc = HostedConfiguratinoFactory();

            var auths = hc.ReadConfigurationSection(section);
            foreach (string key in auths.Keys)
            {
                var jobj = JsonConvert.DeserializeObject<JObject>(auths[key]);
                // Each record is read as if it had the Expire field SetAuthInfo writes.
                var expire = jobj["Expire"].ToObject<DateTime>();
                // The comparison is strict, so a record whose Expire equals the current moment is
                // kept.
                if (DateTime.Now > expire)
                {
                    hc.DeleteConfigurationValue(section, key);
                }
            }

        }
    }
}

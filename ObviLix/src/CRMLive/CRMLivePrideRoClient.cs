using System;
using System.Configuration;
using System.Net;
using Newtonsoft.Json.Linq;

namespace ObviLix.CRMLive
{
    /// <summary>
    /// Web Data client of a CRM Live address book; the CRM Live directory at the CRMLiveWebURL
    /// setting tells each alias's database and Web Data address.
    /// </summary>
    public class CRMLivePrideRoClient : PrideRoClient
    {
        public string VendorId { get; set; }
        public string AppKey { get; set; }

        public CRMLivePrideRoClient(string database, string login, string password)
            : base(database, login, password)
        {
        }

        protected override JObject SignInRequest()
        {
            JObject request = base.SignInRequest();
            request["VendorId"] = VendorId;
            request["AppKey"] = AppKey;
            return request;
        }

        public static string GetWebDataEndpointURL(string alias)
        {
            return AskDirectory("WebDataURL", alias);
        }

        /// <summary>
        /// The alias's database, or "Error:Provided URL is incorrect." for an alias the directory
        /// does not know.
        /// </summary>
        public static string GetDatabase(string alias)
        {
            return AskDirectory("Database", alias);
        }

        private static string AskDirectory(string item, string alias)
        {
            using (WebClient client = new WebClient())
            {
                return client.DownloadString(ConfigurationManager.AppSettings["CRMLiveWebURL"] + "Directory/" + item + "?alias=" + Uri.EscapeDataString(alias ?? ""));
            }
        }
    }
}

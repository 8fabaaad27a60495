using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using ObviLix;
using ObviLix.Utility;

namespace AllaDor.Models
{
    /// <summary>
    /// The quote settings: the app's "Settings" Custom record, Text1 holding the prefix of the
    /// quote IDs, Text2 their number of digits and Text3 the days before a quote expires.
    /// lastQuoteNumber, Endpoint and Token come with requests and are not stored here.
    /// </summary>
    public class Settings
    {
        private const string NAME = "Settings";

        public string Key { get; set; }
        public string Prefix { get; set; }
        public int NumOfDigits { get; set; }
        public int NumOfDaysBeforeExpiry { get; set; }
        public int lastQuoteNumber { get; set; }
        public string Endpoint { get; set; }
        public string Token { get; set; }

        /// <summary>
        /// The quote ID of a quote number: the prefix, then the number padded with zeros.
        /// </summary>
        public string ParseQuoteID(int number)
        {
            return Prefix + number.ToString().PadLeft(NumOfDigits, '0');
        }

        /// <summary>
        /// The app's settings, or null when there are none.
        /// </summary>
        public static Settings Read(PrideRoClient client, string applicationId)
        {
            var criteria = new List<Criteria> { new Criteria("ApplicationId", applicationId), new Criteria("Name", NAME) };
            var record = client.CustomRead(criteria.CriteriaFactory()).FirstOrDefault();
            if (record == null)
            {
                return null;
            }
            int numOfDigits;
            int numOfDaysBeforeExpiry;
            int.TryParse(record.Text2, out numOfDigits);
            int.TryParse(record.Text3, out numOfDaysBeforeExpiry);
            return new Settings
            {
                Key = record.Key.Value,
                Prefix = record.Text1,
                NumOfDigits = numOfDigits,
                NumOfDaysBeforeExpiry = numOfDaysBeforeExpiry
            };
        }

        public static JObject Create(PrideRoClient client, string applicationId)
        {
            return client.CustomCreate(applicationId, NAME, "Quote settings", "", "5", "30", "");
        }

        public static JObject Update(PrideRoClient client, string key, string prefix, string numOfDigits, string numOfDaysBeforeExpiry)
        {
            JObject data = new JObject
            {
                { "Key", key }, { "Text1", prefix }, { "Text2", numOfDigits }, { "Text3", numOfDaysBeforeExpiry }
            };
            return client.CRUD(new JObject { { "Custom", new JObject { { "Data", data } } } }, "Custom", "Update");
        }
    }
}

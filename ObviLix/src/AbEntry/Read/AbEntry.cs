using Newtonsoft.Json.Linq;
using ObviLix.Json;

namespace ObviLix.AbEntry.Read
{
    /// <summary>
    /// An address-book entry with the fields of AbEntryRequest.DefaultFields.
    /// </summary>
    public class AbEntry
    {
        public Key Key { get; set; }
        public string CompanyName { get; set; }
        public string FullName { get; set; }
        public string Type { get; set; }
    }

    public class AbEntryRequest
    {
        public static JObject DefaultFields()
        {
            return new JObject
            {
                { "Key", new JObject { { "ID", 1 }, { "Number", 1 }, { "Value", 1 } } },
                { "CompanyName", 1 },
                { "FullName", 1 },
                { "Type", 1 },
            };
        }
    }
}

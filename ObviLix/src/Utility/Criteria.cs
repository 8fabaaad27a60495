/*
 * Holds one field and value and gives them as the two parts of an equality condition: the operator
 * from GetCondition, and the one-property object from GetKeyValue.
 */
using Newtonsoft.Json.Linq;

namespace ObviLix.Utility
{
    /// <summary>
    /// One equality condition of a search query: {"$EQ": {field: value}}.
    /// </summary>
    public class Criteria
    {
        private readonly string field;
        private readonly object value;

        public Criteria(string field, object value)
        {
            this.field = field;
            this.value = value;
        }

        public string GetCondition()
        {
            return "$EQ";
        }

        public JObject GetKeyValue()
        {
            // A null value becomes an explicit JSON null; for example, Criteria("Name", null)
            // gives {"Name": null}.
            return new JObject { { field, value == null ? JValue.CreateNull() : JToken.FromObject(value) } };
        }
    }
}

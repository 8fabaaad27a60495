using System.Collections.Generic;
using Newtonsoft.Json;

namespace ObviLix.Json
{
    /// <summary>
    /// A Web Data reply: its Code, and its other top-level properties (the entity objects) in
    /// Result, keyed by name.
    /// </summary>
    public class Response
    {
        [JsonProperty(PropertyName = "Code")]
        public int Code { get; set; }

        [JsonExtensionData]
        public Dictionary<string, object> Result { get; set; }
    }

    /// <summary>
    /// A record key as the service gives it when the scope asks for its parts.
    /// </summary>
    public class Key
    {
        public string ID { get; set; }
        public string Number { get; set; }
        public string Value { get; set; }
    }
}

/*
 * Extends the base JSON response so Newtonsoft.Json fills Custom from the "Custom" property.
 */
using Newtonsoft.Json;

namespace ObviLix.Custom.Read
{
    public class CustomResponse : ObviLix.Json.Response
    {
        [JsonProperty(PropertyName = "Custom")]
        public CustomData Custom { get; set; }
    }
}

/*
 * Answers every GET with an empty JSON object and does not use the filter argument.
 */
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;

namespace AllaDor.Controllers
{
    public class EchoJsonController : ApiController
    {
        public JObject Get( string filter )
        {
            return new JObject();
        }
    }
}

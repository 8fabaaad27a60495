/*
 * API controller base that only records the platform type at construction. The URL and client
 * fields start unset.
 */
using System.Web;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using Utility;
using ObviLix;

namespace AllaDor.Controllers
{
    public class ConfigValue : ApiController
    {
        protected PlatformType platformType;
        protected string webDataURL;
        protected PrideRoClient client;

        public ConfigValue()
        {
            platformType = Util.GetPlatformType();
        }
    }
}

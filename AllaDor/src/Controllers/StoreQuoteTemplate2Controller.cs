/*
 * Returns the same Code, FileContentLength and DocumentParentKey fields as
 * StoreQuoteTemplateController, but never authenticates or calls WebData.
 */
using AllaDor.Models;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Mail;
using System.Net.Http.Headers;
using System.Web.Hosting;
using ObviLix;
using ObviLix.Utility;

namespace AllaDor.Controllers
{
    /// <summary>
    /// Always returns a fixed success response and ignores the uploaded file.
    /// </summary>
    public class StoreQuoteTemplate2Controller : UploadControllerTemplate
    {
        public JObject Post(UploadFile uploadFile)
        {
            JObject response = new JObject();

            response["Code"] = 0;
            // Always 1, whatever the upload's length, and the parent key below is a literal
            // string, not a record key.
            response["FileContentLength"] = 1;
            response["DocumentParentKey"] = "parentKey";

            return response;

        }
    }
}

/*
 * Downloads MaxExcelQuoteFieldBinding.json from the configured TemplateDownloadURL and returns it
 * under JSON with Code 0. The URL and file name are joined directly, so the setting must end with
 * a separator. A failed download or invalid JSON gives Code -1 and Msg.
 */
using System;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using System.Net;
using Newtonsoft.Json;

namespace AllaDor.Controllers
{
    public class FieldBindingController: ApiController
    {
        public JObject Get()
        {
            //JSON.Net
            var retVal = new JObject();

            retVal["Code"] = 0;

            try
            {
                using (WebClient client = new WebClient())
                {
                    string download = client.DownloadString(System.Configuration.ConfigurationManager.AppSettings["TemplateDownloadURL"] + "MaxExcelQuoteFieldBinding.json");

                    retVal["JSON"] = JObject.Parse(download);
                }
            }
            catch (Exception ex)
            {
                retVal["Code"] = -1;
                retVal["Msg"] = ex.Message;
            }

            return retVal;
        }
    }
}

/*
 * Web API PUT endpoint that writes an opportunity's total amount back to the data service. It
 * exchanges the posted alias and tokens for an access token through the inherited Authenticate,
 * then authenticates an AllaDorDataClient against webDataUrl. It sends an update reduced by
 * UpdateUtil.Select to a single revenue field. It returns Code 0 with the posted opportunity, or
 * Code -1 with the exception message.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Utility;
using AllaDor.Models;
using Newtonsoft.Json.Linq;

using ObviLix.Opportunity;
using ObviLix.Utility;

namespace AllaDor.Controllers
{
    public class OpportunityController : ApiControllerTemplate
    {
        [HttpPut]
        public JObject Put(ExcelAddinOpportunity opportunity)
        {
            string applicationId = AppSettings.GetApplicationId();

            JObject result = new JObject();
            try
            {
                string accessToken = this.Authenticate(opportunity.Alias, opportunity.AccessToken, opportunity.RefreshToken).access_token;

                AllaDorDataClient client = new AllaDorDataClient(webDataUrl);
                client.Authenticate(accessToken);

                //opportunity
                JObject data = null;
                // The comparison is ordinal and case-sensitive: "Won" fills ActualRevenue, while
                // "won", null or any other status fills ForecastRevenue.
                if (opportunity.Status== "Won")
                {
                    opportunity.Data.ActualRevenue = opportunity.TotalAmount;
                    JObject dataWithOnlyActualRevenue = JObject.FromObject(opportunity.Data);
                    data = UpdateUtil.Select(dataWithOnlyActualRevenue, new string[] { "ActualRevenue" });
                }
                else
                {
                    opportunity.Data.ForecastRevenue = opportunity.TotalAmount;
                    JObject dataWithOnlyActualRevenue = JObject.FromObject(opportunity.Data);
                    data = UpdateUtil.Select(dataWithOnlyActualRevenue, new string[] { "ForecastRevenue" });
                }

                JObject updateResult = client.OpportunityUpdate(data);

                result["Code"] = 0;
                // The echoed object includes the revenue field set above, so the caller sees the
                // amount that was sent.
                result["Data"] = JObject.FromObject(opportunity);
                return result;
            }
            catch (Exception ex)
            {
                result["Code"] = -1;
                result["Error"] = ex.Message;
                return result;
            }
        }
    }
}

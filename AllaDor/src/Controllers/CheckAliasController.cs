/*
 * Reports whether an alias maps to a database. Code 0 means a known alias. Code 1 means the lookup
 * returned nothing or its error text. Code 2, with the message, means the lookup threw.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using ObviLix.CRMLive;
using Utility;

namespace AllaDor.Controllers
{
    public class CheckAliasController : ApiController
    {
        public JObject Get(string alias)
        {
            JObject result = new JObject();
            try
            {
                if (IsValidAlias(alias))
                {
                    result.Add("Code", 0);
                }
                else
                {
                    result.Add("Code", 1);
                }
            }
            catch (Exception ex)
            {
                result["Code"] = 2; // internal error
                result.Add("ErrorMessage", ex.Message);
            }
            return result;
        }

        private bool IsValidAlias(string alias)
        {
            try
            {
                string databaseName = CRMLivePrideRoClient.GetDatabase(alias);
                if (string.IsNullOrEmpty(databaseName))
                {
                    return false;
                }
                // The lookup reports a bad alias through this exact text, not by throwing. If the
                // wording changed, bad aliases would count as valid.
                if (databaseName == "Error:Provided URL is incorrect.")
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }
    }
}

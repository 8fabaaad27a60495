/*
 * Answers a search for opportunities by a single key. It authenticates, reads the matching
 * opportunities from the web data service, attaches each one's parent and contact address book
 * entries, and replaces its status key with display text. Post runs every step. The helpers that
 * call the service each open their own client with the token Post obtained, so authentication must
 * come first. Parents and contacts are fetched in two batched OR reads and matched back to each
 * opportunity by key ID and Number. The reply's Code is 0 when found, 1 when nothing matched and
 * -1 on error.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Mail;
using System.Net.Http.Headers;
using System.Collections.Generic;
using System.Web.Hosting;
using ObviLix;
using ObviLix.AbEntry;

namespace AllaDor.Controllers
{
    public class SearchOpportunitiesController : ApiControllerTemplate
    {
        public JObject Post(JObject value)
        {
            JObject response = new JObject();
            string authenticatedToken = null;

            try
            {
                var alias = string.Format("{0}", value["Alias"]);
                var accessToken = string.Format("{0}", value["AccessToken"]);
                var refreshToken = string.Format("{0}", value["RefreshToken"]);

                // Refresh must be text bool.Parse accepts ("true" or "false", any case); a missing
                // or other value throws and ends in Code -1. Either branch yields the bearer token
                // used for every later call.
                var bearerToken = bool.Parse(string.Format("{0}", value["Refresh"])) ? Authenticate(alias, accessToken, refreshToken) : this.AuthenticateWithoutRefresh(alias, accessToken, refreshToken);

                authenticatedToken = bearerToken.access_token;

                // Options are read before the search so the loop below can map each Status key to
                // its text; if this returns null, every Status becomes null.
                var statusOptions = OpportunityStatusGetOptions(authenticatedToken);

                var search = string.Format("{0}", value["Search"]);

                var fields = new JObject
                {
                    { "Key", this.KeyFactory() },
                    { "CompanyName", 1 },
                    { "FullName", 1},
                    { "Type", 1 },
                };

                // Only the one Search value is used, so the OR query has a single $EQ term.
                var keys = new List<string>();
                keys.Add(search);

                var rawOpportunities = this.SearchOpportunitiesByKeys(authenticatedToken, keys);

                // A null Data array and an empty one both give Code 1 with an empty Data object,
                // before any contact lookups.
                if (rawOpportunities == null || rawOpportunities.Count == 0)
                {
                    response["Code"] = 1;
                    response.Add("Data", new JObject());
                    return response;
                }


                // Parents are fetched by ParentKey.Value but matched back below by ID and Number.
                // Contacts are fetched only for opportunities whose ContactKey formats to
                // non-empty text.
                var parentKeysIDs = rawOpportunities.Select(opportunity => string.Format("{0}", opportunity["ParentKey"]["Value"])).ToList();
                var contactKeysIDs = rawOpportunities.Where(opportunity => !string.IsNullOrEmpty(string.Format("{0}", opportunity["ContactKey"]))).Select(opportunity => string.Format("{0}", opportunity["ContactKey"]["Value"])).ToList();

                // Both lookups below request the library's default AbEntry field set, not the
                // selection built above.
                fields = ObviLix.AbEntry.Read.AbEntryRequest.DefaultFields();

                var parents = this.SearchOpportunityContacts(
                    authenticatedToken,
                    parentKeysIDs,
                    fields,
                    new JArray("Company", "Individual"));

                var contacts = this.SearchOpportunityContacts(
                    authenticatedToken,
                    contactKeysIDs,
                    fields,
                    new JArray("Company", "Individual", "Contact"));

                foreach (var rawOpportunity in rawOpportunities)
                {
                    JObject opportunity = (JObject)rawOpportunity;

                    var parentKeyID = string.Format("{0}", opportunity["ParentKey"]["ID"]);
                    var parentKeyNumber = string.Format("{0}", opportunity["ParentKey"]["Number"]);

                    // ID and Number are compared as text; with duplicates the first entry wins.
                    var parent = parents.Where(parentEntry => string.Format("{0}",parentEntry.Key.ID) == parentKeyID && string.Format("{0}", parentEntry.Key.Number) == parentKeyNumber).FirstOrDefault();

                    // If no parent matched, Parent is null, as Contact is when there is none.
                    var jParent = parent == null ? null : JObject.FromObject(parent);

                    opportunity.Add("Parent", jParent);

                    // This is the same emptiness test as the contactKeysIDs filter, so only
                    // opportunities whose key went into the batched contact read reach the lookup.
                    if (!string.IsNullOrEmpty(string.Format("{0}", opportunity["ContactKey"])))
                    {
                        var contactKeyID = string.Format("{0}", opportunity["ContactKey"]["ID"]);
                        var contactKeyNumber = string.Format("{0}", opportunity["ContactKey"]["Number"]);

                        var contact = contacts.Where(contactEntry => string.Format("{0}", contactEntry.Key.ID) == contactKeyID && string.Format("{0}", contactEntry.Key.Number) == contactKeyNumber).FirstOrDefault();

                        var jContact = contact == null ? null : JObject.FromObject(contact);

                        opportunity.Add("Contact", jContact);
                    } else
                    {
                        opportunity.Add("Contact", null);
                    }

                    var statusKey = string.Format("{0}", opportunity["Status"]);

                    // Keys are compared as formatted text, e.g. Status 3 matches the option whose
                    // Key is 3 and takes its Value. With no match or no options the result is
                    // null, so Status is cleared rather than keeping the raw key.
                    var statusText = statusOptions?.Where(statusOption => string.Format("{0}", statusOption["Key"]) == statusKey).Select(statusOption => string.Format("{0}", statusOption["Value"])).FirstOrDefault();

                    opportunity["Status"] = statusText;
                }

                response["Code"] = 0;

                // Data holds only the first enriched opportunity. The current access and refresh
                // tokens, encrypted with Utility.Cipher, are written onto it.
                var result = (rawOpportunities.FirstOrDefault() as JObject);

                result["AccessToken"] = Utility.Cipher.Encrypt(bearerToken.access_token);
                result["RefreshToken"] = Utility.Cipher.Encrypt(bearerToken.refresh_token);

                response.Add("Data", result);

            }
            catch (Exception e)
            {
                // Any failure from parsing, authentication or the service is reported as Code -1
                // with only the exception message.
                response["Code"] = -1;
                response.Add("Error", e.Message);
            }

            return response;
        }


        /// <summary>
        /// Returns CompanyName when it has text, otherwise FullName.
        /// </summary>
        private string ParseParent(JToken parent)
        {
            var companyName = string.Format("{0}", parent["CompanyName"]);

            if (!String.IsNullOrEmpty(companyName))
            {
                return companyName;
            } else
            {
                return string.Format("{0}", parent["FullName"]);
            }
        }

        /// <summary>
        /// A scope selection for a key: each sub-field set to 1 asks the service to return ID,
        /// Number and Value.
        /// </summary>
        private JObject KeyFactory()
        {
            JObject key = new JObject
            {
                { "ID", 1 },
                { "Number", 1 },
                { "Value", 1 }
            };

            return key;
        }

        private JObject UserFactory()
        {
            JObject user = new JObject
            {
                { "Key", 1 },
                { "DisplayValue", 1 },
                { "Value", 1 }
            };

            return user;
        }

        /// <summary>
        /// An empty key list returns an empty array without contacting the service. Otherwise each
        /// key becomes a Key criterion, and the criteria are joined with OR so one read fetches all
        /// entries in the given fields scope.
        /// </summary>
        private ObviLix.AbEntry.Read.AbEntry[] SearchOpportunityContacts(string authenticatedToken, List<string> keys, JObject fields, JArray types)
        {
            if (keys.Count == 0)
            {
                return new ObviLix.AbEntry.Read.AbEntry[] { };
            }

            var criterias = new List<ObviLix.Utility.Criteria>();

            foreach (var key in keys)
            {
                criterias.Add(new ObviLix.Utility.Criteria("Key", key));
            }

            var prideRoClient = new ObviLix.PrideRoClient(webDataUrl);

            prideRoClient.Authenticate(authenticatedToken);

            var abentries = prideRoClient.AbEntryRead(ObviLix.Utility.PrideRoClientUtil.CriteriaOr(criterias), ObviLix.Utility.PrideRoClientUtil.ReadScope(fields));

            return abentries;
        }

        /// <summary>
        /// Builds the Opportunity read request by hand. Criteria.SearchQuery is {"$OR": [{"$EQ":
        /// {"Key": k}}, ...]}, and Scope.Fields lists the returned fields, with nested selections
        /// for the three keys and Leader.
        /// </summary>
        private JArray SearchOpportunitiesByKeys(string authenticatedToken, List<string> keys)
        {
            JArray result = new JArray();

            try
            {
                if (keys.Count == 0)
                {
                    return result;
                }

                var prideRoClient = new ObviLix.PrideRoClient(webDataUrl);

                prideRoClient.Authenticate(authenticatedToken);

                JObject fields = new JObject();

                fields.Add("Key", KeyFactory());
                fields.Add("ParentKey", KeyFactory());
                fields.Add("ContactKey", KeyFactory());

                fields.Add("Leader", this.UserFactory());
                fields.Add("Objective", 1);
                fields.Add("Status", 1);

                fields.Add("ActualRevenue", 1);
                fields.Add("ForecastRevenue", 1);
                fields.Add("CloseDate", 1);

                var opportunityCriteria = new JObject();

                JArray searchQueryArray = new JArray();

                foreach (var key in keys)
                {
                    var keyObject = new JObject();

                    keyObject.Add("Key", key);

                    searchQueryArray.Add(new JObject(new JProperty("$EQ", keyObject)));
                }

                opportunityCriteria.Add("SearchQuery", new JObject(new JProperty("$OR", searchQueryArray)));

                JObject opportunityJson = new JObject(new JProperty("Opportunity", new JObject(
                        new JProperty("Criteria", opportunityCriteria),
                        new JProperty("Scope", new JObject(new JProperty("Fields", fields))))));


                JObject response = prideRoClient.CRUD(opportunityJson, "Opportunity", "Read");

                // If Data is missing or not an array, the result is null, which Post treats as no
                // match.
                result = response["Data"] as JArray;
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Deserializes the option list of the Opportunity Status field. When Code is 0, it returns
        /// the Data.Status array of the first Result entry; any other code returns null.
        /// </summary>
        private JArray OpportunityStatusGetOptions(string authenticatedToken)
        {
            try
            {
                var prideRoClient = new ObviLix.PrideRoClient(webDataUrl);

                prideRoClient.Authenticate(authenticatedToken);

                string content = prideRoClient.GetFieldOptions("Opportunity", "Status");

                ObviLix.Json.Response response = JsonConvert.DeserializeObject<ObviLix.Json.Response>(content);

                if (response.Code == 0)
                {
                    JObject jsonResult = response.Result.FirstOrDefault().Value as JObject;

                    return jsonResult["Data"]["Status"] as JArray;
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return null;
        }

    }
}

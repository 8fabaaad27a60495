/*
 * Finds or creates the Opportunity user-defined field tagged ExcelAddin_LastQuoteNo. Each action
 * builds an AllaDorDataClient in one of two ways: from an alias and token pair through
 * AuthenticateWithoutRefresh, or from an endpoint and raw token the caller supplies. It then goes
 * through fieldRead and createUDF. Get returns the first matching field definition, or creates the
 * folder and field when none exists and create is "true"; POST creates them directly. Results are
 * raw JObjects from the schema service, with an Error property added on failure and no Code
 * property.
 */
using System;
using System.Linq;
using System.Net.Http;
using Utility;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace AllaDor.Controllers
{
    public class LastQuoteNoController : ApiControllerTemplate
    {
        /// <summary>
        /// Returns the first field tagged ExcelAddin_LastQuoteNo. An empty result creates both
        /// folder and field only when create is exactly "true", which is case-sensitive. Otherwise,
        /// or when Schema.Data is missing, an empty JObject comes back. A null create throws inside
        /// the try and is reported as Error.
        /// </summary>
        public JObject Get(string alias, string accessToken, string refreshToken, string create)
        {
            var applicationId = AppSettings.GetApplicationId();
            var retVal = new JObject();

            try
            {
                var token = AuthenticateWithoutRefresh(alias, accessToken, refreshToken);

				var client = new AllaDorDataClient(webDataUrl);
				client.Authenticate(token.access_token);

                JObject fieldjObj;

                // The response is expected to hold a Schema.Data array. A missing Schema property
                // makes the Data lookup throw a NullReferenceException, which is reported as
                // Error.
                string jsonDownload = fieldRead(client);

                //deserialize objects            
                fieldjObj = JsonConvert.DeserializeObject<JObject>(jsonDownload);


                //if udf does not exist, create one

                if (fieldjObj["Schema"]["Data"] != null)
                {
                    if (fieldjObj["Schema"]["Data"].Count() > 0)
                    {
                        // When several fields share the tag, only the first is returned.
                        retVal =  (JObject)fieldjObj["Schema"]["Data"][0];
                    }
                    else
                    {
						if (create.Equals("true"))
						{
							if (fieldjObj != null
								 && fieldjObj["Schema"] != null
								 && fieldjObj["Schema"]["Data"] != null
								 && fieldjObj["Schema"]["Data"].Count() <= 0)
								retVal = createUDF(client, false);
						}
                    }
                }
            }
            catch (Exception ex)
            {
                retVal["Error"] = ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Runs the same lookup as the alias overload, but against an endpoint and raw token given
        /// directly by the caller, with no token exchange.
        /// </summary>
        public JObject Get(string endpoint, string token, string create)
        {
            var applicationId = AppSettings.GetApplicationId();
            var retVal = new JObject();

            try
            {

				var client = new AllaDorDataClient(endpoint);
				client.Authenticate(token);

				JObject fieldjObj;

				string jsonDownload = fieldRead(client);

				//deserialize objects            
				fieldjObj = JsonConvert.DeserializeObject<JObject>(jsonDownload);


				//if udf does not exist, create one

				if (fieldjObj["Schema"]["Data"] != null)
				{
					if (fieldjObj["Schema"]["Data"].Count() > 0)
					{
						retVal = (JObject)fieldjObj["Schema"]["Data"][0];
					}
					else
					{
                        if (create.Equals("true"))
                        {
                            if (fieldjObj != null
                                 && fieldjObj["Schema"] != null
                                 && fieldjObj["Schema"]["Data"] != null
                                 && fieldjObj["Schema"]["Data"].Count() <= 0)
                                retVal = createUDF(client, false);
                        }
					}
				}
			}
			catch (Exception ex)
			{
				retVal["Error"] = ex.Message;
			}

			return retVal;
		}

        /// <summary>
        /// Creates the field without looking it up first. folderCreated tells createUDF whether the
        /// Excel Quote folder already exists.
        /// </summary>
        public JObject POST(string alias, string accessToken, string refreshToken, bool folderCreated)
        {
            var retVal = new JObject();

            try
            {
                var token = AuthenticateWithoutRefresh(alias, accessToken, refreshToken);

				var client = new AllaDorDataClient(webDataUrl);
				client.Authenticate(token.access_token);

                retVal = createUDF(client, folderCreated);
            }
            catch (Exception ex)
            {
                retVal["Error"] = ex.Message;
            }

            return retVal;
        }

        /// <summary>
        /// Endpoint-and-token variant of the create action, with the same folderCreated meaning.
        /// </summary>
        public JObject POST(string endpoint, string token, bool folderCreated)
        {
			var retVal = new JObject();

			try
			{
				var client = new AllaDorDataClient(endpoint);
				client.Authenticate(token);

				retVal = createUDF(client, folderCreated);
			}
			catch (Exception ex)
			{
                retVal["Error"] = ex.Message;
			}

			return retVal;
		}

        /// <summary>
        /// Queries Opportunity schema entries whose Alias matches the field tagged
        /// ExcelAddin_LastQuoteNo, using the service's $IN/$TAG filter, and returns the raw JSON
        /// text for the caller to parse.
        /// </summary>
        private string fieldRead(AllaDorDataClient client)
        {
            JArray paramArray = new JArray();
            paramArray.Add(new JObject(new JProperty("Alias", new JObject(new JProperty("$IN", "Udf/$TAG(ExcelAddin_LastQuoteNo)")))));
            string jsonDownload = client.SchemaRead("Opportunity", "$AND", paramArray);
            return jsonDownload;
        }

        private string folderRead(AllaDorDataClient client)
        {
            JArray paramArray2 = new JArray();
            paramArray2.Add(new JObject(new JProperty("TAG", new JObject(new JProperty("$EQ", "ExcelAddin_LastQuoteNo")))));
            string jsonDownload2 = client.SchemaFolderRead("Opportunity", "$AND", paramArray2);
            return jsonDownload2;
        }

        /// <summary>
        /// With folderCreated false, the Excel Quote folder is created first and then the field
        /// inside it. The folder response is replaced, so only the field response is returned.
        /// Failures are caught here and added as Error to the last parsed response, so callers get
        /// them without an exception.
        /// </summary>
        private JObject createUDF(AllaDorDataClient client, bool folderCreated)
        {
            var retVal = new JObject();

            try
            {
                if (folderCreated)
                {
                    // Defines a string field named Last Quote No. on Opportunity, placed by path
                    // in the Excel Quote folder. Its TAG is the one fieldRead searches for, which
                    // makes it findable later.
                    JObject jObj = new JObject (
						new JProperty("Schema",
							new JObject(
									new JProperty("Data",
										new JObject(
											new JProperty("Type", "StringField")
											, new JProperty("Name", "Last Quote No.")
											, new JProperty("AppliesTo", new JArray("Opportunity"))
											, new JProperty("Inactive", false)
											, new JProperty("Folder",
												new JObject(new JProperty("Path", "Excel Quote"))
												)
											, new JProperty("TAG", "ExcelAddin_LastQuoteNo")
										))
									)
								 )
						);

                    string cmdText = client.SchemaCreate(jObj);

                    retVal = JsonConvert.DeserializeObject<JObject>(cmdText);
                }
                else
                {
                    // The folder is created before the field, because the field's Folder.Path
                    // refers to this folder's Path.
                    JObject jObj = new JObject(
						new JProperty("SchemaFolder",
							new JObject(
									new JProperty("Data",
										new JObject(
											new JProperty("Path", "Excel Quote")
											, new JProperty("Name", "Excel Quote")
											, new JProperty("AppliesTo", new JArray("Opportunity"))
										))
									)
								 )
						);

                    string cmdText = client.SchemaFolderCreate(jObj);

                    retVal = JsonConvert.DeserializeObject<JObject>(cmdText);

                    jObj = new JObject(
						new JProperty("Schema",
							new JObject(
									new JProperty("Data",
										new JObject(
											new JProperty("Type", "StringField")
											, new JProperty("Name", "Last Quote No.")
											, new JProperty("AppliesTo", new JArray("Opportunity"))
											, new JProperty("Inactive", false)
											, new JProperty("Folder",
												new JObject(new JProperty("Path", "Excel Quote"))
												)
											, new JProperty("TAG", "ExcelAddin_LastQuoteNo")
										))
									)
								 )
						);

                    cmdText = client.SchemaCreate(jObj);

                    retVal = JsonConvert.DeserializeObject<JObject>(cmdText);

                }
            }
            catch (Exception ex)
            { retVal["Error"] = ex.Message; }

            return retVal;
        }
    }
}

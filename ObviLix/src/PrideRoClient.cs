using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;
using ObviLix.Utility;

namespace ObviLix
{
    /// <summary>
    /// Client of the CRM's Web Data service: JSON posted to {endpoint}/json/{Operation}, each
    /// reply carrying a Code (0 for success) and, under the entity's name, its Data.
    /// </summary>
    public class PrideRoClient
    {
        protected string endpoint;
        protected string database;
        protected string login;
        protected string password;
        protected string token;

        public PrideRoClient(string endpoint)
        {
            this.endpoint = endpoint;
        }

        /// <summary>
        /// Signs in with address-book credentials at the WebDataURL setting's address.
        /// </summary>
        public PrideRoClient(string database, string login, string password)
            : this(ConfigurationManager.AppSettings["WebDataURL"])
        {
            this.database = database;
            this.login = login;
            this.password = password;
        }

        public static JObject UTCGlobalization()
        {
            return new JObject { { "DateTimeZone", "UTC" } };
        }

        protected virtual JObject SignInRequest()
        {
            return new JObject { { "Database", database }, { "UID", login }, { "Password", password } };
        }

        /// <summary>
        /// Signs in with database, login and password and keeps the new token.
        /// </summary>
        public string Authenticate()
        {
            token = (string)Send("Authenticate", SignInRequest())["Data"]["Token"];
            return token;
        }

        /// <summary>
        /// Keeps the token for the calls that follow once the service accepts it; throws when it
        /// refuses it.
        /// </summary>
        public string Authenticate(string token)
        {
            Send("TokenValid", new JObject { { "Token", token } });
            this.token = token;
            return token;
        }

        public JObject GetSessionInfo(string token)
        {
            return Send("GetSessionInfo", new JObject { { "Token", token } });
        }

        /// <summary>
        /// Sends a request that holds its {entity: ...} object and returns the reply's entity
        /// object.
        /// </summary>
        public JObject CRUD(JObject request, string entity, string operation, JObject globalization = null)
        {
            JObject body = WithToken(request);
            if (globalization != null)
            {
                body["Globalization"] = globalization;
            }
            return Send(entity + operation, body)[entity] as JObject;
        }

        private JObject Read(string entity, JObject criteria, JObject scope)
        {
            return CRUD(new JObject { { entity, new JObject { { "Criteria", criteria }, { "Scope", scope } } } }, entity, "Read");
        }

        private JObject Data(string entity, JObject data, string operation)
        {
            return CRUD(new JObject { { entity, new JObject { { "Data", data } } } }, entity, operation);
        }

        public Custom.Read.Custom[] CustomRead(JObject criteria, JObject scope = null)
        {
            return Read("Custom", criteria, scope ?? PrideRoClientUtil.CustomReadScope()).ToObject<Custom.Read.CustomData>().Data;
        }

        public JObject CustomCreate(string applicationId, string name, string description, string text1, string text2, string text3, string text4)
        {
            return Data("Custom", new JObject
            {
                { "ApplicationId", applicationId }, { "Name", name }, { "Description", description },
                { "Text1", text1 }, { "Text2", text2 }, { "Text3", text3 }, { "Text4", text4 }
            }, "Create");
        }

        public JObject CustomUpdate(string key, string name, string description)
        {
            return Data("Custom", new JObject { { "Key", key }, { "Name", name }, { "Description", description } }, "Update");
        }

        public JObject CustomDelete(string key)
        {
            return Data("Custom", new JObject { { "Key", key } }, "Delete");
        }

        public CustomChild.Read.CustomChild[] CustomChildRead(JObject criteria)
        {
            JObject fields = new JObject();
            foreach (var property in typeof(CustomChild.Read.CustomChild).GetProperties())
            {
                fields.Add(property.Name, 1);
            }
            return Read("CustomChild", criteria, PrideRoClientUtil.ReadScope(fields))["Data"].ToObject<CustomChild.Read.CustomChild[]>();
        }

        public AbEntry.Read.AbEntry[] AbEntryRead(JObject criteria, JObject scope)
        {
            return Read("AbEntry", criteria, scope)["Data"].ToObject<AbEntry.Read.AbEntry[]>();
        }

        public JArray DocumentRead(JObject criteria, JObject scope)
        {
            return Read("Document", criteria, scope)["Data"] as JArray;
        }

        public JArray DocumentReadByParentKey(string parentKey)
        {
            var criteria = new List<Criteria> { new Criteria("ParentKey", parentKey) };
            return DocumentRead(criteria.CriteriaFactory(), PrideRoClientUtil.DocumentReadScope());
        }

        /// <summary>
        /// Updates a document from {"Data": ...}.
        /// </summary>
        public JObject DocumentUpdate(JObject data)
        {
            return CRUD(new JObject { { "Document", data } }, "Document", "Update");
        }

        /// <summary>
        /// Updates an opportunity from {"Data": ...}.
        /// </summary>
        public JObject OpportunityUpdate(JObject data)
        {
            return CRUD(new JObject { { "Opportunity", data } }, "Opportunity", "Update");
        }

        /// <summary>
        /// Reads the schema fields that apply to the entity and meet the conditions joined by op;
        /// returns the reply's JSON text.
        /// </summary>
        public string SchemaRead(string entity, string op, JArray conditions)
        {
            return SchemaRead("Schema", entity, op, conditions);
        }

        public string SchemaFolderRead(string entity, string op, JArray conditions)
        {
            return SchemaRead("SchemaFolder", entity, op, conditions);
        }

        private string SchemaRead(string schemaEntity, string entity, string op, JArray conditions)
        {
            JArray all = new JArray(new JObject { { "$EQ", new JObject { { "AppliesTo", entity } } } });
            foreach (JToken condition in conditions ?? new JArray())
            {
                all.Add(condition);
            }
            JObject criteria = new JObject { { "SearchQuery", new JObject { { op ?? "$AND", all } } } };
            return Post(schemaEntity + "Read", new JObject { { "Token", token }, { schemaEntity, new JObject { { "Criteria", criteria } } } });
        }

        public string SchemaCreate(JObject request)
        {
            return Post("SchemaCreate", WithToken(request));
        }

        public string SchemaFolderCreate(JObject request)
        {
            return Post("SchemaFolderCreate", WithToken(request));
        }

        public string GetFieldOptions(string entity, string field)
        {
            return Post(entity + "GetFieldOptions", new JObject { { "Token", token }, { entity, new JObject { { "Options", new JObject { { field, 1 } } } } } });
        }

        /// <summary>
        /// Stores the content of the document with the given key.
        /// </summary>
        public bool UploadFile(string token, string key, string fileName, MemoryStream fileContents)
        {
            JObject request = new JObject
            {
                { "Token", token }, { "Key", key }, { "FileName", fileName },
                { "FileContents", Convert.ToBase64String(fileContents.ToArray()) }
            };
            return (int)Send("UploadFile", request)["Code"] == 0;
        }

        private JObject WithToken(JObject request)
        {
            JObject body = (JObject)request.DeepClone();
            body["Token"] = token;
            return body;
        }

        private string Post(string operation, JObject body)
        {
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                return client.UploadString(endpoint.TrimEnd('/') + "/json/" + operation, body.ToString());
            }
        }

        /// <summary>
        /// Posts the operation and returns the reply; a reply whose Code is not 0 throws.
        /// </summary>
        private JObject Send(string operation, JObject body)
        {
            JObject reply = JObject.Parse(Post(operation, body));
            if ((int)reply["Code"] != 0)
            {
                throw new PrideRoException(string.Format("{0} failed: {1}", operation, reply["Msg"]));
            }
            return reply;
        }
    }
}

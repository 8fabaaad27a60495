// Stand-in for the CRM's Web Data service: the operations ObviLix.PrideRoClient sends, on an
// in-memory store per address book (database). Create assigns a key, stores and answers with the
// key as text, Read evaluates the criteria and returns the fields the scope asks for, Update
// changes the given fields, Delete removes. Replies are {"Code": 0, "<Entity>": {"Data": ...}},
// or a non-zero Code with a Msg.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace StandIn
{
    public class AddressBook
    {
        public string Alias;
        public string Database;
        public JArray Users;
        public JObject Options;
        public Dictionary<string, List<JObject>> Records = new Dictionary<string, List<JObject>>();
        public Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public int NextId = 1;
    }

    public class WebData
    {
        private static readonly string[] Verbs = { "Create", "Read", "Update", "Delete", "GetFieldOptions" };

        public readonly List<AddressBook> Books = new List<AddressBook>();
        private readonly Dictionary<string, AddressBook> tokens = new Dictionary<string, AddressBook>();

        public WebData(JObject seed)
        {
            foreach (JObject book in seed["AddressBooks"])
            {
                AddressBook addressBook = new AddressBook
                {
                    Alias = (string)book["Alias"], Database = (string)book["Database"],
                    Users = (JArray)book["Users"], Options = (JObject)book["Options"]
                };
                foreach (JProperty entity in ((JObject)book["Records"]).Properties())
                {
                    addressBook.Records[entity.Name] = entity.Value.Cast<JObject>().ToList();
                }
                Books.Add(addressBook);
            }
        }

        public AddressBook FindByAlias(string alias)
        {
            return Books.FirstOrDefault(b => string.Equals(b.Alias, alias, StringComparison.OrdinalIgnoreCase));
        }

        public string IssueToken(AddressBook book)
        {
            string token = StandInServer.NewSecret();
            lock (tokens)
            {
                tokens[token] = book;
            }
            return token;
        }

        private AddressBook BookOf(string token)
        {
            lock (tokens)
            {
                AddressBook book;
                return token != null && tokens.TryGetValue(token, out book) ? book : null;
            }
        }

        public byte[] Download(string token, string documentKey)
        {
            AddressBook book = BookOf(token);
            byte[] content = null;
            if (book != null && documentKey != null)
            {
                lock (book)
                {
                    book.Files.TryGetValue(documentKey, out content);
                }
            }
            return content;
        }

        public JObject Handle(string operation, JObject request)
        {
            try
            {
                if (operation == "Authenticate")
                {
                    AddressBook signIn = Books.FirstOrDefault(b => b.Database == (string)request["Database"]
                        && b.Users.Any(u => (string)u["UID"] == (string)request["UID"] && (string)u["Password"] == (string)request["Password"]));
                    if (signIn == null)
                    {
                        return Error("Invalid database, login or password.");
                    }
                    return new JObject { { "Code", 0 }, { "Data", new JObject { { "Token", IssueToken(signIn) } } } };
                }
                AddressBook book = BookOf((string)request["Token"]);
                if (book == null)
                {
                    return Error("Invalid token.");
                }
                lock (book)
                {
                    return Handle(book, operation, request);
                }
            }
            catch (Exception e)
            {
                return Error(e.Message);
            }
        }

        private JObject Handle(AddressBook book, string operation, JObject request)
        {
            switch (operation)
            {
                case "TokenValid":
                    return new JObject { { "Code", 0 } };
                case "GetSessionInfo":
                    return new JObject
                    {
                        { "Code", 0 },
                        { "Data", new JObject { { "AddressBook", new JObject { { "Database", book.Database }, { "DisplayValue", book.Alias } } } } }
                    };
                case "UploadFile":
                    JObject document = Find(book, "Document", (string)request["Key"]);
                    if (document == null)
                    {
                        return Error("No document with that key.");
                    }
                    string fileName = (string)request["FileName"] ?? "";
                    document["Ext"] = fileName.Contains(".") ? fileName.Substring(fileName.LastIndexOf('.')) : "";
                    book.Files[KeyText(document["Key"])] = Convert.FromBase64String((string)request["FileContents"]);
                    return new JObject { { "Code", 0 } };
            }
            string verb = Verbs.FirstOrDefault(v => operation.EndsWith(v, StringComparison.Ordinal) && operation.Length > v.Length);
            if (verb == null)
            {
                return Error("Unknown operation " + operation + ".");
            }
            string entity = operation.Substring(0, operation.Length - verb.Length);
            JObject content = request[entity] as JObject ?? new JObject();
            List<JObject> records;
            if (!book.Records.TryGetValue(entity, out records))
            {
                book.Records[entity] = records = new List<JObject>();
            }
            JObject data = content["Data"] as JObject;
            JToken result;
            switch (verb)
            {
                case "Create":
                    JObject created = (JObject)data.DeepClone();
                    int id = book.NextId++;
                    created["Key"] = new JObject { { "ID", id.ToString() }, { "Number", 0 }, { "Value", entity + "-" + id } };
                    records.Add(created);
                    result = created.DeepClone();
                    result["Key"] = KeyText(created["Key"]);
                    break;
                case "Read":
                    JToken query = content["Criteria"] == null ? null : content["Criteria"]["SearchQuery"];
                    JObject fields = content["Scope"] == null ? null : content["Scope"]["Fields"] as JObject;
                    result = new JArray(records.Where(r => query == null || Match(r, query)).Select(r => Project(r, fields)));
                    break;
                case "Update":
                    JObject updated = Find(book, entity, KeyText(data["Key"]));
                    if (updated == null)
                    {
                        return Error("No " + entity + " with that key.");
                    }
                    foreach (JProperty field in data.Properties().Where(p => p.Name != "Key"))
                    {
                        updated[field.Name] = field.Value.DeepClone();
                    }
                    result = updated;
                    break;
                case "Delete":
                    JObject deleted = Find(book, entity, KeyText(data["Key"]));
                    if (deleted == null)
                    {
                        return Error("No " + entity + " with that key.");
                    }
                    records.Remove(deleted);
                    result = new JObject { { "Key", KeyText(deleted["Key"]) } };
                    break;
                default:
                    JObject options = new JObject();
                    foreach (JProperty field in ((JObject)content["Options"]).Properties())
                    {
                        options[field.Name] = book.Options.SelectToken(entity + "." + field.Name);
                    }
                    result = options;
                    break;
            }
            return new JObject { { "Code", 0 }, { entity, new JObject { { "Data", result } } } };
        }

        private static JObject Error(string message)
        {
            return new JObject { { "Code", -1 }, { "Msg", message } };
        }

        private static JObject Find(AddressBook book, string entity, string key)
        {
            List<JObject> records;
            return book.Records.TryGetValue(entity, out records) ? records.FirstOrDefault(r => KeyText(r["Key"]) == key) : null;
        }

        /// <summary>
        /// A key field's value: the Value part of a key object, or the text itself.
        /// </summary>
        private static string KeyText(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null)
            {
                return null;
            }
            return IsKey(token) ? (string)token["Value"] : token.Type == JTokenType.Object ? token.ToString() : (string)token;
        }

        private static bool IsKey(JToken token)
        {
            return token is JObject && token["Value"] != null && token["ID"] != null;
        }

        /// <summary>
        /// Evaluates a search query: $AND and $OR over lists, and conditions written either as
        /// {"$EQ": {field: value}} or as {field: {"$EQ" or "$IN": value}}.
        /// </summary>
        private static bool Match(JObject record, JToken query)
        {
            return ((JObject)query).Properties().All(p =>
            {
                switch (p.Name)
                {
                    case "$AND":
                        return p.Value.All(q => Match(record, q));
                    case "$OR":
                        return p.Value.Any(q => Match(record, q));
                    case "$EQ":
                    case "$IN":
                        return ((JObject)p.Value).Properties().All(c => Condition(record, c.Name, p.Name, c.Value));
                    default:
                        return ((JObject)p.Value).Properties().All(c => Condition(record, p.Name, c.Name, c.Value));
                }
            });
        }

        private static bool Condition(JObject record, string field, string op, JToken value)
        {
            if (op == "$IN")
            {
                // "Udf/$TAG(X)" stands for the user-defined fields tagged X.
                Match tag = Regex.Match(value.Type == JTokenType.String ? (string)value : "", @"^Udf/\$TAG\((.*)\)$");
                return tag.Success ? (string)record["TAG"] == tag.Groups[1].Value : value.Any(v => Equal(record[field], v));
            }
            if (op != "$EQ")
            {
                throw new NotSupportedException("Unsupported condition " + op + ".");
            }
            return Equal(record[field], value);
        }

        private static bool Equal(JToken field, JToken value)
        {
            if (field is JArray)
            {
                return field.Any(item => KeyText(item) == KeyText(value));
            }
            return KeyText(field) == KeyText(value);
        }

        /// <summary>
        /// The fields the scope asks for: with 1, a key as its value and other fields as they are;
        /// with an object, the parts it names. No scope gives the whole record.
        /// </summary>
        private static JObject Project(JObject record, JObject fields)
        {
            if (fields == null)
            {
                return (JObject)record.DeepClone();
            }
            JObject result = new JObject();
            foreach (JProperty field in fields.Properties())
            {
                JToken value = record[field.Name];
                if (value == null)
                {
                    continue;
                }
                if (field.Value is JObject && value is JObject)
                {
                    result[field.Name] = Project((JObject)value, (JObject)field.Value);
                }
                else
                {
                    result[field.Name] = IsKey(value) ? new JValue(KeyText(value)) : value.DeepClone();
                }
            }
            return result;
        }
    }
}

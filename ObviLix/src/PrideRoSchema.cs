/*
 * Builds a schema read request and sends it through the inherited CRUD call, asking for the Key,
 * Name and Type of each field whose AppliesTo equals "AbEntry". The constructors only pass
 * connection details on to the base class. ReadSchema builds the search condition and the field
 * scope as separate objects, nests them into one request, and returns whatever CRUD gives back.
 * Any failure is rethrown as a new exception.
 */
using System;
using Newtonsoft.Json.Linq;

namespace ObviLix
{
    public class PrideRoSchema : PrideRoClient
    {
        /// <summary>
        /// These are public static fields rather than constants, so any other code can reassign
        /// them at run time.
        /// </summary>
        public static string KEY = "Key";
        public static string TYPE = "Type";
        public static string SECACCESS2LVLFIELD = "SecAccess2LvlField";
        public static string ENUMFIELDSTRINGITEM = "EnumField<StringItem>";
        public static string TXCOLLECTION = "TxCollection<>";

        public PrideRoSchema(string endpoint)
            : base(endpoint)
        {
        }

        public PrideRoSchema(string database, string uname, string pwd)
            : base(database, uname, pwd)
        {
        }

        /// <summary>
        /// Reads the schema fields that apply to address-book entries, returning Key, Name and Type
        /// for each.
        /// </summary>
        public JObject ReadSchema()
        {
            JObject response = null;
            JObject jsonData = null;

            try
            {
                // Each field set to 1 marks that field to be returned in the response.
                JObject scope = new JObject(
                    new JProperty("Key", 1),
                    new JProperty("Name", 1),
                    new JProperty("Type", 1)
                    );

                // Only exact matches on AppliesTo pass. This uses the same {"$EQ": {...}} shape
                // that SearchQueryByKey builds for a key.
                JObject condition = new JObject(
                    new JProperty("$EQ", new JObject(
                        new JProperty("AppliesTo", "AbEntry")
                        )
                    )
                );

                // The request nests as {"Schema": {"Criteria": {"SearchQuery": ...}, "Scope":
                // {"Fields": ...}}}.
                jsonData = new JObject(
                    new JProperty("Schema", new JObject(
                        new JProperty("Criteria", new JObject(
                            new JProperty("SearchQuery", condition)
                            )
                        ),
                        new JProperty("Scope", new JObject(
                            new JProperty("Fields", scope)
                            )
                        )
                    ))
                    );

                // The entity name "Schema" and the action "Read" are passed with a null last
                // argument, and the base class's result is returned unchanged.
                response = this.CRUD(jsonData, "Schema", "Read", null);

            }
            catch (Exception ex)
            {
                response = null;
                // Only the message is rethrown; the inner exception and its stack trace are
                // dropped.
                throw new Exception(ex.Message);
            }

            return response;
        }
    }

}

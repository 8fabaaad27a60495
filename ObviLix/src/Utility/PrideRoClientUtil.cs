/*
 * Builds Newtonsoft JSON fragments for requests: read scopes that wrap a field object, with each
 * field name set to 1, under "Fields", and search queries. A query either matches one key with
 * "$EQ" or joins Criteria entries under "$AND" or "$OR" inside a "SearchQuery" object. Every call
 * builds new objects, so nothing is shared between calls.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace ObviLix.Utility
{
    public static class PrideRoClientUtil
    {
        /// <summary>
        /// Nested selector that CustomReadFields puts under "Key" in place of a plain 1, setting
        /// both ID and Value to 1.
        /// </summary>
        private static JObject KeyObject()
        {
            JObject keyObj = new JObject();
            keyObj.Add("ID", 1);
            keyObj.Add("Value", 1);
            return keyObj;
        }

        private static JObject CustomReadFields()
        {
            JObject customFieldsObj = new JObject();

            customFieldsObj.Add("Key", KeyObject());
            customFieldsObj.Add("ApplicationId", 1);
            customFieldsObj.Add("Name", 1);
            customFieldsObj.Add("Description", 1);
            customFieldsObj.Add("Text1", 1);
            customFieldsObj.Add("Text2", 1);
            customFieldsObj.Add("Text3", 1);
            customFieldsObj.Add("Text4", 1);
            customFieldsObj.Add("DateTime1", 1);
            customFieldsObj.Add("LastModifyDate", 1);

            return customFieldsObj;
        }

        public static JObject ReadScope(JObject fields)
        {
            JObject scopeObj = new JObject();
            scopeObj.Add("Fields", fields);

            return scopeObj;
        }
        
        /// <summary>
        /// Same result as ReadScope(CustomReadFields()):
        /// {"Fields":{"Key":{"ID":1,"Value":1},"ApplicationId":1,...}}.
        /// </summary>
        public static JObject CustomReadScope()
        {
            JObject scopeObj = new JObject();
            scopeObj.Add("Fields", CustomReadFields());

            return scopeObj;
        }

        /// <summary>
        /// Unlike the custom scope, Key here is a flat 1 rather than the nested ID/Value selector.
        /// </summary>
        public static JObject DocumentReadScope()
        {
            JObject fieldsObj = new JObject();
            JObject scopeObj = new JObject();

            fieldsObj.Add("Key", 1);
            fieldsObj.Add("ParentKey", 1);
            fieldsObj.Add("Name", 1);
            fieldsObj.Add("DownloadUrl", 1);
            fieldsObj.Add("Ext", 1);



            scopeObj.Add("Fields", fieldsObj);

            return scopeObj;
        }

        /// <summary>
        /// Gives {"$EQ":{"Key":key}} with no "SearchQuery" wrapper, unlike the Criteria builders.
        /// </summary>
        public static JObject SearchQueryByKey(string key)
        {
            JObject queryObj = new JObject();
            JObject keyObj = new JObject();

            keyObj.Add("Key", key);

            queryObj.Add("$EQ", keyObj);

            return queryObj;
        }
        
        /// <summary>
        /// Each Criteria becomes its own object whose property name comes from GetCondition and
        /// whose value comes from GetKeyValue. This keeps repeated conditions apart, since
        /// JObject.Add throws on a duplicate name. An empty list gives an empty "$AND" array, and a
        /// null list throws at the foreach.
        /// </summary>
        public static JObject CriteriaFactory(this List<Criteria> criteriaList)
        {
            JObject queryObj = new JObject();
            JObject conditionObj = new JObject();
            JArray valueArray = new JArray();
            JObject valueObj;

            foreach (Criteria c in criteriaList)
            {
                valueObj = new JObject();
                valueObj.Add(c.GetCondition(), c.GetKeyValue());
                valueArray.Add(valueObj);
            }

            conditionObj.Add("$AND", valueArray);

            queryObj.Add("SearchQuery", conditionObj);

            return queryObj;
        }

        /// <summary>
        /// Same loop as CriteriaFactory but joined with "$OR", and it is not an extension method.
        /// </summary>
        public static JObject CriteriaOr(List<Criteria> criteriaList)
        {
            JObject queryObj = new JObject();
            JObject conditionObj = new JObject();
            JArray valueArray = new JArray();
            JObject valueObj;

            foreach (Criteria c in criteriaList)
            {
                valueObj = new JObject();
                valueObj.Add(c.GetCondition(), c.GetKeyValue());
                valueArray.Add(valueObj);
            }

            conditionObj.Add("$OR", valueArray);

            queryObj.Add("SearchQuery", conditionObj);

            return queryObj;
        }
    }
}

/*
 * A base controller that gives upload endpoints three service steps: creating a document under a
 * parent, renaming a document and sending file bytes to a document by key. Names passed to create
 * and rename lose their last extension first. Every upload goes through GetMemoryStream, which
 * rejects null or empty content before any request is sent. Exceptions from the client are
 * rethrown to the calling controller.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Mail;
using System.Net.Http.Headers;
using System.Web.Hosting;
using ObviLix;
using ObviLix.Utility;
using System.IO;

namespace AllaDor.Controllers
{
    public class UploadControllerTemplate : ApiControllerTemplate
    {
        // Remove the extension from the name
        private string RemoveExt(string name)
        {
            int lastIndexForDot = name.LastIndexOf('.');

            // Cuts at the last dot: "Quote.xlsx" gives "Quote" and "a.b.c" gives "a.b". A name
            // without a dot is returned unchanged, and ".xlsx" gives an empty name.
            return lastIndexForDot == -1 ? name : name.Substring(0, lastIndexForDot);
        }

        // Create a document
        protected JObject DocumentCreate(ObviLix.PrideRoClient prideRoClient, string parentKey, string name)
        {
            try
            {
                name = RemoveExt(name);

                // Key is sent as null for the new record; the caller reads the created key from
                // the response's Data.Key.
                JObject documentRequest = new JObject(new JProperty("Document",
                    new JObject(new JProperty("Data",
                        new JObject(
                            new JProperty("Key", (object)null),
                            new JProperty("ParentKey", parentKey),
                            new JProperty("Name", name))))));

                JObject response = prideRoClient.CRUD(documentRequest, "Document", "Create");

                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // Update the name of a document
        protected JObject DocumentUpdateName(ObviLix.PrideRoClient prideRoClient, string key, string name)
        {
            try
            {
                name = RemoveExt(name);

                // Only Key and Name are sent, so the request names the document to change and its
                // new name, with no parent.
                JObject documentRequest = new JObject(new JProperty("Document",
                    new JObject(new JProperty("Data",
                        new JObject(
                            new JProperty("Key", key),
                            new JProperty("Name", name))))));

                JObject response = prideRoClient.CRUD(documentRequest, "Document", "Update");

                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // Upload file to WebData
        protected bool UploadFile(ObviLix.PrideRoClient prideRoClient, string authenticatedToken, string key, string filename, byte[] fileContent)
        {
            try
            {
                var response = prideRoClient.UploadFile(authenticatedToken, key, filename, GetMemoryStream(fileContent));

                return response;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // Validate the fileContent and create a Memory Stream
        protected MemoryStream GetMemoryStream(byte[] fileContent)
        {
            if (fileContent == null)
            {
                throw new Exception("fileContents is null");
            }

            // Length is never negative, so this rejects exactly zero-length content.
            if (fileContent.Length <= 0)
            {
                throw new Exception("fileContents is empty");
            }

            return new MemoryStream(fileContent);
        }
    }
}

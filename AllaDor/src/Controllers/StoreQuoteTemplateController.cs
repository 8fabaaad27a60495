/*
 * Stores an uploaded quote template as a document under the application's quote-template record.
 * The record is found by application id, and its key is the parent for the document. If documents
 * already exist, the first one is renamed and its file replaced; otherwise a new document is
 * created and the file uploaded to it. The helpers come from UploadControllerTemplate, and the
 * token from Authenticate is used for both the client and the upload.
 */
using AllaDor.Models;
using Utility;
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

namespace AllaDor.Controllers
{
    public class StoreQuoteTemplateController : UploadControllerTemplate
    {
        public JObject Post(UploadFile uploadFile)
        {
            JObject response = new JObject();
            string authenticatedToken = null;

            try
            {
                // With no extension the file defaults to .xlsx and is stored as "Quote.xlsx". The
                // document itself is named "Quote", because the helpers strip the extension.
                string fileExtension = string.IsNullOrEmpty(uploadFile.FileExtension) ? ".xlsx" : string.Format("{0}", uploadFile.FileExtension);
                string filename = "Quote" + fileExtension;

                var fileContent = uploadFile.FileContent;

                string applicationId = AppSettings.GetApplicationId();

                authenticatedToken = Authenticate(uploadFile.Alias, uploadFile.AccessToken, uploadFile.RefreshToken).access_token;

                var prideRoClient = new AllaDorDataClient(webDataUrl);

                prideRoClient.Authenticate(authenticatedToken);

                var customRecord = prideRoClient.GetQuoteTemplate(applicationId);

                string documentParentKey = customRecord.Key.Value;

                var documents = prideRoClient.DocumentReadByParentKey(documentParentKey);

                string documentKey;

                if (documents.Count() > 0)
                {
                    documentKey = string.Format("{0}", (documents.FirstOrDefault() as JObject)["Key"]);
                    DocumentUpdateName(prideRoClient, documentKey, filename);
                    UploadFile(prideRoClient, authenticatedToken, documentKey, filename, fileContent);
                }
                else
                {
                    var document = DocumentCreate(prideRoClient, documentParentKey, filename);

                    documentKey = string.Format("{0}", document["Data"]["Key"]);

                    UploadFile(prideRoClient, authenticatedToken, string.Format("{0}", document["Data"]["Key"]), filename, fileContent);
                }

                response["Code"] = 0;
                response["FileContentLength"] = fileContent.Length;
                response["DocumentParentKey"] = documentParentKey;

            }
            catch (Exception e)
            {
                // Null or empty content throws inside GetMemoryStream during the upload and lands
                // here. The reply then carries the message and stack trace instead of the keys.
                response["Code"] = -1;
                response["Error"] = e.Message;
                response["StackTrace"] = e.StackTrace;
            }

            return response;
        }
    }
}

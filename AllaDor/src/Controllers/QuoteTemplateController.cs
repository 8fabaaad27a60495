/*
 * Builds an Excel quote workbook and serves it as a file download. The template is the first
 * document stored under the application's QuoteTemplate custom record, or, in the overload that
 * takes only endpoint and token, a workbook at a configured URL when no template exists. Each path
 * downloads the bytes through the service's download.aspx page (the endpoint with data.svc
 * removed), writes cell values into a sheet named Config through
 * MemoryStreamExcelHelper.UpdateExcel, and returns the result through HttpResponseExcel. HEAD only
 * reports whether a template exists. Failures become 400 responses whose body is the message text,
 * except in StreamDocumentResult, which throws for its calling Get to convert.
 */
namespace AllaDor.Controllers
{
    using ExcelUtility;
    using ObviLix;
    using ObviLix.Custom.Read;
    using ObviLix.Utility;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Text.RegularExpressions;
    using System.Web.UI;
    using System.Web.Http;
    using Utility;

    public class QuoteTemplateController : ApiController
    {
        /// <summary>
        /// Check if there is a custom child for template
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        [HttpHead]
        public HttpResponseMessage Head(string endpoint, string token)
        {
            // OK is returned only when the template lookup neither throws nor returns null; both
            // of those cases produce a 400 with a message.
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);

            try
            {
                AllaDorDataClient client = new AllaDorDataClient(endpoint);
                client.Authenticate(token);

                JObject customQuoteTemplate = GetCustomQuoteTemplate(endpoint, client);
                if (customQuoteTemplate == null)
                {
                    return BadRequest("Quotation template hasn't been set up yet.");
                }
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }

            return result;
        }

        /// <summary>
        /// Get quote template
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage Get(string endpoint, string token, string opportunityKey, string quoteKey, string quoteNumber, string revisionNumber, string documentKey, string documentName, string fileExtension)
        {
            try
            {
                // A quote number together with a revision selects the quote template path, and
                // otherwise a document key together with a name selects a stored document; if
                // neither pair is complete, the request ends in the generic 400 below.
                if (!string.IsNullOrEmpty(quoteNumber) && !string.IsNullOrEmpty(revisionNumber))
                {
                    AllaDorDataClient client = new AllaDorDataClient(endpoint);
                    client.Authenticate(token);
                    // Reads Data.AddressBook.Database from the session info, which is later
                    // written into cell B5; string.Format turns a null final value into an empty
                    // string.
                    string database = string.Format("{0}", client.GetSessionInfo(token)["Data"]["AddressBook"]["Database"]);

                    return StreamTemplateResult(endpoint, token, client, database, opportunityKey, quoteKey, quoteNumber, revisionNumber, fileExtension);
                }
                else if (!string.IsNullOrEmpty(documentKey) && !string.IsNullOrEmpty(documentName))
                {
                    return StreamDocumentResult(endpoint, token, documentKey, documentName, fileExtension);
                }
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }

            return BadRequest("Other issue.");
        }

        /// <summary>
        /// This overload has no opportunity or quote context and delegates to the two-argument
        /// StreamTemplateResult, the only path that still produces a workbook when no template has
        /// been set up.
        /// </summary>
        [HttpGet]
        public HttpResponseMessage Get(string endpoint, string token)
        {
            try
            {
                return StreamTemplateResult(endpoint, token);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Get quote template with Database
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        [HttpGet]
        public HttpResponseMessage Get(string endpoint, string token, string opportunityKey)
        {
            try
            {
                AllaDorDataClient client = new AllaDorDataClient(endpoint);
                client.Authenticate(token);
                // Same session lookup as the quote overload; this path has no quote, so cell B3 is
                // written blank later.
                string database = string.Format("{0}", client.GetSessionInfo(token)["Data"]["AddressBook"]["Database"]);

                return StreamTemplateResult(endpoint, token, client, database, opportunityKey);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Stream a quoate template by sharepoint document and a quote 
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="token"></param>
        /// <param name="client"></param>
        /// <param name="database"></param>
        /// <param name="opportunityKey"></param>
        /// <param name="quoteKey"></param>
        /// <param name="quoteNumber"></param>
        /// <param name="revisionNumber"></param>
        /// <returns></returns>
        private HttpResponseMessage StreamTemplateResult(string endpoint, string token, 
            AllaDorDataClient client, string database, string opportunityKey, 
            string quoteKey, string quoteNumber, string revisionNumber, string fileExtension)
        {
            try
            {
                /// Get custom quote template
                JObject quoteTemplate = GetCustomQuoteTemplate(endpoint, client);
                if (quoteTemplate == null)
                {
                    return BadRequest("Quotation template hasn't been set up yet.");
                }

                // This key belongs to the template document returned by GetCustomQuoteTemplate,
                // not to the QuoteTemplate record, and it becomes the DocKey query value.
                string docKey = string.Format("{0}", quoteTemplate["Key"]);
                // The download URL is built by removing data.svc from the endpoint, ignoring case,
                // and appending download.aspx, so an endpoint ending in /api/data.svc gives
                // /api/download.aspx?DocKey=...&token=.... Both values are URL-escaped so
                // characters such as + or & in the token survive.
                string path = Regex.Replace(endpoint, @"data\.svc", "", RegexOptions.IgnoreCase) +
                    "download.aspx?DocKey=" + Uri.EscapeDataString(docKey) + "&token=" + Uri.EscapeDataString(token);

                MemoryStream templateMemoryStream = Util.GetMemoryStream(path);

                /// Sheet: Config
                Dictionary<string, Dictionary<string, string>> sheets = new Dictionary<string, Dictionary<string, string>>();

                Dictionary<string, string> sheet = new Dictionary<string, string>();

                // Values for the Config sheet, keyed by cell address: B2 holds the opportunity
                // key, B3 the quote key and B5 the database name.
                sheet.Add("B2", opportunityKey);
                sheet.Add("B3", quoteKey);
                // initial revision #0
                if (revisionNumber == "0")
                {
                    sheet.Add("B4", "No");
                }
                sheet.Add("B5", database);

                sheets.Add("Config", sheet);


                /// Excel output 
                MemoryStream excelMemoryStream = MemoryStreamExcelHelper.UpdateExcel(templateMemoryStream, sheets);

                // The file name is Quote_<quoteNumber>_<revisionNumber> plus the caller's
                // extension, so 12, 3 and .xlsx give Quote_12_3.xlsx; fileExtension must carry its
                // own dot. MatchQuoteRevision parses this same format.
                return HttpResponseExcel(excelMemoryStream, "Quote_" + quoteNumber + "_" + revisionNumber + fileExtension);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Stream the customized excel by document key
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="token"></param>
        /// <param name="documentKey"></param>
        /// <param name="documentName"></param>
        /// <returns></returns>
        private HttpResponseMessage StreamDocumentResult(string endpoint, string token, 
            string documentKey, string documentName, string fileExtension)
        {
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            // Declared outside the try so that the catch can include the URL in the rethrown
            // message.
            string path = null;
            try
            {
                /// Generate url with document key 
                path = Regex.Replace(AllaDorDataClient.KnownEndpoint(endpoint), @"data\.svc", "", RegexOptions.IgnoreCase) + 
                    "download.aspx?DocKey=" + Uri.EscapeDataString(documentKey) + "&token=" + Uri.EscapeDataString(token);

                // Unlike the template paths, this URL passes the endpoint through
                // AllaDorDataClient.KnownEndpoint before removing data.svc, and the document key
                // comes straight from the caller.
                MemoryStream templateMemoryStream = Util.GetMemoryStream(path);

                /// Set memory stream to excel
                Dictionary<string, Dictionary<string, string>> sheets = new Dictionary<string, Dictionary<string, string>>();

                /// Sheet: Config
                Dictionary<string, string> sheet = new Dictionary<string, string>();

                // An empty Config map is passed, so the document goes through UpdateExcel without
                // any cell values set.
                sheets.Add("Config", sheet);

                /// Get memory stream of excel output
                MemoryStream excelMemoryStream = MemoryStreamExcelHelper.UpdateExcel(templateMemoryStream, sheets);

                return HttpResponseExcel(excelMemoryStream, documentName + fileExtension);
            }
            catch (Exception e)
            {
                // Rethrows with the URL as a prefix instead of returning a 400; the calling Get
                // catches it and returns the combined text as the 400 body.
                throw new Exception("Url:" + path + ";Error"+e.Message);
            }
        }

        /// <summary>
        /// Stream a quote template by opportunity key
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="token"></param>
        /// <param name="client"></param>
        /// <param name="database"></param>
        /// <param name="opportunityKey"></param>
        /// <returns></returns>
        private HttpResponseMessage StreamTemplateResult(string endpoint, string token, 
            AllaDorDataClient client, string database, string opportunityKey)
        {
            try
            {
                /// Get custom quote template
                JObject quoteTemplate = GetCustomQuoteTemplate(endpoint, client);
                if (quoteTemplate == null)
                {
                    return BadRequest("Quotation template hasn't been set up yet.");
                }

                string docKey = string.Format("{0}", quoteTemplate["Key"]);

                // The default extension is .xlsx, and a non-empty Ext on the template document
                // replaces it. A missing Ext casts to null, which is not equal to an empty string,
                // so it is formatted into an empty extension and the file is named just Quote.
                string extension = ".xlsx";
                if ((string)quoteTemplate["Ext"] != "")
                    extension = string.Format("{0}", quoteTemplate["Ext"]);

                /// Generate url with document key 
                string path = Regex.Replace(endpoint, @"data\.svc", "", RegexOptions.IgnoreCase) +
                    "download.aspx?DocKey=" + Uri.EscapeDataString(docKey) + "&token=" + Uri.EscapeDataString(token);

                MemoryStream templateMemoryStream = Util.GetMemoryStream(path);

                /// Set memory stream to excel
                Dictionary<string, Dictionary<string, string>> sheets = new Dictionary<string, Dictionary<string, string>>();

                /// Sheet: Config
                Dictionary<string, string> sheet = new Dictionary<string, string>();

                // A null or empty opportunity key is written as an empty string rather than null.
                if (string.IsNullOrEmpty(opportunityKey))
                {
                    sheet.Add("B2", "");
                }
                else
                {
                    sheet.Add("B2", opportunityKey);
                }
                // This path has no quote yet, so B3 is blank and B4 is always No, whatever the
                // revision would be.
                sheet.Add("B3", "");
                sheet.Add("B4", "No");
                sheet.Add("B5", database);
                sheets.Add("Config", sheet);

                MemoryStream excelMemoryStream = MemoryStreamExcelHelper.UpdateExcel(templateMemoryStream, sheets);

                return HttpResponseExcel(excelMemoryStream, "Quote" + extension);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Stream a quote template without customized excel config
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private HttpResponseMessage StreamTemplateResult(string endpoint, string token)
        {
            try
            {
                AllaDorDataClient client = new AllaDorDataClient(endpoint);
                client.Authenticate(token);

                /// Get custom quote template
                JObject quoteTemplate = GetCustomQuoteTemplate(endpoint, client);

                MemoryStream quoteTemplateMemoryStream = null;
                string extension = ".xlsx";
                // With a template, the same download.aspx URL is used as in the other paths.
                // Without one, the fallback workbook is fetched from the TemplateDownloadURL app
                // setting, so this is the only path that does not return 400 when no template
                // exists.
                if (quoteTemplate != null)
                {
                    string docKey = string.Format("{0}", quoteTemplate["Key"]);
                    if ((string)quoteTemplate["Ext"] != "")
                        extension = string.Format("{0}", quoteTemplate["Ext"]);

                    /// Generate url with document key 
                    string path = Regex.Replace(endpoint, @"data\.svc", "", RegexOptions.IgnoreCase) +
                        "download.aspx?DocKey=" + Uri.EscapeDataString(docKey) + "&token=" + Uri.EscapeDataString(token);

                    quoteTemplateMemoryStream = Util.GetMemoryStream(path);
                }
                else
                {
                    // The setting is joined directly to the file name, so it must end with a slash
                    // for the URI to point at the file.
                    var quoteTemplateUri = new Uri(System.Configuration.ConfigurationManager.AppSettings["TemplateDownloadURL"] + "CRMLive_ExcelQuote_Template.xlsx");

                    // The WebClient is disposed after the download, and the downloaded bytes back
                    // a new MemoryStream that outlives it.
                    using (WebClient templateWebClient = new WebClient())
                    {
                        byte[] templateBytes = templateWebClient.DownloadData(quoteTemplateUri);
                        quoteTemplateMemoryStream = new MemoryStream(templateBytes);
                    }
                }

                /// Set memory stream to excel
                Dictionary<string, Dictionary<string, string>> sheets = new Dictionary<string, Dictionary<string, string>>();

                /// Sheet: Config
                Dictionary<string, string> sheet = new Dictionary<string, string>();
                // B2, B3 and B5 are written as empty strings and B4 is not written, so the
                // workbook has no opportunity, quote or database filled in.
                sheet.Add("B2", "");
                sheet.Add("B3", "");
                sheet.Add("B5", "");
                sheets.Add("Config", sheet);


                MemoryStream excelMemoryStream = MemoryStreamExcelHelper.UpdateExcel(quoteTemplateMemoryStream, sheets);

                return HttpResponseExcel(excelMemoryStream, "Quote" + extension);
            }
            catch (Exception e)
            {
                return BadRequest(e.Message);
            }
        }

        /// <summary>
        /// Output an attachment excel
        /// </summary>
        /// <param name="ms"></param>
        /// <returns></returns>
        private HttpResponseMessage HttpResponseExcel(MemoryStream ms, string filename)
        {
            // ToArray copies the whole stream whatever its Position, so Content-Length taken from
            // ms.Length matches the bytes sent.
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new ByteArrayContent(ms.ToArray());
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.ContentDisposition.FileName = filename;
            // The file is sent as a generic binary attachment, so a browser downloads it under
            // filename instead of displaying it.
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
            result.Content.Headers.ContentLength = ms.Length;
            return result;
        }

        /// <summary>
        /// Check if quote number and revision number is matched
        /// </summary>
        /// <param name="quoteNumber"></param>
        /// <param name="revisionNumber"></param>
        /// <param name="document"></param>
        /// <returns></returns>
        private bool MatchQuoteRevision(int quoteNumber, int revisionNumber, JToken document)
        {
            string name = string.Format("{0}", document["Name"]);
            // The pattern is not anchored, so it also matches inside longer names such as
            // Old_Quote_12_3.xlsx. Group 1 holds the quote number and group 2 the revision, and
            // Int32.Parse throws on digit runs beyond the int range.
            Match match = Regex.Match(name, @"Quote_(\d+)_(\d+)");
            if (match.Success)
            {
                // The comparison is numeric, so leading zeros do not matter: Quote_012_03 matches
                // quote 12, revision 3.
                if (quoteNumber == Int32.Parse(match.Groups[1].Value) && revisionNumber == Int32.Parse(match.Groups[2].Value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses names the same way as MatchQuoteRevision but checks only the quote number, so
        /// every revision of a quote qualifies; the name still needs the _&lt;revision&gt; part to
        /// match at all.
        /// </summary>
        private bool MatchQuote(int quoteNumber, JToken document)
        {
            string name = string.Format("{0}", document["Name"]);
            Match match = Regex.Match(name, @"Quote_(\d+)_(\d+)");
            if (match.Success)
            {
                if (quoteNumber == Int32.Parse(match.Groups[1].Value))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Return badrequest with message
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        private HttpResponseMessage BadRequest(string message)
        {
            // Builds a 400 response whose body is the plain message text; the actions and template
            // streamers return their failures this way.
            return new HttpResponseMessage(HttpStatusCode.BadRequest) { Content = new StringContent(message) };
        }

        /// <summary>
        /// Get Custom_QuoteTemplate's Child 
        /// </summary>
        /// <param name="endpoint"></param>
        /// <param name="client"></param>
        /// <returns></returns>
        private JObject GetCustomQuoteTemplate(string endpoint, AllaDorDataClient client)
        {
            JObject result = new JObject();

            try
            {
                string applicationId = AppSettings.GetApplicationId();

                var criteria = new List<Criteria>();

                criteria.Add(new Criteria("ApplicationId", applicationId));
                criteria.Add(new Criteria("Name", "QuoteTemplate"));
                 
                /// Check if there is a quote template
                Custom quoteTemplate = client.GetQuoteTemplate(applicationId);
                // The key of the application's QuoteTemplate record is the parent key under which
                // the template file is stored as a document.
                string quoteTemplateKey = quoteTemplate.Key.Value;

                /// Retrieve document by parent key
                JArray doc = client.DocumentReadByParentKey(quoteTemplateKey);

                // Only the first document under the record is used. With no documents the method
                // returns null, which callers report as a template not set up, except the
                // two-argument StreamTemplateResult, which uses the fallback workbook instead.
                if (doc.Count > 0)
                {
                    return doc.FirstOrDefault() as JObject;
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

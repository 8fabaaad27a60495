// Stand-in for the CRM's servers, which can't be had here: the OAuth 2 authorization server
// (/OAuth2/{alias}/Authorize and /Token), the Web Data service (/WebData/Data.svc/json/{Operation}
// and /WebData/download.aspx, see WebData), the CRM Live directory (/Directory/Database and
// /Directory/WebDataURL) and the download server (/ExcelQuote/Template/{file}). One HttpListener
// serves them all; its state lives in memory, seeded from seed.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;

namespace StandIn
{
    public class StandInServer
    {
        /// <summary>The OAuth 2 client the stand-in knows; the apps' settings name the same.</summary>
        public const string ClientId = "alladorclient";
        public const string ClientSecret = "alladorsecret";
        public const string UnknownAlias = "Error:Provided URL is incorrect.";

        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;
        private readonly WebData webData;
        private readonly Dictionary<string, Tuple<AddressBook, string>> codes = new Dictionary<string, Tuple<AddressBook, string>>();
        private readonly Dictionary<string, AddressBook> refreshTokens = new Dictionary<string, AddressBook>();

        public StandInServer(string prefix, string dataFolder)
        {
            listener.Prefixes.Add(prefix);
            this.dataFolder = dataFolder;
            webData = new WebData(JObject.Parse(File.ReadAllText(Path.Combine(dataFolder, "seed.json"))));
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        public static string NewSecret()
        {
            byte[] bytes = new byte[24];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(bytes);
            }
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            // Doubled slashes are accepted: callers build .../OAuth2//Token when the alias is blank.
            string[] segments = request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string first = segments.Length > 0 ? segments[0].ToLowerInvariant() : "";
            string last = segments.Length > 0 ? segments[segments.Length - 1] : "";
            string download = Path.Combine(dataFolder, "download", Path.GetFileName(last));
            try
            {
                string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
                if (first == "oauth2" && last.Equals("Authorize", StringComparison.OrdinalIgnoreCase))
                {
                    Authorize(context, segments.Length > 2 ? segments[1] : "");
                }
                else if (first == "oauth2" && last.Equals("Token", StringComparison.OrdinalIgnoreCase))
                {
                    Token(context, HttpUtility.ParseQueryString(body));
                }
                else if (first == "directory")
                {
                    AddressBook book = webData.FindByAlias(request.QueryString["alias"]);
                    string root = request.Url.GetLeftPart(UriPartial.Authority) + "/";
                    string answer = book == null ? UnknownAlias : last.Equals("Database", StringComparison.OrdinalIgnoreCase) ? book.Database : root + "WebData/Data.svc";
                    Reply(context, 200, "text/plain", answer);
                }
                else if (first == "webdata" && segments.Length > 3 && segments[2].Equals("json", StringComparison.OrdinalIgnoreCase))
                {
                    Reply(context, 200, "application/json", webData.Handle(last, JObject.Parse(body)).ToString());
                }
                else if (first == "webdata" && last.Equals("download.aspx", StringComparison.OrdinalIgnoreCase))
                {
                    byte[] content = webData.Download(request.QueryString["token"], request.QueryString["DocKey"]);
                    Reply(context, content == null ? 404 : 200, "application/octet-stream", content ?? new byte[0]);
                }
                else if (first == "excelquote" && File.Exists(download))
                {
                    Reply(context, 200, "application/octet-stream", File.ReadAllBytes(download));
                }
                else
                {
                    Reply(context, 404, "text/plain", "Not found");
                }
            }
            catch (Exception e)
            {
                Reply(context, 500, "text/plain", e.Message);
            }
        }

        /// <summary>
        /// Authorizes at once (no login screen): redirects to redirect_uri with a new code and the
        /// state. A blank alias stands for the first seeded address book.
        /// </summary>
        private void Authorize(HttpListenerContext context, string alias)
        {
            var query = context.Request.QueryString;
            AddressBook book = string.IsNullOrEmpty(alias) ? webData.Books.First() : webData.FindByAlias(alias);
            string redirectUri = query["redirect_uri"];
            // A bad response_type gets a plain 400 here, whereas RFC 6749 sends that error back to
            // a valid redirect_uri as error=unsupported_response_type.
            if (book == null || query["client_id"] != ClientId || string.IsNullOrEmpty(redirectUri) || query["response_type"] != "code")
            {
                Reply(context, 400, "text/plain", "invalid_request");
                return;
            }
            // Codes stay valid until used, for the life of the process, while RFC 6749 recommends
            // codes that expire shortly, ten minutes at most.
            string code = NewSecret();
            lock (codes)
            {
                codes[code] = Tuple.Create(book, redirectUri);
            }
            // state= is always appended, empty when the request had none, while RFC 6749 returns
            // state only when the client sent it.
            string location = redirectUri + (redirectUri.Contains("?") ? "&" : "?") + "code=" + code
                + "&state=" + HttpUtility.UrlEncode(query["state"] ?? "");
            context.Response.Redirect(location);
            context.Response.Close();
        }

        private void Token(HttpListenerContext context, System.Collections.Specialized.NameValueCollection form)
        {
            if (form["client_id"] != ClientId || form["client_secret"] != ClientSecret)
            {
                Reply(context, 401, "application/json", "{\"error\":\"invalid_client\"}");
                return;
            }
            AddressBook book = null;
            lock (codes)
            {
                Tuple<AddressBook, string> granted;
                if (form["grant_type"] == "authorization_code" && form["code"] != null && codes.TryGetValue(form["code"], out granted)
                    && granted.Item2 == form["redirect_uri"])
                {
                    codes.Remove(form["code"]);
                    book = granted.Item1;
                }
                else if (form["grant_type"] == "refresh_token" && form["refresh_token"] != null && refreshTokens.TryGetValue(form["refresh_token"], out book))
                {
                    refreshTokens.Remove(form["refresh_token"]);
                }
                if (book == null)
                {
                    Reply(context, 400, "application/json", "{\"error\":\"invalid_grant\"}");
                    return;
                }
                string refreshToken = NewSecret();
                refreshTokens[refreshToken] = book;
                JObject token = new JObject
                {
                    { "access_token", webData.IssueToken(book) }, { "token_type", "bearer" },
                    { "expires_in", 3600 }, { "refresh_token", refreshToken }
                };
                // Reply sets no Cache-Control: no-store header here, though RFC 6749 requires one
                // on every token response.
                Reply(context, 200, "application/json", token.ToString());
            }
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            Reply(context, status, contentType + "; charset=utf-8", Encoding.UTF8.GetBytes(text));
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] content)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = content.Length;
            context.Response.OutputStream.Write(content, 0, content.Length);
            context.Response.Close();
        }
    }
}

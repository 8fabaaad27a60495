using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Web;
using System.Web.SessionState;
using Newtonsoft.Json.Linq;
using StandIn;

// The tests share the stand-ins' store and the app's settings, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AllaDor.Tests
{
    /// <summary>
    /// Starts the stand-in CRM servers once, in-process, at the address the App.config names.
    /// </summary>
    public static class StandIns
    {
        public const string Root = "http://127.0.0.1:5179/";

        /// <summary>A Web Data address on a port that no setting names.</summary>
        public const string Elsewhere = "http://127.0.0.1:1/WebData/Data.svc";
        private static readonly Lazy<StandInServer> server = new Lazy<StandInServer>(() =>
        {
            StandInServer s = new StandInServer(Root, AppDomain.CurrentDomain.BaseDirectory);
            s.Start();
            return s;
        });

        /// <summary>
        /// Marks the test domain as a hosted web app rooted at the output folder before System.Web
        /// is used: under Mono, System.Web then reads all settings from the Web.config there (a
        /// copy of the App.config), and starts the stand-in servers. Every test class calls it first.
        /// </summary>
        public static void Start()
        {
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
            server.Value.GetHashCode();
        }

        private static HttpSessionStateContainer session;

        /// <summary>
        /// Sets HttpContext.Current to a request of the given address, as the host gives the
        /// controllers: with a new session, or with the last one to go on with it.
        /// </summary>
        public static HttpContext Request(string url = "http://127.0.0.1:8080/rest/test", string query = "", bool keepSession = false)
        {
            HttpContext context = new HttpContext(new HttpRequest("", url, query), new HttpResponse(new StringWriter()));
            if (!keepSession)
            {
                session = new HttpSessionStateContainer("test-session", new SessionStateItemCollection(),
                    new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            }
            SessionStateUtility.AddHttpSessionStateToContext(context, session);
            HttpContext.Current = context;
            return context;
        }

        /// <summary>
        /// Runs the OAuth 2 authorization-code flow against the stand-in and returns its token reply.
        /// </summary>
        public static JObject SignIn()
        {
            Start();
            string redirect = "http://127.0.0.1/back";
            HttpWebRequest authorize = (HttpWebRequest)WebRequest.Create(Root + "OAuth2/excelquote/Authorize?client_id=alladorclient&response_type=code&redirect_uri=" + HttpUtility.UrlEncode(redirect));
            authorize.AllowAutoRedirect = false;
            string location;
            using (var response = authorize.GetResponse())
            {
                location = response.Headers["Location"];
            }
            using (WebClient client = new WebClient())
            {
                var form = new NameValueCollection
                {
                    { "grant_type", "authorization_code" }, { "client_id", "alladorclient" }, { "client_secret", "alladorsecret" },
                    { "redirect_uri", redirect }, { "code", HttpUtility.ParseQueryString(new Uri(location).Query)["code"] }
                };
                return JObject.Parse(System.Text.Encoding.UTF8.GetString(client.UploadValues(Root + "OAuth2/excelquote/Token", form)));
            }
        }
    }
}

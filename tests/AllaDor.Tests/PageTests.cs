/*
 * Drives the MVC controllers directly inside a faked request: StandIns.Request sets
 * HttpContext.Current with a session, and Controller binds each controller to it so that ViewData
 * and session reads work. Sign-ins are seeded with HCHelper.SetAuthInfo under a fresh session ID.
 * The OAuth test walks the full redirect chain across several requests that share one session.
 */
using System;
using System.Net;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using AllaDor.Controllers;
using HostedConfigurationHelper;
using Newtonsoft.Json.Linq;
using Utility;
using Xunit;

namespace AllaDor.Tests
{
    /// <summary>
    /// The pages: their actions' view values, and the OAuth sign-in through OAuthController.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// Each test starts with a new session; the OAuth test later keeps it between requests.
        /// </summary>
        public PageTests()
        {
            StandIns.Start();
            StandIns.Request();
        }

        private static T Controller<T>(T controller) where T : Controller
        {
            controller.ControllerContext = new ControllerContext(new HttpContextWrapper(HttpContext.Current), new RouteData(), controller);
            return controller;
        }

        /// <summary>
        /// Returns a new GUID session key whose stored record has alias excelquote and tokens
        /// access and refresh, which the page tests then expect back.
        /// </summary>
        private static string StoreSignIn()
        {
            string sessionId = Guid.NewGuid().ToString();
            HCHelper.SetAuthInfo(sessionId, "ExcelQuoteAddinTest2", "excelquote", "access", "refresh");
            return sessionId;
        }

        [Fact]
        public void HomeIndexShowsTheStoredSignInOrThePostedTokens()
        {
            var home = Controller(new HomeController());
            home.Index(new FormCollection { { "sessionId", StoreSignIn() } });
            Assert.Equal("excelquote", home.ViewData["Alias"]);
            Assert.Equal("access", Cipher.Decrypt((string)home.ViewData["AccessToken"]));
            Assert.Equal(StandIns.Root + "help", home.ViewData["HelpUrl"]);
            Assert.Equal(80, home.ViewData["NameMaxLength"]);

            var posted = Controller(new HomeController());
            // Tokens posted in the form are shown as given, without the encryption applied to
            // stored ones.
            posted.Index(new FormCollection { { "accessToken", "A" }, { "refreshToken", "R" } });
            Assert.Equal("A", posted.ViewData["AccessToken"]);

            var unknown = Controller(new HomeController());
            // An unknown session still renders the view, with an Error entry and no tokens.
            Assert.IsType<ViewResult>(unknown.Index(new FormCollection { { "sessionId", "unknown" } }));
            Assert.NotNull(unknown.ViewData["Error"]);
            Assert.Null(unknown.ViewData["AccessToken"]);
        }

        [Fact]
        public void LoginPagesShowTheSessionAndLeadBack()
        {
            HttpContext.Current.Session["Alias"] = "excelquote";

            var home = Controller(new HomeController());
            home.Login("/Home/Index");
            var noOAuth = Controller(new NoOAuthController());
            noOAuth.Login("/NoOAuth/Index");

            Assert.Equal("excelquote", home.ViewData["Alias"]);
            // test-session is the ID that StandIns.Request gives its session container.
            Assert.Equal("test-session", home.ViewData["SessionID"]);
            Assert.Equal("/Home/Index", home.ViewData["PreviousUrl"]);
            Assert.Equal("/NoOAuth/Index", noOAuth.ViewData["PreviousUrl"]);
        }

        [Fact]
        public void NoOAuthPagesSignInWithTheAddressBookOrShowTheStoredSignIn()
        {
            // With an empty form the page signs in by itself and shows a token that the Web Data
            // address accepts.
            var signedIn = Controller(new NoOAuthController());
            signedIn.Index(new FormCollection());
            string token = Cipher.Decrypt((string)signedIn.ViewData["AccessToken"]);
            Assert.Equal("ExcelQuoteAddinTest2", signedIn.ViewData["Alias"]);
            Assert.Equal(token, new ObviLix.PrideRoClient(StandIns.Root + "WebData/Data.svc").Authenticate(token));

            var stored = Controller(new NoOAuthController());
            stored.UpdateQuote(new FormCollection { { "sessionId", StoreSignIn() } });
            Assert.Equal("excelquote", stored.ViewData["Alias"]);
            Assert.Equal("refresh", Cipher.Decrypt((string)stored.ViewData["RefreshToken"]));
        }

        [Fact]
        public void TheOAuthSignInStoresTheTokensUnderTheAddInSession()
        {
            string sessionId = Guid.NewGuid().ToString();
            string address = "http://127.0.0.1:8080/OAuth/AuthorizeRedirect";
            // Step one puts the add-in's session ID into the web session, where the code exchange
            // at the end finds it.
            Controller(new OAuthController()).Alias(sessionId, null);
            Assert.Equal(sessionId, HttpContext.Current.Session["SessionID"]);

            // keepSession carries the session, and so that ID, into the redirect request; this
            // request's address becomes the redirect_uri that the next action builds.
            StandIns.Request(address, keepSession: true);
            Controller(new OAuthController()).AuthorizeRedirect(new FormCollection { { "customer_alias", "excelquote" } });
            Uri authorize = new Uri(HttpContext.Current.Response.RedirectLocation);
            var query = HttpUtility.ParseQueryString(authorize.Query);
            Assert.Equal(StandIns.Root + "/OAuth2/excelquote/Authorize", authorize.GetLeftPart(UriPartial.Path));
            Assert.Equal("a excelquote", query["login_hint"]);
            Assert.Equal("alladorclient", query["client_id"]);
            Assert.Equal(address, query["redirect_uri"]);
            Assert.Equal("code", query["response_type"]);

            // Auto-redirect is off so that the Location header, which carries the authorization
            // code back to the redirect address, can be read.
            var authorizeRequest = (HttpWebRequest)WebRequest.Create(authorize);
            authorizeRequest.AllowAutoRedirect = false;
            Uri back;
            using (var response = authorizeRequest.GetResponse())
            {
                back = new Uri(response.Headers["Location"]);
            }
            // Replays the redirect with the code in its query; AuthorizeRedirect with an empty
            // form then completes the exchange.
            StandIns.Request(address, back.Query.TrimStart('?'), keepSession: true);
            var exchange = Controller(new OAuthController());
            exchange.AuthorizeRedirect(new FormCollection());

            Assert.Null(exchange.ViewData["Error"]);
            JObject stored = HCHelper.GetAuthInfo(sessionId);
            Assert.Equal("excelquote", (string)stored["Alias"]);
            // The stored record holds the token encrypted, while the view gets it in plain text.
            Assert.Equal(exchange.ViewData["AccessToken"], Cipher.Decrypt((string)stored["AccessToken"]));
        }
    }
}

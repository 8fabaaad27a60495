/*
 * Drives the OAuth sign-in pages for a customer alias. Alias shows the alias entry view with a
 * session id, either one passed in or the one already in session state. AuthorizeRedirect builds
 * an OAuth client for the alias. On the first pass it starts the authorization request. When
 * tokens come back, it looks up the user's address book database and display name and stores them
 * with the tokens against the session id through HCHelper. Errors go to ViewBag.Error on the same
 * view.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DotNetOpenAuth.OAuth2;
using OAuthHelper;
using Utility;
using System.Configuration;
using ObviLix;
using Newtonsoft.Json.Linq;
using HostedConfigurationHelper;

namespace AllaDor.Controllers
{
    //for user authentication
    public class OAuthController : SessionController
    {
        //alias submission/update
        public ActionResult Alias(string sessionId, string reset)
        {
            try
            {
                ViewBag.Platform = "OnPremise";
                ViewBag.Reset = reset;
                // With no sessionId the view is flagged AuthorizeAfter and shows the id held in
                // session state. A given id is flagged the other way and saved so
                // AuthorizeRedirect can read it later.
                if (string.IsNullOrEmpty(sessionId))
                {
                    ViewBag.AuthorizeAfter = true;
                    ViewBag.SessionID = GetSession("SessionID");
                }
                else
                {
                    ViewBag.AuthorizeAfter = false;
                    ViewBag.SessionID = sessionId;
                    SetSession("SessionID", sessionId);
                }
            }
            catch (Exception e)
            {
                ViewBag.Error = e.Message;
                return View();
            }

            return View();
        } //Alias()

        //parameter from authorize page
        public ActionResult AuthorizeRedirect(FormCollection formCollection)
        {
            // Read before the try, so the view gets the session id even if the alias or OAuth
            // steps fail.
            string sessionID = GetSession("SessionID");
            ViewBag.SessionID = sessionID;

            string alias = null;
            IAuthorizationState authorization = null;

            try
            {
                alias = formCollection["customer_alias"];
                // An alias posted from the form wins; otherwise the alias is read from session
                // state.
                if (string.IsNullOrEmpty(alias))
                {
                    alias = GetSession("alias");
                }
                else
                {
                    //prevent from doing this over and over again.
                    SetSession("Alias", alias);
                }

                OAuthHelper.MaximizerClient client = OAuthHelper.MaximizerClient.CreateMaximizerClient(alias);

                //customParameter
                string customParameter;
                client.GetCustomParameters(out customParameter);

                // ProcessUserAuthorization returns null when the request carries no authorization
                // response. So the first visit starts the request, and the provider's redirect
                // back reaches this action again with the response.
                authorization = client.ProcessUserAuthorization();

                if (authorization == null)
                {
                    string returnUrl = Request.Url.AbsoluteUri;
                    client.RequestUserAuthorization(new[] { "data" }, null);
                }
                else
                {
                    try
                    {
                        string accessToken = authorization.AccessToken;
                        string refreshToken = authorization.RefreshToken;
                        // Value throws when the provider gave no expiry, and the outer catch then
                        // shows that message.
                        DateTime accessTokenExpirationUtc = authorization.AccessTokenExpirationUtc.Value;

                        ViewBag.AccessToken = accessToken;
                        ViewBag.RefreshToken = refreshToken;

                        // The new access token authenticates a data client. The AddressBook node
                        // of its session info supplies the database name and the display value
                        // that replaces the alias.
                        string webDataUrl = System.Configuration.ConfigurationManager.AppSettings["WebDataURL"];

                        AllaDorDataClient client4SessionInfo = new AllaDorDataClient(webDataUrl);
                        client4SessionInfo.Authenticate(accessToken);
                        JToken session = client4SessionInfo.GetSessionInfo(accessToken)["Data"]["AddressBook"];

                        // string.Format turns a missing Database or DisplayValue into an empty
                        // string instead of null.
                        string database = string.Format("{0}", session["Database"]);
                        alias = string.Format("{0}", session["DisplayValue"]);
                        //update the alias / database with the code acquired from the user authentication..
                        HCHelper.SetAuthInfo(sessionID, database, alias, accessToken, refreshToken);
                    }
                    catch (Exception e)
                    {
                        throw e;
                    }
                }
            }
            catch (Exception e)
            {
                ViewBag.Error = e.Message;
            }

            return View();
        }   //AuthorizeRedirect()

        /// <summary>
        /// Puts the token pair into session state, with the expiry as second-precision text ending
        /// in a literal Z. Returns null on success or the exception message on failure.
        /// </summary>
        private string AuthorizeAfter(IAuthorizationState authorization, OAuthHelper.MaximizerClient valrariaClient)
        {
            string msg = null;
            try
            {
                string accessToken = authorization.AccessToken;
                string refreshToken = authorization.RefreshToken;
                DateTime accessTokenExpirationUtc = authorization.AccessTokenExpirationUtc.Value;

                SetSession("AccessToken", accessToken);
                SetSession("RefreshToken", refreshToken);
                SetSession("AccessTokenExpirationUtc", accessTokenExpirationUtc.ToString("yyyy-MM-ddTHH:mm:ssZ"));
            }
            catch (Exception e)
            {
                msg = e.Message;
            }
            return msg;
        }
    }
}

/*
 * MVC controller that renders views carrying CRM connection details and input limits. Index,
 * UpdateQuote and Opportunity all delegate to GenericView, which sets the name, description and
 * revenue limits and then fills Alias, AccessToken and RefreshToken. When the posted form has no
 * sessionId, it gets them by authenticating directly against a fixed database. Otherwise it reads
 * the auth info stored for that sessionId. Login instead copies the values from the current
 * session. Failures are caught and written into ViewBag, so each action still returns its view.
 */
using System;
using System.Web.Mvc;
using Newtonsoft.Json.Linq;
using Utility;
using ObviLix;
using ObviLix.CRMLive;

namespace AllaDor.Controllers
{
    public class NoOAuthController : SessionController
    {
        public ActionResult Index(FormCollection formCollection)
        {
            return GenericView(formCollection);
        }

        public ActionResult Login(string previousUrl)
        {
            ViewBag.Alias = GetSession("alias");
            ViewBag.AccessToken = GetSession("AccessToken");
            ViewBag.RefreshToken = GetSession("RefreshToken");
            ViewBag.SessionID = GetSessionID();
            ViewBag.PreviousUrl = previousUrl;
            return View();
        }

        public ActionResult UpdateQuote(FormCollection formCollection)
        {
            return GenericView(formCollection);
        }

        public ActionResult Opportunity(FormCollection formCollection)
        {
            return GenericView(formCollection);
        }


        /// <summary>
        /// View() is called without a name, so MVC resolves the view from the calling action
        /// (Index, UpdateQuote or Opportunity), not from GenericView.
        /// </summary>
        private ActionResult GenericView(FormCollection formCollection)
        {
            string sessionId = formCollection["sessionId"];
            ViewBag.NameMaxLength = Boundary.MaxString.NAME_LENGTH;
            ViewBag.DescriptionMaxLength = Boundary.MaxString.LENGTH;
            ViewBag.TotalAmountLimit = Boundary.MaxDecimal.REVENUE;

            
            // A missing or empty sessionId selects direct authentication; only a non-empty one
            // reaches the stored-auth lookup below.
            if (string.IsNullOrEmpty(sessionId))
            {
                try
                {
                    string database = "ExcelQuoteAddinTest2";

                    CRMLivePrideRoClient client = new CRMLivePrideRoClient(database, "MASTER", "YOUR_PASSWORD");
                    // The token is encrypted before it reaches the view; PopupCloseController
                    // decrypts stored tokens with Cipher.Decrypt before using them.
                    string accessToken = Cipher.Encrypt(client.Authenticate());
                    string refreshToken = accessToken;

                    // If any value is empty, none of the three ViewBag entries is set and the view
                    // only gets the limits.
                    if (!string.IsNullOrEmpty(database)
                        && !string.IsNullOrEmpty(accessToken)
                        && !string.IsNullOrEmpty(refreshToken))
                    {
                        ViewBag.Alias = database;
                        ViewBag.AccessToken = accessToken;
                        ViewBag.RefreshToken = refreshToken;
                    }
                }
                catch (Exception ex)
                {
                    // On this path the exception message is put in Alias, not Error.
                    ViewBag.Alias = ex.Message;
                }

                return View();
            }

            try
            {
                JObject authInfo = HostedConfigurationHelper.HCHelper.GetAuthInfo(sessionId);

                // Formatting with "{0}" turns a missing key (null) into an empty string instead of
                // throwing; a null authInfo still throws and ends in Error.
                string database = string.Format("{0}", authInfo["Alias"]);
                string accessToken = string.Format("{0}", authInfo["AccessToken"]);
                string refreshToken = string.Format("{0}", authInfo["RefreshToken"]);

                ViewBag.Alias = database;
                ViewBag.AccessToken = accessToken;
                ViewBag.RefreshToken = refreshToken;
            }
            catch (Exception ex)
            {
                ViewBag.Error = ex.Message;
            }

            return View();
        }

    }
}

/*
 * Renders the MVC home and login pages, passing size limits, a help link and OAuth tokens to the
 * view through ViewBag. Index takes its tokens straight from posted form fields, or, when a
 * sessionId is posted, from the JObject that HCHelper.GetAuthInfo returns for it. Login copies
 * values read through the inherited GetSession and GetSessionID into ViewBag, along with the URL
 * it was given. Errors are caught and shown to the view as messages instead of being thrown.
 */
using DotNetOpenAuth.OAuth2;
using HostedConfigurationHelper;
using ObviLix;
using static ObviLix.Boundary;
using Newtonsoft.Json.Linq;
using System;
using System.Configuration;
using System.Web;
using System.Web.Mvc;

namespace AllaDor.Controllers
{
    public class HomeController : SessionController
    {
        public ActionResult Index(FormCollection formCollection)
        {
            #region variables
            string sessionId = formCollection["sessionId"];
            Exception exception;
            string alias;
            string accessToken;
            string refreshToken;

            ViewBag.NameMaxLength = MaxString.NAME_LENGTH;
            ViewBag.DescriptionMaxLength = MaxString.LENGTH;
            ViewBag.TotalAmountLimit = MaxDecimal.REVENUE;
            ViewBag.HelpUrl = "";
            ViewBag.ErrorMsg = "";
            #endregion

            try
            {
                // A missing ExcelHelpUrl key makes ToString throw, so the catch below sets the
                // same message that an empty value gets.
                ViewBag.HelpUrl = ConfigurationManager.AppSettings["ExcelHelpUrl"].ToString();
                if (string.IsNullOrEmpty(ViewBag.HelpUrl))
                {
                    ViewBag.ErrorMsg = "Excel Help Url cannot be found. Please contact to adminstrator";
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                ViewBag.ErrorMsg = "Excel Help Url cannot be found. Please contact to adminstrator";
            }

            #region if server does not have session yet
            // Without a sessionId, the tokens come from the form itself and reach the view only
            // when both are non-empty; otherwise the page renders with no tokens set.
            if (string.IsNullOrEmpty(sessionId))
            {
                alias = "";
                accessToken = formCollection["accessToken"];
                refreshToken = formCollection["refreshToken"];
                if (!string.IsNullOrEmpty(accessToken) && !string.IsNullOrEmpty(refreshToken))
                {
                    ViewBag.Alias = alias;
                    ViewBag.AccessToken = accessToken;
                    ViewBag.RefreshToken = refreshToken;
                }
                return View();
            }
            #endregion

            #region if server does has session
            else
            {
                JObject session = null;

                try
                {
                    session = HCHelper.GetAuthInfo(sessionId);
                    // Using string.Format turns a property missing from the session object into an
                    // empty string instead of null.
                    alias = string.Format("{0}", session["Alias"]);
                    accessToken = string.Format("{0}", session["AccessToken"]);
                    refreshToken = string.Format("{0}", session["RefreshToken"]);

                    ViewBag.Alias = alias;
                    ViewBag.AccessToken = accessToken;
                    ViewBag.RefreshToken = refreshToken;
                }
                catch (Exception ex)
                {
                    #region get entry error
                    exception = ex;
                    // Failures here go to ViewBag.Error, not ErrorMsg, and the view is still
                    // returned with whatever was set before the throw.
                    ViewBag.Error = exception.Message;
                    #endregion
                }

                return View();
            }
            #endregion
            
        }

        public ActionResult Login(string previousUrl)
        {
            ViewBag.Alias = GetSession("alias");
            ViewBag.AccessToken = GetSession("AccessToken");
            ViewBag.RefreshToken = GetSession("RefreshToken");
            ViewBag.SessionID = GetSessionID();

            // The caller's URL is only passed through to the view.
            ViewBag.PreviousUrl = previousUrl;
            return View();
        }

    }
}

/*
 * Base MVC controller with helpers over the current request's ASP.NET session. Its Authenticate
 * step signs in to the address-book service with credentials from configuration and stores the
 * result in that session. Values are kept as strings, and tokens are stored encrypted with Cipher.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Security;
using Utility;
using System.Web;
using ObviLix.CRMLive;

namespace AllaDor.Controllers
{
    public class SessionController : Controller
    {
        protected void SetSession(string key, string value)
        {
            HttpContext context = System.Web.HttpContext.Current;
            context.Session[key.ToString()] = value;
            // Every write resets the session timeout to 43200 minutes, which is 30 days.
            context.Session.Timeout = 43200;
        }

        protected string GetSession(string key)
        {
            HttpContext context = System.Web.HttpContext.Current;
            
            // Returns null both for a missing key and for a stored value that is not a string.
            return context.Session[key] as string;
        }

        protected List<string> GetSessionKeys()
        {
            HttpContext context = System.Web.HttpContext.Current;
            var keys = new List<string>();
            for (int i = 0; i < context.Session.Count; i++)
            {
                keys.Add(context.Session.Keys[i]);
            }

            return keys;
        }

        protected string GetSessionExpire()
        {
            HttpContext context = System.Web.HttpContext.Current;
            int timeOut = context.Session.Timeout;
            // Measured from now in local time, not from the session's last access, so it gives the
            // expiry only if no further requests arrive.
            var expireTime = DateTime.Now.AddMinutes(timeOut);

            return expireTime.ToString("yyyyMMdd HH:mm:ss");
        }

        protected string GetSessionID()
        {
            HttpContext context = System.Web.HttpContext.Current;

            return context.Session.SessionID;
        }

        protected void Authenticate()
        {
            try
            {
                string address = AppSettings.GetAddressBook();
                string login = AppSettings.GetAddressBookLogin();
                string passwd = AppSettings.GetAddressBookPasswd();

                var addressClient = new CRMLivePrideRoClient(address, login, passwd);
                addressClient.VendorId = AppSettings.GetVendorId();
                addressClient.AppKey = AppSettings.GetAppKey();
                var accessToken = addressClient.Authenticate();

                //put into Session
                SetSession("Alias", address);
                // The same encrypted token is stored under both AccessToken and RefreshToken,
                // while Alias holds the address-book address.
                SetSession("AccessToken", Cipher.Encrypt(accessToken));
                SetSession("RefreshToken", Cipher.Encrypt(accessToken));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }


}

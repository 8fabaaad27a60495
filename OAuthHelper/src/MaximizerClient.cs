/*
 * Builds a DotNetOpenAuth OAuth 2.0 web-server client whose Token and Authorize endpoints hang off
 * one base URL, optionally with a URL-encoded login_hint on the authorize URL.
 * CreateMaximizerClient reads the client id, the secret and the web URL from app settings, appends
 * "/OAuth2/" and the customer alias, and sends the secret as a POST parameter. GetCustomParameters
 * pulls login_hint out of the current request and rewrites the path without it. OAuthRefresh hands
 * stored tokens to the base class refresh and copies the result into a Token, whose JSON names
 * match the OAuth response fields.
 */
using System;
using DotNetOpenAuth.OAuth2;
using System.Configuration;
using System.Web;
using Newtonsoft.Json;
using System.Collections.Specialized;

namespace OAuthHelper
{
    public class MaximizerClient : WebServerClient
    {
        /// <summary>
        /// Example: hint "x y" yields AuthorizationEndpoint base + "/Authorize?login_hint=x+y",
        /// because UrlEncode turns a space into "+"; an empty or null hint leaves the URL bare.
        /// </summary>
        public MaximizerClient(string MaximizerWebAuthenticationURL, string login_hint = null) : base(
            new AuthorizationServerDescription
            {
                TokenEndpoint = new Uri(MaximizerWebAuthenticationURL + "/Token"),
                AuthorizationEndpoint = new Uri(MaximizerWebAuthenticationURL + "/Authorize" + (string.IsNullOrEmpty(login_hint) ? "" : "?login_hint=" + HttpUtility.UrlEncode(login_hint))),
                ProtocolVersion = ProtocolVersion.V20,
            })
        {
        }

        public void GetCustomParameters(out string login_hint)
        {
            //clean URL from login_hint
            HttpContext httpContext = HttpContext.Current;
            // ParseQueryString returns a collection whose ToString re-encodes pairs as a query
            // string, which a plain NameValueCollection would not do.
            NameValueCollection queryStringCollection = HttpUtility.ParseQueryString(string.Empty);
            // Copying lets the key be removed without touching Request.QueryString.
            queryStringCollection.Add(httpContext.Request.QueryString);
            // A repeated login_hint key comes back as its values joined by commas.
            login_hint = queryStringCollection["login_hint"];

            // Null only when the key is absent; "login_hint=" gives an empty string and is still
            // stripped.
            if (login_hint != null)
            {
                queryStringCollection.Remove("login_hint");
                // Without this branch an emptied query would leave a trailing "?".
                if (queryStringCollection.Count > 0)
                {
                    httpContext.RewritePath(httpContext.Request.Path + "?" + queryStringCollection.ToString());
                }
                else
                {
                    httpContext.RewritePath(httpContext.Request.Path);
                }
            }
        }


        //To get a refreshed token, the developer app must send an HTTP POST request to the Token 
        //endpoint with the following parameters:
        private static string RequestData(string client_id, string client_secret, string refresh_token)
        {
            string grant_type = "refresh_token";
           
            // Values are placed in the order client_id, client_secret, grant_type, refresh_token,
            // as given.
            return string.Format("client_id={0}&client_secret={1}&grant_type={2}&refresh_token={3}", client_id, client_secret, grant_type, refresh_token);

        }

        public static MaximizerClient CreateMaximizerClient(string customer_alias)
        {
            try
            {
                // A null alias becomes empty, so the address ends in "/OAuth2/" and no hint is
                // sent.
                customer_alias = customer_alias ?? string.Empty;
                var login_hint = string.IsNullOrEmpty(customer_alias) ? "" : "a " + customer_alias;
                var clientID = ConfigurationManager.AppSettings["maximizerClientID"];
                var clientSecret = ConfigurationManager.AppSettings["maximizerClientSecret"];
                string maximizerLiveAddress = ConfigurationManager.AppSettings["CRMLiveWebURL"] + "/OAuth2/" + customer_alias;
                return new MaximizerClient(maximizerLiveAddress, login_hint)
                {
                    ClientIdentifier = clientID,
                    ClientCredentialApplicator = ClientCredentialApplicator.PostParameter(clientSecret)
                };

            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the original message and stack trace folded into
                // the new message.
                throw new Exception("We have problem in CreateMaximizerClient." + ex.Message + " at " + ex.StackTrace);
            }
        }

        //refresh token
        public Token OAuthRefresh(string storedAccessToken, string storedRefreshToken)
        {
            try
            {
                IAuthorizationState authorizationState = new AuthorizationState() { AccessToken = storedAccessToken, RefreshToken = storedRefreshToken };

                // RefreshAuthorization updates authorizationState in place, so the fields read
                // below are the refreshed ones.
                if (this.RefreshAuthorization(authorizationState))
                {
                    Token token = new Token();
                    token.access_token = authorizationState.AccessToken;                    
                    token.refresh_token = authorizationState.RefreshToken;
                    DateTime? expiredTime = authorizationState.AccessTokenExpirationUtc;
                    // Seconds left from now: an expiry 3600 s ahead read a few milliseconds later
                    // truncates to 3599; no expiry gives 0. token_type is not set here.
                    token.expires_in = expiredTime.HasValue ? (long)(expiredTime.Value - DateTime.UtcNow).TotalSeconds : 0;
                    return token;
                }
                else
                {
                    throw new Exception("There is OAuth refresh error.");
                }



            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + " " + ex.StackTrace);
            }
        }


        /// <summary>
        /// Scope strings that can be requested from the authorization server.
        /// </summary>
        public static class Scopes
        {
            public const string Data = "data";
            public const string WebAccess = "webaccess";
            public const string DataReadOnly = "data.readonly";
        }
    }

    public class Token
    {
        private string _access_token;
        private string _token_type;
        private long _expires_in;
        private string _refresh_token;
        private string _msg;

        [JsonProperty(PropertyName = "access_token")]
        public string access_token
        {
            get { return _access_token; }
            set { _access_token = value; }
        }

        [JsonProperty(PropertyName = "token_type")]
        public string token_type
        {
            get { return _token_type; }
            set { _token_type = value; }
        }

        [JsonProperty(PropertyName = "expires_in")]
        public long expires_in
        {
            get { return _expires_in; }
            set { _expires_in = value; }
        }

        [JsonProperty(PropertyName = "refresh_token")]
        public string refresh_token
        {
            get { return _refresh_token; }
            set { _refresh_token = value; }
        }

        /// <summary>
        /// msg stays out of serialized JSON.
        /// </summary>
        [JsonIgnore]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

    }
}

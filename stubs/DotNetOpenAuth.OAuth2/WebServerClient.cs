// Stand-in for DotNetOpenAuth's OAuth 2 web-server client, which no registry serves: only the
// members OAuthHelper.MaximizerClient and the web app call, doing the OAuth 2 authorization-code
// and refresh-token exchanges over plain HTTP.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using System.Web;
using Newtonsoft.Json.Linq;

namespace DotNetOpenAuth.OAuth2
{
    public enum ProtocolVersion
    {
        V20
    }

    public class AuthorizationServerDescription
    {
        public Uri TokenEndpoint { get; set; }
        public Uri AuthorizationEndpoint { get; set; }
        public ProtocolVersion ProtocolVersion { get; set; }
    }

    public interface IAuthorizationState
    {
        string AccessToken { get; set; }
        string RefreshToken { get; set; }
        DateTime? AccessTokenExpirationUtc { get; set; }
    }

    public class AuthorizationState : IAuthorizationState
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public DateTime? AccessTokenExpirationUtc { get; set; }
    }

    /// <summary>
    /// Sends the client secret as the client_secret form parameter.
    /// </summary>
    public class ClientCredentialApplicator
    {
        public string Secret { get; private set; }

        public static ClientCredentialApplicator PostParameter(string secret)
        {
            return new ClientCredentialApplicator { Secret = secret };
        }
    }

    public class WebServerClient
    {
        public WebServerClient(AuthorizationServerDescription authorizationServer)
        {
            AuthorizationServer = authorizationServer;
        }

        public AuthorizationServerDescription AuthorizationServer { get; private set; }
        public string ClientIdentifier { get; set; }
        public ClientCredentialApplicator ClientCredentialApplicator { get; set; }

        /// <summary>
        /// Exchanges the refresh token for a new token pair and writes it back into the state.
        /// An error status from the token endpoint throws.
        /// </summary>
        public bool RefreshAuthorization(IAuthorizationState authorization)
        {
            NameValueCollection form = new NameValueCollection();
            form["grant_type"] = "refresh_token";
            form["refresh_token"] = authorization.RefreshToken;
            return RequestToken(form, authorization);
        }

        /// <summary>
        /// Exchanges the code of the current request for tokens; null when the request carries no
        /// code.
        /// </summary>
        public IAuthorizationState ProcessUserAuthorization()
        {
            HttpRequest request = HttpContext.Current.Request;
            string code = request.QueryString["code"];
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }
            NameValueCollection form = new NameValueCollection();
            form["grant_type"] = "authorization_code";
            form["code"] = code;
            form["redirect_uri"] = CurrentAddress(request);
            AuthorizationState authorization = new AuthorizationState();
            return RequestToken(form, authorization) ? authorization : null;
        }

        /// <summary>
        /// Redirects the current response to the authorization endpoint.
        /// </summary>
        public void RequestUserAuthorization(IEnumerable<string> scopes, Uri returnTo)
        {
            HttpContext context = HttpContext.Current;
            string redirectUri = returnTo == null ? CurrentAddress(context.Request) : returnTo.AbsoluteUri;
            string endpoint = AuthorizationServer.AuthorizationEndpoint.AbsoluteUri;
            string url = endpoint + (endpoint.Contains("?") ? "&" : "?")
                + "client_id=" + HttpUtility.UrlEncode(ClientIdentifier)
                + "&redirect_uri=" + HttpUtility.UrlEncode(redirectUri)
                + "&response_type=code"
                + "&scope=" + HttpUtility.UrlEncode(string.Join(" ", scopes ?? new string[0]))
                + "&state=" + Guid.NewGuid().ToString("N");
            context.Response.Redirect(url, false);
        }

        private static string CurrentAddress(HttpRequest request)
        {
            NameValueCollection query = HttpUtility.ParseQueryString(request.Url.Query);
            query.Remove("code");
            query.Remove("state");
            string address = request.Url.GetLeftPart(UriPartial.Path);
            return query.Count > 0 ? address + "?" + query : address;
        }

        private bool RequestToken(NameValueCollection form, IAuthorizationState authorization)
        {
            form["client_id"] = ClientIdentifier;
            form["client_secret"] = ClientCredentialApplicator == null ? null : ClientCredentialApplicator.Secret;
            using (WebClient client = new WebClient())
            {
                byte[] reply = client.UploadValues(AuthorizationServer.TokenEndpoint, "POST", form);
                JObject token = JObject.Parse(System.Text.Encoding.UTF8.GetString(reply));
                authorization.AccessToken = (string)token["access_token"];
                authorization.RefreshToken = (string)token["refresh_token"] ?? authorization.RefreshToken;
                authorization.AccessTokenExpirationUtc = DateTime.UtcNow.AddSeconds((double?)token["expires_in"] ?? 0);
                return !string.IsNullOrEmpty(authorization.AccessToken);
            }
        }
    }
}

/*
 * Routes API calls under rest/{controller} with an optional id, so CheckAlias answers at
 * rest/CheckAlias. Also turns on System.Diagnostics tracing for Web API.
 */
using System.Web.Http;

namespace AllaDor
    {
    public static class WebApiConfig
        {
        public static void Register(HttpConfiguration config)
            {
            // Web API routes
            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "rest/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            config.EnableSystemDiagnosticsTracing();
            }
        }
    }

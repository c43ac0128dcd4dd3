using System.Web.Http;
using Newtonsoft.Json.Serialization;
using System.Net.Http.Formatting;

namespace PermitWebApp
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            // Web API routes
            config.MapHttpAttributeRoutes();

            config.Routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{id}",
                defaults: new { id = RouteParameter.Optional }
            );

            // Force JSON -> send API responses as canonical JSON instead of XML/default mixed output.
            config.Formatters.Clear();
            // A new formatter with only camel-case and null-ignore set; any other serializer
            // defaults must be added here.
            var jsonFormatter = new JsonMediaTypeFormatter();
            // Explicit JsonProperty names on the models still win over camel-casing, so "PSUID"
            // and "TimeStamp" keep their casing.
            jsonFormatter.SerializerSettings.ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() };
            // Omit null API properties instead of sending null values.
            jsonFormatter.SerializerSettings.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;
            // Being the only formatter, every response is JSON whatever the Accept header asks
            // for.
            config.Formatters.Add(jsonFormatter);
        }
    }
}

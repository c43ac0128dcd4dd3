using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Enterprise.Legacy.Tests.Routing
{
    /// <summary>034's two .asmx services under stubs/WebHost, called with SOAP as the map client calls them.</summary>
    [Collection("RoutingHosts")]
    public class RoutingWebServicesTests
    {
        private static readonly XNamespace Tempuri = "http://tempuri.org/";
        private readonly RoutingHosts hosts;

        public RoutingWebServicesTests(RoutingHosts hosts) { this.hosts = hosts; }

        private string[] Call(string service, string method, params XElement[] parameters)
        {
            var envelope = new XElement(XNamespace.Get("http://schemas.xmlsoap.org/soap/envelope/") + "Envelope",
                new XElement(XNamespace.Get("http://schemas.xmlsoap.org/soap/envelope/") + "Body", new XElement(Tempuri + method, parameters)));
            var request = (HttpWebRequest)WebRequest.Create(hosts.RoutingWebUrl("/WebServices/" + service));
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
            byte[] body = Encoding.UTF8.GetBytes(envelope.ToString());
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                XElement result = XDocument.Parse(reader.ReadToEnd()).Descendants(Tempuri + (method + "Result")).Single();
                return result.Elements().Select(e => e.Value).ToArray();
            }
        }

        private static XElement P(string name, object value) { return new XElement(Tempuri + name, value); }

        [Fact]
        public void CityNamesStartingWithTheTypedText()
        {
            hosts.Sql("INSERT INTO dbo.PellavelCity_PL (OBJECTID, Name) VALUES (1, 'TORONTO'), (2, 'TOBERMORY'), (3, 'OTTAWA')");

            Assert.Equal(new[] { "TOBERMORY", "TORONTO" }, Call("AutoCompleteService.asmx", "GetCityList", P("prefixText", "to"), P("count", 5)));
            Assert.Equal(new[] { "OTTAWA" }, Call("AutoCompleteService.asmx", "GetCityList", P("prefixText", "Ott"), P("count", 5)));
            Assert.Empty(Call("AutoCompleteService.asmx", "GetCityList", P("prefixText", "xyz"), P("count", 5)));
        }

        [Fact]
        public void JunctionsWhereTwoStreetsMeet()
        {
            hosts.Sql("INSERT INTO dbo.ONINTERSECTIONS (JUNCTION_ID, STREET_NAME, ROUTE_NUMBER) VALUES (501, 'KING ST', NULL), (501, 'QUEEN ST', NULL), (502, 'KING ST', NULL), (502, 'MAIN ST', '35')");

            Assert.Equal(new[] { "501" }, Call("RouteService.asmx", "GetIntersectionJunctionIdList", P("streetName1", "KING ST"), P("streetName2", "QUEEN ST")));
            Assert.Equal(new[] { "502" }, Call("RouteService.asmx", "GetIntersectionJunctionIdList", P("streetName1", "KING ST"), P("streetName2", "35")));
        }

        [Fact]
        public void RoadIdsOfTheStreetNetworkTheClauseSelects()
        {
            hosts.Sql("INSERT INTO dbo.ONSTREETNETWORK (ROAD_ID, STREET_NAME) VALUES (9, 'DUNDAS ST'), (9, 'DUNDAS ST'), (4, 'DUNDAS ST'), (5, 'BAY ST')");

            Assert.Equal(new[] { "4", "9" }, Call("RouteService.asmx", "GetdistinctRoadIds", P("whereClause", "STREET_NAME = 'DUNDAS ST'")));
        }
    }
}

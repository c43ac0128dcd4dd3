/*
 * Drives the two routing ASMX services with hand-built SOAP 1.1 requests. Call wraps the
 * parameters in an envelope under the service namespace, posts it, and flattens the single result
 * element into strings. P and Restriction build the parameter elements that Call carries. The
 * tests seed lookup tables through the shared fixture's Sql call, then compare the flattened
 * results, open the PDFs whose paths the report methods return, or inspect the image file that the
 * save method writes.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using iTextSharp.text.pdf;
using Xunit;

namespace Enterprise.Legacy.Tests.Routing
{
    /// <summary>034's two .asmx services under stubs/WebHost, called with SOAP as the map client calls them.</summary>
    [Collection("RoutingHosts")]
    public class RoutingWebServicesTests
    {
        /// <summary>
        /// Namespace of the method, parameter and result elements. Every element Call sends or
        /// looks for must sit in it for the names to match.
        /// </summary>
        private static readonly XNamespace Tempuri = "http://tempuri.org/";
        private readonly RoutingHosts hosts;

        public RoutingWebServicesTests(RoutingHosts hosts) { this.hosts = hosts; }

        private string[] Call(string service, string method, params XElement[] parameters)
        {
            // Envelope and Body use the SOAP 1.1 envelope namespace. The method element beneath
            // Body names the operation and holds the parameters in the order given.
            var envelope = new XElement(XNamespace.Get("http://schemas.xmlsoap.org/soap/envelope/") + "Envelope",
                new XElement(XNamespace.Get("http://schemas.xmlsoap.org/soap/envelope/") + "Body", new XElement(Tempuri + method, parameters)));
            var request = (HttpWebRequest)WebRequest.Create(hosts.RoutingWebUrl("/WebServices/" + service));
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // ASMX picks the method from the SOAPAction header, which must be the namespace
            // followed by the method name, in quotes.
            request.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
            byte[] body = Encoding.UTF8.GetBytes(envelope.ToString());
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                // The response must hold exactly one element named after the method plus Result;
                // Single throws when it is missing or repeated.
                XElement result = XDocument.Parse(reader.ReadToEnd()).Descendants(Tempuri + (method + "Result")).Single();
                // An array result arrives as child elements, giving one string per child. An empty
                // element, such as an empty array, yields an empty array. Anything else is a
                // scalar returned as its single text value; for example, a boolean comes back as
                // true or false.
                return result.HasElements || result.IsEmpty ? result.Elements().Select(e => e.Value).ToArray() : new[] { result.Value };
            }
        }

        /// <summary>
        /// Builds a parameter or property element in the service namespace. XElement writes ints
        /// and booleans in their XML text forms, so false goes out lower case.
        /// </summary>
        private static XElement P(string name, object value) { return new XElement(Tempuri + name, value); }

        /// <summary>
        /// Builds one temporary restriction in the shape the report method reads. Only highway,
        /// reason, closure and width vary, while the dimensions, dates and region are the same for
        /// every row.
        /// </summary>
        private static XElement Restriction(string highway, string reason, int closure, string width)
        {
            return new XElement(Tempuri + "ODRestrictionDto", P("HighwayName", highway), P("Closure", closure), P("ReducedWidth", width),
                P("ReducedHeight", "4.2"), P("ReducedWeight", "40000"), P("ReducedLength", "25"), P("Restriction_Reason", reason),
                P("RESTRICTION_EFFDT", "01/03/2031"), P("RESTRICTION_EXPDT", "31/03/2031"), P("Region", "North"));
        }

        [Fact]
        public void CityNamesStartingWithTheTypedText()
        {
            // OTTAWA contains the letters but does not start with them, so it shows that matching
            // is by prefix. The lower-case prefix must still find the upper-case names.
            hosts.Sql("INSERT INTO dbo.PellavelCity_PL (OBJECTID, Name) VALUES (1, 'TORONTO'), (2, 'TOBERMORY'), (3, 'OTTAWA')");

            // Expected in alphabetical order, although TORONTO was inserted first.
            Assert.Equal(new[] { "TOBERMORY", "TORONTO" }, Call("AutoCompleteService.asmx", "GetCityList", P("prefixText", "to"), P("count", 5)));
            Assert.Equal(new[] { "OTTAWA" }, Call("AutoCompleteService.asmx", "GetCityList", P("prefixText", "Ott"), P("count", 5)));
            Assert.Empty(Call("AutoCompleteService.asmx", "GetCityList", P("prefixText", "xyz"), P("count", 5)));
        }

        [Fact]
        public void CountyAndRouteNamesStartingWithTheTypedText()
        {
            hosts.Sql("INSERT INTO dbo.Pellavel_CountyFC (OBJECTID, Name) VALUES (1, 'HASTINGS'), (2, 'HALTON'), (3, 'GREY')");
            hosts.Sql("INSERT INTO dbo.StreetsLayer_CreateRoutes2 (OBJECTID, Name) VALUES (1, 'HWY 401'), (2, 'HWY 400'), (3, 'QEW')");

            Assert.Equal(new[] { "HALTON", "HASTINGS" }, Call("AutoCompleteService.asmx", "GetCountyList", P("prefixText", "ha"), P("count", 5)));
            // The context variants take an empty context key and still match by prefix; HAL
            // narrows the two HA counties to one.
            Assert.Equal(new[] { "HALTON" }, Call("AutoCompleteService.asmx", "GetContextCountyList", P("prefixText", "hal"), P("count", 5), P("contextKey", "")));
            Assert.Equal(new[] { "HWY 400", "HWY 401" }, Call("AutoCompleteService.asmx", "GetRouteList", P("prefixText", "hwy"), P("count", 5)));
            // A count of 1 keeps only the first of the two sorted HWY routes.
            Assert.Equal(new[] { "HWY 400" }, Call("AutoCompleteService.asmx", "GetContextRouteList", P("prefixText", "hwy"), P("count", 1), P("contextKey", "")));
        }

        [Fact]
        public void JunctionsWhereTwoStreetsMeet()
        {
            // Junction 501 joins KING and QUEEN, and 502 joins KING and MAIN. Only the MAIN row
            // carries a route number.
            hosts.Sql("INSERT INTO dbo.ONINTERSECTIONS (JUNCTION_ID, STREET_NAME, ROUTE_NUMBER) VALUES (501, 'KING ST', NULL), (501, 'QUEEN ST', NULL), (502, 'KING ST', NULL), (502, 'MAIN ST', '35')");

            Assert.Equal(new[] { "501" }, Call("RouteService.asmx", "GetIntersectionJunctionIdList", P("streetName1", "KING ST"), P("streetName2", "QUEEN ST")));
            // The second street may be given as a route number: 35 matches MAIN ST's ROUTE_NUMBER,
            // so junction 502 is found.
            Assert.Equal(new[] { "502" }, Call("RouteService.asmx", "GetIntersectionJunctionIdList", P("streetName1", "KING ST"), P("streetName2", "35")));
        }

        [Fact]
        public void RoadIdsOfTheStreetNetworkTheClauseSelects()
        {
            hosts.Sql("INSERT INTO dbo.ONSTREETNETWORK (ROAD_ID, STREET_NAME) VALUES (9, 'DUNDAS ST'), (9, 'DUNDAS ST'), (4, 'DUNDAS ST'), (5, 'BAY ST')");

            // The clause is passed through to the query as given. Road 9's duplicate rows collapse
            // to one id, and the ids come back in ascending order.
            Assert.Equal(new[] { "4", "9" }, Call("RouteService.asmx", "GetdistinctRoadIds", P("whereClause", "STREET_NAME = 'DUNDAS ST'")));
        }

        [Fact]
        public void TemporaryRestrictionReportListsTheRestrictionsGiven()
        {
            // Nothing is seeded, so the report is built only from the list passed in, with HWY 17
            // first and HWY 11 second.
            string path = Call("AutoCompleteService.asmx", "GenerateRestrictionReport",
                new XElement(Tempuri + "list", Restriction("HWY 17", "Paving", 0, "3.1"), Restriction("HWY 11", "Bridge repair", 1, "3.5")),
                P("FromDate", "01/03/2031"), P("ToDate", "31/03/2031"), P("Routename", "HWY 11"), P("Status", "A"), P("Region", "North")).Single();

            var pdf = new PdfReader(path);
            string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages).Select(page => Encoding.UTF8.GetString(pdf.GetPageContent(page))));
            Assert.Contains("RestrictionReport_", path);
            // The row listed second must print before the first, so the report orders rows itself.
            // The page text is passed as the failure message so that a failure shows it.
            Assert.True(text.IndexOf("Bridge repair") < text.IndexOf("Paving"), text);
            // Only the HWY 11 row has a closure set, and a Yes must appear in the report.
            Assert.Contains("Yes", text);
        }
    
        [Fact]
        public void RouteRestrictionReportOfThePermitsLoadAndDirections()
        {
            // Permit header and supplement for the load's account, month and sequences. The
            // supplement's permit number is what the report must show.
            hosts.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT) VALUES (4300002, 'SN01', 2031, 5, 1, 0, '2031-05-10'); " +
                      "INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, OFFICE_ID, LAST_UPD_USERID) VALUES (4300002, 'SN01', 2031, 5, 1, 0, 'SN310502', 'HQ', 'ISSUER')");

            // The restrictions, load and directions are all passed in by the caller. The remaining
            // lists go as empty elements, and void rows are not shown.
            string path = Call("RouteService.asmx", "GenerateRestrictionReport",
                new XElement(Tempuri + "permanantRestrictionDto", new XElement(Tempuri + "PermanantRestrictionDto",
                    P("RestrictionType", "VERT CLEARANCE"), P("Sectdscrpt", "Overpass at HWY 400"), P("TotalHorizClearance", 41))),
                new XElement(Tempuri + "routeLoadInofVO", P("OverallHeight", "4.2"), P("OverallWidth", "3.5"), P("LoadType", "STEEL BEAMS"), P("AccountNbr", 4300002),
                    P("PermitCode", "SN01"), P("PermitYear", 2031), P("SupplimentSeqNbr", 1), P("SuppNbr", 0), P("PermitMm", 5)),
                new XElement(Tempuri + "routeDirectionsVo", new XElement(Tempuri + "RouteDirectionsVo", P("OrderNbr", 1), P("Direction", "SOUTH ON HWY 400"), P("Distance", 60))),
                P("temporaryErrorRestriconsVo", ""), P("temporaryWarningRestriconsVo", ""), P("showVoidVoid", false), P("mcsPermitEscortRestrictions", ""), P("mcsPermitSeasonalRestrictionsDto", "")).Single();

            var pdf = new PdfReader(path);
            string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages).Select(page => Encoding.UTF8.GetString(pdf.GetPageContent(page))));
            Assert.Contains("SN310502", text);
            Assert.Contains("Overpass", text);
            Assert.Contains("SOUTH ON HWY 400", text);
        }

        [Fact]
        public void VehicleImageIsSavedAsJpegInTheMapImagesFolderAndNowhereElse()
        {
            byte[] png;
            using (var bitmap = new System.Drawing.Bitmap(4, 3))
            using (var stream = new MemoryStream())
            {
                bitmap.SetPixel(1, 1, System.Drawing.Color.Red);
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                png = stream.ToArray();
            }
            // The N format gives 32 hex digits without hyphens, so each run writes to a fresh file
            // name.
            string name = "TRUCK" + System.Guid.NewGuid().ToString("N");

            string[] saved = Call("AutoCompleteService.asmx", "SaveVehicleImage", new XElement(Tempuri + "flexImageVoObj", P("ImageData", System.Convert.ToBase64String(png)), P("ImageName", name)));
            // Sends the same image, but under a name that climbs out of the folder; the service
            // must answer false.
            string[] refused = Call("AutoCompleteService.asmx", "SaveVehicleImage", new XElement(Tempuri + "flexImageVoObj", P("ImageData", System.Convert.ToBase64String(png)), P("ImageName", "/../../" + name)));

            Assert.Equal(new[] { "true" }, saved);
            Assert.Equal(new[] { "false" }, refused);
            // The saved file sits in the map images folder with a .JPG suffix. It must really be a
            // JPEG made from the PNG that was sent, keeping its 4-pixel width.
            using (var image = System.Drawing.Image.FromFile("/tmp/RoutingWebApp/OO/MapImages/" + name + ".JPG"))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, image.RawFormat);
                Assert.Equal(4, image.Width);
            }
            // Nothing may appear outside the folder under the refused name.
            Assert.False(File.Exists("/tmp/" + name + ".JPG"));
        }
    }
}

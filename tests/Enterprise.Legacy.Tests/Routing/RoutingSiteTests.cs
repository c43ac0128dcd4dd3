using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Linq;
using GenUtil.Util;
using Xunit;

namespace Enterprise.Legacy.Tests.Routing
{
    /// <summary>034 RoutingWebApp under stubs/WebHost, entered as the permit site hands a user on (013 RedirectBydb).</summary>
    [Collection("RoutingHosts")]
    public class RoutingSiteTests
    {
        private readonly RoutingHosts hosts;
        private readonly CookieContainer cookies = new CookieContainer();

        public RoutingSiteTests(RoutingHosts hosts) { this.hosts = hosts; }

        /// <summary>What RedirectBydb does: the session saved under a token, the token encrypted for the query string.</summary>
        private string HandOnToken(string userId, string function)
        {
            var context = new SessionContext { UserId = userId, IrpFunction = function, OfficeId = "HQ", UserLanguagePref = "E", IsInternal = true };
            context.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now.AddMinutes(-1));
            context.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddMinutes(5));
            string userToken = userId + Guid.NewGuid().ToString("N");
            hosts.Sql("INSERT INTO dbo.MCS_SESSION_SERIALIZE (USER_TOKEN, SESSION) VALUES ('" + userToken + "', N'" +
                      SerializationUtil.JsonSerializeObject<SessionContext>(context).Replace("'", "''") + "')");
            return new Base64Encoder().getEncoded(ZenleVik.ZenleVik.EncryptData(userToken, "CELTICENC", AppUtil.getCanadianTime()));
        }

        private string Send(string path, string form, out HttpStatusCode status, out string location)
        {
            var request = (HttpWebRequest)WebRequest.Create(hosts.RoutingWebUrl(path));
            request.CookieContainer = cookies;
            request.AllowAutoRedirect = false;
            request.Referer = hosts.RoutingWebUrl("/RoutingMain.aspx");
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] body = Encoding.ASCII.GetBytes(form);
                using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            }
            using (var response = (HttpWebResponse)request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                status = response.StatusCode;
                location = response.Headers["Location"];
                return reader.ReadToEnd();
            }
        }

        private string Arrive(string token)
        {
            HttpStatusCode status;
            string location;
            return Send("/RoutingMain.aspx?MCSToken=" + HttpUtility.UrlEncode(token) + "&url=x", "communicationString=" + HttpUtility.UrlEncode(token), out status, out location);
        }

        [Fact]
        public void HandOnFromThePermitSiteOpensTheRestrictionManagementPageWithTheUsersValues()
        {
            string main = Arrive(HandOnToken("ADMIN", "FORWARD_TO_RESTRICTION"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/RestrictionManagement.aspx", null, out status, out location);

            Assert.Contains("var url = 'AutomatedRouting/RestrictionManagement.aspx'", main);
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Contains("flashvars.UserId='ADMIN'", page);
            Assert.Contains("flashvars.webserviceUrl='http://localhost:5300/RoutingWebApp'", page);
            Assert.Contains("id=\"RefreshBtn\"", page);
        }

        [Fact]
        public void HandOnToTheRestrictionReportEnquiry()
        {
            string main = Arrive(HandOnToken("ADMIN", "FORWARD_TO_TEMPRESTREPORT"));
            HttpStatusCode status;
            string location;
            string page = Send("/Restriction/RestrictionReportEnquiry.aspx", null, out status, out location);

            Assert.Contains("var url = 'Restriction/RestrictionReportEnquiry.aspx'", main);
            Assert.Contains("flashvars.OfficeId='HQ'", page);
            Assert.Contains("id=\"btnGenerate\"", page);
        }

        [Fact]
        public void GenerateShowsTheMapsRestrictionReportInTheDisplayPage()
        {
            Arrive(HandOnToken("ADMIN", "FORWARD_TO_TEMPRESTREPORT"));
            HttpStatusCode status;
            string location;
            string page = Send("/Restriction/RestrictionReportEnquiry.aspx", null, out status, out location);
            // The map client's report call (AutoCompleteService.asmx GenerateRestrictionReport); it leaves the path in filePathHid.
            XNamespace t = "http://tempuri.org/", soap = "http://schemas.xmlsoap.org/soap/envelope/";
            var call = new XElement(soap + "Envelope", new XElement(soap + "Body", new XElement(t + "GenerateRestrictionReport",
                new XElement(t + "list", new XElement(t + "ODRestrictionDto", new XElement(t + "HighwayName", "HWY 69"), new XElement(t + "Closure", 1),
                    new XElement(t + "ReducedWidth", "3.0"), new XElement(t + "ReducedHeight", "4.2"), new XElement(t + "ReducedWeight", "40000"), new XElement(t + "ReducedLength", "25"),
                    new XElement(t + "Restriction_Reason", "Culvert"), new XElement(t + "RESTRICTION_EFFDT", "01/04/2031"), new XElement(t + "RESTRICTION_EXPDT", "30/04/2031"))),
                new XElement(t + "FromDate", "01/04/2031"), new XElement(t + "ToDate", "30/04/2031"), new XElement(t + "Routename", "HWY 69"),
                new XElement(t + "Status", "A"), new XElement(t + "Region", "North"))));
            string report;
            using (var client = new WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"http://tempuri.org/GenerateRestrictionReport\"";
                report = XDocument.Parse(client.UploadString(hosts.RoutingWebUrl("/WebServices/AutoCompleteService.asmx"), call.ToString()))
                    .Descendants(t + "GenerateRestrictionReportResult").Single().Value;
            }
            var form = new StringBuilder();
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(page, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form.Append(m.Groups[1].Value + "=" + HttpUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)) + "&");
            form.Append("filePathHid=" + HttpUtility.UrlEncode(report) + "&btnGenerate=Generate");

            string generated = Send("/Restriction/RestrictionReportEnquiry.aspx", form.ToString(), out status, out location);
            string shown = Send("/DisplayPage.aspx", null, out status, out location);

            Assert.Contains("'../DisplayPage.aspx'", generated);
            Assert.StartsWith("%PDF", shown);
            Assert.Contains("Culvert", Encoding.UTF8.GetString(new iTextSharp.text.pdf.PdfReader(report).GetPageContent(1)));
        }

        [Fact]
        public void AUserWithoutTheFunctionIsSentBackToThePermitSite()
        {
            Arrive(HandOnToken("WEBUSER", "FORWARD_TO_RESTRICTION"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/RestrictionManagement.aspx", null, out status, out location);

            Assert.Contains("action=\"http://localhost:5200/PermitWebApp/ODOWEnterprise.aspx?MCSToken=", page);
            Assert.DoesNotContain("flashvars", page);
        }

        [Fact]
        public void AnUnknownTokenEndsAtTheTimeOut()
        {
            string main = Arrive(new Base64Encoder().getEncoded(ZenleVik.ZenleVik.EncryptData("NOBODY" + Guid.NewGuid().ToString("N"), "CELTICENC", AppUtil.getCanadianTime())));

            Assert.Contains("top.location = 'http://localhost:5000/Enterprise/GeneralPublic/ProcessRequest/TimeOut'", main);
        }
    }
}

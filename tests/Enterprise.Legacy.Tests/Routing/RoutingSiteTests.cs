/*
 * Drives RoutingWebApp over HTTP the way the permit site hands a user on. A SessionContext is
 * serialized to JSON and stored in MCS_SESSION_SERIALIZE under a fresh token, and Arrive posts the
 * encrypted, Base64-encoded token to RoutingMain.aspx. The cookie container carries the session
 * that this opens to the later requests, so each test calls Arrive first, then Send for a page and
 * PostBack for a button. Redirects are not followed, so tests can see a 302 status and its
 * Location. xunit makes a new instance, and so a new cookie container, for every test.
 */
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
        /// <summary>
        /// One container per test instance holds the session cookie that Arrive gets and the later
        /// requests send back.
        /// </summary>
        private readonly CookieContainer cookies = new CookieContainer();

        public RoutingSiteTests(RoutingHosts hosts) { this.hosts = hosts; }

        /// <summary>What RedirectBydb does: the session saved under a token, the token encrypted for the query string.</summary>
        private string HandOnToken(string userId, string function, string permitMenu = null)
        {
            // permitMenu: the menu 004's sign-in builds from the role's O/O menus (the pages a pop-up page lets open)
            var context = new SessionContext { UserId = userId, IrpFunction = function, OfficeId = "HQ", UserLanguagePref = "E", IsInternal = true, PermitMenu = permitMenu };
            // The token's valid window starts a minute in the past and ends five minutes ahead, so
            // it is valid when used straight away.
            context.tokenValidfromTime = AppUtil.DateTimeToString(DateTime.Now.AddMinutes(-1));
            context.tokenValidToTime = AppUtil.DateTimeToString(DateTime.Now.AddMinutes(5));
            // The GUID makes each token unique, so rows left by earlier tests never match.
            string userToken = userId + Guid.NewGuid().ToString("N");
            // Single quotes in the JSON are doubled so it stays one T-SQL string literal. The N
            // prefix stores it as Unicode.
            hosts.Sql("INSERT INTO dbo.MCS_SESSION_SERIALIZE (USER_TOKEN, SESSION) VALUES ('" + userToken + "', N'" +
                      SerializationUtil.JsonSerializeObject<SessionContext>(context).Replace("'", "''") + "')");
            // The token is encrypted by ZenleVik.EncryptData with the arguments shown and the
            // result is Base64-encoded. The site reverses both steps to find the stored row.
            return new Base64Encoder().getEncoded(ZenleVik.ZenleVik.EncryptData(userToken, "CELTICENC", AppUtil.getCanadianTime()));
        }

        private string Send(string path, string form, out HttpStatusCode status, out string location)
        {
            var request = (HttpWebRequest)WebRequest.Create(hosts.RoutingWebUrl(path));
            request.CookieContainer = cookies;
            // With redirects off, a 302 reaches the test with its Location header instead of being
            // followed.
            request.AllowAutoRedirect = false;
            request.Referer = hosts.RoutingWebUrl("/RoutingMain.aspx");
            if (form != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // ASCII is enough because the body is already URL-encoded.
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

        /// <summary>The page's form posted back with one of its buttons (its hidden fields as the page gave them).</summary>
        private string PostBack(string path, string page, string button, out HttpStatusCode status, out string location)
        {
            var form = new StringBuilder();
            // Only hidden inputs whose names start with "__" are copied, such as the ASP.NET view
            // state fields, and only when the attributes come in type, name, id, value order. Each
            // value is HTML-decoded as the page wrote it and then URL-encoded for the post.
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(page, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form.Append(m.Groups[1].Value + "=" + HttpUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)) + "&");
            // and, as a browser posts them, its checked radio buttons
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(page, "type=\"radio\" name=\"([^\"]*)\" value=\"([^\"]*)\" checked=\"checked\""))
                form.Append(HttpUtility.UrlEncode(m.Groups[1].Value) + "=" + HttpUtility.UrlEncode(m.Groups[2].Value) + "&");
            // The button pair is appended as the caller gives it, already encoded, for example
            // with %24 standing for '$'.
            form.Append(button);
            return Send(path, form.ToString(), out status, out location);
        }

        private string Arrive(string token)
        {
            HttpStatusCode status;
            string location;
            // The same token goes both in the MCSToken query value and in the communicationString
            // form field.
            return Send("/RoutingMain.aspx?MCSToken=" + HttpUtility.UrlEncode(token) + "&url=x", "communicationString=" + HttpUtility.UrlEncode(token), out status, out location);
        }

        [Fact]
        public void HandOnFromThePermitSiteOpensTheRestrictionManagementPageWithTheUsersValues()
        {
            string main = Arrive(HandOnToken("ADMIN", "FORWARD_TO_RESTRICTION"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/RestrictionManagement.aspx", null, out status, out location);

            // The main page's script names the page the function leads to.
            Assert.Contains("var url = 'AutomatedRouting/RestrictionManagement.aspx'", main);
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Contains("flashvars.UserId='ADMIN'", page);
            // The address is the one in the site's web.config, because RoutingHosts leaves the web
            // app's own address unchanged.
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
            // A SOAP 1.1 envelope is built by hand, with every element in the tempuri namespace,
            // as the ASMX service expects.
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
                // SOAP 1.1 requires the SOAPAction header value in double quotes.
                client.Headers["SOAPAction"] = "\"http://tempuri.org/GenerateRestrictionReport\"";
                // The result is the generated report's file path. The test later opens that path
                // directly, so the host and the test share one file system.
                report = XDocument.Parse(client.UploadString(hosts.RoutingWebUrl("/WebServices/AutoCompleteService.asmx"), call.ToString()))
                    .Descendants(t + "GenerateRestrictionReportResult").Single().Value;
            }
            var form = new StringBuilder();
            foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(page, "<input type=\"hidden\" name=\"(__[A-Z]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form.Append(m.Groups[1].Value + "=" + HttpUtility.UrlEncode(WebUtility.HtmlDecode(m.Groups[2].Value)) + "&");
            // The report path is posted in filePathHid together with the Generate button, as the
            // map client leaves it.
            form.Append("filePathHid=" + HttpUtility.UrlEncode(report) + "&btnGenerate=Generate");

            string generated = Send("/Restriction/RestrictionReportEnquiry.aspx", form.ToString(), out status, out location);
            // DisplayPage is read in the same session after Generate and is expected to send back
            // the PDF itself.
            string shown = Send("/DisplayPage.aspx", null, out status, out location);

            Assert.Contains("'../DisplayPage.aspx'", generated);
            Assert.StartsWith("%PDF", shown);
            // The PDF's first page content must hold the restriction reason sent in the SOAP call.
            Assert.Contains("Culvert", Encoding.UTF8.GetString(new iTextSharp.text.pdf.PdfReader(report).GetPageContent(1)));
        }

        [Fact]
        public void TheEnvelopeDeleteFunctionOpensDeleteEnvelopeForTheMap()
        {
            // PermitMenu lists DeleteEnvelope.aspx as a page the session may open. Without it in
            // the menu the page would not be among those a pop-up may open.
            string main = Arrive(HandOnToken("ADMIN", "~ENVELOPE_DELETE", "<Menu><SubMenu Url=\"~/AutomatedRouting/DeleteEnvelope.aspx\" /></Menu>"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/DeleteEnvelope.aspx", null, out status, out location);

            Assert.Contains("/AutomatedRouting/DeleteEnvelope.aspx", main); // CD_FUNCTION's page for ~ENVELOPE_DELETE
            // The Location header is the assertion message, so a redirect shows where it was sent.
            Assert.True(status == HttpStatusCode.OK, location);
            Assert.Contains("flashvars.permitFunction='DELETEENVELOPE';flashvars.currentAction='~ENVELOPE_DELETE';", page);
            Assert.Contains("flashvars.UserId='ADMIN'", page);
        }

        [Fact]
        public void TheEnvelopeInquiryFunctionOpensTheSamePageForInquiry()
        {
            Arrive(HandOnToken("ADMIN", "~ENVELOPE_INQUIRY", "<Menu><SubMenu Url=\"~/AutomatedRouting/DeleteEnvelope.aspx\" /></Menu>"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/DeleteEnvelope.aspx", null, out status, out location);

            Assert.Contains("flashvars.permitFunction='ENVELOPEINQUIRY';flashvars.currentAction='~ENVELOPE_INQUIRY';", page);
        }

        [Fact]
        public void TheRestrictionEnquiryFunctionOpensRestrictionManagement()
        {
            Arrive(HandOnToken("ADMIN", "~RESTRICTION_ENQUIRY"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/RestrictionManagement.aspx", null, out status, out location);

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Contains("flashvars.UserId='ADMIN'", page);
        }

        [Fact]
        public void TheEnvelopeCreateFunctionOpensTheRoutingMapForAnEnvelope()
        {
            string main = Arrive(HandOnToken("ADMIN", "ENVELOPE_CREATE", "<Menu><SubMenu Url=\"~/AutomatedRouting/Routing.aspx\" /></Menu>"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/Routing.aspx", null, out status, out location);

            Assert.Contains("var url = 'AutomatedRouting/Routing.aspx'", main);
            Assert.True(status == HttpStatusCode.OK, location);
            Assert.Contains("flashvars.permitFunction='Envelope';flashvars.currentAction='ENVELOPE_CREATE';", page);
        }

        [Fact]
        public void QuitOnTheEnvelopeMapGoesBackToThePermitSite()
        {
            Arrive(HandOnToken("ADMIN", "ENVELOPE_CREATE", "<Menu><SubMenu Url=\"~/AutomatedRouting/Routing.aspx\" /></Menu>"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/Routing.aspx", null, out status, out location);
            // Routing.aspx's Quit button sits under the master page's content, hence the
            // ctl00$MainContent$ prefix that RestrictionManagement's plain btnQuit does not have.
            string quit = PostBack("/AutomatedRouting/Routing.aspx", page, "ctl00%24MainContent%24btnQuit=Quit", out status, out location);

            Assert.True(status == HttpStatusCode.OK, location);
            // Quit answers with a page that sends the user back to the permit site's
            // ODOWEnterprise.aspx with a new MCSToken.
            Assert.Contains("http://localhost:5200/PermitWebApp/ODOWEnterprise.aspx?MCSToken=", quit);
        }

        [Fact]
        public void TheTempRestrictionReportFunctionOpensTheRestrictionReportEnquiry()
        {
            string main = Arrive(HandOnToken("ADMIN", "TempRestrictionReport"));

            Assert.Contains("var url = 'Restriction/RestrictionReportEnquiry.aspx'", main);
        }

        [Fact]
        public void QuitOnRestrictionManagementGoesBackToThePermitSite()
        {
            Arrive(HandOnToken("ADMIN", "FORWARD_TO_RESTRICTION"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/RestrictionManagement.aspx", null, out status, out location);
            string quit = PostBack("/AutomatedRouting/RestrictionManagement.aspx", page, "btnQuit=Quit", out status, out location);

            Assert.Contains("http://localhost:5200/PermitWebApp/ODOWEnterprise.aspx?MCSToken=", quit);
        }

        [Fact]
        public void QuitOnTheRestrictionEnquiryClosesItsWindow()
        {
            Arrive(HandOnToken("ADMIN", "~RESTRICTION_ENQUIRY"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/RestrictionManagement.aspx", null, out status, out location);
            string quit = PostBack("/AutomatedRouting/RestrictionManagement.aspx", page, "btnQuit=Quit", out status, out location);

            // Entered through ~RESTRICTION_ENQUIRY the same page acts as a pop-up: Quit closes the
            // window instead of returning to the permit site.
            Assert.Contains("parent.window.close();", quit);
            Assert.DoesNotContain("ODOWEnterprise.aspx", quit);
        }

        [Fact]
        public void RefreshOnTheRestrictionReportEnquiryShowsThePageAfresh()
        {
            Arrive(HandOnToken("ADMIN", "FORWARD_TO_TEMPRESTREPORT"));
            HttpStatusCode status;
            string location;
            string page = Send("/Restriction/RestrictionReportEnquiry.aspx", null, out status, out location);
            PostBack("/Restriction/RestrictionReportEnquiry.aspx", page, "btnRefresh=Refresh", out status, out location);

            // Refresh answers with a 302 back to the same page rather than rendering it, so the
            // next GET starts afresh.
            Assert.Equal(HttpStatusCode.Found, status);
            Assert.EndsWith("/Restriction/RestrictionReportEnquiry.aspx", location);
        }

        [Fact]
        public void QuitOnTheRestrictionReportEnquiryGoesBackToThePermitSite()
        {
            Arrive(HandOnToken("ADMIN", "FORWARD_TO_TEMPRESTREPORT"));
            HttpStatusCode status;
            string location;
            string page = Send("/Restriction/RestrictionReportEnquiry.aspx", null, out status, out location);
            string quit = PostBack("/Restriction/RestrictionReportEnquiry.aspx", page, "btnQuit=Quit", out status, out location);

            Assert.Contains("http://localhost:5200/PermitWebApp/ODOWEnterprise.aspx?MCSToken=", quit);
        }

        [Fact]
        public void AUserWithoutTheFunctionIsSentBackToThePermitSite()
        {
            // WEBUSER is expected to lack the function, so the page only posts back to the permit
            // site and carries no map settings.
            Arrive(HandOnToken("WEBUSER", "FORWARD_TO_RESTRICTION"));
            HttpStatusCode status;
            string location;
            string page = Send("/AutomatedRouting/RestrictionManagement.aspx", null, out status, out location);

            Assert.Contains("action=\"http://localhost:5200/PermitWebApp/ODOWEnterprise.aspx?MCSToken=", page);
            Assert.DoesNotContain("flashvars", page);
        }

        [Fact]
        public void AHandOnWithoutAUserIdGoesNowhere()
        {
            // An empty UserId stops RoutingMain with a message instead of a page to open.
            string main = Arrive(HandOnToken("", "FORWARD_TO_RESTRICTION"));

            Assert.Contains("User id not found.", main);
            Assert.DoesNotContain("RestrictionManagement.aspx", main);
        }

        [Fact]
        public void AnUnknownTokenEndsAtTheTimeOut()
        {
            // This token is encrypted like a real one but no session row is stored under it, so
            // RoutingMain sends the browser to the time-out page.
            string main = Arrive(new Base64Encoder().getEncoded(ZenleVik.ZenleVik.EncryptData("NOBODY" + Guid.NewGuid().ToString("N"), "CELTICENC", AppUtil.getCanadianTime())));

            Assert.Contains("top.location = 'http://localhost:5000/Enterprise/GeneralPublic/ProcessRequest/TimeOut'", main);
        }
    }
}

/*
 * Exercises the load chart web service end to end. The test first saves a permit definition
 * through four postbacks of the definition page in an administrator's visit, each postback
 * submitting the page the previous one returned. Categories then opens a fresh visit handed on to
 * a new permit of a given type and fetches the search page. Only after that does it post a SOAP
 * FillLoadDropdowns request carrying that visit's cookies, so the order of those three requests
 * matters. The answer's single body element is returned, and the test reads the categories and
 * permit code from its result element.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's AnnualLoadChart.asmx as the application's load panel script calls it, in the applying clerk's session: the
    /// load categories of the permit type's load chart (written on the permit definition's general page).</summary>
    [Collection("PermitSite")]
    public class AnnualLoadChartTests
    {
        /// <summary>
        /// Envelope and Body are built and read under Soap, and the operation, its parameters and
        /// its result under Tempuri; a mismatch makes Descendants or Element find nothing.
        /// </summary>
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Tempuri = "http://tempuri.org/";
        /// <summary>
        /// Shared through the PermitSite xUnit collection, so the test classes in it work against
        /// the same running site and database.
        /// </summary>
        readonly PermitSite site;
        public AnnualLoadChartTests(PermitSite site) { this.site = site; }

        /// <summary>The clerk handed on to a new permit of the type (its search page puts the type in the session), then the call.</summary>
        XElement Categories(string permitCd)
        {
            // A new Visit per call keeps each permit type's session apart; its cookie container is
            // the one the SOAP request sends below.
            var visit = new PermitSite.Visit();
            // The entry response is closed unread; only the session cookies it sets are needed.
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "NewPermit-" + permitCd), visit).Close();
            site.Get("Permit/PermitSearchPage.aspx", visit).Close();
            var envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Tempuri + "FillLoadDropdowns",
                new XElement(Tempuri + "startindex", 1), new XElement(Tempuri + "catgory", ""), new XElement(Tempuri + "subcategory", ""), new XElement(Tempuri + "loadtype", ""),
                new XElement(Tempuri + "equipmenttype", ""), new XElement(Tempuri + "commercialVehicle", ""), new XElement(Tempuri + "isChangeEvent", false))));
            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "WebServices/AnnualLoadChart.asmx");
            request.Method = "POST";
            // Sending the visit's cookies is what ties the service call to the session the two
            // gets above set up.
            request.CookieContainer = visit.Cookies;
            request.ContentType = "text/xml; charset=utf-8";
            // The SOAPAction value is quoted, as SOAP 1.1 over HTTP carries it.
            request.Headers["SOAPAction"] = "\"http://tempuri.org/FillLoadDropdowns\"";
            byte[] body = Encoding.UTF8.GetBytes(envelope.ToString());
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            HttpWebResponse response;
            // An error status makes GetResponse throw a WebException; taking its Response lets a
            // fault body be parsed and asserted on instead of ending the test with a bare
            // exception.
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            // Single on both the body and its children requires exactly one Body holding exactly
            // one element; anything else throws.
            using (response) using (var reader = new StreamReader(response.GetResponseStream()))
                return XDocument.Parse(reader.ReadToEnd()).Descendants(Soap + "Body").Single().Elements().Single();
        }

        /// <summary>
        /// Keep is re-sent on every postback so the category and load panel option persist across
        /// steps; split on '|', it yields alternating names and values: ddlPermitCategory=SN, then
        /// LoadPanel=rdoLoadPanelOpt3.
        /// </summary>
        [Fact]
        public void TheLoadCategoriesAreThoseOfThePermitTypesLoadChart()
        {
            // The administrator defines SN69 (project loads, option 3) with a CARRYING load; Done saves it complete.
            const string Def = "Permit/PermitDefinitionGeneral.aspx", Keep = "ctl00$MainContent$ddlPermitCategory|SN|ctl00$MainContent$LoadPanel|rdoLoadPanelOpt3";
            var admin = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", irpFunction: "PermitDefGeneral"), admin).Close();
            // The first postback targets the category dropdown, so the page redraws for category
            // SN before anything else is set.
            string page = PermitSite.Body(site.PostBack(Def, admin, PermitSite.Body(site.Get(Def, admin)), ("__EVENTTARGET|ctl00$MainContent$ddlPermitCategory|" + Keep).Split('|')));
            // Selects option 3 of the load panel as an autopostback before the load detail fields
            // are filled in the next step.
            page = PermitSite.Body(site.PostBack(Def, admin, page, ("__EVENTTARGET|ctl00$MainContent$rdoLoadPanelOpt3|" + Keep).Split('|')));
            // Adds one load row through Add Load Details: load category C with its dimensions, the
            // standard annual box and two authorized-movement texts; the service later reports
            // this category as CARRYING.
            page = PermitSite.Body(site.PostBack(Def, admin, page, (Keep + "|ctl00$MainContent$ddlLoadCategory|C|ctl00$MainContent$txtTwoLane|3.7|ctl00$MainContent$txtMaxHeight|4.5"
                + "|ctl00$MainContent$txtMaxLoadLength|23|ctl00$MainContent$chkStdAnnual|on|ctl00$MainContent$txtAuthMvtOfE|STEEL BEAMS|ctl00$MainContent$txtAuthMvtOfF|POUTRES"
                + "|ctl00$MainContent$btnAddLoadDetails|Add Load Details").Split('|')));
            // The double pipe after txtDuration splits into an empty value for that field; Done's
            // redirect to the default page is what shows the definition was saved.
            using (var response = site.PostBack(Def, admin, page, (Keep + "|ctl00$MainContent$txtPermitCode|SN69|ctl00$MainContent$txtPermitNameEn|SINGLE 69"
                + "|ctl00$MainContent$txtPermitNameFr|PERMIS 69|ctl00$MainContent$txtDuration||ctl00$MainContent$ddlDuration|D|ctl00$MainContent$btnDone|Done").Split('|')))
                Assert.EndsWith("/ODOW_Default.aspx", response.Headers["Location"]);

            // Categories returns the body's single element, so the result element is looked up
            // beneath it.
            var result = Categories("SN69").Element(Tempuri + "FillLoadDropdownsResult");
            // An empty entry comes ahead of CARRYING, so the expected list has exactly two items
            // in this order.
            Assert.Equal(new[] { "", "CARRYING" }, result.Element(Tempuri + "LoadCatetories").Elements().Select(e => e.Value));
            Assert.Equal("SN69", result.Element(Tempuri + "PermitCd").Value);

            // SN01 has no load chart: no categories.
            result = Categories("SN01").Element(Tempuri + "FillLoadDropdownsResult");
            // The null-conditional lets an answer without any LoadCatetories element pass, as well
            // as one holding no children.
            Assert.Empty(result.Element(Tempuri + "LoadCatetories")?.Elements() ?? Enumerable.Empty<XElement>());
        }
    }
}

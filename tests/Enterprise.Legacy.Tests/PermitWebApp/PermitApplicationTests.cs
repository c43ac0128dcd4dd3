using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>The OS/OW permit application as a clerk runs it: the permit type from the menu, the carrier, the details.</summary>
    [Collection("PermitSite")]
    public class PermitApplicationTests
    {
        readonly PermitSite site;
        public PermitApplicationTests(PermitSite site) { this.site = site; }

        /// <summary>A carrier with a permit account, as the account jobs leave it; the clerk (a user whose role holds the type's new-permit function, whose page the search is) handed on with a permit type.</summary>
        PermitSite.Visit ClerkAtPermitDetails(int can, string name, string permitCd, string userId = null, string webOffice = null, EntCounter carrier = null)
        {
            if (carrier != null) // a web user signed in on 004: his permit menu's type, his own account filled in and locked on the search
            {
                carrier.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
                Assert.DoesNotContain("lnkBtnANNUAL_OVERSIZE", carrier.Page); // the annual type is not applied for online
                var menu = carrier.Form();
                menu.Item2.RemoveAll(f => f.Item1 == "__EVENTTARGET");
                menu.Item2.Add(("__EVENTTARGET", "UcAodaMenu1$lnkBtnSINGLE_TRIP_OVERSIZE"));
                carrier.Post(new Uri(new Uri(carrier.Address), menu.Item1).ToString(), menu.Item2.ToArray());
                Assert.EndsWith("/PermitWebApp/Permit/PermitSearchPage.aspx", carrier.Address);
                Assert.Contains("value=\"" + can + "\" readonly=\"ReadOnly\" name=\"ctl00$MainContent$txtAccNo\"", carrier.Page);
                var own = new PermitSite.Visit { Cookies = carrier.Cookies };
                var mine = site.PostBack("Permit/PermitSearchPage.aspx", own, carrier.Page,
                    "ctl00$MainContent$txtAccNo", can.ToString(), "ctl00$MainContent$btnProceed", "Proceed");
                Assert.EndsWith("/Permit/PermitDetails.aspx", mine.Headers["Location"]);
                mine.Close();
                return own;
            }
            if (Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_CLIENT WHERE ACCOUNT_NBR = @c", "@c", can)) == 0) // not made through the pages
            {
                site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'A', 'B', GETDATE(), 'TEST')", "@c", can);
                site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, @n, GETDATE(), 'TEST')", "@c", can, "@n", name);
                site.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, MCS_CLIENT_UID, AC_STAT_IND, AC_STAT_EFF_DT, OTHER_VIOLATION_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, @c, 1, 'A', GETDATE(), 'N', GETDATE(), 'TEST')", "@c", can);
            }
            var visit = new PermitSite.Visit();
            // 004 hands on the clerk's role (ADMIN's ADMINISTRATOR), which his approval page reads.
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn(userId ?? "ADMIN", "NewPermit-" + permitCd, role: "ADMINISTRATOR", webOffice: webOffice), visit);
            Assert.EndsWith("/Permit/PermitSearchPage.aspx", entry.Headers["Location"]);
            entry.Close();
            string search = PermitSite.Body(site.Get("Permit/PermitSearchPage.aspx", visit));
            var found = site.PostBack("Permit/PermitSearchPage.aspx", visit, search,
                "ctl00$MainContent$txtLegalName", name, "ctl00$MainContent$btnProceed", "Proceed");
            Assert.EndsWith("/Permit/PermitDetails.aspx", found.Headers["Location"]);
            found.Close();
            return visit;
        }

        [Fact]
        public void TheCarrierFoundByNameGetsAnApplicationFromThePermitDetails()
        {
            var visit = ClerkAtPermitDetails(7001, "NORTHERN CRANES", "SN01");
            string details = PermitSite.Body(site.Get("Permit/PermitDetails.aspx", visit));
            Assert.Contains("Single Trip Oversize", details);

            var proceed = site.PostBack("Permit/PermitDetails.aspx", visit, details,
                "ctl00$MainContent$txtEffDate", "20/12/2026", "ctl00$MainContent$btnProceed", "Proceed");
            Assert.Equal(HttpStatusCode.Found, proceed.StatusCode);
            Assert.EndsWith("/LoadDimension/LoadDimensionDetails.aspx", proceed.Headers["Location"]);
            proceed.Close();
            Assert.Equal(new DateTime(2026, 12, 20), Convert.ToDateTime(site.Scalar(
                "SELECT PERMIT_EFF_DT FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7001 AND PERMIT_CD = 'SN01'")));
            Assert.True(Convert.ToInt32(site.Scalar(
                "SELECT APPLICATION_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7001 AND SUP_STAT_IND = 'O'")) > 0);

            // The next step opens on the application: its load and dimensions.
            string loadAndDimensions = PermitSite.Body(site.Get("LoadDimension/LoadDimensionDetails.aspx", visit));
            Assert.Contains("id=\"ctl00_MainContent_txtApplicationNo\"", loadAndDimensions);

            // Its Cancel backs the application out and goes home with the back-out's notice (GEN4015, no error).
            var cancelled = site.PostBack("LoadDimension/LoadDimensionDetails.aspx", visit, loadAndDimensions, "ctl00$MainContent$btnCancel", "Cancel");
            Assert.EndsWith("/ODOW_Default.aspx", cancelled.Headers["Location"]);
            cancelled.Close();
            Assert.Contains("The transaction has been cancelled.", PermitSite.Body(site.Get("ODOW_Default.aspx", visit)));
            Assert.Equal(0, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7001")));
        }

        [Fact]
        public void ANewPermitPickedOnThePermitMenuOpensItsSearchAndDetails()
        {
            // PERMITS on 004's side bar: the permit home, whose NEW PERMIT group's ANNUAL OVERSIZE opens the permit search of that type.
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7041, 1, 'A', 'B', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7041, 1, 'K4 MENU CRANES', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, MCS_CLIENT_UID, AC_STAT_IND, AC_STAT_EFF_DT, OTHER_VIOLATION_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7041, 1, 7041, 1, 'A', GETDATE(), 'N', GETDATE(), 'TEST')");
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=O%2FO&tabId=13");
            var form = admin.Form();
            form.Item2.RemoveAll(f => f.Item1 == "__EVENTTARGET");
            form.Item2.Add(("__EVENTTARGET", "UcAodaMenu1$lnkBtnANNUAL_OVERSIZE"));
            admin.Post(new Uri(new Uri(admin.Address), form.Item1).ToString(), form.Item2.ToArray());
            Assert.EndsWith("/PermitWebApp/Permit/PermitSearchPage.aspx", admin.Address);
            form = admin.Form();
            form.Item2.RemoveAll(f => f.Item1 == "ctl00$MainContent$txtLegalName");
            form.Item2.AddRange(new[] { ("ctl00$MainContent$txtLegalName", "K4 MENU CRANES"), ("ctl00$MainContent$btnProceed", "Proceed") });
            admin.Post(new Uri(new Uri(admin.Address), form.Item1).ToString(), form.Item2.ToArray());
            Assert.EndsWith("/PermitWebApp/Permit/PermitDetails.aspx", admin.Address);
            Assert.Contains("Annual Oversize", admin.Page);
        }

        [Fact]
        public void PermitDetailsWithoutAnEffectiveDateAreRefused()
        {
            var visit = ClerkAtPermitDetails(7002, "SOUTHERN HAULERS", "AN01");
            string details = PermitSite.Body(site.Get("Permit/PermitDetails.aspx", visit));
            var refused = site.PostBack("Permit/PermitDetails.aspx", visit, details,
                "ctl00$MainContent$txtEffDate", "", "ctl00$MainContent$btnProceed", "Proceed");
            Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
            Assert.Contains("GEN4223 : Effective Date is required.", PermitSite.Body(refused));
            Assert.Equal(0, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7002")));
        }

        [Fact]
        public void LoadAndDimensionsWithoutTheAxlesAreRefused()
        {
            var visit = ClerkAtPermitDetails(AccountSearchTests.NewAccount(site, "EASTERN MOVERS", "555000003"), "EASTERN MOVERS", "SN01"); // an account made through the pages
            string details = PermitSite.Body(site.Get("Permit/PermitDetails.aspx", visit));
            site.PostBack("Permit/PermitDetails.aspx", visit, details,
                "ctl00$MainContent$txtEffDate", "21/12/2026", "ctl00$MainContent$btnProceed", "Proceed").Close();
            string loadAndDimensions = PermitSite.Body(site.Get("LoadDimension/LoadDimensionDetails.aspx", visit));

            var refused = site.PostBack("LoadDimension/LoadDimensionDetails.aspx", visit, loadAndDimensions,
                "ctl00$MainContent$btnProceed", "Proceed");
            Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
            Assert.Contains("GEN4294 : The axles entered do not match the Equipment Type: enter every axle.", PermitSite.Body(refused));
        }

        /// <summary>The details, then three axles entered and the load proceeded with: the page that answers.</summary>
        string EnterAxles(PermitSite.Visit visit, string effectiveDate, string powerUnitAxles, string loadType = null)
        {
            string details = PermitSite.Body(site.Get("Permit/PermitDetails.aspx", visit));
            site.PostBack("Permit/PermitDetails.aspx", visit, details,
                "ctl00$MainContent$txtEffDate", effectiveDate, "ctl00$MainContent$btnProceed", "Proceed").Close();
            string page = PermitSite.Body(site.Get("LoadDimension/LoadDimensionDetails.aspx", visit));

            // Three axles asked for: the grid shows three rows to fill.
            const string axle = "ctl00$MainContent$UCAxleDescriptionEdit$";
            const string load = "ctl00$MainContent$UCSingleLoadDetailsEdit$";
            page = PermitSite.Body(site.PostBack("LoadDimension/LoadDimensionDetails.aspx", visit, page,
                axle + "txtNoOfAxles", "3", axle + "btnNoOfAxles", "No Of Axles", load + "rbtnListLoadDescription", "T"));
            var rows = Regex.Matches(page, "name=\"(" + Regex.Escape(axle) + "lsvAxleDtlEdit\\$ctl\\d+\\$)ddlEquipmentType\"");
            Assert.Equal(3, rows.Count);
            var form = new List<string> { axle + "txtNoOfAxlesPowerUnit", powerUnitAxles, "ctl00$MainContent$btnProceed", "Proceed" };
            if (loadType != null) form.AddRange(new[] { load + "rbtnListLoadDescription", "T", load + "ddlSLoadType", loadType });
            string[] types = { "STA", "DRA", "DRA" }, weights = { "5000", "9000", "9000" }, spacings = { "3.5", "1.3" };
            for (int i = 0; i < 3; i++)
            {
                string row = rows[i].Groups[1].Value;
                form.AddRange(new[] { row + "ddlEquipmentType", types[i], row + "txtNoOfTire", i == 0 ? "2" : "4", row + "txtMfgRate", "9000",
                    row + "txtTireSize", "11", row + "txtTireRate", "9000", row + "txtRequestedWeight", weights[i] });
                if (i < 2) form.AddRange(new[] { row + "txtIntraAxleSpacing", spacings[i] }); // the last axle has no spacing box
            }
            return PermitSite.Body(site.PostBack("LoadDimension/LoadDimensionDetails.aspx", visit, page, form.ToArray()));
        }

        /// <summary>The load entered and confirmed: the answer to the confirmation.</summary>
        HttpWebResponse ThroughLoadAndDimensions(PermitSite.Visit visit, string effectiveDate, string loadType = null)
        {
            string confirm = EnterAxles(visit, effectiveDate, "3", loadType);
            Assert.DoesNotContain("GEN4", confirm);
            return site.PostBack("LoadDimension/LoadDimensionDetails.aspx", visit, confirm, "ctl00$MainContent$btnConProceed", "Proceed");
        }

        [Fact]
        public void AxlesWithoutThePowerUnitsAxleCountAreRefused()
        {
            var visit = ClerkAtPermitDetails(7006, "CENTRAL HAULAGE", "SN01");
            string refused = EnterAxles(visit, "24/12/2026", "");
            Assert.Contains("GEN4152 : Number of Power Unit Axles is required.", refused);
            Assert.Equal(0, Convert.ToInt32(site.Scalar(
                "SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW_LOAD_DIM l JOIN coo.MCS_PERMIT_ODOW_SUP s ON s.LD_UID = l.LD_UID WHERE s.ACCOUNT_NBR = 7006")));
        }

        [Fact]
        public void ASingleTripsAxlesAreSavedWithItsLoadAndAutomatedRoutingOpensOnIt()
        {
            var visit = ClerkAtPermitDetails(7004, "WESTERN RIGGING", "SN01");
            string handOn = PermitSite.Body(ThroughLoadAndDimensions(visit, "22/12/2026"));
            Assert.Equal(23000, Convert.ToInt32(site.Scalar(
                "SELECT SUM(a.REQ_WGT_PER_AXLE) FROM coo.MCS_PERMIT_AXLE_WGT a JOIN coo.MCS_PERMIT_ODOW_LOAD_DIM l ON l.AXLE_UID = a.AXLE_UID " +
                "JOIN coo.MCS_PERMIT_ODOW_SUP s ON s.LD_UID = l.LD_UID WHERE s.ACCOUNT_NBR = 7004")));

            string routingUrl;
            var routing = new PermitSite.Visit();
            string page = OpenAutomatedRouting(handOn, routing, out routingUrl);
            string application = Convert.ToString(site.Scalar("SELECT APPLICATION_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7004"));
            Assert.Contains("value=\"WESTERN RIGGING\" readonly=\"ReadOnly\" name=\"ctl00$MainContent$txtLegalName\"", page);
            Assert.Contains("value=\"" + application + "\" readonly=\"ReadOnly\" name=\"ctl00$MainContent$txtApplicationNo\"", page);
            Assert.Contains("transactionType=NEW PERMIT;", page);
            Assert.Contains(";permitAccountNbr=7004;permitCd=SN01;", page);
            Assert.Contains(";weight=23000;", page);
        }

        /// <summary>The browser posts the hand-on form to routing's entry, which names the automated routing page: that page.</summary>
        string OpenAutomatedRouting(string handOn, PermitSite.Visit routing, out string routingUrl)
        {
            string action = WebUtility.HtmlDecode(Regex.Match(handOn, "<form target=\"_parent\" name=\"form1\" method=\"post\" action=\"([^\"]+)\"").Groups[1].Value);
            Assert.Contains("/RoutingWebApp/RoutingMain.aspx?MCSToken=", action);
            string communication = Regex.Match(handOn, "<input name=\"communicationString\" type=\"hidden\" value=\"([^\"]*)\"").Groups[1].Value;
            string main = PermitSite.Body(site.Get(action, routing, "communicationString=" + Uri.EscapeDataString(communication)));
            Assert.Contains("var url = 'AutomatedRouting/Routing.aspx'", main);
            routingUrl = action.Substring(0, action.IndexOf("RoutingMain.aspx")) + "AutomatedRouting/Routing.aspx";
            return PermitSite.Body(site.Get(routingUrl, routing));
        }

        static readonly XNamespace Tempuri = "http://tempuri.org/";

        static XElement P(string name, object value) { return new XElement(Tempuri + name, value); }

        /// <summary>The map client's call to 034's RouteService.asmx over SOAP: the answer's result element.</summary>
        static XElement MapCall(string routingUrl, string method, params XElement[] parameters)
        {
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            var call = new XElement(soap + "Envelope", new XElement(soap + "Body", new XElement(Tempuri + method, parameters)));
            var request = (HttpWebRequest)WebRequest.Create(routingUrl.Replace("AutomatedRouting/Routing.aspx", "WebServices/RouteService.asmx"));
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
            byte[] body = Encoding.UTF8.GetBytes(call.ToString());
            using (var stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            return XDocument.Parse(PermitSite.Body((HttpWebResponse)request.GetResponse())).Descendants(Tempuri + (method + "Result")).Single();
        }

        /// <summary>The values the routing page hands the map client (its filePathHid: name=value;...).</summary>
        static Dictionary<string, string> FlashVars(string page)
        {
            var flashvars = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(WebUtility.HtmlDecode(Regex.Match(Regex.Match(page, "<input[^>]*filePathHid[^>]*>").Value, "value=\"([^\"]*)\"").Groups[1].Value), " ?([A-Za-z]+)=([^;]*);"))
                flashvars[m.Groups[1].Value] = m.Groups[2].Value;
            return flashvars;
        }

        /// <summary>The map client's route of the given length, and the single trip's dates it asks 034 for from the start date.</summary>
        static XElement Route(string totalDist) { return new XElement(Tempuri + "mcsPermitRouteDto", P("Origin", "TORONTO"), P("Destination", "SUDBURY"), P("TotalDist", totalDist)); }

        static XElement TripDates(string routingUrl, Dictionary<string, string> v, string startDate, string totalDist)
        {
            return MapCall(routingUrl, "GetSingleTripRestrictionDates", P("startdate", startDate), Route(totalDist), P("ldUid", v["LoadUID"]),
                P("userid", v["UserId"]), P("userLanguagePrefrance", "E"), P("officeid", v["OfficeId"]), P("PermitCd", v["permitCd"]), P("PermitSeqNbr", v["PermitSeqNbr"]),
                P("PermitAccountNo", v["permitAccountNbr"]), P("PermitCcYy", v["permitCcYy"]), P("PermitMm", v["permitMm"]), P("SupplementNbr", v["SupplementNbr"]), P("PermitSupSeqNo", v["PermitSupSeqNo"]));
        }

        static string[] Dates(XElement dates, string list) { return dates.Element(Tempuri + list).Elements().Select(e => e.Value.Substring(0, 10)).ToArray(); }

        /// <summary>A single trip (or another routed type: the project) through its route (450 km from Monday 28/12/2026) and conditions to its bill: the bill's page.</summary>
        internal string SingleTripAtItsBill(int can, string name, out PermitSite.Visit visit, string userId = null, string webOffice = null, bool escorted = false, EntCounter carrier = null, string permitCd = "SN01")
        {
            visit = ClerkAtPermitDetails(can, name, permitCd, userId, webOffice, carrier);
            string routingUrl;
            var routing = new PermitSite.Visit();
            string page = OpenAutomatedRouting(PermitSite.Body(ThroughLoadAndDimensions(visit, "27/12/2026")), routing, out routingUrl);

            // The map client's route (450 km within the province): the trip's days from it (3 up to 500 km), from Monday 28/12/2026.
            var v = FlashVars(page);
            XElement dates = TripDates(routingUrl, v, "28/12/2026", "450");
            Assert.Equal(new[] { "28/12/2026" }, Dates(dates, "StartDateList"));
            Assert.Equal(new[] { "30/12/2026" }, Dates(dates, "EndDateList"));

            // The route saved with those dates: the permit dated from them, the route linked to the application's supplement.
            XElement saved = MapCall(routingUrl, "InsertRoute", Route("450"),
                new XElement(Tempuri + "routeRequestResponseVO", P("PermitAccountNo", v["permitAccountNbr"]), P("PermitCd", v["permitCd"]), P("PermitCcYy", v["permitCcYy"]),
                    P("PermitMm", v["permitMm"]), P("PermitSupSeqNo", v["PermitSupSeqNo"]), P("SupplementNbr", v["SupplementNbr"]), P("PermitSeqNbr", v["PermitSeqNbr"]),
                    P("SessionNo", v["SessionNbr"]), P("TransectionId", v["transId"]), P("UserId", v["UserId"]), P("OfficeId", v["OfficeId"])),
                new XElement(Tempuri + "restrictionRangeDatesVo", dates.Element(Tempuri + "StartDateList"), dates.Element(Tempuri + "EndDateList")));
            Assert.Equal("true", saved.Element(Tempuri + "IsSucceed").Value);
            Assert.Equal(saved.Element(Tempuri + "RouteUid").Value, Convert.ToString(site.Scalar("SELECT ROUTE_UID FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can)));
            if (permitCd == "SN01") // a single trip's dates are its route's (the project's are not taken from it)
                Assert.Equal(new DateTime(2026, 12, 30), Convert.ToDateTime(site.Scalar("SELECT PERMIT_EXP_DT FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = @c", "@c", can)).Date);

            // Proceed as the browser posts it: the page's hidden fields and its checked radio buttons.
            var checkedRadios = new List<string>();
            foreach (Match m in Regex.Matches(page, "<input id=\"[^\"]*\" type=\"radio\" name=\"([^\"]*)\" value=\"([^\"]*)\" checked=\"checked\""))
                checkedRadios.AddRange(new[] { m.Groups[1].Value, m.Groups[2].Value });
            Assert.Equal(6, checkedRadios.Count); // the routing mode (automated), no border crossing, no ETR
            checkedRadios.AddRange(new[] { "ctl00$MainContent$btnProceed", "Proceed" });
            var proceed = site.PostBack(routingUrl, routing, page, checkedRadios.ToArray());
            Assert.Equal(HttpStatusCode.OK, proceed.StatusCode);

            // Routing hands the application back to the permit site, at its conditions step.
            string action = WebUtility.HtmlDecode(Regex.Match(PermitSite.Body(proceed), "action=\"([^\"]*/PermitWebApp/ODOWEnterprise.aspx\\?MCSToken=[^\"]*)\"").Groups[1].Value);
            var back = site.Get(action, visit);
            Assert.EndsWith("/PermitWebApp/Permit/PermitConditions.aspx", back.Headers["Location"]);
            back.Close();
            string conditions = PermitSite.Body(site.Get("Permit/PermitConditions.aspx", visit));
            // A carrier (web user) is shown his conditions to confirm at once: the standard one every single trip carries.
            string confirm = conditions;
            if (webOffice != null)
            {
                Assert.Contains("TRAVEL IS PERMITTED ONLY ON THE ROUTE SHOWN ON THIS PERMIT.</span>", conditions);
                Assert.Contains("<li>GEN4158 : Review the permit conditions before you proceed.</li>", conditions); // every external user's
            }
            else
            {
                // The conditions drawn up from the application and its route (its lane, plates, bridges): the page opens on it.
                Assert.Contains("value=\"" + name + "\" readonly=\"ReadOnly\" name=\"ctl00$MainContent$txtLegalName\"", conditions);
                Assert.Contains("value=\"NEW PERMIT\" readonly=\"ReadOnly\" name=\"ctl00$MainContent$txtTransationType\"", conditions);
                // SN01's conditions from the catalogue: the standard one every single trip carries, the escort one to choose.
                if (permitCd == "SN01") Assert.Contains("TRAVEL IS PERMITTED ONLY ON THE ROUTE SHOWN ON THIS PERMIT.</textarea>", conditions);
                if (permitCd == "SN01") Assert.Contains("A PILOT VEHICLE SHALL ACCOMPANY THE LOAD.</textarea>", conditions);

                // The conditions confirmed, the single trip's bill: its dates from the route (450 km, 3 days) and its fee.
                // Proceed as the browser posts the grids: the conditions' texts and the checked boxes.
                var fields = new List<string>();
                foreach (Match m in Regex.Matches(conditions, "<textarea[^>]* name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
                    fields.AddRange(new[] { m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value).Trim() });
                foreach (Match m in Regex.Matches(conditions, "<input id=\"[^\"]*\" type=\"checkbox\" name=\"([^\"]*)\" checked=\"checked\""))
                    fields.AddRange(new[] { m.Groups[1].Value, "on" });
                if (escorted) fields.AddRange(new[] { "ctl00$MainContent$gvConditonNonStandard$ctl02$chkSelectCondition", "on" }); // the pilot vehicle
                fields.AddRange(new[] { "ctl00$MainContent$btnProceed", "Proceed" });
                confirm = PermitSite.Body(site.PostBack("Permit/PermitConditions.aspx", visit, conditions, fields.ToArray()));
            }
            var confirmed = site.PostBack("Permit/PermitConditions.aspx", visit, confirm, "ctl00$MainContent$btnProceeConfrm", "Proceed");
            Assert.EndsWith("/Billing/Billing.aspx", confirmed.Headers["Location"]);
            confirmed.Close();
            if (permitCd != "SN01") return PermitSite.Body(site.Get("Billing/Billing.aspx", visit));
            Assert.Equal("Y", Convert.ToString(site.Scalar("SELECT COND_APPLY_F FROM coo.MCS_PERMIT_ODOW_COND WHERE ACCOUNT_NBR = @c AND COND_ID = 1", "@c", can)));
            Assert.Equal(escorted ? "Y" : "N", Convert.ToString(site.Scalar("SELECT COND_APPLY_F FROM coo.MCS_PERMIT_ODOW_COND WHERE ACCOUNT_NBR = @c AND COND_ID = 2", "@c", can)));
            return PermitSite.Body(site.Get("Billing/Billing.aspx", visit));
        }

        [Fact]
        public void TheSingleTripsRouteProceedsToItsConditions()
        {
            string bill = SingleTripAtItsBill(7008, "RIVERSIDE HAULING", out _);
            Assert.Contains("value=\"30/12/2026\" name=\"ctl00$MainContent$txtEndDate1\"", bill);
            Assert.Contains("value=\"45.00\" name=\"ctl00$MainContent$TotalDueTxt\"", bill);
        }

        /// <summary>The carrier's permit account made through the pages (a 004 customer, its NEW ACCOUNT), its single trip billed,
        /// approved, invoiced, paid in cash at 004's counter and issued; the account.</summary>
        internal int IssuedSingleTrip(string name, string tin, out EntCounter cashier, out int invoice, bool escorted = false, string fax = null)
        {
            int can = AccountSearchTests.NewAccount(site, name, tin);
            string bill = SingleTripAtItsBill(can, name, out var clerk, "ADMIN", escorted: escorted);
            cashier = PaidFromItsBill(can, name, bill, clerk, out invoice, fax);
            return can;
        }

        /// <summary>The application's bill proceeded to its approval, approved by an issuer, invoiced, added to a cart and paid in
        /// cash at 004's counter; the cashier.</summary>
        EntCounter PaidFromItsBill(int can, string name, string bill, PermitSite.Visit clerk, out int invoice, string fax = null, string cashierId = "ADMIN", string password = "Admin#2000")
        {
            string approval;
            using (var proceed = site.PostBack("Billing/Billing.aspx", clerk, bill, "ctl00$MainContent$ProceedBtn", "ProceedBtn"))
                approval = proceed.Headers["Location"];
            Assert.Contains("/PermitWebApp/WIP/PermitApproval.aspx?accountNbr=", approval);
            invoice = ApprovedInCart(can, approval, clerk, fax);
            return PaidInCash(can, name, invoice, cashierId, password);
        }

        /// <summary>The paid permit: issued under a number of its category's letters and the year, its invoice of the type's fee, the
        /// payment's documents (a PDF) holding the category's own permit document (the stand-in prints the template's name).</summary>
        void IssuedWithItsDocument(int can, string permitCd, string letters, int invoice, decimal fee, EntCounter cashier, string template)
        {
            Assert.Equal(fee, site.Scalar("SELECT INVOICE_AMT_DUE_CAD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = @i", "@i", invoice));
            Assert.Contains("The permit is issued.", cashier.Page);
            Assert.Equal("I", Convert.ToString(site.Scalar("SELECT PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = @c AND PERMIT_CD = @p", "@c", can, "@p", permitCd)).Trim());
            Assert.Matches("^" + letters + DateTime.Now.ToString("yy") + "[0-9]+$", Convert.ToString(site.Scalar(
                "SELECT PERMIT_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c AND PERMIT_CD = @p", "@c", can, "@p", permitCd)).Trim());
            byte[] documents = cashier.Download(cashier.Url("/General/ProcessRequest/FileReportDownload"));
            Assert.Equal("%PDF", Encoding.ASCII.GetString(documents, 0, 4));
            Assert.Contains("(" + template + ")Tj", PdfText(documents));
        }

        /// <summary>The conditions step of a type without conditions of its own, proceeded and confirmed: its bill.</summary>
        string ConditionsToBill(PermitSite.Visit visit)
        {
            string conditions = PermitSite.Body(site.Get("Permit/PermitConditions.aspx", visit));
            string confirm = PermitSite.Body(site.PostBack("Permit/PermitConditions.aspx", visit, conditions, "ctl00$MainContent$btnProceed", "Proceed"));
            using (var confirmed = site.PostBack("Permit/PermitConditions.aspx", visit, confirm, "ctl00$MainContent$btnProceeConfrm", "Proceed"))
                Assert.EndsWith("/Billing/Billing.aspx", confirmed.Headers["Location"]);
            return PermitSite.Body(site.Get("Billing/Billing.aspx", visit));
        }

        /// <summary>The permit details' Proceed: where it sends the clerk.</summary>
        string DetailsProceeded(PermitSite.Visit visit, string effectiveDate)
        {
            string details = PermitSite.Body(site.Get("Permit/PermitDetails.aspx", visit));
            using (var proceed = site.PostBack("Permit/PermitDetails.aspx", visit, details, "ctl00$MainContent$txtEffDate", effectiveDate, "ctl00$MainContent$btnProceed", "Proceed"))
                return proceed.Headers["Location"];
        }

        [Fact]
        public void AProjectPermitIsRoutedBilledApprovedAndPaidToItsOwnDocument()
        {
            // PROJECT OVERSIZE (PR01): its load, its route (the project's dates from it, as a single trip's), no conditions of its own.
            int can = AccountSearchTests.NewAccount(site, "K103 PROJECT MOVERS", "555103101");
            string bill = SingleTripAtItsBill(can, "K103 PROJECT MOVERS", out var clerk, "ADMIN", permitCd: "PR01");
            Assert.Contains("value=\"150.00\" name=\"ctl00$MainContent$TotalDueTxt\"", bill);
            var cashier = PaidFromItsBill(can, "K103 PROJECT MOVERS", bill, clerk, out int invoice);
            IssuedWithItsDocument(can, "PR01", "PR", invoice, 150.00m, cashier, "ProjectPermit");
        }

        [Fact]
        public void AVceRequestIsVerifiedBilledApprovedAndPaidToItsOwnDocument()
        {
            // CONVENTIONAL VCE (VC01): its load (a towed crane and boom dolly), verified; its request fee (VCF).
            int can = AccountSearchTests.NewAccount(site, "K103 VCE HAULERS", "555103102");
            string bill = VceRequestAtItsBill(can, "K103 VCE HAULERS", out var visit);
            Assert.Equal("VCE", Convert.ToString(site.Scalar("SELECT SUP_TYPE_IND FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can)).Trim()); // a new request
            Assert.Contains("value=\"120.00\" name=\"ctl00$MainContent$TotalDueTxt\"", bill);
            var cashier = PaidFromItsBill(can, "K103 VCE HAULERS", bill, visit, out int invoice);
            IssuedWithItsDocument(can, "VC01", "VCE", invoice, 120.00m, cashier, "VCEPermit");
        }

        /// <summary>A CONVENTIONAL VCE request (VC01) of the account: its load (a towed crane and boom dolly), verified; its bill.</summary>
        string VceRequestAtItsBill(int can, string name, out PermitSite.Visit visit)
        {
            visit = ClerkAtPermitDetails(can, name, "VC01", "ADMIN");
            using (var saved = ThroughLoadAndDimensions(visit, "28/12/2026", "CND"))
                Assert.EndsWith("/Permit/Verification.aspx", saved.Headers["Location"]);
            string verification = PermitSite.Body(site.Get("Permit/Verification.aspx", visit));
            site.PostBack("Permit/Verification.aspx", visit, verification, "ctl00$MainContent$btnProceed", "Proceed").Close();
            return PermitSite.Body(site.Get("Billing/Billing.aspx", visit));
        }

        [Fact]
        public void AnSvcPermitsDetailsAreConfirmedOnItsSvcPageThenBilledApprovedAndPaidToItsOwnDocument()
        {
            // SPECIAL VEHICLE CONFIGURATION (SV01): the details go on to the SVC page (135), whose authorized movement the definition
            // fills (142/143); no load.
            int can = AccountSearchTests.NewAccount(site, "K103 SVC CARRIERS", "555103103");
            var visit = ClerkAtPermitDetails(can, "K103 SVC CARRIERS", "SV01", "ADMIN");
            Assert.EndsWith("/Permit/SVC.aspx", DetailsProceeded(visit, "28/12/2026"));
            string svc = PermitSite.Body(site.Get("Permit/SVC.aspx", visit));
            Assert.Contains("TRAVEL BETWEEN THE CARRIER&#39;S YARD AND THE WORK SITE.</textarea>", svc);
            string confirm = PermitSite.Body(site.PostBack("Permit/SVC.aspx", visit, svc, "ctl00$MainContent$txtAuthMvtE", "TRAVEL BETWEEN THE CARRIER'S YARD AND THE WORK SITE.",
                "ctl00$MainContent$txtAuthMvtF", "DEPLACEMENT ENTRE LA COUR DU TRANSPORTEUR ET LE CHANTIER.", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("name=\"ctl00$MainContent$btnProceedConfm\"", confirm);
            using (var saved = site.PostBack("Permit/SVC.aspx", visit, confirm, "ctl00$MainContent$btnProceedConfm", "Proceed"))
                Assert.EndsWith("/Permit/PermitConditions.aspx", saved.Headers["Location"]);
            Assert.StartsWith("TRAVEL BETWEEN THE CARRIER'S YARD", Convert.ToString(site.Scalar("SELECT AUTH_MVNT_E FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can)));
            string bill = ConditionsToBill(visit);
            Assert.Contains("value=\"90.00\" name=\"ctl00$MainContent$TotalDueTxt\"", bill);
            var cashier = PaidFromItsBill(can, "K103 SVC CARRIERS", bill, visit, out int invoice);
            IssuedWithItsDocument(can, "SV01", "SV", invoice, 90.00m, cashier, "SVCPermit");
        }

        [Fact]
        public void ACertificatePaidAtAPermitOfficeIsCountedUnderCertificatesInTheDailyProductionRevenue()
        {
            // OVERSIZE CERTIFICATE (CF01): no load, no route; from its details to its conditions and its bill.
            int can = AccountSearchTests.NewAccount(site, "K103 CERTIFIED LOADS", "555103104");
            var visit = ClerkAtPermitDetails(can, "K103 CERTIFIED LOADS", "CF01", "ADMIN");
            Assert.EndsWith("/Permit/PermitConditions.aspx", DetailsProceeded(visit, "28/12/2026"));
            string bill = ConditionsToBill(visit);
            Assert.Contains("value=\"60.00\" name=\"ctl00$MainContent$TotalDueTxt\"", bill);
            // Paid at the permit office 61 (type O, region OH) by its cashier.
            PermitOfficeCashier("CASH103", "61");
            var cashier = PaidFromItsBill(can, "K103 CERTIFIED LOADS", bill, visit, out int invoice, cashierId: "CASH103", password: "Cash#2000");
            IssuedWithItsDocument(can, "CF01", "CF", invoice, 60.00m, cashier, "Certificate");

            // The day's production revenue of the region as CSV: the certificate counted once, in the certificate columns
            // (annual, single, project, certificate, SVC: count and fee each).
            var daily = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "DailyProductionRevenueSearch", role: "ADMINISTRATOR"), daily).Close();
            string csv = PermitSite.Body(site.PostBack("Reports/DailyProductionRevenueSearch.aspx", daily, PermitSite.Body(site.Get("Reports/DailyProductionRevenueSearch.aspx", daily)),
                "ctl00$MainContent$ddlRegion", "OH", "ctl00$MainContent$ddlOfficeID", "61", "ctl00$MainContent$txtpaymentDate", DateTime.Today.ToString("dd/MM/yyyy"),
                "ctl00$MainContent$ddlElecDelType", "C", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("CENTRAL,NEW PERMIT,61,0,0,0,0,0,0,1,60.00,0,0", csv);
        }

        [Fact]
        public void AFaxedSingleTripsDocumentsStartWithItsCoverSheetNamingTheCustomer()
        {
            // The bill delivered by fax (F, its number): the paid permit's documents, merged for the fax (026's post payment
            // sends them on, so the cashier is shown none), start with the cover sheet (CustomerInfo) naming the customer.
            IssuedSingleTrip("HARBOUR FAXED LOADS", "555000019", out _, out _, fax: "4165550123");
            string faxed = System.IO.Directory.GetFiles(site.PermitUicOutput, "*.pdf", System.IO.SearchOption.AllDirectories)
                .Select(f => PdfText(System.IO.File.ReadAllBytes(f))).FirstOrDefault(t => t.Contains("(CoverSheet") && t.Contains("(SingleTripPermit)Tj"));
            Assert.NotNull(faxed);
            int customer = faxed.IndexOf("(HARBOUR FAXED LOADS)Tj");
            Assert.True(customer > faxed.IndexOf("(CustomerInfo)Tj") && customer < faxed.IndexOf("(SingleTripPermit)Tj"), faxed);
        }

        [Fact]
        public void TheSingleTripsBillApprovedAndPaidInCashIssuesItsPermit()
        {
            int can = IssuedSingleTrip("NORTHSHORE MOVERS", "555000013", out var cashier, out int invoice);
            // The invoice carried the trip's fee (CAD).
            Assert.Equal(45.00m, site.Scalar("SELECT INVOICE_AMT_DUE_CAD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = @i", "@i", invoice));

            // Paid at the counter: the permit issued, and its document (the single trip's report on the permits' data set) opens.
            Assert.Equal("P", site.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = @i", "@i", invoice));
            Assert.Equal("I", Convert.ToString(site.Scalar("SELECT PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = @c", "@c", can)).Trim());
            Assert.Contains("The permit is issued.", cashier.Page);
            byte[] documents = cashier.Download(cashier.Url("/General/ProcessRequest/FileReportDownload"));
            Assert.Equal("%PDF", Encoding.ASCII.GetString(documents, 0, 4));
            Assert.Contains("AnnualPermit", PdfText(documents));
        }

        /// <summary>A user as the administrator's CREATE USER makes him (his type, one role at a location that is also his default
        /// location, the customer's account of a web user, a first password), then his first sign-in setting his own password.</summary>
        void CreatedUser(string userId, string name, string type, string roleId, string roleName, string location, string account, string password)
        {
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Menu("CREATE_USER");
            admin.Press("ENT_USERTYPEMASTER_CHANGE", ("UserId", userId), ("UserType", type));
            admin.Press("ALL1099_PROCEED", ("UserName", name), ("Status", "A"), ("EmailAddress", userId.ToLower() + "@example.com"),
                ("Password", "Temp#1234"), ("ConfirmPassword", "Temp#1234"), ("UserLanguagePref", "E"), ("AccountNbr", account), ("DefaultLocationId", location),
                ("RoleList.index", "0"), ("RoleList[0].RoleId", roleId), ("RoleList[0].RoleName", roleName), ("RoleList[0].LocationId", location), ("RoleList[0].Location", location),
                ("Addressess[0].AddrLine1", "100 MAIN ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"), ("Addressess[0].Country", "US"));
            admin.Press("PROCEED");
            Assert.Contains("User " + userId + " is created.", admin.Page);
            var user = new EntCounter(site.EntUrl, userId, "Temp#1234");
            Assert.Contains("/UserManagement/ProcessRequest/RenderResetPasswordPage", user.Address);
            user.Press("PROCEED", ("SecretQuestion", "IN WHAT CITY WERE YOU BORN?"), ("SecretAnwer", "DAYTON"), ("Password", password), ("ConfirmPassword", password));
            Assert.Contains("The password of " + userId + " is changed.", user.Page);
        }

        /// <summary>The customer's web user as the administrator's CREATE USER makes him (type W, role WEB USER at the web office, the
        /// customer's account), signed in on 004 with his own password, the disclaimer agreed.</summary>
        EntCounter WebUser(int can, string userId)
        {
            CreatedUser(userId, "CARRIER DISPATCH", "W", "2", "WEB USER", "WEB", can.ToString(), "Haul#5678x");
            var carrier = new EntCounter(site.EntUrl, userId, "Haul#5678x");
            carrier.Press("Agree");
            return carrier;
        }

        [Fact]
        public void ACarriersOwnSingleTripAppliedForOnlineGoesFromItsBillToTheApprovalQueue()
        {
            // The carrier's own account (a web user of the office WEB), the single trip a carrier applies for himself (SN01's
            // definition 119): through its route and its conditions, confirmed at once, to the trip's bill and its fee.
            // His permit account made as the code has it: NEW ACCOUNT (APR) is the administrator's, from the carrier's 004 customer;
            // his web user the administrator's CREATE USER on that customer, signed in on 004 and handed on with his account.
            int can = AccountSearchTests.NewAccount(site, "K8 WEB HAULERS", "555000801");
            string bill = SingleTripAtItsBill(can, "K8 WEB HAULERS", out var carrier, webOffice: "WEB", carrier: WebUser(can, "K8WEB801"));
            Assert.Contains("value=\"30/12/2026\" name=\"ctl00$MainContent$txtEndDate1\"", bill);
            Assert.Contains("value=\"45.00\" name=\"ctl00$MainContent$TotalDueTxt\"", bill);

            // Billed, the application waits for approval in the single trip queue of the work flow's group, submitted on the
            // web to office 61 (pending); the carrier is sent home.
            using (var proceed = site.PostBack("Billing/Billing.aspx", carrier, bill, "ctl00$MainContent$ProceedBtn", "ProceedBtn"))
                Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", proceed.Headers["Location"]);
            Assert.Equal("SINGLE|S|ISSUER", Convert.ToString(site.Scalar("SELECT q.QUEUE_TYPE + '|' + q.STATUS + '|' + a.ASSIGN_TO_GROUP FROM coo.MCS_WORK_QUEUE q " +
                "JOIN coo.MCS_WORK_QUEUE_ASSIGN a ON a.QUEUE_ID = q.QUEUE_ID JOIN coo.MCS_PERMIT_ODOW_SUP s ON s.QUEUE_ID = q.QUEUE_ID WHERE s.ACCOUNT_NBR = @c", "@c", can)));
            Assert.Equal("PEN|61", Convert.ToString(site.Scalar("SELECT STATUS_IND + '|' + SRVC_LOCATION FROM coo.MCS_PERMIT_WEB_PROCESS WHERE ACCOUNT_NBR = @c", "@c", can)));
        }

        [Fact]
        public void ACarriersSearchForATypeNotAppliedForOnlineIsRefused()
        {
            // The annual type has no definition 119: a web user's search stops before any account is looked for.
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7803, 1, 'A', 'B', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7803, 1, 'K8 ANNUAL WEB', GETDATE(), 'TEST')");
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("WEBUSER", "NewPermit-AN01", webOffice: "WEB"), visit).Close();
            string search = PermitSite.Body(site.Get("Permit/PermitSearchPage.aspx", visit));
            var refused = site.PostBack("Permit/PermitSearchPage.aspx", visit, search,
                "ctl00$MainContent$txtLegalName", "K8 ANNUAL WEB", "ctl00$MainContent$btnProceed", "Proceed");
            Assert.Equal(HttpStatusCode.OK, refused.StatusCode);
            Assert.Contains("GEN4282 : This permit type cannot be applied for online.", PermitSite.Body(refused));
        }

        [Fact]
        public void TheSavedRouteOpensAgainOnTheRoutingPageAndTheMapLoadsIt()
        {
            var visit = ClerkAtPermitDetails(7023, "NORTHGATE HAULING", "SN01");
            string routingUrl;
            var routing = new PermitSite.Visit();
            string page = OpenAutomatedRouting(PermitSite.Body(ThroughLoadAndDimensions(visit, "28/12/2026")), routing, out routingUrl);
            var v = FlashVars(page);
            Assert.False(v.ContainsKey("routeUID"));

            // The map's route saved (Toronto to Sudbury, 450 km) with its dates.
            XElement saved = MapCall(routingUrl, "InsertRoute", Route("450"),
                new XElement(Tempuri + "routeRequestResponseVO", P("PermitAccountNo", v["permitAccountNbr"]), P("PermitCd", v["permitCd"]), P("PermitCcYy", v["permitCcYy"]),
                    P("PermitMm", v["permitMm"]), P("PermitSupSeqNo", v["PermitSupSeqNo"]), P("SupplementNbr", v["SupplementNbr"]), P("PermitSeqNbr", v["PermitSeqNbr"]),
                    P("SessionNo", v["SessionNbr"]), P("TransectionId", v["transId"]), P("UserId", v["UserId"]), P("OfficeId", v["OfficeId"])),
                new XElement(Tempuri + "restrictionRangeDatesVo", TripDates(routingUrl, v, "28/12/2026", "450").Elements()));
            string routeUid = saved.Element(Tempuri + "RouteUid").Value;

            // Refresh: the page opens on the route the supplement now holds, and hands the map its number to load.
            var checkedRadios = new List<string>();
            foreach (Match m in Regex.Matches(page, "<input id=\"[^\"]*\" type=\"radio\" name=\"([^\"]*)\" value=\"([^\"]*)\" checked=\"checked\""))
                checkedRadios.AddRange(new[] { m.Groups[1].Value, m.Groups[2].Value });
            checkedRadios.AddRange(new[] { "ctl00$MainContent$btnRefresh", "Refresh" });
            var refresh = site.PostBack(routingUrl, routing, page, checkedRadios.ToArray());
            Assert.EndsWith("/AutomatedRouting/Routing.aspx", refresh.Headers["Location"]);
            refresh.Close();
            string again = PermitSite.Body(site.Get(routingUrl, routing));
            var shown = FlashVars(again);
            Assert.Equal(routeUid, shown["routeUID"]);
            Assert.Equal("1", shown["routeSeqNbr"]);
            Assert.Contains("value=\"450\"", Regex.Match(again, "<input[^>]*txtTotalDistance[^>]*>").Value);

            // The map loads the route by that number.
            XElement route = MapCall(routingUrl, "GetMaxMcsPermitRouteDto", P("routeUid", routeUid));
            Assert.Equal("SUDBURY", route.Element(Tempuri + "Destination").Value);
            Assert.Equal("450", route.Element(Tempuri + "TotalDist").Value);
        }

        [Fact]
        public void CancelOnTheRoutingPageBacksOutTheApplication()
        {
            var visit = ClerkAtPermitDetails(7024, "SOUTHPORT CARRIERS", "SN01");
            string routingUrl;
            var routing = new PermitSite.Visit();
            string page = OpenAutomatedRouting(PermitSite.Body(ThroughLoadAndDimensions(visit, "28/12/2026")), routing, out routingUrl);
            var v = FlashVars(page);
            XElement saved = MapCall(routingUrl, "InsertRoute", Route("450"),
                new XElement(Tempuri + "routeRequestResponseVO", P("PermitAccountNo", v["permitAccountNbr"]), P("PermitCd", v["permitCd"]), P("PermitCcYy", v["permitCcYy"]),
                    P("PermitMm", v["permitMm"]), P("PermitSupSeqNo", v["PermitSupSeqNo"]), P("SupplementNbr", v["SupplementNbr"]), P("PermitSeqNbr", v["PermitSeqNbr"]),
                    P("SessionNo", v["SessionNbr"]), P("TransectionId", v["transId"]), P("UserId", v["UserId"]), P("OfficeId", v["OfficeId"])),
                new XElement(Tempuri + "restrictionRangeDatesVo", TripDates(routingUrl, v, "28/12/2026", "450").Elements()));
            Assert.Equal(1, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7024")));

            // Cancel: the session's changes backed out through 026 (RouteTransBackOut), the clerk handed back to the permit site's home.
            var checkedRadios = new List<string>();
            foreach (Match m in Regex.Matches(page, "<input id=\"[^\"]*\" type=\"radio\" name=\"([^\"]*)\" value=\"([^\"]*)\" checked=\"checked\""))
                checkedRadios.AddRange(new[] { m.Groups[1].Value, m.Groups[2].Value });
            checkedRadios.AddRange(new[] { "ctl00$MainContent$btnCancel", "Cancel" });
            string cancelled = PermitSite.Body(site.PostBack(routingUrl, routing, page, checkedRadios.ToArray()));
            string action = WebUtility.HtmlDecode(Regex.Match(cancelled, "action=\"([^\"]*/PermitWebApp/ODOWEnterprise.aspx\\?MCSToken=[^\"]*)\"").Groups[1].Value);
            var back = site.Get(action, visit);
            Assert.EndsWith("/PermitWebApp/ODOW_Default.aspx", back.Headers["Location"]);
            back.Close();
            Assert.Equal(0, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7024")));
            Assert.Equal(0, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7024")));
            // The route the map saved for it goes too (its insert logged for the back-out).
            Assert.Equal(0, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_ROUTE WHERE ROUTE_UID = @r", "@r", Convert.ToInt32(saved.Element(Tempuri + "RouteUid").Value))));
        }

        [Fact]
        public void BackOnTheRoutingPageReturnsToTheApplicationsLoad()
        {
            // Routing's Back hands the clerk to the permit site's load and dimensions step (FORWARD_TO_LOAD_AND_DIMENSION).
            var visit = ClerkAtPermitDetails(7022, "EASTLAKE MOVERS", "SN01");
            string routingUrl;
            var routing = new PermitSite.Visit();
            string page = OpenAutomatedRouting(PermitSite.Body(ThroughLoadAndDimensions(visit, "28/12/2026")), routing, out routingUrl);

            var checkedRadios = new List<string>();
            foreach (Match m in Regex.Matches(page, "<input id=\"[^\"]*\" type=\"radio\" name=\"([^\"]*)\" value=\"([^\"]*)\" checked=\"checked\""))
                checkedRadios.AddRange(new[] { m.Groups[1].Value, m.Groups[2].Value });
            checkedRadios.AddRange(new[] { "ctl00$MainContent$btnBack", "Back" });
            string backPage = PermitSite.Body(site.PostBack(routingUrl, routing, page, checkedRadios.ToArray()));
            string action = WebUtility.HtmlDecode(Regex.Match(backPage, "action=\"([^\"]*/PermitWebApp/ODOWEnterprise.aspx\\?MCSToken=[^\"]*)\"").Groups[1].Value);
            var back = site.Get(action, visit);
            string location = back.Headers["Location"];
            back.Close();
            Assert.EndsWith("/PermitWebApp/LoadDimension/LoadDimensionDetails.aspx", location);
            // The step opens on the application's saved axles (three: 5000, 9000, 9000), not the default ones.
            string load = PermitSite.Body(site.Get("LoadDimension/LoadDimensionDetails.aspx", visit));
            var weights = Regex.Matches(load, "<input[^>]*name=\"[^\"]*lsvAxleDtlEdit\\$ctl\\d+\\$txtRequestedWeight\"[^>]*>").Cast<Match>()
                .Select(m => Regex.Match(m.Value, "value=\"([^\"]*)\"").Groups[1].Value).ToArray();
            Assert.Equal(new[] { "5000", "9000", "9000" }, weights);
        }

        [Fact]
        public void AReplacementPermitsRoutingOpensOnTheReplacedPermitsRouteReadOnly()
        {
            var visit = ClerkAtPermitDetails(7021, "NORTHERN FREIGHT", "SN01");
            string routingUrl;
            string page = OpenAutomatedRouting(PermitSite.Body(ThroughLoadAndDimensions(visit, "28/12/2026")), new PermitSite.Visit(), out routingUrl);
            var v = FlashVars(page);
            string routeUid = MapCall(routingUrl, "InsertRoute", Route("450"),
                new XElement(Tempuri + "routeRequestResponseVO", P("PermitAccountNo", v["permitAccountNbr"]), P("PermitCd", v["permitCd"]), P("PermitCcYy", v["permitCcYy"]),
                    P("PermitMm", v["permitMm"]), P("PermitSupSeqNo", v["PermitSupSeqNo"]), P("SupplementNbr", v["SupplementNbr"]), P("PermitSeqNbr", v["PermitSeqNbr"]),
                    P("SessionNo", v["SessionNbr"]), P("TransectionId", v["transId"]), P("UserId", v["UserId"]), P("OfficeId", v["OfficeId"])),
                new XElement(Tempuri + "restrictionRangeDatesVo", TripDates(routingUrl, v, "28/12/2026", "450").Elements())).Element(Tempuri + "RouteUid").Value;

            // The permit issued (its number), then its replacement (RPT): the next supplement, with no route of its own yet.
            site.Sql("UPDATE coo.MCS_PERMIT_ODOW_SUP SET PERMIT_NBR = 'SN26120021' WHERE ACCOUNT_NBR = 7021");
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, LD_UID, ROUTE_UID, APPLICATION_NBR, PERMIT_SEQ_NBR, SESSION_NBR, OFFICE_ID, LAST_UPD_USERID) " +
                     "SELECT ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, 1, 'RPT', LD_UID, 0, APPLICATION_NBR, PERMIT_SEQ_NBR, SESSION_NBR, OFFICE_ID, LAST_UPD_USERID FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7021 AND SUP_NBR = 0");

            // The permit site hands the replacement on to routing (FORWARD_TO_ROUTING_AUTOMATED: ROUTING_AUTOMATED, the current action RPT).
            var context = new global::GenUtil.Util.SessionContext { UserId = v["UserId"], OfficeId = "HQ", UserLanguagePref = "E", IsInternal = true, ApplicationType = "ROUTING",
                IrpFunction = "ROUTING_AUTOMATED", CurrentAction = "RPT", PermitAccountNo = 7021, PermitCd = "SN01", PermitCcYy = Convert.ToInt16(v["permitCcYy"]),
                PermitMm = Convert.ToInt16(v["permitMm"]), PermitSupSeqNo = Convert.ToInt32(v["PermitSupSeqNo"]), SupplementNbr = 1, PermitSeqNbr = Convert.ToInt32(v["PermitSeqNbr"]),
                PermitCategory = v["permitCategory"], SupplementDesc = "RPT - REPLACE PERMIT" };
            context.tokenValidfromTime = global::GenUtil.Util.AppUtil.DateTimeToString(DateTime.Now.AddMinutes(-1));
            context.tokenValidToTime = global::GenUtil.Util.AppUtil.DateTimeToString(DateTime.Now.AddMinutes(5));
            string token = "RPT" + DateTime.Now.ToString("MMddyyHHmmssff");
            site.Sql("INSERT INTO dbo.MCS_SESSION_SERIALIZE (SESSION, USER_TOKEN) VALUES (@s, @t)", "@s", global::GenUtil.Util.SerializationUtil.JsonSerializeObject(context), "@t", token);
            string encoded = Uri.EscapeDataString(new global::GenUtil.Util.Base64Encoder().getEncoded(ZenleVik.ZenleVik.EncryptData(token, "CELTICENC", global::GenUtil.Util.AppUtil.getCanadianTime())));
            var routing = new PermitSite.Visit();
            string main = PermitSite.Body(site.Get(routingUrl.Replace("AutomatedRouting/Routing.aspx", "RoutingMain.aspx?MCSToken=" + encoded), routing, "communicationString=" + encoded));
            Assert.Contains("var url = 'AutomatedRouting/Routing.aspx'", main);
            string replacement = PermitSite.Body(site.Get(routingUrl, routing));

            // The replaced permit's route handed to the map to copy, read only; its number and distance shown.
            var shown = FlashVars(replacement);
            Assert.Equal(routeUid, shown["copyFromRouteUID"]);
            Assert.Equal("Y", shown["MakeReadOnly"]);
            Assert.Equal("SN26120021", shown["permitNbr"]);
            Assert.Contains("value=\"450\"", Regex.Match(replacement, "<input[^>]*txtTotalDistance[^>]*>").Value);
        }

        [Fact]
        public void ALongerRouteInWinterGivesTheTripItsWinterDaysWithoutTheWeekend()
        {
            var visit = ClerkAtPermitDetails(7019, "HIGHLAND HAULING", "SN01");
            string routingUrl;
            string page = OpenAutomatedRouting(PermitSite.Body(ThroughLoadAndDimensions(visit, "28/12/2026")), new PermitSite.Visit(), out routingUrl);

            // 600 km in December: 7 days (the winter's), weekdays only, so two periods around the weekend of 2-3 January.
            XElement dates = TripDates(routingUrl, FlashVars(page), "28/12/2026", "600");
            Assert.Equal(new[] { "28/12/2026", "04/01/2027" }, Dates(dates, "StartDateList"));
            Assert.Equal(new[] { "01/01/2027", "05/01/2027" }, Dates(dates, "EndDateList"));
        }

        [Fact]
        public void TheMapsRestrictionReportOfASingleTripIsAPdfOfItsRouteAndLoad()
        {
            var visit = ClerkAtPermitDetails(7020, "BAYVIEW HAULING", "SN01");
            string routingUrl;
            var routing = new PermitSite.Visit();
            string page = OpenAutomatedRouting(PermitSite.Body(ThroughLoadAndDimensions(visit, "28/12/2026")), routing, out routingUrl);
            var v = FlashVars(page);

            // The map client's report of the route it drew: a restriction on it, its directions, the application's load.
            XElement report = MapCall(routingUrl, "GenerateRestrictionReport",
                new XElement(Tempuri + "permanantRestrictionDto", new XElement(Tempuri + "PermanantRestrictionDto",
                    P("Sectdscrpt", "HWY 69 BRIDGE OVER FRENCH RIVER"), P("Hwydistintnm", "12.5"), P("TotalHorizClearance", "7.5"))),
                new XElement(Tempuri + "routeLoadInofVO", P("AccountNbr", v["permitAccountNbr"]), P("PermitCode", v["permitCd"]), P("PermitYear", v["permitCcYy"]),
                    P("PermitMm", v["permitMm"]), P("SupplimentSeqNbr", v["PermitSupSeqNo"]), P("SuppNbr", v["SupplementNbr"]), P("OverallWidth", "3.5"), P("OverallHeight", "4.2")),
                new XElement(Tempuri + "routeDirectionsVo", new XElement(Tempuri + "RouteDirectionsVo", P("Direction", "NORTH ON HWY 400"), P("Distance", "120"), P("OrderNbr", "1"))),
                new XElement(Tempuri + "temporaryErrorRestriconsVo"), new XElement(Tempuri + "temporaryWarningRestriconsVo"), P("showVoidVoid", "false"),
                new XElement(Tempuri + "mcsPermitEscortRestrictions"), new XElement(Tempuri + "mcsPermitSeasonalRestrictionsDto"));

            var pdf = new iTextSharp.text.pdf.PdfReader(report.Value);
            string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages).Select(page => Encoding.UTF8.GetString(pdf.GetPageContent(page))));
            // The restriction and the direction as given (the report wraps the cell's text), the load type the
            // application's load chart names (read through 026).
            Assert.StartsWith("/tmp/RoutingWebApp/OO/Reports/ROUTING_DIRECTION_AND_RESTRICTION", report.Value);
            Assert.Contains("(HWY 69 BRIDGE)Tj", text);
            Assert.Contains("(NORTH ON HWY 400)Tj", text);
            Assert.Contains("(CRANE AND)Tj", text);

            // Generate: the map leaves the report's path in the page's field and presses Generate; 034's DisplayPage sends it.
            var fields = new List<string>();
            foreach (Match m in Regex.Matches(page, "<input id=\"[^\"]*\" type=\"radio\" name=\"([^\"]*)\" value=\"([^\"]*)\" checked=\"checked\""))
                fields.AddRange(new[] { m.Groups[1].Value, m.Groups[2].Value });
            fields.AddRange(new[] { "ctl00$MainContent$filePathHid", report.Value, "ctl00$MainContent$btnProceed1", "Generate" });
            string generated = PermitSite.Body(site.PostBack(routingUrl, routing, page, fields.ToArray()));
            Assert.Contains("'../DisplayPage.aspx'", generated);
            Assert.StartsWith("%PDF", PermitSite.Body(site.Get(routingUrl.Replace("AutomatedRouting/Routing.aspx", "DisplayPage.aspx"), routing)));
        }

        [Fact]
        public void AnAnnualApplicationIsVerifiedAndItsBillOpens()
        {
            var visit = ClerkAtPermitDetails(7005, "NORTHERN LIFTS", "AN01");
            var saved = ThroughLoadAndDimensions(visit, "23/12/2026");
            Assert.Equal(HttpStatusCode.Found, saved.StatusCode);
            Assert.EndsWith("/Permit/Verification.aspx", saved.Headers["Location"]);
            saved.Close();

            // Verification shows the application as entered, and goes on to billing.
            string verification = PermitSite.Body(site.Get("Permit/Verification.aspx", visit));
            Assert.Contains(">Annual Oversize</span>", verification);
            Assert.Contains(">NORTHERN LIFTS</span>", verification);
            Assert.Contains(">NOT SUBMITTED</span>", verification);
            Assert.Contains(">23/12/2026</span>", verification);
            var verified = site.PostBack("Permit/Verification.aspx", visit, verification, "ctl00$MainContent$btnProceed", "Proceed");
            Assert.EndsWith("/Billing/Billing.aspx", verified.Headers["Location"]);
            verified.Close();

            string bill = PermitSite.Body(site.Get("Billing/Billing.aspx", visit));
            string application = Convert.ToString(site.Scalar("SELECT APPLICATION_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7005"));
            Assert.Contains("value=\"NORTHERN LIFTS\" name=\"ctl00$MainContent$txtLegalName\"", bill);
            Assert.Contains("value=\"" + application + "\" name=\"ctl00$MainContent$txtApplicationNo\"", bill);
            // The new-permit fee of the annual type's definition (MCS_PERMIT_DEF_FEE), and the total due.
            Assert.Contains(">NPF</span>", bill);
            Assert.Contains("<td>NEW PERMIT</td>", bill);
            Assert.Contains("value=\"250.00\" name=\"ctl00$MainContent$TotalDueTxt\"", bill);
        }

        /// <summary>An annual application with the account's contact and address (the details name the contact) billed by
        /// an internal user: where Proceed sends him.</summary>
        string BilledAnnualApplication(int can, string name, int contactUid, out PermitSite.Visit visit)
        {
            visit = ClerkAtPermitDetails(can, name, "AN01", "ADMIN");
            if (contactUid > 0) // 0: an account made through the pages, with its own contact and address
            {
                site.Sql("INSERT INTO coo.MCS_PERMIT_CONTACTS (CONTACT_UID, ACCOUNT_NBR, ACCOUNT_UID, CONTACT_TYPE_IND, CONTACT_NAME, EMAIL_ID) VALUES (@u, @c, 1, 'P', 'ANNA HILL', 'anna@highland.example')", "@u", contactUid, "@c", can);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ADDR (ACCOUNT_NBR, ADDR_UID, ADDR_TYPE_IND, ADDR_LINE1, CITY, JUR, COUNTRY, ZIP) VALUES (@c, 1, 'P', '12 LAKE ROAD', 'THUNDER BAY', 'ON', 'CA', 'P7B1A1')", "@c", can);
            }
            ThroughLoadAndDimensions(visit, "28/12/2026", "CND").Close();
            string verification = PermitSite.Body(site.Get("Permit/Verification.aspx", visit));
            site.PostBack("Permit/Verification.aspx", visit, verification, "ctl00$MainContent$btnProceed", "Proceed").Close();
            string bill = PermitSite.Body(site.Get("Billing/Billing.aspx", visit));
            using (var proceed = site.PostBack("Billing/Billing.aspx", visit, bill, "ctl00$MainContent$ProceedBtn", "ProceedBtn"))
                return proceed.Headers["Location"];
        }

        [Fact]
        public void AnAnnualApplicationsBillGoesToTheApprovalQueueWithItsSummary()
        {
            // An internal user goes on to the approval of the queued application.
            Assert.Contains("/PermitWebApp/WIP/PermitApproval.aspx?accountNbr=", BilledAnnualApplication(7010, "HIGHLAND CARRIERS", 80, out _));

            // The application waits for approval in the annual queue, assigned to the work flow's group, with the
            // summary the reviewer reads (the contact, the load's type); the supplement is billed under that queue entry.
            Assert.Equal("ANNUAL", Convert.ToString(site.Scalar("SELECT q.QUEUE_TYPE FROM coo.MCS_WORK_QUEUE q JOIN coo.MCS_PERMIT_ODOW_SUP s ON s.QUEUE_ID = q.QUEUE_ID WHERE s.ACCOUNT_NBR = 7010")));
            Assert.Equal("ISSUER", Convert.ToString(site.Scalar("SELECT a.ASSIGN_TO_GROUP FROM coo.MCS_WORK_QUEUE_ASSIGN a JOIN coo.MCS_PERMIT_ODOW_SUP s ON s.QUEUE_ID = a.QUEUE_ID WHERE s.ACCOUNT_NBR = 7010")));
            string summary = Convert.ToString(site.Scalar("SELECT j.JSON_DATA FROM coo.MCS_PRMT_JSON_DATA j JOIN coo.MCS_WORK_QUEUE q ON q.MCS_PRMT_JSON_UID = j.UID1 JOIN coo.MCS_PERMIT_ODOW_SUP s ON s.QUEUE_ID = q.QUEUE_ID WHERE s.ACCOUNT_NBR = 7010"));
            Assert.Contains("ANNA HILL", summary);
            Assert.Contains("CRANE AND BOOM DOLLY", summary);
        }

        [Fact]
        public void AnIssuerApprovesTheQueuedAnnualApplication()
        {
            string approvalUrl = BilledAnnualApplication(7011, "RIVERSIDE CRANES", 81, out var clerk).Substring("/PermitWebApp/".Length);
            // The account's tax number, application type and USDOT number, as the account job keeps them (the approval's notice reads them).
            site.Sql("UPDATE coo.MCS_PERMIT_CLIENT SET TIN_TYPE = 'F', TIN = 123456789, PERMIT_APP_TYPE = 'C', USDOT_NBR = 7011 WHERE ACCOUNT_NBR = 7011");
            string clerksApproval = PermitSite.Body(site.Get(approvalUrl, clerk));

            // A user of the queue's group opens the approval Proceed named: the queue, its group and the application.
            var issuer = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ISSUER", role: "ISSUER"), issuer).Close();
            string approval = PermitSite.Body(site.Get(approvalUrl, issuer));
            const string inquiry = "ctl00$MainContent$InquiryView1$PermitApprovalInquiry1$";
            Assert.Contains(">ANNUAL</span>", approval);
            Assert.Contains(">RIVERSIDE CRANES</span>", approval);
            Assert.Contains("<option selected=\"selected\" value=\"ISSUER\">ISSUER</option>", approval);

            // Approved, assigned to himself: the application and its queue entry are approved (the page then goes on to the
            // application's work in progress, whose search reads another schema version: not followed here).
            site.PostBack(approvalUrl, issuer, approval, inquiry + "ddlApplStatus", "A", inquiry + "ddlAssignedtoUser", "ISSUER",
                "ctl00$MainContent$InquiryView1$DoneBtn", "Done").Close();
            Assert.Equal("A", Convert.ToString(site.Scalar("SELECT PERMIT_APP_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7011")).Trim());
            Assert.Equal("A", Convert.ToString(site.Scalar("SELECT a.STATUS FROM coo.MCS_WORK_QUEUE_ASSIGN a JOIN coo.MCS_PERMIT_ODOW_SUP s ON s.QUEUE_ID = a.QUEUE_ID WHERE s.ACCOUNT_NBR = 7011")).Trim());
            // The clerk's View History: the entry as he submitted it (annual queue, S) and its assignment to the issuers' group at
            // the head office, pending, each as the approval found it.
            string history = PermitSite.Body(site.PostBack(approvalUrl, clerk, clerksApproval, "ctl00$MainContent$InquiryView1$viewHisBtn", "View History"));
            Assert.Matches("<td>7011</td>\\s*<td>ANNUAL</td>\\s*<td>S</td>\\s*<td>ADMIN</td>", history);
            Assert.Matches("<td>0</td>\\s*<td>ISSUER</td>\\s*<td>[^<]*</td>\\s*<td>ST CATHARINES</td>\\s*<td>P</td>", history);

            // The clerk's bill of the approved application: invoiced with its fee, waiting for the payment.
            string bill = PermitSite.Body(site.Get("Billing/Billing.aspx", clerk));
            using (var billed = site.PostBack("Billing/Billing.aspx", clerk, bill, "ctl00$MainContent$ProceedBtn", "ProceedBtn"))
                Assert.EndsWith("/Billing/Billing.aspx", billed.Headers["Location"]);
            Assert.Equal("I", Convert.ToString(site.Scalar("SELECT SUP_STAT_IND FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7011")).Trim());
            Assert.Equal(250.00m, Convert.ToDecimal(site.Scalar("SELECT ADM_FEE_M FROM coo.MCS_PERMIT_ODOW_SUP_FEE WHERE ACCOUNT_NBR = 7011 AND ADM_FEE_TYPE = 'NPF'")));
            // The approved application's invoice goes on to the cart.
            bill = PermitSite.Body(site.Get("Billing/Billing.aspx", clerk));
            Assert.Contains("name=\"ctl00$MainContent$btnAddToCart\" value=\"Add To Cart\" id=", bill);

            // Add to cart: the invoice lands in a cart of 004's (its API pushInvoiceTocart).
            string added = PermitSite.Body(site.PostBack("Billing/Billing.aspx", clerk, bill, "ctl00$MainContent$btnAddToCart", "AddToCart"));
            int invoice = Convert.ToInt32(site.Scalar("SELECT INVOICE_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7011"));
            Assert.True(Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = @i", "@i", invoice)) == 1, added);
        }

        [Fact]
        public void TheQueuedApplicationsSummaryOpensFromItsApproval()
        {
            string approvalUrl = BilledAnnualApplication(520701, "BAYSIDE RIGGING", 520701, out _).Substring("/PermitWebApp/".Length);
            // The issuer as 004's sign-in hands him on, with his role's permit menu (a pop-up opens only for a session that has one).
            var issuer = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ISSUER", role: "ISSUER", permitMenu: "<Menu />"), issuer).Close();
            string approval = PermitSite.Body(site.Get(approvalUrl, issuer));

            // AppSummary opens the summary's window on the application (its number encrypted in the query).
            string opened = PermitSite.Body(site.PostBack(approvalUrl, issuer, approval, "ctl00$MainContent$InquiryView1$btnAppSummary", "AppSummary"));
            var url = Regex.Match(opened, "window\\.open\\('[^']*/PermitWebApp/(WIP/AppSummary\\.aspx\\?para=[^']+)'");
            Assert.True(url.Success, opened);

            // The summary of the application as its queue entry saved it: the account, the carrier and the contact.
            string summary = PermitSite.Body(site.Get(url.Groups[1].Value, issuer));
            string application = Convert.ToString(site.Scalar("SELECT APPLICATION_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 520701"));
            Assert.Contains(">520701</span>", summary);
            Assert.Contains(">" + application + "</span>", summary);
            Assert.Contains(">BAYSIDE RIGGING</span>", summary);
            Assert.Contains(">ANNA HILL</span>", summary);
        }

        /// <summary>An annual application billed, approved by an issuer and its invoice added to a cart (as the test above); the invoice.</summary>
        int ApprovedApplicationInCart(int can, string name, int contactUid)
        {
            string approval = BilledAnnualApplication(can, name, contactUid, out var clerk);
            if (contactUid > 0) // rows inserted with SQL leave these NULL, which the account's reads refuse; a page-made account has them
            site.Sql("UPDATE coo.MCS_PERMIT_CLIENT SET TIN_TYPE = 'F', TIN = 123456789, PERMIT_APP_TYPE = 'C', USDOT_NBR = @c WHERE ACCOUNT_NBR = @c", "@c", can);
            return ApprovedInCart(can, approval, clerk);
        }

        /// <summary>The billed application's approval (where its bill's Proceed sent the clerk) by an issuer, then the clerk's Back to
        /// his bill, invoiced and added to a cart (as the approval test above); the invoice.</summary>
        /// <param name="fax">The bill delivered by fax to this number: the delivery list's F (its postback shows the fax box), kept by the bill's Proceed.</param>
        int ApprovedInCart(int can, string approvalAddress, PermitSite.Visit clerk, string fax = null)
        {
            string approvalUrl = approvalAddress.Substring("/PermitWebApp/".Length);
            string clerksApproval = PermitSite.Body(site.Get(approvalUrl, clerk)); // the page the bill's Proceed sent the clerk to
            var issuer = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ISSUER", role: "ISSUER"), issuer).Close();
            string approval = PermitSite.Body(site.Get(approvalUrl, issuer));
            const string inquiry = "ctl00$MainContent$InquiryView1$PermitApprovalInquiry1$";
            // Done saves the approval, then answers ErrorPage.aspx: its continueWIP runs the WIP search's given SQL, refused (README).
            site.PostBack(approvalUrl, issuer, approval, inquiry + "ddlApplStatus", "A", inquiry + "ddlAssignedtoUser", "ISSUER",
                "ctl00$MainContent$InquiryView1$DoneBtn", "Done").Close();
            // The clerk's Back on his approval page returns him to the bill.
            using (var back = site.PostBack(approvalUrl, clerk, clerksApproval, "ctl00$MainContent$InquiryView1$BackBtn", "Back"))
                Assert.EndsWith("/Billing/Billing.aspx", back.Headers["Location"]);
            string bill = PermitSite.Body(site.Get("Billing/Billing.aspx", clerk));
            var delivery = new string[0];
            if (fax != null)
            {
                bill = PermitSite.Body(site.PostBack("Billing/Billing.aspx", clerk, bill, "__EVENTTARGET", "ctl00$MainContent$ElecDelDdl", "ctl00$MainContent$ElecDelDdl", "F"));
                delivery = new[] { "ctl00$MainContent$ElecDelDdl", "F", "ctl00$MainContent$txtFax", fax };
            }
            site.PostBack("Billing/Billing.aspx", clerk, bill, delivery.Concat(new[] { "ctl00$MainContent$ProceedBtn", "ProceedBtn" }).ToArray()).Close();
            bill = PermitSite.Body(site.Get("Billing/Billing.aspx", clerk));
            site.PostBack("Billing/Billing.aspx", clerk, bill, "ctl00$MainContent$btnAddToCart", "AddToCart").Close();
            return Convert.ToInt32(site.Scalar("SELECT INVOICE_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can));
        }

        /// <summary>The cashier at 004's counter: the business day and his drawer opened, the account's cart picked and paid in cash, the payment confirmed.</summary>
        EntCounter PaidInCash(int can, string name, int invoice, string cashierId = "ADMIN", string password = "Admin#2000")
        {
            string cart = Convert.ToString(site.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = @i", "@i", invoice));
            string due = Convert.ToDecimal(site.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = @i", "@i", invoice)).ToString("0.00");
            string dueCad = Convert.ToDecimal(site.Scalar("SELECT INVOICE_AMT_DUE_CAD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = @i", "@i", invoice)).ToString("0.00");
            string today = DateTime.Today.ToString("MM/dd/yyyy");

            // The cashier at 004's counter: the business day and his drawer opened, the cart picked and paid in cash.
            var cashier = new EntCounter(site.EntUrl, cashierId, password);
            cashier.Menu("OPEN_BUSINESS_DAY");
            cashier.Press("Update", ("BusDt", today), ("UsBusFlAmt", "200.00"));
            cashier.Press("Proceed");
            cashier.Menu("CASH_DRAWER_INITIALIZE");
            cashier.Press("Btn_Proceed", ("Cash", "150.00"));
            cashier.Press("Btn_Proceed");
            cashier.Menu("CART_PAYMENT");
            cashier.Press("Search", ("AccountNo", can.ToString()));
            string listed = cashier.Post("/CartPayment/bindGVAddToCart", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("AccountNo", can.ToString()), ("AllTransaction", "false"),
                ("sColumns", "InvoiceNo,InvoiceDt"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("PageLoadAddRemove", "A"), ("InvoiceNbrs", invoice.ToString()), ("PrvslySelectedRecords", ""));
            Assert.True(listed.Contains(invoice.ToString()), listed);
            // The cart offers the invoice at its CAD and USD amounts, which the selection carries.
            Assert.True(listed.Contains("\"" + dueCad + "\",\"" + due + "\""), listed);
            cashier.Get("/CartPayment/ProcessRequest/Cart_Payment");
            cashier.Press("Pay", ("AccountNo", can.ToString()), ("payerAccountNo", can.ToString()), ("payerName", name), ("recieptDate", today),
                ("addToCartInvoiceNbr", can + "^" + can + "%" + name + "%" + invoice + "%" + today + "%AC#:" + can + ";NEW PERMIT%0%" + dueCad + "%" + due + "%" + due + "%%" + cart));
            cashier.Press("Proceed");
            Assert.True(due == cashier.Field("hftxtTotalAmountDueFooter"), cashier.Page);
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", due), ("netAmountPaid", due), ("totalAmount", due), ("outPutModelSelect", "D"));
            Assert.True(cashier.Messages().Count == 0, string.Join("; ", cashier.Messages()));
            cashier.Press("PAYMENT_CONFIRM");
            return cashier;
        }

        [Fact]
        public void TheApprovedPermitsCartPaidInCashIssuesThePermit()
        {
            int can = AccountSearchTests.NewAccount(site, "LAKEVIEW CRANES", "555000012"); // an account made through the pages
            int invoice = ApprovedApplicationInCart(can, "LAKEVIEW CRANES", 0);
            // The invoice carries the permit's new-permit fee (CAD), as its bill showed it.
            Assert.Equal(250.00m, site.Scalar("SELECT INVOICE_AMT_DUE_CAD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = @i", "@i", invoice));
            var cashier = PaidInCash(can, "LAKEVIEW CRANES", invoice);
            Assert.DoesNotContain("generatePermitReport", cashier.Page);
            // The cashier's pop-up opens the payment's documents: the receipt merged with the permit's document (the stand-in
            // report prints its data set's table, AnnualPermit).
            Assert.Contains("The permit is issued.", cashier.Page);
            Assert.Contains("/General/ProcessRequest/FileReportDownload','Credentials'", cashier.Page);
            byte[] documents = cashier.Download(cashier.Url("/General/ProcessRequest/FileReportDownload"));
            Assert.Equal("%PDF", Encoding.ASCII.GetString(documents, 0, 4));
            Assert.Contains("AnnualPermit", PdfText(documents));

            // 005's O/O post payment through 026: the invoice paid, the supplement closed and the permit issued under its number.
            Assert.Equal("P", site.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = @i", "@i", invoice));
            Assert.True("C" == Convert.ToString(site.Scalar("SELECT SUP_STAT_IND FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can)).Trim(), cashier.Page);
            Assert.Matches("^AN" + DateTime.Now.ToString("yy") + "[0-9]{6}$", Convert.ToString(site.Scalar("SELECT PERMIT_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can)).Trim());
            Assert.Equal("I", Convert.ToString(site.Scalar("SELECT PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = @c", "@c", can)).Trim());

            // The day's USER ACTIVITY at 004 (the daily summary of every application): the cashier's permit row, under its application type.
            cashier.Menu("USER ACTIVITY");
            cashier.Press("PROCEED", ("ReportType", "DLS"), ("Date", DateTime.Today.ToString("MM/dd/yyyy")), ("ServiceLocation", "ALL"), ("SupplementType", "ALL"), ("ElecDevType", "D"));
            string summary = string.Concat(Regex.Matches(PdfText(cashier.Download(cashier.Url("/General/ProcessRequest/FileReportDownload"))), "\\(([^)]*)\\)Tj")
                .Cast<Match>().Select(m => m.Groups[1].Value)).Replace(" ", "");
            Assert.Contains("HQ-HEADOFFICEO/OPERMITS", summary);
        }

        [Fact]
        public void ThePaidPermitsCartIsBookedByTheRmsAgentWithThePermitsFees()
        {
            int invoice = ApprovedApplicationInCart(7015, "EASTPORT CRANES", 85);
            PaidInCash(7015, "EASTPORT CRANES", invoice);

            // The agent's run of the day's payments (019's RMSAgent API; the O/O permit's supplement and fees through 026's RMSService).
            site.Sql("UPDATE dbo.MV_USER SET MAINFRAME_USERID = '0007' WHERE USER_ID = 'ADMIN'");
            var request = (HttpWebRequest)WebRequest.Create(site.IrpUrl + "/API/RMSAgent/doRMSActivityForSupplementPayments?PaymentDate=" + DateTime.Today.ToString("MM/dd/yyyy") + "&Mode=SUPPLEMENT&SacnNo=0&CartId=0");
            request.Referer = site.IrpUrl + "/";
            string booked;
            try { using (var response = (HttpWebResponse)request.GetResponse()) booked = PermitSite.Body(response); }
            catch (WebException e) { booked = e.Response == null ? e.Message : PermitSite.Body((HttpWebResponse)e.Response); }
            Assert.Contains("\"SuccessFlag\":true", booked);

            // The permit's new-permit fee (NPF, 250.00, from 026's getSupplementFeeList) credited in CAD on 0188, the O/O permits'
            // account, its alias the paying account.
            Assert.Equal(250.00m, site.Scalar("SELECT SUM(E.TRANSACTION_AMT) FROM dbo.ACCOUNTING_ENTRY E JOIN dbo.ACCOUNTING_ENTRY_ALIAS A ON A.ACCOUNTING_ENTRY_ID = E.ID "
                + "WHERE A.ALTERNATE_IDENTIFIER = '7015' AND E.DEBIT_FLAG = 'N' AND E.ACCOUNT_IDENTIFIER = '0188' AND E.CURRENCY_UOM_IDENTIFIER = 'CAD'"));
        }

        [Fact]
        public void TheIssuedPermitIsFoundByItsAccountInThePermitInquiry()
        {
            PaidInCash(7014, "NORTHSHORE HAULING", ApprovedApplicationInCart(7014, "NORTHSHORE HAULING", 84));
            string permitNbr = Convert.ToString(site.Scalar("SELECT PERMIT_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7014")).Trim();

            // The menu's permit inquiry (the pop-up its menu lists) hands on its function; the search by account lists the issued permit.
            const string Page = "Supplement/TransactionEnquiry.aspx";
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "~PERMITENQUIRY",
                permitMenu: "<Menu><SubMenu Url=\"~/Supplement/TransactionEnquiry.aspx\" /></Menu>"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            string search = PermitSite.Body(site.Get(Page, visit));
            string found = PermitSite.Body(site.PostBack(Page, visit, search, "ctl00$MainContent$txtAccountNbr", "7014", "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains(">" + permitNbr + "<", found);
            Assert.Contains("NORTHSHORE HAULING", found);
            Assert.Matches("lblPermitStatus[^\"]*\">ISSUED<", found); // the permit status's text (OOPMTSTS)

            // The row's View opens the permit's billing tab: its permit number and legal name.
            string view = PermitSite.Body(site.PostBack(Page, visit, found, "__EVENTTARGET", "ctl00$MainContent$gvAccountEnquiry$ctl02$lnkView"));
            Assert.Contains("Transaction1_lblPermitNbr\">" + permitNbr + "<", view);
            Assert.Contains("Transaction1_lblLegalName\">NORTHSHORE HAULING<", view);
            Assert.DoesNotContain("name=\"ctl00$MainContent$txtAccountNbr\"", view);

            // An account with no permit is refused as the code says.
            string none = PermitSite.Body(site.PostBack(Page, visit, search, "ctl00$MainContent$txtAccountNbr", "7999", "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("No account matches the search.", none);
            Assert.DoesNotContain(permitNbr, none);
        }

        [Fact]
        public void TheCancellationsSearchFindsTheIssuedPermitByItsAccount()
        {
            PaidInCash(7301, "SILVERLAKE HAULING", ApprovedApplicationInCart(7301, "SILVERLAKE HAULING", 301));
            string permitNbr = Convert.ToString(site.Scalar("SELECT PERMIT_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7301")).Trim();

            // The permit menu's CANCEL PERMIT picked on 004: its search page; the account's issued permit is listed.
            var admin = new EntCounter(site.EntUrl, "ADMIN", "Admin#2000");
            admin.Get("/PVMenu/ProcessRequest/PROCESS_REQUEST?item=CANCELLATION_OO&appType=O%2FO");
            Assert.EndsWith("/PermitWebApp/Supplement/TransactionSearch.aspx", admin.Address);
            string page = admin.Address;
            Search(admin, "7301");
            Assert.Matches("PermitNoLbl[^\"]*\">" + permitNbr + "\\s*<", admin.Page);
            Assert.Contains("SILVERLAKE HAULING", admin.Page);
            Assert.Matches("lblPermitStaus[^\"]*\">I\\s*<", admin.Page); // issued (OOPMTSTS I)

            // Its Select: the annual type's definition allows no cancellation (property 110), refused as the code says.
            var selected = admin.Form();
            selected.Item2.RemoveAll(f => f.Item1 == "__EVENTTARGET" || f.Item1 == "__EVENTARGUMENT");
            selected.Item2.Add(("__EVENTTARGET", "ctl00$MainContent$SupplementGV"));
            selected.Item2.Add(("__EVENTARGUMENT", "Select$0"));
            admin.Post(new Uri(new Uri(admin.Address), selected.Item1).ToString(), selected.Item2.ToArray());
            Assert.EndsWith("/Supplement/TransactionSearch.aspx", admin.Address);
            Assert.Contains("Cancellation is not allowed for this permit type.", admin.Page);
            Assert.Equal(1, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = 7301")));

            // The Permit Type picked (whose expiry row the page's HideExpiryDate shows): its type lists the permit, another none.
            admin.Get(page);
            Search(admin, "7301", "AN01");
            Assert.Matches("PermitNoLbl[^\"]*\">" + permitNbr + "\\s*<", admin.Page);
            admin.Get(page);
            Search(admin, "7301", "SN01");
            Assert.Contains("No account matches the search.", admin.Page);

            // An account with no permit: the code's message, no row.
            admin.Get(page);
            Search(admin, "7399");
            Assert.Contains("No account matches the search.", admin.Page);
            Assert.DoesNotContain("PermitNoLbl", admin.Page);
        }

        static void Search(EntCounter user, string account, string permitCd = "")
        {
            var form = user.Form();
            form.Item2.RemoveAll(f => f.Item1 == "ctl00$MainContent$AccountnoTxt" || f.Item1 == "ctl00$MainContent$ddlPermitCode");
            form.Item2.Add(("ctl00$MainContent$AccountnoTxt", account));
            form.Item2.Add(("ctl00$MainContent$ddlPermitCode", permitCd));
            form.Item2.Add(("ctl00$MainContent$ProceedBtn", "Proceed"));
            user.Post(new Uri(new Uri(user.Address), form.Item1).ToString(), form.Item2.ToArray());
        }

        [Fact]
        public void TheSummaryLedgerOfTheDayAPermitWasPaidIsShownAsItsDocument()
        {
            PaidInCash(7017, "EASTGATE HAULING", ApprovedApplicationInCart(7017, "EASTGATE HAULING", 87));

            // The menu's ledger report (function LedgerReport): summary (S) of today, all offices, shown (D) through DisplayPage.
            const string Page = "Ledger_Report/LedgerReport.aspx";
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "LedgerReport", role: "ADMINISTRATOR"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            string today = DateTime.Today.ToString("dd/MM/yyyy");
            string page = PermitSite.Body(site.PostBack(Page, visit, PermitSite.Body(site.Get(Page, visit)), "ctl00$MainContent$ddlReportType", "S",
                "ctl00$MainContent$ddlOfficeID", "O", "ctl00$MainContent$txtFromDT", today, "ctl00$MainContent$txtToDate", today,
                "ctl00$MainContent$ddlElecDelType", "D", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("../DisplayPage.aspx", page);
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                Assert.Equal("application/pdf", shown.ContentType);
                Assert.StartsWith("%PDF", Encoding.ASCII.GetString(body.ToArray(), 0, 4));
                // The stand-in report prints the data set: the ledger's table with the day asked for.
                string text = PdfText(body.ToArray());
                Assert.Contains("LedgerReports", text);
                Assert.Contains("(" + today.Substring(0, 8), text); // wrapped in its column
            }
        }

        [Fact]
        public void TheDailyLedgerListsThePaymentsAtTheBaseJurisdictionsOfficesOnlyEachFeeInItsTypesColumn()
        {
            // Two permits of different types paid at the permit office PO (region OH, the base jurisdiction) by its cashier, of accounts
            // made through the pages: an annual (its fee NPF) and a VCE request (VCF); one at the head office (no region) by ADMIN.
            PermitOfficeCashier("CPO26", "PO");
            int annual = AccountSearchTests.NewAccount(site, "SOUTHGATE HAULING", "555026001");
            int annualInvoice = ApprovedApplicationInCart(annual, "SOUTHGATE HAULING", 0);
            PaidInCash(annual, "SOUTHGATE HAULING", annualInvoice, "CPO26", "Cash#2000");
            int vce = AccountSearchTests.NewAccount(site, "SOUTHGATE VCE LOADS", "555026002");
            PaidFromItsBill(vce, "SOUTHGATE VCE LOADS", VceRequestAtItsBill(vce, "SOUTHGATE VCE LOADS", out var clerk), clerk, out int vceInvoice, cashierId: "CPO26", password: "Cash#2000");
            PaidInCash(7037, "NORTHWAY HAULING", ApprovedApplicationInCart(7037, "NORTHWAY HAULING", 7037));

            // The menu's ledger report: daily (D: its payment date shown once picked) of today, all offices, shown (D) through DisplayPage.
            const string Page = "Ledger_Report/LedgerReport.aspx";
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "LedgerReport", role: "ADMINISTRATOR"), visit).Close();
            string daily = PermitSite.Body(site.PostBack(Page, visit, PermitSite.Body(site.Get(Page, visit)),
                "__EVENTTARGET", "ctl00$MainContent$ddlReportType", "ctl00$MainContent$ddlReportType", "D"));
            string page = PermitSite.Body(site.PostBack(Page, visit, daily, "ctl00$MainContent$ddlReportType", "D", "ctl00$MainContent$ddlOfficeID", "O",
                "ctl00$MainContent$txtPaymentDate", DateTime.Today.ToString("dd/MM/yyyy"), "ctl00$MainContent$ddlElecDelType", "D", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("../DisplayPage.aspx", page);
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                string text = PdfText(body.ToArray());
                // The PO payments' rows (LedgerReports): their office, cashier and accounts; the head office's is left out.
                Assert.Contains("(PO-)Tj", text);
                Assert.Contains("(CPO26)Tj", text);
                Assert.Contains("(" + annual + ")Tj", text);
                Assert.Contains("(" + vce + ")Tj", text);
                Assert.DoesNotContain("(7037)Tj", text);
                // After each row's invoice its fee columns (AMENDMENT, HOLD, NEW_FLEET_PERMIT, NEW_PERMIT, REFUND, FLEET_RENEWAL,
                // FLEET_REPLACEMENT, RENEWAL, REPLACEMENT, NEW_VCE): the fee in its type's column alone.
                string cells = "|" + string.Join("|", Regex.Matches(text, "\\(([^)]*)\\)Tj").Cast<Match>().Select(m => m.Groups[1].Value)) + "|";
                Assert.Contains("|" + annualInvoice + "|0.00|0.00|0.00|250.00|0.00|0.00|0.00|0.00|0.00|0.00|", cells);
                Assert.Contains("|" + vceInvoice + "|0.00|0.00|0.00|0.00|0.00|0.00|0.00|0.00|0.00|120.00|", cells);
            }
        }

        [Fact]
        public void TheProductionRevenueSummaryOfTheDayAPermitWasPaidIsShownAsItsWorkbook()
        {
            PaidInCash(7016, "WESTGATE HAULING", ApprovedApplicationInCart(7016, "WESTGATE HAULING", 86));

            // The menu's production reports (function ProductionRevenueSearch): revenue summary (PRS) of today, every category, Excel.
            const string Page = "Reports/ProductionRevenueSearch.aspx";
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "ProductionRevenueSearch", role: "ADMINISTRATOR"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            string today = DateTime.Today.ToString("dd/MM/yyyy");
            string page = PermitSite.Body(site.PostBack(Page, visit, PermitSite.Body(site.Get(Page, visit)), "ctl00$MainContent$ddlReportType", "PRS",
                "ctl00$MainContent$ddlPermitCategory", "ALL", "ctl00$MainContent$txtFromDT", today, "ctl00$MainContent$txtToDate", today,
                "ctl00$MainContent$ddlElecDelType", "X", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("../DisplayPage.aspx", page);
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", shown.ContentType);
                // The workbook the code's Excel writer saves (.xls, an OLE2 compound file).
                Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, body.ToArray().Take(4).ToArray());
            }
        }

        [Fact]
        public void TheTransactionsRevenueOfAPaidPermitsAccountIsShownWithItsCart()
        {
            int can = IssuedSingleTrip("RIVERBEND CRANES", "555000018", out _, out int invoice);
            string cart = Convert.ToString(site.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = @i", "@i", invoice));

            // The menu's transactions revenue (function TransactionsRevenue): the account's payments of today, shown (D).
            const string Page = "Reports/TransactionsRevenue.aspx";
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "TransactionsRevenue", role: "ADMINISTRATOR"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            string today = DateTime.Today.ToString("dd/MM/yyyy"), search = PermitSite.Body(site.Get(Page, visit));
            string page = PermitSite.Body(site.PostBack(Page, visit, search, "ctl00$MainContent$txtAcctNo", can.ToString(),
                "ctl00$MainContent$txtPaymentStartDt", today, "ctl00$MainContent$txtPaymentEndDt", today,
                "ctl00$MainContent$ddlElecDelType", "D", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("../DisplayPage.aspx", page);
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                Assert.Equal("application/pdf", shown.ContentType);
                // The stand-in report prints the data set: the account's legal name, its paid cart and the cart's invoice.
                string text = PdfText(body.ToArray());
                Assert.Contains("(RIVERBEND)Tj", text); // its cell wraps the name (the search criteria's columns share the page's width)
                Assert.Contains("(" + cart + ")Tj", text);
                Assert.Contains("ACCOUNT#:" + can + ";", text); // the invoice's program transaction
            }

            // An account that does not exist is refused as the page checks it.
            string refused = PermitSite.Body(site.PostBack(Page, visit, search, "ctl00$MainContent$txtAcctNo", "7999",
                "ctl00$MainContent$txtPaymentStartDt", today, "ctl00$MainContent$txtPaymentEndDt", today,
                "ctl00$MainContent$ddlElecDelType", "D", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("GEN4251", refused);
        }

        [Fact]
        public void TheMonitoringWorkflowIssuanceSummaryListsThePermitPaidInItsDays()
        {
            // An issued single trip of account 7038, paid today.
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7038, 1, 'MWF', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_ISSUE_TS, PERMIT_STATUS, PERMIT_APP_STATUS, LAST_UPD_USERID) " +
                "VALUES (7038, 'SN01', 2026, 1, 1, 0, GETDATE(), 'I', 'A', 'ADMIN')");
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, PERMIT_NBR, PAYMENT_DT, INDVIDUAL_FEE) " +
                "VALUES (7038, 'SN01', 2026, 1, 1, 0, 'APR', 'C', 7038, 'SN26007038', GETDATE(), 75)");

            // The menu's monitoring workflow (function MonitoringWorkflow): the permit issuance summary (PIS) of payments of today, shown (D).
            const string Page = "Reports/MonitoringWorkflowSearch.aspx";
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "MonitoringWorkflow", role: "ADMINISTRATOR"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            string today = DateTime.Today.ToString("dd/MM/yyyy"), search = PermitSite.Body(site.Get(Page, visit));
            string page = PermitSite.Body(site.PostBack(Page, visit, search, "ctl00$MainContent$ddlReportType", "PIS",
                "ctl00$MainContent$txtPaymentStartDate", today, "ctl00$MainContent$txtPaymentEndDate", today,
                "ctl00$MainContent$ddlElecDelType", "D", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("../DisplayPage.aspx", page);
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                string text = PdfText(body.ToArray());
                // The stand-in report prints the rows (its narrow cells wrap longer texts): the account, its legal name.
                Assert.Contains("(7038)Tj", text);
                Assert.Contains("(MWF)Tj", text);
            }

            // Without its payment start date the search is refused as the page checks it.
            string refused = PermitSite.Body(site.PostBack(Page, visit, search, "ctl00$MainContent$ddlReportType", "PIS",
                "ctl00$MainContent$txtPaymentEndDate", today, "ctl00$MainContent$ddlElecDelType", "D", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("is required.", refused);
        }

        /// <summary>The monitoring workflow (menu function MonitoringWorkflow) handed on to ADMIN, its workflow queue details (PWD) chosen
        /// and the issuers' group with its users loaded (both lists post back); the page.</summary>
        string QueueDetailsSearch(PermitSite.Visit visit)
        {
            const string Page = "Reports/MonitoringWorkflowSearch.aspx";
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "MonitoringWorkflow", role: "ADMINISTRATOR"), visit).Close();
            string search = PermitSite.Body(site.PostBack(Page, visit, PermitSite.Body(site.Get(Page, visit)),
                "__EVENTTARGET", "ctl00$MainContent$ddlReportType", "ctl00$MainContent$ddlReportType", "PWD"));
            return PermitSite.Body(site.PostBack(Page, visit, search, "__EVENTTARGET", "ctl00$MainContent$ddlAssignWorkGroup",
                "ctl00$MainContent$ddlReportType", "PWD", "ctl00$MainContent$ddlAssignWorkGroup", "ISSUER"));
        }

        /// <summary>Proceed on the queue details of a location, the issuers' group and user, issued between the dates, shown (D).</summary>
        string QueueDetails(PermitSite.Visit visit, string search, string location, string from, string to)
        {
            return PermitSite.Body(site.PostBack("Reports/MonitoringWorkflowSearch.aspx", visit, search, "ctl00$MainContent$ddlReportType", "PWD",
                "ctl00$MainContent$ddlIssuedLocation", location, "ctl00$MainContent$ddlAssignWorkGroup", "ISSUER", "ctl00$MainContent$ddlAssignedUser", "ISSUER",
                "ctl00$MainContent$txtIssuedFromDT", from, "ctl00$MainContent$txtIssuedToDate", to, "ctl00$MainContent$ddlElecDelType", "D",
                "ctl00$MainContent$ProceedBtn", "Proceed"));
        }

        [Fact]
        public void TheMonitoringWorkflowQueueDetailsListTheIssuedApplicationOfItsLocationsQueue()
        {
            // An annual application queued to the issuers' group at head office (HeadOfficeLocation: 61), approved by an issuer and
            // paid in cash: issued today.
            PaidInCash(590001, "MONITOR HAULAGE", ApprovedApplicationInCart(590001, "MONITOR HAULAGE", 590001));
            var visit = new PermitSite.Visit();
            string search = QueueDetailsSearch(visit), today = DateTime.Today.ToString("dd/MM/yyyy");
            string page = QueueDetails(visit, search, "61", today, today);
            Assert.Contains("../DisplayPage.aspx", page);
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                // The stand-in report prints the row (its narrow cells wrap longer texts): the account, its creator's user type (INTERNA-L), the group.
                string text = PdfText(body.ToArray());
                Assert.Contains("(590001)Tj", text);
                Assert.Contains("(INTERNA)Tj", text);
                Assert.Contains("(ISSUER)Tj", text);
            }
        }

        [Fact]
        public void TheMonitoringWorkflowQueueDetailsOfferOnlyPermitOfficesAndCheckTheirIssuedDates()
        {
            var visit = new PermitSite.Visit();
            string search = QueueDetailsSearch(visit);
            // The service locations are the offices of type O, with no blank entry (HQ is I, WEB W, PIO P).
            string locations = Regex.Match(search, "name=\"ctl00\\$MainContent\\$ddlIssuedLocation\"[\\s\\S]*?</select>").Value;
            Assert.Contains("<option value=\"61\">61-ST CATHARINES</option>", locations);
            Assert.Contains("<option value=\"PO\">PO-PERMIT OFFICE</option>", locations);
            // Not the others, nor the first office of type W (WEB); the code removes only that one, so the second W (986) stays.
            foreach (string other in new[] { "", "HQ", "WEB", "PIO" }) Assert.DoesNotContain("<option value=\"" + other + "\">", locations);

            // The issued dates: required, not in the future, the from date not after the to date.
            string today = DateTime.Today.ToString("dd/MM/yyyy"), yesterday = DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy");
            Assert.Contains("Issued To Date is required.", QueueDetails(visit, search, "PO", today, ""));
            Assert.Contains(" must not be a future date.", QueueDetails(visit, search, "PO", DateTime.Today.AddDays(1).ToString("dd/MM/yyyy"), today));
            Assert.Contains(" must not be after ", QueueDetails(visit, search, "PO", today, yesterday));
        }

        [Fact]
        public void TheDailyProductionRevenueOfAPermitOfficeCountsThePermitPaidThere()
        {
            // A cashier of the shipped permit office PO (type O, of the shipped region CENTRAL, coded as the base jurisdiction OH).
            PermitOfficeCashier("CASH7025", "PO");
            PaidInCash(7025, "LAKESHORE CRANES", ApprovedApplicationInCart(7025, "LAKESHORE CRANES", 89), "CASH7025", "Cash#2000");

            // The menu's daily production revenue (function DailyProductionRevenueSearch): the region's payments of today, shown (D).
            const string Page = "Reports/DailyProductionRevenueSearch.aspx";
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "DailyProductionRevenueSearch", role: "ADMINISTRATOR"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            string search = PermitSite.Body(site.Get(Page, visit));
            // The region's offices to pick: the permit offices only (HQ, WEB and 986 have no region).
            Assert.Equal(new[] { "", "61", "PO" }, Regex.Matches(Regex.Match(search, "name=\"ctl00\\$MainContent\\$ddlOfficeID\"[\\s\\S]*?</select>").Value,
                "<option[^>]* value=\"([^\"]*)\"").Cast<Match>().Select(m => m.Groups[1].Value));
            string page = PermitSite.Body(site.PostBack(Page, visit, search, "ctl00$MainContent$ddlRegion", "OH", "ctl00$MainContent$ddlOfficeID", "",
                "ctl00$MainContent$txtpaymentDate", DateTime.Today.ToString("dd/MM/yyyy"), "ctl00$MainContent$ddlElecDelType", "D", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("../DisplayPage.aspx", page);
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                Assert.Equal("application/pdf", shown.ContentType);
                // The stand-in report prints the data set: the region's row of the office, the new permit counted with its fee.
                string text = PdfText(body.ToArray());
                Assert.Contains("(CENTRAL)Tj", text);
                Assert.Contains("(PO)Tj", text);
                Assert.Contains("(NEW PERMIT)Tj", text);
                Assert.Contains("(250.00)Tj", text);
            }

            // The same as a CSV file (C): the payment date line, the office's row of the new permit and its totals.
            string csv = PermitSite.Body(site.PostBack(Page, visit, search, "ctl00$MainContent$ddlRegion", "OH", "ctl00$MainContent$ddlOfficeID", "",
                "ctl00$MainContent$txtpaymentDate", DateTime.Today.ToString("dd/MM/yyyy"), "ctl00$MainContent$ddlElecDelType", "C", "ctl00$MainContent$ProceedBtn", "Proceed"));
            Assert.Contains("Payment Date: " + DateTime.Today.ToString("dd/MM/yyyy"), csv);
            Assert.Contains("CENTRAL,NEW PERMIT,PO,1,250.00,", csv);
        }

        /// <summary>A cashier of the permit office given (CREATE USER: internal, the administrator role there, his location), password Cash#2000.</summary>
        void PermitOfficeCashier(string userId, string office)
        {
            CreatedUser(userId, "PERMIT OFFICE CASHIER", "I", "1", "ADMINISTRATOR", office, "", "Cash#2000");
        }

        /// <summary>The text of a PDF's compressed streams (zlib: a 2-byte header, then deflate).</summary>
        internal static string PdfText(byte[] pdf)
        {
            var text = new StringBuilder();
            string raw = Encoding.GetEncoding("ISO-8859-1").GetString(pdf);
            foreach (Match m in Regex.Matches(raw, "stream\r?\n(.*?)endstream", RegexOptions.Singleline))
            {
                byte[] packed = Encoding.GetEncoding("ISO-8859-1").GetBytes(m.Groups[1].Value);
                try
                {
                    using (var inflate = new System.IO.Compression.DeflateStream(new System.IO.MemoryStream(packed, 2, packed.Length - 2), System.IO.Compression.CompressionMode.Decompress))
                    using (var r = new System.IO.StreamReader(inflate, Encoding.GetEncoding("ISO-8859-1"))) text.Append(r.ReadToEnd());
                }
                catch (Exception) { } // a stream that is no deflate (an image)
            }
            return text.ToString();
        }

        [Fact]
        public void TheRouteDrawnForASingleTripIsSavedThroughRoutingsClientAndDatesThePermit()
        {
            var visit = ClerkAtPermitDetails(7007, "LAKESHORE TRANSPORT", "SN01");
            ThroughLoadAndDimensions(visit, "26/12/2026").Close();
            short year = Convert.ToInt16(site.Scalar("SELECT PERMIT_CCYY FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7007"));
            short month = Convert.ToInt16(site.Scalar("SELECT PERMIT_MM FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7007"));

            // The map client's save, as 034 passes it on through 033's client to 026.
            var client = new RoutingUICOutbound.OOService.OOServiceClient(new System.ServiceModel.BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue },
                new System.ServiceModel.EndpointAddress(site.PermitUicUrl + "WCF/OOService.svc"));
            var application = new global::GenUtil.Dto.Routing.VO.RouteRequestResponseVO { PermitAccountNo = 7007, PermitCd = "SN01", PermitCcYy = year, PermitMm = month,
                PermitSupSeqNo = 0, SupplementNbr = 0, PermitSeqNbr = 1, UserId = "CLERK7007", OfficeId = "HQ", SessionNo = 1, TransectionId = 1 };
            var dates = new global::GenUtil.Dto.Routing.VO.RestrictionRangeDatesVo { StartDateList = new List<string> { "26/12/2026" }, EndDateList = new List<string> { "29/12/2026" } };
            var saved = client.InsertRoute1(new global::GenUtil.Dto.Routing.McsPermitRouteDto { Origin = "TORONTO", Destination = "OTTAWA", TotalDist = "450" }, application, dates);
            Assert.True(saved.IsSucceed);
            Assert.Equal(1, saved.RouteSeqNbr);
            Assert.Equal("OTTAWA", client.getMaxMcsPermitRouteDto(saved.RouteUid).Destination);
            Assert.Equal(new DateTime(2026, 12, 29), Convert.ToDateTime(site.Scalar("SELECT PERMIT_EXP_DT FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7007")));
            Assert.Equal(1, Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW_HIST WHERE ACCOUNT_NBR = 7007")));

            // The route changed: its next version under the same number.
            var changed = client.InsertRoute1(new global::GenUtil.Dto.Routing.McsPermitRouteDto { RouteUid = saved.RouteUid, Origin = "TORONTO", Destination = "KINGSTON", TotalDist = "260" }, application, dates);
            Assert.True(changed.RouteSeqNbr > saved.RouteSeqNbr);
            Assert.Equal("KINGSTON", client.getMaxMcsPermitRouteDto(saved.RouteUid).Destination);
        }
    }
}

/*
 * Runs the permit site's ASMX web services end to end over HTTP, as the pages' clients call them.
 * It uses either SOAP envelopes through Call or script-service JSON through Script, and the
 * PermitSite fixture supplies the base URL and the database. Most tests seed rows with site.Sql,
 * invoke one service or batch, and then check the answer and the rows or log lines it leaves, read
 * back with site.Scalar or Logged. The fixture is shared across the collection, so rows persist
 * between tests. For that reason each test keys its rows on account numbers no other test uses,
 * and some checks count at least one rather than exactly one.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>021's .asmx services under stubs/WebHost, called with SOAP as the pages' script clients call them.</summary>
    [Collection("PermitSite")]
    public class PermitWebServicesTests
    {
        /// <summary>
        /// Envelope elements go in the SOAP 1.1 namespace. Method and parameter elements go in the
        /// default ASMX service namespace, which is also the one the SOAPAction header names.
        /// </summary>
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/", Tempuri = "http://tempuri.org/";
        /// <summary>
        /// The collection fixture is injected by xUnit. Its BaseUrl is prefixed to every service
        /// path, and its Sql and Scalar run against the site's database.
        /// </summary>
        readonly PermitSite site;
        public PermitWebServicesTests(PermitSite site) { this.site = site; }

        /// <summary>
        /// Posts a SOAP 1.1 call and returns the single element inside the response Body. That
        /// element is either the method's response element, holding a child named after the method
        /// plus Result and any ref parameters, or a soap:Fault. Each parameter must be an XElement
        /// in the Tempuri namespace, named as the service method's parameter. Single() throws if
        /// the Body has no child or more than one.
        /// </summary>
        XElement Call(string service, string method, params object[] parameters)
        {
            var envelope = new XElement(Soap + "Envelope", new XElement(Soap + "Body", new XElement(Tempuri + method, parameters)));
            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + service);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // ASMX picks the web method from this header, so it must name the same method as the
            // Body element, wrapped in double quotes.
            request.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
            byte[] body = Encoding.UTF8.GetBytes(envelope.ToString());
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            HttpWebResponse response;
            // A SOAP fault comes back with an error HTTP status, which makes GetResponse throw.
            // Catching the WebException that still carries a response lets the fault's XML be
            // parsed and returned like any answer. A connection failure with no response still
            // throws.
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response) using (var reader = new StreamReader(response.GetResponseStream()))
                return XDocument.Parse(reader.ReadToEnd()).Descendants(Soap + "Body").Single().Elements().Single();
        }

        /// <summary>
        /// Both service paths, under WebServices/ and at the root, take the input date day-first
        /// and answer month-first. Adding 5 days moves day 20 to day 25 of the same month, and
        /// adding -30 days goes back into the previous month.
        /// </summary>
        [Fact]
        public void BothAutoCompleteServicesGiveTheDateSomeDaysOn()
        {
            var later = Call("WebServices/AutoCompleteService.asmx", "GetNewDate", new XElement(Tempuri + "inputDate", "20/12/2026"),
                new XElement(Tempuri + "ToAdd", "D"), new XElement(Tempuri + "No", 5));
            Assert.Equal("12/25/2026", later.Element(Tempuri + "GetNewDateResult").Value);
            var earlier = Call("AutoCompleteService.asmx", "GetNewDate", new XElement(Tempuri + "inputDate", "20/12/2026"),
                new XElement(Tempuri + "ToAdd", "D"), new XElement(Tempuri + "No", -30));
            Assert.Equal("11/20/2026", earlier.Element(Tempuri + "GetNewDateResult").Value);

            // A date the site cannot read is refused as a fault.
            var refused = Call("WebServices/AutoCompleteService.asmx", "GetNewDate", new XElement(Tempuri + "inputDate", "31/02/2026"),
                new XElement(Tempuri + "ToAdd", "D"), new XElement(Tempuri + "No", 1));
            // The day given lies past the end of its month, so the service cannot read it. The
            // Body then holds a Fault instead of a response element.
            Assert.Equal(Soap + "Fault", refused.Name);
        }

        /// <summary>A script client's call (an autocomplete extender's; ScriptService JSON posted to service/method), its answer.</summary>
        string Script(string service, string method, string json)
        {
            // Script services take the method name as a path segment after the .asmx, not in a
            // header or envelope.
            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + service + "/" + method);
            request.Method = "POST";
            request.ContentType = "application/json; charset=utf-8";
            byte[] body = Encoding.UTF8.GetBytes(json);
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            // Unlike Call, nothing catches a WebException here, so any error status fails the test
            // with an exception. The raw JSON is returned, and ASP.NET script services wrap the
            // result in a "d" property.
            using (var response = (HttpWebResponse)request.GetResponse()) using (var reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }

        /// <summary>
        /// Seeds one county of jurisdiction OH with two cities, where Q10 has two zips and Q11 one.
        /// Each extender method is then checked on both service paths.
        /// </summary>
        [Fact]
        public void BothAutoCompleteServicesListTheCitiesAndZipsAnExtenderAsksFor()
        {
            // A county of the base jurisdiction, two of its cities and their zips.
            site.Sql("INSERT INTO coo.CD_CNTY_DET (JUR, CNTY_CD, CNTY_DESC) VALUES ('OH', 'Q1', 'QUILLWORTH')");
            // Both city names start with the same three letters, so a prefix of those letters
            // matches both, unless a context narrows the list.
            site.Sql("INSERT INTO coo.CD_CITY_DET (JUR, CNTY_CD, CITY_CD, CITY_DESC) VALUES ('OH', 'Q1', 'Q10', 'QUARRY BAY'), ('OH', 'Q1', 'Q11', 'QUARTZ HILL')");
            site.Sql("INSERT INTO coo.CD_CNTY_CITY_ZIP (ZIP, CITY_CD, CNTY_CD) VALUES ('Q0A', 'Q10', 'Q1'), ('Q0B', 'Q10', 'Q1'), ('Q0C', 'Q11', 'Q1')");
            // The same answers are expected from the service under WebServices/ and from the one
            // at the site root.
            foreach (string service in new[] { "WebServices/AutoCompleteService.asmx", "AutoCompleteService.asmx" })
            {
                // The cities typed, then only the zip's; the zips of the city typed; a zip's city and county.
                Assert.Equal("{\"d\":[\"QUARRY BAY\",\"QUARTZ HILL\"]}", Script(service, "GetContextCityList", "{\"prefixText\":\"qua\",\"count\":10,\"contextKey\":\"\"}"));
                // Zip Q0C belongs only to city Q11, so using it as contextKey leaves just that
                // city's name.
                Assert.Equal("{\"d\":[\"QUARTZ HILL\"]}", Script(service, "GetContextCityList", "{\"prefixText\":\"qua\",\"count\":10,\"contextKey\":\"Q0C\"}"));
                // The contextKey is the city's name in mixed case and still finds Q10's two zips.
                // Q11's zip is left out.
                Assert.Equal("{\"d\":[\"Q0A\",\"Q0B\"]}", Script(service, "GetContextZipList", "{\"prefixText\":\"q\",\"count\":10,\"contextKey\":\"Quarry Bay\"}"));
                // A lower-case zip is matched as well. The answer lists its city first, then its
                // county.
                Assert.Equal("{\"d\":[\"QUARTZ HILL\",\"QUILLWORTH\"]}", Script(service, "GetZipRelated", "{\"zip\":\"q0c\"}"));
            }
        }

        /// <summary>
        /// Seeds two issued permits, each with a power unit and a plate. The revocation search is
        /// then run by plate and by carrier number, and the carrier check is run for a number no
        /// account holds.
        /// </summary>
        [Fact]
        public void GetPermitsFindsThePermitsToRevokeByPowerUnitLicenceOrUsdot()
        {
            // Two issued single trips, each with its power unit (PU1).
            foreach (var permit in new[] { new { Can = 7060, Usdot = "706000", Plate = "RV7060" }, new { Can = 7061, Usdot = "706100", Plate = "XW7061" } })
            {
                // The permit row carries the carrier number that the USDOT search matches.
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_STATUS, SAFETY_USDOT) VALUES (@c, 'SN01', 2026, 1, 1, 0, 'I', @u)", "@c", permit.Can, "@u", permit.Usdot);
                // The permit number is "SN2600" followed by the account, so account 7060 gives
                // SN26007060. The asserts below check exactly that.
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, PERMIT_NBR) VALUES (@c, 'SN01', 2026, 1, 1, 0, 'NPF', @n)",
                    "@c", permit.Can, "@n", "SN2600" + permit.Can);
                // Links the permit to vehicle VEH_ID = the account number, UID 1, as unit PU1. The
                // search reaches the plate through this link.
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_VEH (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, SEQ_NBR, AMENDMENT_NBR, UNIT_NBR, VEH_ID, VEH_UID) VALUES (@c, 'SN01', 2026, 1, 0, 'PU1', @c, 1)", "@c", permit.Can);
                site.Sql("INSERT INTO coo.MCS_PERMIT_VEH (VEH_ID, UID, VIN_ID, ACCOUNT_NBR, LICENSE_NBR, UNIT_NBR) VALUES (@c, 1, @v, @c, @p, 'PU1')", "@c", permit.Can, "@v", "1FUJA6CK17LY0" + permit.Can, "@p", permit.Plate);
            }
            // Permit number and VIN are left empty, so only the plate and carrier number narrow
            // the search. totalNoRecords goes in as 0 and comes back in the response element with
            // the count found.
            System.Func<string, int, XElement> search = (plate, usdot) => Call("WebServices/GetPermits.asmx", "GetPermitRevocationData",
                new XElement(Tempuri + "permitNo", ""), new XElement(Tempuri + "USDOT", usdot), new XElement(Tempuri + "tagNo", plate), new XElement(Tempuri + "VIN", ""),
                new XElement(Tempuri + "sortExpression", "PERMIT_CD"), new XElement(Tempuri + "sortDirection", "Ascending"), new XElement(Tempuri + "pageIndex", 1),
                new XElement(Tempuri + "pageSize", 10), new XElement(Tempuri + "totalNoRecords", 0));
            // A partial plate together with carrier number -1 finds exactly one record, the plate
            // starting RV70, with a total of 1.
            var byPlate = search("RV70", -1);
            Assert.Equal("1", byPlate.Element(Tempuri + "totalNoRecords").Value);
            Assert.Equal(new[] { "SN26007060" }, byPlate.Descendants("PERMIT_NBR").Select(e => e.Value));
            // With an empty plate and the second permit's carrier number, only that permit's
            // number is listed.
            Assert.Equal(new[] { "SN26007061" }, search("", 706100).Descendants("PERMIT_NBR").Select(e => e.Value));
            // A carrier no permit account has: the validation flag N and no hauler.
            Assert.Contains("<ValidationFlag> N</ValidationFlag>", Call("WebServices/GetPermits.asmx", "GetPermitUsdotSearchData", new XElement(Tempuri + "usdotNumber", 799999)).Value);
        }

        /// <summary>
        /// Seeds two issued permits, one ended yesterday and one ending next month. The expiry
        /// batch is run for today, and the test checks which permit changed status and what was
        /// logged.
        /// </summary>
        [Fact]
        public void TheExpiredPermitBatchExpiresTheIssuedPermitsEndedBeforeItsDate()
        {
            // Two issued permits: one ended yesterday, one ends next month.
            foreach (var permit in new[] { new { Can = 7401, Nbr = "AN26000401", Exp = System.DateTime.Today.AddDays(-1) },
                                           new { Can = 7402, Nbr = "AN26000402", Exp = System.DateTime.Today.AddMonths(1) } })
            {
                // Each account gets a business-client row, presumably for the batch's client
                // details.
                site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'BATCH HAULING', GETDATE(), 'TEST')", "@c", permit.Can);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, '2026-01-01', @e, 'I')", "@c", permit.Can, "@e", permit.Exp);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, PERMIT_NBR, APPLICATION_NBR) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, 'NPF', @n, @c)", "@c", permit.Can, "@n", permit.Nbr);
            }
            // processDate is sent as an xsd:dateTime at midnight of today. The same form is used
            // for every batch date in this class.
            var response = Call("WebServices/BatchProcesses.asmx", "executeExpiredPermitBatch",
                new XElement(Tempuri + "processDate", System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00"), new XElement(Tempuri + "operationCode", "U"));
            var result = response.Element(Tempuri + "executeExpiredPermitBatchResult");
            Assert.Equal("true", result.Element(Tempuri + "SuccessFlag").Value);
            // The check is at least one rather than exactly one, because other tests' expired
            // permits on the shared site may be expired in the same run.
            Assert.True(int.Parse(result.Element(Tempuri + "SuccessRecords").Value) >= 1);
            Assert.Equal("E", site.Scalar("SELECT PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7401"));
            Assert.Equal("I", site.Scalar("SELECT PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7402"));
            // The run is logged (code EXP: EXPIRY_PERMIT; its run completed) with the expired permit named in its details.
            Assert.Equal("", Call("WebServices/BatchProcesses.asmx", "getSelectedBatchProcessStatus",
                new XElement(Tempuri + "batchCd", "EXP"), new XElement(Tempuri + "processStat", "P")).Value);
            Assert.True(System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM MCS_BATCH_PROCESS_DETAIL WHERE ACTIVITY = 'Expired permit AN26000401 of account 7401'")) > 0);
        }

        [Fact]
        public void TheRenewalNoticeBatchNamesThePermitsEndingThisMonthButNotTheConvertedOnes()
        {
            // Two issued permits ending this month, their contact without an e-mail address: one last updated by a clerk,
            // one by the data conversion.
            var end = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
            // The two permits differ only in who last updated the supplement. The batch leaves out
            // the CONVERSION one.
            foreach (var permit in new[] { new { Can = 7405, Nbr = "AN26000405", User = "ADMIN" }, new { Can = 7406, Nbr = "AN26000406", User = "CONVERSION" } })
            {
                site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'NOTICE HAULING', GETDATE(), 'TEST')", "@c", permit.Can);
                // The contact row has no e-mail address, so no notice can be mailed for either
                // permit.
                site.Sql("INSERT INTO coo.MCS_PERMIT_CONTACTS (CONTACT_UID, ACCOUNT_NBR, ACCOUNT_UID, CONTACT_TYPE_IND, CONTACT_NAME) VALUES (@c, @c, 1, 'P', 'NO MAIL')", "@c", permit.Can);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS, CONTACT_UID) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, '2026-01-01', @e, 'I', @c)", "@c", permit.Can, "@e", end);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, PERMIT_NBR, APPLICATION_NBR, LAST_UPD_USERID) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, 'APR', @n, @c, @u)", "@c", permit.Can, "@n", permit.Nbr, "@u", permit.User);
            }
            // Each account's run (the site is shared: other tests' permits of this month have mail addresses, refused outside production).
            // The run's success and its notices are BatchConsoleTests' (permits made through the pages); these rows have no definition version.
            foreach (int can in new[] { 7405, 7406 })
                Call("WebServices/BatchProcesses.asmx", "executeRenewalNoticeBatch", new XElement(Tempuri + "operationCode", "U"),
                    new XElement(Tempuri + "month", end.Month), new XElement(Tempuri + "year", end.Year), new XElement(Tempuri + "accountNo", can));
            // The run's details name the clerk's permit (no notice could be mailed) and leave out the converted one.
            System.Func<string, int> logged = text => System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM MCS_BATCH_PROCESS_DETAIL WHERE ACTIVITY = @a", "@a", text));
            // The clerk's permit is logged exactly once, with the missing-address reason.
            Assert.Equal(1, logged("Renewal notice not sent (no e-mail address) for permit AN26000405 of account 7405"));
            // The converted permit gets no log line, which shows the batch skipped it before
            // trying to mail.
            Assert.Equal(0, logged("Renewal notice not sent (no e-mail address) for permit AN26000406 of account 7406"));
        }

        [Fact]
        public void TheExpirationReminderBatchTellsWhichPermitsReminderCouldNotBeMailed()
        {
            // Two permits ending this month: 566101's contact has a mail address (refused outside production), 566102's none.
            var end = new System.DateTime(System.DateTime.Today.Year, System.DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
            // One contact has a mail address and one an empty string. The two log lines name
            // different reasons.
            foreach (var permit in new[] { new { Can = 566101, Nbr = "AN26566101", Mail = "fleet@reminder566101.example" }, new { Can = 566102, Nbr = "AN26566102", Mail = "" } })
            {
                site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'REMINDER HAULING', GETDATE(), 'TEST')", "@c", permit.Can);
                site.Sql("INSERT INTO coo.MCS_PERMIT_CONTACTS (CONTACT_UID, ACCOUNT_NBR, ACCOUNT_UID, CONTACT_TYPE_IND, CONTACT_NAME, EMAIL_ID) VALUES (@c, @c, 1, 'P', 'REMINDER DESK', @m)", "@c", permit.Can, "@m", permit.Mail);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS, CONTACT_UID) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, '2026-01-01', @e, 'I', @c)", "@c", permit.Can, "@e", end);
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, PERMIT_NBR, APPLICATION_NBR, LAST_UPD_USERID) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, 'APR', @n, @c, 'ADMIN')", "@c", permit.Can, "@n", permit.Nbr);
                // Runs the reminder batch inside the loop, right after each account's rows are
                // seeded, limited to that account.
                Call("WebServices/BatchProcesses.asmx", "executeExpirationReminderNoticeBatch", new XElement(Tempuri + "operationCode", "U"),
                    new XElement(Tempuri + "month", end.Month), new XElement(Tempuri + "year", end.Year), new XElement(Tempuri + "accountNo", permit.Can));
            }
            // The address exists but the mail is not sent outside production, so the reason logged
            // is the mail not sent.
            Assert.Equal(1, Logged(site, "Expiration reminder not sent (the mail not sent) for permit AN26566101 of account 566101"));
            Assert.Equal(1, Logged(site, "Expiration reminder not sent (no e-mail address) for permit AN26566102 of account 566102"));
        }

        /// <summary>
        /// Seeds two submitted applications whose supplements are open, one last changed early in
        /// the year and one today. The stale-dated batch is run for today.
        /// </summary>
        [Fact]
        public void TheStaleDatedBatchNamesTheApplicationsLeftOpenPastTheirDays()
        {
            // Two open applications: one unchanged since January, one changed today.
            foreach (var application in new[] { new { Can = 7403, Changed = new System.DateTime(2026, 1, 5) }, new { Can = 7404, Changed = System.DateTime.Today } })
            {
                site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@c, 1, 'STALE HAULING', GETDATE(), 'TEST')", "@c", application.Can);
                // PERMIT_APP_STATUS 'S' marks the application as submitted, which is the state the
                // batch looks at.
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_APP_STATUS, LAST_UPD_TS) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, '2026-01-05', 'S', @t)", "@c", application.Can, "@t", application.Changed);
                // SUP_STAT_IND 'O' keeps the supplement open.
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR) " +
                    "VALUES (@c, 'AN01', 2026, 1, 1, 0, 'APR', 'O', @c)", "@c", application.Can);
            }
            var response = Call("WebServices/BatchProcesses.asmx", "executeStaleDatedPermitBatch",
                new XElement(Tempuri + "processDate", System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00"), new XElement(Tempuri + "operationCode", "U"));
            var result = response.Element(Tempuri + "executeStaleDatedPermitBatchResult");
            Assert.Equal("true", result.Element(Tempuri + "SuccessFlag").Value);
            // The run names the application left unchanged since January (older than StaleDateForOO's 90 days), not today's.
            System.Func<string, int> logged = text => System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM MCS_BATCH_PROCESS_DETAIL WHERE ACTIVITY = @a", "@a", text));
            // The activity text names the account, which is also the application number on these
            // rows.
            Assert.Equal(1, logged("Stale-dated application 7403"));
            Assert.Equal(0, logged("Stale-dated application 7404"));
            // The status is set on the application's permit row (ST, stale-dated); today's stays submitted.
            Assert.Equal("ST", site.Scalar("SELECT PERMIT_APP_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7403"));
            Assert.Equal("S", site.Scalar("SELECT PERMIT_APP_STATUS FROM coo.MCS_PERMIT_ODOW WHERE ACCOUNT_NBR = 7404"));
        }
        /// <summary>
        /// Seeds three held work-queue entries with two hold days each, and their permit rows. The
        /// hold batch is run with today as both validate and process date, and each queue's status
        /// is then checked.
        /// </summary>
        [Fact]
        public void TheHoldQueueBatchReleasesTheHeldEntriesWhoseHoldDaysHaveRunOut()
        {
            // Three held queue entries (2 hold days): 7030 held for one reason, 7031 for two, both starting today; 7032 starting next year.
            foreach (var held in new[] { new { Can = 7030, Reasons = 1, Eff = System.DateTime.Today }, new { Can = 7031, Reasons = 2, Eff = System.DateTime.Today },
                                         new { Can = 7032, Reasons = 1, Eff = System.DateTime.Today.AddYears(1) } })
            {
                // The permit row is also held (HL). Its effective date sets when the hold can run
                // out, so the entry starting next year stays held.
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_APP_STATUS) VALUES (@c, 'SN01', 2026, 1, 1, 0, @e, 'HL')", "@c", held.Can, "@e", held.Eff);
                // The supplement points to the queue entry through QUEUE_ID, which is set to the
                // account number here as it is in the queue row.
                site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, QUEUE_ID) " +
                    "VALUES (@c, 'SN01', 2026, 1, 1, 0, 'NPF', 'O', @c, @c)", "@c", held.Can);
                // A queue entry in status HL with QUEUE_HOLD_DAYS 2, keyed by the same number.
                site.Sql("INSERT INTO coo.MCS_WORK_QUEUE (QUEUE_ID, ACCOUNT_NBR, QUEUE_TYPE, STATUS, QUEUE_HOLD_DAYS, APPLICATION_NBR, DUE_DATE, DUE_TIME, CREATE_USERID, CREATE_TS, QUEUE_CYCLE) " +
                    "VALUES (@c, @c, 'OO', 'HL', 2, @c, GETDATE(), '08:00:00', 'ADMIN', GETDATE(), 1)", "@c", held.Can);
                // Each reason is a separate row marked 'Y'. Entry 7030 gets one and 7031 two, so
                // 7031 is held for something besides the hold.
                for (int reason = 1; reason <= held.Reasons; reason++)
                    site.Sql("INSERT INTO coo.MCS_WORK_QUEUE_REASONS (QUEUE_ID, REASON_UID, REASON_VALUE) VALUES (@c, @r, 'Y')", "@c", held.Can, "@r", reason);
            }
            string today = System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00";
            var response = Call("WebServices/BatchProcesses.asmx", "executeHoldQueueBatchProcess", new XElement(Tempuri + "validateDate", today),
                new XElement(Tempuri + "processDate", today), new XElement(Tempuri + "operationCode", "U"));
            Assert.Equal("true", response.Element(Tempuri + "executeHoldQueueBatchProcessResult").Element(Tempuri + "SuccessFlag").Value);
            // Held for the hold alone: approved; held for another reason too: back to submitted; not yet due: still held.
            System.Func<int, object> status = queue => site.Scalar("SELECT STATUS FROM coo.MCS_WORK_QUEUE WHERE QUEUE_ID = @q", "@q", queue);
            // The entry held for one reason only is approved.
            Assert.Equal("A", status(7030));
            // The entry with a second reason goes back to submitted, for that reason to be dealt
            // with.
            Assert.Equal("S", status(7031));
            // The entry starting next year is not yet due, so it keeps HL.
            Assert.Equal("HL", status(7032));
        }

        /// <summary>
        /// Seeds payment rows for two sessions and removes one session's cart. The test checks that
        /// only that session's rows are deleted.
        /// </summary>
        [Fact]
        public void RemoveFromCartDeletesTheSessionsCartRowsOnly()
        {
            // Two sessions' permit carts handed to the common payment (REF_NBR the session).
            foreach (int session in new[] { 7050, 7051 })
                site.Sql("INSERT INTO coo.MCS_COMMON_PAY (CAN, CART_ID, INVOICE_NBR, REF_NBR, STATUS, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@s, @s, @s, @r, 'P', GETDATE(), 'TEST')",
                    "@s", session, "@r", session.ToString());
            // The single parameter is a request object, so SessionId is nested one level inside
            // it.
            var result = Call("WebServices/RemoveFromCartWebService.asmx", "removeCart",
                new XElement(Tempuri + "request", new XElement(Tempuri + "SessionId", 7050))).Element(Tempuri + "removeCartResult");
            // Success is Y and ExecStatusCode is 0 on a removal that went through.
            Assert.Equal("Y", result.Element(Tempuri + "Success").Value);
            Assert.Equal("0", result.Element(Tempuri + "ExecStatusCode").Value);
            // Counts rows by the session number as text, because REF_NBR was stored as a string.
            System.Func<int, int> rows = s => System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_COMMON_PAY WHERE REF_NBR = @r", "@r", s.ToString()));
            Assert.Equal(0, rows(7050));
            Assert.Equal(1, rows(7051));
        }

        /// <summary>An issued single trip of the account in force from last week to next month (its latest supplement closed), its contact's mail address given.</summary>
        void IssuedSingleTrip(int can, string permitNbr, string mail)
        {
            // The contact's UID is the account number, and the permit row below refers to it. An
            // empty mail string gives a contact with no address.
            site.Sql("INSERT INTO coo.MCS_PERMIT_CONTACTS (CONTACT_UID, ACCOUNT_NBR, ACCOUNT_UID, CONTACT_TYPE_IND, CONTACT_NAME, EMAIL_ID) VALUES (@c, @c, 1, 'P', 'TRIP CONTACT', @m)", "@c", can, "@m", mail);
            // In force from seven days ago to one month ahead, so today and the next few weeks
            // fall inside it.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS, CONTACT_UID) " +
                "VALUES (@c, 'SN01', 2026, 1, 1, 0, @f, @t, 'I', @c)", "@c", can, "@f", System.DateTime.Today.AddDays(-7), "@t", System.DateTime.Today.AddMonths(1));
            // The load dimensions are keyed by the account number as LD_UID, and the supplement
            // below links to them.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_LOAD_DIM (LD_UID, OVER_ALL_HEIGHT, OVER_ALL_LENGTH, OVER_ALL_WIDTH, GROUP_WGT) VALUES (@c, 4.5, 25, 3.5, 40000)", "@c", can);
            // SUP_STAT_IND 'C' closes the supplement. PERMIT_SEQ_NBR 1 and the permit number given
            // make it the issued permit the restriction batches look up.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, PERMIT_NBR, PERMIT_SEQ_NBR, LD_UID) " +
                "VALUES (@c, 'SN01', 2026, 1, 1, 0, 'NPF', 'C', @c, @n, 1, @c)", "@c", can, "@n", permitNbr);
        }

        /// <summary>
        /// Counts the batch detail rows whose activity equals the text exactly. A change in wording
        /// or spacing gives 0.
        /// </summary>
        static int Logged(PermitSite site, string text) =>
            System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM MCS_BATCH_PROCESS_DETAIL WHERE ACTIVITY = @a", "@a", text));

        [Fact]
        public void TheRestrictionNotificationBatchStoresANoticeForEachPermitGivenUnderItsJob()
        {
            // The job id is fetched first so the stored notices can be found under it afterwards.
            int job = int.Parse(Call("WebServices/BatchProcesses.asmx", "getRestrictionNotificationJobId").Value);
            // Sends one permit with one restriction location. The batch stores the notice and
            // tries to mail it.
            var response = Call("WebServices/BatchProcesses.asmx", "executeRestrictionNotificationBatch",
                new XElement(Tempuri + "ProcessDate", System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00"),
                new XElement(Tempuri + "restrictionupdatedate", System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00"), new XElement(Tempuri + "operationCode", "U"),
                new XElement(Tempuri + "restrictionNotificationVos", new XElement(Tempuri + "RestrictionNotificationVo",
                    new XElement(Tempuri + "AccountNbr", 7033), new XElement(Tempuri + "PermitNumber", "SN26007033"), new XElement(Tempuri + "PermitCode", "SN01"), new XElement(Tempuri + "LegalName", "RESTRICTED HAULING"),
                    new XElement(Tempuri + "RestrictionLocations", new XElement(Tempuri + "RestrictionLocation",
                        new XElement(Tempuri + "Location", "HWY 7 BRIDGE"), new XElement(Tempuri + "Reason", "DECK REPAIR"))))),
                new XElement(Tempuri + "jobid", job));
            Assert.Equal("true", response.Element(Tempuri + "executeRestrictionNotificationBatchResult").Element(Tempuri + "SuccessFlag").Value);
            // The stored restriction text is the location and the reason joined by a single space.
            Assert.Equal("HWY 7 BRIDGE DECK REPAIR", site.Scalar("SELECT RESTRICTIONS FROM coo.MCS_PERMIT_RESTRICTION_NOTIFICATION WHERE JOB_ID = @j AND ACCOUNT_NBR = 7033", "@j", job));
            // No permit contact was seeded for this account, so the notice is stored but logged as
            // having no e-mail address.
            Assert.Equal(1, Logged(site, "Restriction notification stored, not sent (no e-mail address) for permit SN26007033"));
        }

        [Fact]
        public void TheGpRestrictionToolNotifiesThePermitsInForceOnTheRestrictionDate()
        {
            // Its contact has a mail address (the notice's template is read; outside production the mail is not sent).
            IssuedSingleTrip(7034, "SN26007034", "dispatch@trip7034.example");
            // A restriction of today meets the permit; one of next year none.
            foreach (var date in new[] { System.DateTime.Today, System.DateTime.Today.AddYears(1) })
            {
                var response = Call("WebServices/BatchProcesses.asmx", "ExecuteGPRestrictionNotificationTool", new XElement(Tempuri + "operationCode", "U"),
                    new XElement(Tempuri + "restrictionupdatedate", date.ToString("yyyy-MM-dd") + "T00:00:00"));
                Assert.Equal("true", response.Element(Tempuri + "ExecuteGPRestrictionNotificationToolResult").Element(Tempuri + "SuccessFlag").Value);
            }
            // Exactly one notice row exists for the account, which shows the second run added
            // none.
            Assert.Equal(1, System.Convert.ToInt32(site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_RESTRICTION_NOTIFICATION WHERE ACCOUNT_NBR = 7034")));
            // Its address refused outside production: logged as the mail not sent, not as no address.
            Assert.Equal(1, Logged(site, "Restriction notification stored, not sent (the mail not sent) for permit SN26007034"));
        }

        [Fact]
        public void TheUpcomingRestrictionBatchNamesThePermitsMeetingARestrictionWithinItsDays()
        {
            // An empty mail string, so any notice for this permit is logged as having no address.
            IssuedSingleTrip(7035, "SN26007035", "");
            // Run from next month's end (the permit ended before it) and from today (within the permit).
            foreach (var date in new[] { System.DateTime.Today.AddMonths(1).AddDays(1), System.DateTime.Today })
            {
                var response = Call("WebServices/BatchProcesses.asmx", "executeURENotificationBatch",
                    new XElement(Tempuri + "ProcessDate", date.ToString("yyyy-MM-dd") + "T00:00:00"), new XElement(Tempuri + "operationCode", "U"));
                Assert.Equal("true", response.Element(Tempuri + "executeURENotificationBatchResult").Element(Tempuri + "SuccessFlag").Value);
            }
            // A single log line shows that only the run from today met the permit.
            Assert.Equal(1, Logged(site, "Upcoming restriction notice not sent (no e-mail address) for permit SN26007035 of account 7035"));
        }

        /// <summary>
        /// Seeds a batch run left in status P under its own code. The status call reports it as
        /// running, and reports nothing for a code with no such run.
        /// </summary>
        [Fact]
        public void TheJobStatusNamesARunStillProcessing()
        {
            // A run of a batch left processing (P): the console is told it is running; of another batch, nothing.
            site.Sql("INSERT INTO MCS_BATCH_PROCESS (BATCH_ID, BATCH_CD, STATUS, START_TS) VALUES (7036, 'TEST7036', 'P', GETDATE())");
            // Asks for runs of the given code in status P and returns the answer's text, which is
            // empty when there is none.
            System.Func<string, string> status = code => Call("WebServices/BatchProcesses.asmx", "getSelectedBatchProcessStatus",
                new XElement(Tempuri + "batchCd", code), new XElement(Tempuri + "processStat", "P")).Value;
            Assert.Contains("This batch process is already running.", status("TEST7036"));
            Assert.Equal("", status("TEST7037"));
        }
    }
}

/*
 * Runs batch jobs by posting SOAP requests to the batch web service, as a scheduler would, then
 * checks their results through the console and inquiry pages in an administrator's visit or
 * directly in the database. Run wraps a method name and its parameter XML in an envelope and
 * requires SuccessFlag true. NewestReport picks a batch on the console, lists its reports and
 * posts one row's View; it then gets DisplayPage in the same visit and returns the PDF's text, so
 * the View postback must come before that get. Before running a job, each test seeds the rows that
 * job reads under account numbers of its own, or builds them through the application pages.
 */
using System.IO;
using System.Net;
using System.Text;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>
    /// 021's batch console (the menu's function BatchProcess, BatchProcesses/BatchProcess.aspx) and its Batch Enquiry, the batch
    /// process inquiry (BatchProcesses/BatchProcessInquiry.aspx): the O/O batch runs of a code, status and days, and one run's steps.
    /// </summary>
    [Collection("PermitSite")]
    public class BatchConsoleTests
    {
        /// <summary>
        /// Relative page paths; the entry redirect's Location is checked to end with Console.
        /// </summary>
        const string Console = "BatchProcesses/BatchProcess.aspx", Inquiry = "BatchProcesses/BatchProcessInquiry.aspx";
        readonly PermitSite site;
        public BatchConsoleTests(PermitSite site) { this.site = site; }

        [Fact]
        public void AHoldQueueRunIsFoundByTheConsolesEnquiryAndViewedWithItsSteps()
        {
            // A hold queue run through the BatchProcesses web service, as its scheduler calls it.
            string today = System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00";
            // today is the date at midnight in the yyyy-MM-ddTHH:mm:ss form, and this envelope has
            // the same shape as the ones Run builds.
            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "WebServices/BatchProcesses.asmx");
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers["SOAPAction"] = "\"http://tempuri.org/executeHoldQueueBatchProcess\"";
            byte[] body = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><executeHoldQueueBatchProcess xmlns=\"http://tempuri.org/\">"
                + "<validateDate>" + today + "</validateDate><processDate>" + today + "</processDate><operationCode>U</operationCode></executeHoldQueueBatchProcess></s:Body></s:Envelope>");
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            // Only the HTTP status is checked here, not the SuccessFlag that Run looks for.
            using (var response = (HttpWebResponse)request.GetResponse()) Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // The highest HQB batch id, which the grid assertion below expects in the first row.
            string run = site.Scalar("SELECT MAX(BATCH_ID) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'HQB'").ToString();

            var visit = new PermitSite.Visit();
            // The BatchProcess function with an empty Menu element sends the entry straight to the
            // console, as the Location check shows.
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "BatchProcess", role: "ADMINISTRATOR", permitMenu: "<Menu />"), visit);
            Assert.EndsWith("/" + Console, entry.Headers["Location"]);
            entry.Close();
            string console = PermitSite.Body(site.Get(Console, visit));
            Assert.Contains("<option value=\"HQB\">HOLD QUEUE BATCH</option>", console);
            // The Batch Enquiry answer is checked only for a reference to the inquiry page; the
            // test then gets that page itself in the same visit.
            Assert.Contains("/BatchProcesses/BatchProcessInquiry.aspx", PermitSite.Body(site.PostBack(Console, visit, console, "ctl00$MainContent$btnBatchEnquiry", "Batch Enquiry")));

            string inquiry = PermitSite.Body(site.Get(Inquiry, visit));
            // The inquiry takes its dates as dd/MM/yyyy, unlike the yyyy-MM-dd dateTime the
            // service took.
            string day = System.DateTime.Today.ToString("dd/MM/yyyy");
            // From and To are both today, so the search covers only runs made today, including the
            // one just made.
            string found = PermitSite.Body(site.PostBack(Inquiry, visit, inquiry, "ctl00$MainContent$BatchCodeDdl", "HQB",
                "ctl00$MainContent$FromDtTxt", day, "ctl00$MainContent$ToDtTxt", day, "ctl00$MainContent$ProceedBtn", "Proceed"));
            // The run's id, its code, any date and COMPLETED in adjacent cells: the newest run is
            // in the first row and has finished.
            Assert.Matches("<td>" + run + "</td><td>HQB</td><td>[^<]*</td><td>COMPLETED</td>", found); // the newest run first
            // ctl02 names the grid's first data row, as ASP.NET numbers the header row ctl01; its
            // View link opens that run's steps.
            string view = PermitSite.Body(site.PostBack(Inquiry, visit, found, "__EVENTTARGET", "ctl00$MainContent$batchProcessGrid$ctl02$ViewLnk"));
            // The view shows the run's id in the BatchIdTxt field, with START and END step rows
            // below it.
            Assert.Contains("BatchIdTxt\">" + run + "<", view);
            Assert.Contains("<td>START</td>", view);
            Assert.Contains("<td>END</td>", view);
        }

        /// <summary>A batch run through the BatchProcesses web service, as its scheduler calls it.</summary>
        void Run(string method, string parameters)
        {
            var request = (HttpWebRequest)WebRequest.Create(site.BaseUrl + "WebServices/BatchProcesses.asmx");
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            // The SOAPAction carries the method name, which must match the operation element the
            // body opens and closes.
            request.Headers["SOAPAction"] = "\"http://tempuri.org/" + method + "\"";
            // parameters is inserted raw as XML, so callers pass ready-made elements with any text
            // already escaped.
            byte[] body = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + method + " xmlns=\"http://tempuri.org/\">"
                + parameters + "</" + method + "></s:Body></s:Envelope>");
            using (Stream stream = request.GetRequestStream()) stream.Write(body, 0, body.Length);
            // A false or missing SuccessFlag fails the test here, before any report is read.
            using (var response = (HttpWebResponse)request.GetResponse()) Assert.Contains("<SuccessFlag>true</SuccessFlag>", PermitSite.Body(response));
        }

        /// <summary>The console's batch picked, View Reports, the newest report's View (or the row's, newest first): the text of the PDF DisplayPage sends.</summary>
        string NewestReport(string batch, int row = 2)
        {
            // Each call opens its own visit and signs in again, so no console state carries over
            // from an earlier call.
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "BatchProcess", role: "ADMINISTRATOR", permitMenu: "<Menu />"), visit).Close();
            // The first postback selects the batch as the dropdown's autopostback; the View
            // Reports postback then submits the page that comes back.
            string console = PermitSite.Body(site.PostBack(Console, visit, PermitSite.Body(site.Get(Console, visit)),
                "__EVENTTARGET", "ctl00$MainContent$ddlBatchProcess", "ctl00$MainContent$ddlBatchProcess", batch));
            string listed = PermitSite.Body(site.PostBack(Console, visit, console, "ctl00$MainContent$btnViewReports", "View Reports"));
            // The row is formatted with two digits: the default 2 gives ctl02, the grid's first
            // data row, and 3 gives ctl03, the next row. The response is closed unread because the
            // PDF comes from DisplayPage in the same visit.
            site.PostBack(Console, visit, listed, "__EVENTTARGET", "ctl00$MainContent$reportFilesGridView$ctl" + row.ToString("00") + "$ViewLnk").Close();
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new MemoryStream())
            {
                // The PDF is copied whole into memory because PdfText takes a byte array.
                shown.GetResponseStream().CopyTo(body);
                return PermitApplicationTests.PdfText(body.ToArray());
            }
        }

        [Fact]
        public void TheExpiredPermitRunsReportListsThePermitItExpired()
        {
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7027, 1, 'ENDED', GETDATE(), 'TEST')");
            // The permit's expiry is yesterday, so a run dated today finds it already ended.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS) " +
                "VALUES (7027, 'AN01', 2026, 1, 1, 0, '2026-01-01', @e, 'I')", "@e", System.DateTime.Today.AddDays(-1));
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, PERMIT_NBR, APPLICATION_NBR) " +
                "VALUES (7027, 'AN01', 2026, 1, 1, 0, 'NPF', 'AN26000427', 427)");
            // The process date is today at midnight in the service's dateTime form, with operation
            // code U.
            Run("executeExpiredPermitBatch", "<processDate>" + System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00</processDate><operationCode>U</operationCode>");

            string report = NewestReport("EXP");
            // Text drawn in a PDF appears as a parenthesized string followed by the Tj operator,
            // so "(value)Tj" matches a value printed as one piece.
            Assert.Contains("(AN26000427)Tj", report);
            Assert.Contains("(7027)Tj", report); // its account (PermitInfo's AccountNbr)
        }

        [Fact]
        public void TheHoldQueueRunsReportListsTheEntryItReleased()
        {
            // An entry held (2 hold days) for the hold alone, its permit starting today.
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7028, 1, 'HOLDEN', GETDATE(), 'TEST')");
            // The permit starts today and its application status is HL, matching the work queue
            // entry below.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_APP_STATUS) " +
                "VALUES (7028, 'SN01', 2026, 1, 1, 0, @e, 'HL')", "@e", System.DateTime.Today);
            // QUEUE_ID 7028 ties this supplement to the work queue entry inserted next.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, QUEUE_ID) " +
                "VALUES (7028, 'SN01', 2026, 1, 1, 0, 'NPF', 'O', 428, 7028)");
            // A held OO entry with 2 hold days, created now.
            site.Sql("INSERT INTO coo.MCS_WORK_QUEUE (QUEUE_ID, ACCOUNT_NBR, QUEUE_TYPE, STATUS, QUEUE_HOLD_DAYS, APPLICATION_NBR, DUE_DATE, DUE_TIME, CREATE_USERID, CREATE_TS, QUEUE_CYCLE) " +
                "VALUES (7028, 7028, 'OO', 'HL', 2, 428, GETDATE(), '08:00:00', 'ADMIN', GETDATE(), 1)");
            // A single reason row, so the hold is the entry's only reason.
            site.Sql("INSERT INTO coo.MCS_WORK_QUEUE_REASONS (QUEUE_ID, REASON_UID, REASON_VALUE) VALUES (7028, 1, 'Y')");
            string today = System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00";
            // Validation and process date are both today.
            Run("executeHoldQueueBatchProcess", "<validateDate>" + today + "</validateDate><processDate>" + today + "</processDate><operationCode>U</operationCode>");

            string report = NewestReport("HQB");
            Assert.Contains("(HOLDEN)Tj", report);
            Assert.Contains("(7028)Tj", report); // its account (PermitInfo's AccountNbr)
        }

        [Fact]
        public void AHoldQueueRunReleasesOnlyWhatIsDueByItsOwnDate()
        {
            // An entry held (1 hold day) for the hold alone, its permit starting today: due today, not five days ago.
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7039, 1, 'HELD BACK', GETDATE(), 'TEST')");
            // Same setup as the previous test, but with 1 hold day and account 7039.
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_APP_STATUS) " +
                "VALUES (7039, 'SN01', 2026, 1, 1, 0, @e, 'HL')", "@e", System.DateTime.Today);
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, APPLICATION_NBR, QUEUE_ID) " +
                "VALUES (7039, 'SN01', 2026, 1, 1, 0, 'NPF', 'O', 439, 7039)");
            site.Sql("INSERT INTO coo.MCS_WORK_QUEUE (QUEUE_ID, ACCOUNT_NBR, QUEUE_TYPE, STATUS, QUEUE_HOLD_DAYS, APPLICATION_NBR, DUE_DATE, DUE_TIME, CREATE_USERID, CREATE_TS, QUEUE_CYCLE) " +
                "VALUES (7039, 7039, 'OO', 'HL', 1, 439, GETDATE(), '08:00:00', 'ADMIN', GETDATE(), 1)");
            site.Sql("INSERT INTO coo.MCS_WORK_QUEUE_REASONS (QUEUE_ID, REASON_UID, REASON_VALUE) VALUES (7039, 1, 'Y')");
            string earlier = System.DateTime.Today.AddDays(-5).ToString("yyyy-MM-dd") + "T00:00:00";
            // A run dated five days earlier must leave the entry held, since it is not yet due by
            // that date.
            Run("executeHoldQueueBatchProcess", "<validateDate>" + earlier + "</validateDate><processDate>" + earlier + "</processDate><operationCode>U</operationCode>");
            // Trim drops any padding in the STATUS value before it is compared.
            Assert.Equal("HL", System.Convert.ToString(site.Scalar("SELECT STATUS FROM coo.MCS_WORK_QUEUE WHERE QUEUE_ID = 7039")).Trim());

            string today = System.DateTime.Today.ToString("yyyy-MM-dd") + "T00:00:00";
            // The same run dated today finds the entry due.
            Run("executeHoldQueueBatchProcess", "<validateDate>" + today + "</validateDate><processDate>" + today + "</processDate><operationCode>U</operationCode>");
            // Only the move out of HL is checked, not which status follows it.
            Assert.NotEqual("HL", System.Convert.ToString(site.Scalar("SELECT STATUS FROM coo.MCS_WORK_QUEUE WHERE QUEUE_ID = 7039")).Trim());
        }

        [Fact]
        public void TheStaleDatedRunsReportListsTheApplicationLeftAtItsBill()
        {
            // A single trip made through the pages and left at its bill; the run dated past its 90 stale days (StaleDateForOO).
            int can = AccountSearchTests.NewAccount(site, "STALEWATER HAULING", "555000071");
            // The new application is left unpaid at its bill; out _ discards the value the helper
            // hands back.
            new PermitApplicationTests(site).SingleTripAtItsBill(can, "STALEWATER HAULING", out _, "ADMIN");
            // The run is dated 91 days ahead, one day past the 90 stale days, so the application
            // counts as stale.
            Run("executeStaleDatedPermitBatch", "<processDate>" + System.DateTime.Today.AddDays(91).ToString("yyyy-MM-dd") + "T00:00:00</processDate><operationCode>U</operationCode>");

            string report = NewestReport("SDP");
            // Only the first word is matched because the customer name is wrapped within its
            // column.
            Assert.Contains("(STALEWATER)Tj", report); // its customer (wrapped in its column)
            Assert.Contains("(" + can + ")Tj", report);
        }

        [Fact]
        public void TheNoticeRunsFileTheIssuedPermitsNoticesAndTheirList()
        {
            // A single trip issued through the pages (ending 30/12/2026); its contact has no e-mail address, so its notices are
            // transferred for printing. The runs of its account and month.
            int can = new PermitApplicationTests(site).IssuedSingleTrip("NOTICEBAY CARRIERS", "555000072", out _, out _);
            // The permit number the issued trip was given, read back from its account's supplement
            // and trimmed of any padding.
            string permit = System.Convert.ToString(site.Scalar("SELECT PERMIT_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can)).Trim();
            // Both notice runs share these parameters: month 12, that year, and the trip's
            // account, which limits each run to this account.
            string notices = "<operationCode>U</operationCode><month>12</month><year>2026</year><accountNo>" + can + "</accountNo>";
            Run("executeRenewalNoticeBatch", notices);
            Assert.Contains("(" + permit + ")Tj", NewestReport("RWC"));
            Run("executeExpirationReminderNoticeBatch", notices);
            // The run's list (of the annual types only: AN, PR, SV) and the single trip's reminder, made within the same second.
            Assert.Contains("(" + permit + ")Tj", NewestReport("ERN") + NewestReport("ERN", 3));
        }

        [Fact]
        public void TheRestrictionRunsReportsNameTheSingleTripInForce()
        {
            // A single trip issued through the pages, in force from 28/12/2026 to 30/12/2026: the GP restriction tool's run of a
            // restriction updated on 29/12/2026, and the upcoming restriction run of 27/12/2026 (its next 7 days).
            int can = new PermitApplicationTests(site).IssuedSingleTrip("RESTRICTA LOADS", "555000073", out _, out _);
            string permit = System.Convert.ToString(site.Scalar("SELECT PERMIT_NBR FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @c", "@c", can)).Trim();
            // The restriction's update date falls within the trip's days in force, so the trip is
            // named in the run's report.
            Run("ExecuteGPRestrictionNotificationTool", "<operationCode>U</operationCode><restrictionupdatedate>2026-12-29T00:00:00</restrictionupdatedate>");
            // The console offers no RST (the first commit's filter): its report is read from the folder View Reports would list.
            string folder = Path.Combine(site.PermitUicOutput, "../PermitWebApp/OOBatchProcessFiles/Restriction Notification");
            Assert.Contains("(" + permit + ")Tj", PermitApplicationTests.PdfText(File.ReadAllBytes(Directory.GetFiles(folder)[0])));
            // The upcoming restriction run is dated the day before the trip starts, so its next
            // seven days cover the trip.
            Run("executeURENotificationBatch", "<ProcessDate>2026-12-27T00:00:00</ProcessDate><operationCode>U</operationCode>");
            // The notice row wraps, so only its "account N" piece is matched as one drawn string.
            Assert.Contains("(account " + can + ")Tj", NewestReport("URE")); // its notice's row: "Permit SN26... of account N", wrapped
        }

        [Fact]
        public void TheEnquiryFindsNoRunOnDaysWithoutOneAndRefusesADateThatIsNone()
        {
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "BatchProcess", role: "ADMINISTRATOR", permitMenu: "<Menu />"), visit).Close();
            string inquiry = PermitSite.Body(site.Get(Inquiry, visit));
            // search reposts the same inquiry page each time, so every search starts from the page
            // as first fetched rather than from the previous result.
            System.Func<string, string, string> search = (from, to) => PermitSite.Body(site.PostBack(Inquiry, visit, inquiry, "ctl00$MainContent$BatchCodeDdl", "HQB",
                "ctl00$MainContent$FromDtTxt", from, "ctl00$MainContent$ToDtTxt", to, "ctl00$MainContent$ProceedBtn", "Proceed"));
            // A year with no HQB runs gives the no-records message.
            Assert.Contains("No records found.", search("01/01/2000", "31/12/2000")); // ENTCLT104
            // Day 31 of February is not a date, and To is left empty; both refusals appear, and no
            // grid is drawn.
            string refused = search("31/02/2026", "");
            Assert.Contains("ENTUSER06", refused);
            Assert.Contains("GEN1226", refused); // the To date is required too (AppUtil.ValidateDate)
            Assert.DoesNotContain("batchProcessGrid", refused);
        }

        [Fact]
        public void TheConsoleRefusesAnExpiryRunDatedInTheFuture()
        {
            var visit = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "BatchProcess", role: "ADMINISTRATOR", permitMenu: "<Menu />"), visit).Close();
            // Selecting EXP is an autopostback that brings up its run date and operation mode
            // fields.
            string console = PermitSite.Body(site.PostBack(Console, visit, PermitSite.Body(site.Get(Console, visit)),
                "__EVENTTARGET", "ctl00$MainContent$ddlBatchProcess", "ctl00$MainContent$ddlBatchProcess", "EXP")); // its run date and mode shown
            // Mode R with a run date far in the future is submitted with Proceed, and the console
            // refuses it with the future-date message.
            string refused = PermitSite.Body(site.PostBack(Console, visit, console, "ctl00$MainContent$ddlBatchProcess", "EXP",
                "ctl00$MainContent$txtRunDate", "01/01/2099", "ctl00$MainContent$ddlOperationMode", "R", "ctl00$MainContent$btnProceed", "Proceed"));
            Assert.Contains("ENTUSER37 : Date cannot be a future date.", refused);
        }
    }
}

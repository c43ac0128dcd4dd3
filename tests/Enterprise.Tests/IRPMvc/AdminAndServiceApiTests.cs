/*
 * Tests the IRP site's service endpoints, batch processes and admin pages, using a raw HTTP client
 * and signed-in page users. Service calls go through Call, which sends JSON to a given port with a
 * Referer header, checks the status and parses the reply. Page tests sign in, pick menu items,
 * press buttons and post the grid requests the pages' scripts would make. Batch tests start a run
 * from the batch page and poll dbo.MCS_BATCH_PROCESS until a run leaves status P, then check its
 * status and detail rows. Most tests first seed rows with SQL and afterwards check both the reply
 * and the stored data.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// 019's service APIs (IRP API, IRP service, mobile v1/v2), its batch processes and admin reports, from 004's
    /// sign-in and 019's menu (IrpSite). The report search's other reports on the REPORTS card.
    /// </summary>
    [Collection("IRP site")]
    public class AdminAndServiceApiTests : IClassFixture<IrpSite>
    {
        /// <summary>
        /// The site shared by the class through its fixture; tests add their own rows to it with
        /// fixed ids.
        /// </summary>
        private readonly IrpSite program;
        /// <summary>
        /// One client reused by every direct HTTP call of a test instance, both through Call and in
        /// the hand-built requests.
        /// </summary>
        private readonly HttpClient client = new HttpClient();

        public AdminAndServiceApiTests(IrpSite program) { this.program = program; }

        /// <summary>A client's call: JSON in (when given) and out, with the Referer the routes require.</summary>
        private JsonElement Call(int port, string path, string json = null)
        {
            // A GET when no body is given and a POST otherwise; the host is localhost on the port
            // passed.
            var request = new HttpRequestMessage(json == null ? HttpMethod.Get : HttpMethod.Post, "http://localhost:" + port + path);
            // The Referer points to the same port's root.
            request.Headers.Referrer = new Uri("http://localhost:" + port + "/");
            if (json != null) request.Content = new StringContent(json, Encoding.UTF8, "application/json");
            // The calls block on Result, so each test runs its requests one after another.
            HttpResponseMessage response = client.SendAsync(request).Result;
            string body = response.Content.ReadAsStringAsync().Result;
            // A non-success status fails the test before any parsing, with the path, the numeric
            // code and the body in the message.
            Assert.True(response.IsSuccessStatusCode, path + " answered " + (int)response.StatusCode + ": " + body);
            // The body must be JSON; an empty body such as a 204's would throw here, which is why
            // the unknown-fleet request below bypasses Call.
            return JsonDocument.Parse(body).RootElement;
        }

        [Fact]
        public void The_mobile_service_answers_each_account_for_a_signed_in_user_and_refuses_a_bad_token()
        {
            IrpSite.User user = program.SignIn();
            // Each known customer gets an account with a fleet before the services are asked about
            // it.
            foreach (int can in IrpSite.Customers) program.AccountWithFleet(user, can);
            // The token comes from the auth service on the web port and is reused for both version
            // calls.
            string token = Call(program.WebPort, "/v1/UserAuthJSONService", "{\"UserId\":\"ADMIN\",\"Password\":\"Admin#2000\",\"CORE_APP_VRSN\":\"1.0.0\"}").GetProperty("TokenID").GetString();
            // Builds the request body; only the app version, the token and the account vary, for
            // example ("1.0.0", token, 500001).
            string request(string version, string tokenId, int can) => "{\"CORE_APP_VRSN\":\"" + version + "\",\"USER_ID\":\"ADMIN\",\"TOKEN_ID\":\"" + tokenId + "\",\"can\":\"" + can + "\"}";

            JsonElement first = Call(program.IrpPort, "/v1/GetAccountDetail", request("1.0.0", token, 500001));
            // The v2 route is asked with another app version and the second account.
            JsonElement second = Call(program.IrpPort, "/v2/GetAccountDetail", request("1.0.1", token, 500002));
            // A token the auth service never issued, sent on the v1 route.
            JsonElement refused = Call(program.IrpPort, "/v1/GetAccountDetail", request("1.0.0", "NO-SUCH-TOKEN", 500001));

            Assert.Equal(500001, first.GetProperty("AccountNo").GetInt32());
            // USDOT is the account plus 1000000: 500001 gives 1500001.
            Assert.Equal(1500001, first.GetProperty("USDOT").GetInt32());
            Assert.Equal(500002, second.GetProperty("AccountNo").GetInt32());
            Assert.Equal(1500002, second.GetProperty("USDOT").GetInt32());
            Assert.Equal("JOHN SMITH", second.GetProperty("ContactName").GetString());
            Assert.Equal(0, second.GetProperty("ProblemDto").GetProperty("PassFailFlag").GetInt32());
            // The refused call still returns a success status, since Call passed it; the refusal
            // shows only as PassFailFlag 4 and account number 0.
            Assert.Equal(4, refused.GetProperty("ProblemDto").GetProperty("PassFailFlag").GetInt32());
            Assert.Equal(0, refused.GetProperty("AccountNo").GetInt32());
        }

        [Fact]
        public void The_IRP_API_and_service_answer_each_accounts_fleet_and_status_and_nothing_for_an_unknown_one()
        {
            IrpSite.User user = program.SignIn();
            foreach (int can in IrpSite.Customers) program.AccountWithFleet(user, can);
            // The fleet query asks for fleet 1 at the account's latest expiry year and latest
            // month, each taken as a separate MAX over its fleet rows.
            string fleet(int can) => "/API/IRP/getFleetDto?accountNbr=" + can + "&fltNbr=1&fltExpYear=" + program.Scalar("SELECT MAX(FL_EXP_CCYY) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can)
                + "&fltExpMm=" + program.Scalar("SELECT MAX(FL_EXP_MM) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can);

            JsonElement first = Call(program.IrpPort, fleet(500001));
            JsonElement second = Call(program.IrpPort, fleet(500002));
            // The same query with only the account number swapped, so the year and month stay
            // those of 500001; it is sent by hand because its 204 reply has no JSON for Call to
            // parse.
            var unknown = new HttpRequestMessage(HttpMethod.Get, "http://localhost:" + program.IrpPort + fleet(500001).Replace("500001", "599999"));
            unknown.Headers.Referrer = new Uri("http://localhost:" + program.IrpPort + "/");

            Assert.Equal(500001, first.GetProperty("AccountNbr").GetInt32());
            Assert.Equal(500002, second.GetProperty("AccountNbr").GetInt32());
            Assert.Equal("JOHN SMITH", second.GetProperty("ContactName").GetString());
            Assert.Equal(System.Net.HttpStatusCode.NoContent, client.SendAsync(unknown).Result.StatusCode);
            // The IRP service's account status: "A" for an active account, blank for none.
            string status(int can)
            {
                // The status route returns raw text rather than JSON, so its body is read as it
                // stands instead of through Call.
                var request = new HttpRequestMessage(HttpMethod.Get, "http://localhost:" + program.IrpPort + "/api/IRPService/getIRPAccountStatus?accNbr=" + can);
                request.Headers.Referrer = new Uri("http://localhost:" + program.IrpPort + "/");
                return client.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
            }
            Assert.Equal("A", status(500002));
            // An account not on file answers with an empty body.
            Assert.Equal("", status(599999));
        }

        [Fact]
        public void A_batch_run_from_the_batch_page_is_found_by_the_inquiry_and_viewed_with_its_steps()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("BATCH PROCESS");
            Assert.EndsWith("/IRP/BatchProcesses/ProcessRequest/BatchProcess", user.Address);
            // The messages are kept here and checked only after the run has been waited for.
            user.Press("Proceed", ("BatchProcess", "STALE_DATED_SUPPLEMENTS"));
            string messages = string.Join(" | ", user.Messages());
            // Polls up to 300 times at 200 ms, about 60 seconds, until a run of this code is out
            // of status P; a finished run from earlier also ends the wait.
            for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'STALE_DATED_SUPPLEMENTS' AND STATUS <> 'P'")) == 0; i++) System.Threading.Thread.Sleep(200);
            // MAX over every run of this code must be C, so any run whose status sorts after C
            // would fail this.
            Assert.Equal("C", program.Scalar("SELECT MAX(STATUS) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'STALE_DATED_SUPPLEMENTS'"));

            user.Menu("IRP BATCH INQUIRY");
            Assert.EndsWith("/IRP/BatchProcesses/ProcessRequest/BatchProcessInquiry", user.Address);
            // The inquiry range runs from today to tomorrow, written in MM/dd/yyyy.
            string tomorrow = DateTime.Today.AddDays(1).ToString("MM/dd/yyyy");
            user.Press("PROCEED", ("AppType", "I"), ("BatchCode", "STALE_DATED_SUPPLEMENTS"), ("RunFrmDate", IrpSite.Today), ("RunToDate", tomorrow));
            Assert.Contains("STALE_DATED_SUPPLEMENTS", user.Text);
            // Posts the grid's own query with an empty batch code, so every run in the range comes
            // back; the sort and paging fields are those a data table sends.
            JsonElement runs = JsonDocument.Parse(user.Post("/IRP/BatchProcesses/fillInquiryGridView", ("AppType", "I"), ("BatchCode", ""), ("Status", ""), ("FromDate", IrpSite.Today), ("ToDate", tomorrow),
                ("IPAddress", ""), ("UserID", ""), ("sColumns", "LINK"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"))).RootElement;
            // The runs of the day, of every batch code (another test's RMS run among them).
            JsonElement run = runs.GetProperty("data").EnumerateArray().First(r => r[2].GetString().StartsWith("STALE_DATED_SUPPLEMENTS"));
            // Column 2 holds the code and description, column 0 the id the view takes and column 1
            // the batch id its activity grid takes.
            Assert.Equal("STALE_DATED_SUPPLEMENTS - STALE DATED SUPPLEMENTS", run[2].GetString());

            user.Get("/IRP/BatchProcesses/ProcessRequest/BatchProcessView?id=" + run[0].GetString());
            Assert.Contains("STALE_DATED_SUPPLEMENTS - STALE DATED SUPPLEMENTS Status C - COMPLETED", user.Text);
            // The run's activities, as the view's grid asks them; the data layer stores strings upper-cased.
            string activities = user.Post("/IRP/BatchProcesses/fillViewGrid", ("Batch ID", run[1].GetString()));
            Assert.Contains("ENTERING IN STALEDATED SUPPLEMENTS", activities);
            // The activity lines are matched exactly as stored, including the space before the
            // colon.
            Assert.Contains("TOTAL NUMBER OF RECORDS :0", activities);
            // Only checks that starting the batch produced some message at all.
            Assert.True(messages.Length > 0);
        }

        [Fact]
        public void The_RMS_batch_books_the_days_deposit_as_a_balanced_accounting_transaction_once()
        {
            IrpSite.User user = program.SignIn();
            // A closed drawer's deposit of today (as 004's deposit writes it): 300.00 USD cash counted by ADMIN, whose
            // mainframe operator id the booking carries.
            program.Execute("UPDATE dbo.MV_USER SET MAINFRAME_USERID = '0007' WHERE USER_ID = 'ADMIN'");
            // Deposit 9001, dated today with status C; this id keys the batch and accounting rows
            // checked below.
            program.Execute("INSERT INTO dbo.MV_DEPOSIT (DEP_ID, DEP_STAT_IND, DEPOSIT_DT, BUS_DT, LOC_ID, OFFICE_ID, CREATE_USERID, CREATE_TS) VALUES (9001, 'C', CAST(GETDATE() AS DATE), CAST(GETDATE() AS DATE), 'HQ', 'HQ', 'ADMIN', GETDATE())");
            // A cash pay type in USD only, with the CAD totals zero.
            program.Execute("INSERT INTO dbo.MV_DEPOSIT_PAY_TYPE (DEP_ID, PAY_TYPE, TOTAL_RECON_AMT_USD, TOTAL_DEPOSIT_AMT_USD, TOTAL_RECON_AMT_CAD, TOTAL_DEPOSIT_AMT_CAD, OFFICE_ID, CREATE_USERID, CREATE_TS) VALUES (9001, 'UICSH', 300.00, 300.00, 0, 0, 'HQ', 'ADMIN', GETDATE())");

            // Counts every run of the code, then waits until the runs outside P outnumber that
            // count; on a second call with one run done, before is 1 and the wait lasts until 2
            // runs are out of P.
            void run()
            {
                int before = Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'RMS_BATCH_PROCESS'"));
                user.Menu("BATCH PROCESS");
                user.Press("Proceed", ("BatchProcess", "RMS_BATCH_PROCESS"), ("ProcessDate", IrpSite.Today));
                Assert.Contains(user.Messages(), m => m.Contains("The batch process has been started."));
                for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'RMS_BATCH_PROCESS' AND STATUS <> 'P'")) == before; i++) System.Threading.Thread.Sleep(200);
            }
            // Two runs in a row: the second must find the deposit already booked and not book it
            // again.
            run();
            run();

            // Both runs completed; the first booked the deposit, the second found it booked.
            Assert.True(Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'RMS_BATCH_PROCESS' AND STATUS <> 'C'")) == 0,
                "a run not completed: " + program.Scalar("SELECT TOP 1 D.ACTIVITY FROM dbo.MCS_BATCH_PROCESS_DETAIL D JOIN dbo.MCS_BATCH_PROCESS P ON P.BATCH_ID = D.BATCH_ID WHERE P.BATCH_CD = 'RMS_BATCH_PROCESS' AND D.ACTIVITY LIKE 'ERROR%'"));
            // Both runs counted the one deposit as a record to handle.
            Assert.Equal(2, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS_DETAIL D JOIN dbo.MCS_BATCH_PROCESS P ON P.BATCH_ID = D.BATCH_ID WHERE P.BATCH_CD = 'RMS_BATCH_PROCESS' AND D.ACTIVITY LIKE 'TOTAL NO. OF RECORDS FOR DEPOSIT :1'")));
            // Only one run reported it as a success.
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS_DETAIL D JOIN dbo.MCS_BATCH_PROCESS P ON P.BATCH_ID = D.BATCH_ID WHERE P.BATCH_CD = 'RMS_BATCH_PROCESS' AND D.ACTIVITY LIKE 'SUCCESS RECORDS FOR DEPOSIT :1'")));
            Assert.Equal("PROCESSED", program.Scalar("SELECT STATUS FROM dbo.MCS_RMS_BATCH WHERE CMCS_ID = 9001 AND REQUEST_TYPE = 'DEPOSIT'"));
            // A subquery giving the scan number recorded for the deposit; the accounting checks
            // below join on it.
            string scan = "(SELECT SCAN_NBR FROM dbo.MCS_RMS_BATCH WHERE CMCS_ID = 9001 AND REQUEST_TYPE = 'DEPOSIT')";
            string entries = "SELECT TRANSACTION_AMT FROM dbo.ACCOUNTING_ENTRY E JOIN dbo.ACCOUNTING_TRANSACTION T ON T.ID = E.ACCOUNTING_TRANSACTION_ID WHERE T.SCAN_NUMBER = " + scan;
            // A single transaction for that scan, despite the two runs.
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.ACCOUNTING_TRANSACTION WHERE SCAN_NUMBER = " + scan)));
            Assert.Equal("F27", program.Scalar("SELECT TRANSACTION_DESC FROM dbo.ACCOUNTING_TRANSACTION WHERE SCAN_NUMBER = " + scan));
            // A 300.00 USD debit to 0077 and a 300.00 credit to 0017 balance each other; the
            // credit's currency is not checked.
            Assert.Equal(300.00m, program.Scalar(entries + " AND DEBIT_FLAG = 'Y' AND ACCOUNT_IDENTIFIER = '0077' AND CURRENCY_UOM_IDENTIFIER = 'USD'"));
            Assert.Equal(300.00m, program.Scalar(entries + " AND DEBIT_FLAG = 'N' AND ACCOUNT_IDENTIFIER = '0017'"));
            // The control total of debits for the scan equals the deposit amount.
            Assert.Equal(300.00m, program.Scalar("SELECT TOTAL_QTY FROM dbo.ACCOUNTING_CONTROL WHERE TOTAL_CODE = 'ACCOUNTING_ENTRY_TOTAL_DEBIT' AND SCAN_NUMBER = " + scan));
        }

        /// <summary>The batch picked on the batch page and proceeded with the fields given; its run waited for, its status.</summary>
        private string ranFromThePage(IrpSite.User user, string batch, params (string, string)[] fields)
        {
            user.Menu("BATCH PROCESS");
            // SelectChanged comes first so the page draws that batch's own fields before Proceed
            // posts them.
            user.Press("SelectChanged", ("BatchProcess", batch));
            user.Press("Proceed", fields);
            Assert.Contains("[I] The batch process has been started.", user.Messages());
            // Same 60-second poll as above, keyed on the batch code passed; any run of that code
            // outside P ends the wait, including an earlier test's.
            for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = '" + batch + "' AND STATUS <> 'P'")) == 0; i++) System.Threading.Thread.Sleep(200);
            // Returns the highest status among every run of that code as text, so one run in E
            // among completed ones returns E.
            return Convert.ToString(program.Scalar("SELECT MAX(STATUS) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = '" + batch + "'"));
        }

        [Fact]
        public void The_estimated_distance_batch_charts_the_fleets_distance_by_jurisdiction_for_a_number_of_years_of_two_digits()
        {
            VehicleTests.Customer(program, 523812, "CHART LINES");
            // The billing page gives the new customer a fleet with distances for the chart.
            IrpSite.User user = BillingTests.OnBilling(program, 523812);   // a fleet's distance: OH 60,000, IN 40,000
            // The fleet's expiry year serves as the estimate year.
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 523812").ToString();
            user.Menu("BATCH PROCESS");
            user.Press("SelectChanged", ("BatchProcess", "ESTIMATED_DISTANCE"));
            // 100 years is one past the accepted range and must be refused before any run starts.
            user.Press("Proceed", ("OperationCode", "R"), ("EstimatedYear", year), ("NoOfYears", "100"));
            Assert.Contains("No. of Years must be between 1 and 99.", user.Messages());   // ValidateNDigitNumber (threw "Not implemented.")

            // Then one year is run to completion through the shared helper.
            Assert.Equal("C", ranFromThePage(user, "ESTIMATED_DISTANCE", ("OperationCode", "R"), ("EstimatedYear", year), ("NoOfYears", "1")));
            user.Press("ViewReport");
            // Asks the report grid that View Report fills, keeps the rows whose column 1 ends in
            // .pdf and takes the last by name; its column 2 path comes URL-escaped.
            string path = JsonDocument.Parse(user.Grid("/IRP/BatchProcesses/fillGridViewJquery", ("BatchProcess", "ESTIMATED_DISTANCE"), ("OperationCode", "R"), ("btnClick", "VIEWREPORT"),
                ("pageFrom", "BATCH PROCESS"))).RootElement.GetProperty("aaData").EnumerateArray().Where(r => r[1].GetString().EndsWith(".pdf")).OrderByDescending(r => r[1].GetString()).First()[2].GetString();
            // The path is unescaped before being passed as reportPath, and the common download
            // route then returns that file.
            user.Get("/IRP/BatchProcesses/ReportDisplayGridSelect?reportPath=" + Uri.UnescapeDataString(path));
            string chart = LedgerReportTests.PdfText(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));
            Assert.Matches("EstimatedPercentNoOfVehicleIN\\d+", chart);   // the AvdChart's rows, by jurisdiction
            Assert.Contains("OH", chart);
        }

        [Fact]
        public void The_vehicle_safety_check_picked_from_its_operations_runs_over_the_registered_vehicles()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("BATCH PROCESS");
            user.Press("SelectChanged", ("BatchProcess", "VEHICLE_SAFETY_CHECK"));
            // The operation list drawn after SelectChanged must offer operation 4.
            Assert.Contains("4 - ALL", user.Text);   // VEHSFTYLIST
            Assert.Equal("C", ranFromThePage(user, "VEHICLE_SAFETY_CHECK", ("OperationCode", "4")));   // an operation Constants.VehicleSafetyOperations lacked ended E
            // Exactly one detail row with this exact text across every run of this batch code.
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS_DETAIL D JOIN dbo.MCS_BATCH_PROCESS P ON P.BATCH_ID = D.BATCH_ID WHERE P.BATCH_CD = 'VEHICLE_SAFETY_CHECK' AND D.ACTIVITY = 'GENERATING PRISM LETTER..'")));
        }

        [Fact]
        public void The_RMS_agent_API_books_the_deposit_of_the_date_it_is_given_and_answers_its_scan_number()
        {
            // Yesterday's deposit of a 120.00 USD check (as 004's deposit writes it), counted by ADMIN; today's (if another test made one) is not this date's.
            program.Execute("UPDATE dbo.MV_USER SET MAINFRAME_USERID = '0007' WHERE USER_ID = 'ADMIN'");
            // Deposit 9002, dated yesterday in yyyy-MM-dd for SQL, while the API below takes the
            // same date in MM/dd/yyyy.
            program.Execute("INSERT INTO dbo.MV_DEPOSIT (DEP_ID, DEP_STAT_IND, DEPOSIT_DT, BUS_DT, LOC_ID, OFFICE_ID, CREATE_USERID, CREATE_TS) VALUES (9002, 'C', '" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "', '" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "', 'HQ', 'HQ', 'ADMIN', GETDATE())");
            // A check pay type in USD only, with the CAD totals zero.
            program.Execute("INSERT INTO dbo.MV_DEPOSIT_PAY_TYPE (DEP_ID, PAY_TYPE, TOTAL_RECON_AMT_CAD, TOTAL_DEPOSIT_AMT_CAD, TOTAL_RECON_AMT_USD, TOTAL_DEPOSIT_AMT_USD, OFFICE_ID, CREATE_USERID, CREATE_TS) VALUES (9002, 'UICHK', 0, 0, 120.00, 120.00, 'HQ', 'ADMIN', GETDATE())");

            // A GET on the IRP port; the mode and the date pick the deposit to book.
            JsonElement answer = Call(program.IrpPort, "/API/RMSAgent/doRMSActivityForDeposit?Mode=DEPOSIT&DepositDt=" + DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy"));

            int scan = answer.GetProperty("ScanNbr").GetInt32();
            // When no scan number comes back, the whole answer becomes the failure message.
            Assert.True(scan > 0, answer.ToString());
            Assert.Equal(1, answer.GetProperty("RmsBatchResponse").GetProperty("SuccessRecords").GetInt32());
            // The scan number returned must be the one recorded for deposit 9002.
            Assert.Equal(scan, Convert.ToInt32(program.Scalar("SELECT SCAN_NBR FROM dbo.MCS_RMS_BATCH WHERE CMCS_ID = 9002 AND REQUEST_TYPE = 'DEPOSIT'")));
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.ACCOUNTING_TRANSACTION WHERE SCAN_NUMBER = " + scan)));
            // That scan's debit is 120.00 USD to 0077.
            Assert.Equal(120.00m, program.Scalar("SELECT TRANSACTION_AMT FROM dbo.ACCOUNTING_ENTRY E JOIN dbo.ACCOUNTING_TRANSACTION T ON T.ID = E.ACCOUNTING_TRANSACTION_ID WHERE T.SCAN_NUMBER = " + scan
                + " AND E.DEBIT_FLAG = 'Y' AND E.ACCOUNT_IDENTIFIER = '0077' AND E.CURRENCY_UOM_IDENTIFIER = 'USD'"));
        }

        [Fact]
        public void The_account_list_of_a_fleet_year_is_shown_as_a_PDF_and_exported_as_a_workbook_listing_the_active_fleets_only()
        {
            IrpSite.User user = program.SignIn();
            foreach (int can in IrpSite.Customers) program.AccountWithFleet(user, can);
            // 500001's fleet active (as the fleet page makes it), 500002's inactive: the account list is of active fleets.
            program.Execute("UPDATE dbo.MCS_IR_FL SET FL_STATUS_IND = 'I' WHERE ACCOUNT_NBR = 500002");
            // Year and month are the maxima of 500001's fleet rows, taken independently.
            string year = program.Scalar("SELECT MAX(FL_EXP_CCYY) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500001").ToString();
            string month = program.Scalar("SELECT MAX(FL_EXP_MM) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500001").ToString();

            user.Menu("ACCOUNT_LIST");
            user.Press("Proceed", ("Year", year), ("Month", month), ("ElecDevType", "D"));
            // The page links the download route once the report is ready.
            Assert.Contains("IRP/General/ProcessRequest/FileReportDownload", user.Page);
            byte[] pdf = user.Download("/IRP/General/ProcessRequest/FileReportDownload");
            // The first four bytes read as ASCII must be the PDF header.
            Assert.Equal("%PDF", Encoding.ASCII.GetString(pdf, 0, 4));

            user.Menu("ACCOUNT_LIST");
            user.Press("Proceed", ("Year", year), ("Month", month), ("ElecDevType", "X"));
            user.Get("/IRP/General/ProcessRequest/FileReportDownload");      // an Excel file is offered first
            var book = new NPOI.HSSF.UserModel.HSSFWorkbook(new System.IO.MemoryStream(user.Download("/IRP/General/ProcessRequest/FileReportDownload?getFile=Y")));
            var sheet = book.GetSheetAt(0);
            // Every cell of the first sheet as text, kept as a list so the checks below match
            // whole cells.
            var cells = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null).SelectMany(r => r.Cells).Select(c => c.ToString()).ToList();
            // An exact match on a cell's text; on failure the message lists every cell.
            Assert.True(cells.Contains("500001"), string.Join(",", cells));
            Assert.Contains("ACME TRUCKING", cells);
            // The inactive fleet's account must not be the text of any cell.
            Assert.DoesNotContain("500002", cells);
        }

        [Fact]
        public void The_vehicle_status_report_of_each_fleet_is_a_PDF_headed_by_its_registrant()
        {
            IrpSite.User user = program.SignIn();
            foreach (int can in IrpSite.Customers) program.AccountWithFleet(user, can);
            string report(int can)
            {
                user.Menu("VEHICLE STATUS REPORT");
                // Fleet 1 at the account's latest expiry year and month, for all vehicles, shown
                // on screen.
                user.Press("Search", ("AccountNO", can.ToString()), ("FleetNo", "1"), ("FleetExpYear", program.Scalar("SELECT MAX(FL_EXP_CCYY) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can).ToString()),
                    ("FleetExpMonth", program.Scalar("SELECT MAX(FL_EXP_MM) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = " + can).ToString()), ("chkForAllVeh", "true"), ("ElecDevType", "D"));
                Assert.Contains("IRP/General/ProcessRequest/FileReportDownload", user.Page);
                // The PDF is read with iTextSharp and disposed when the local function returns.
                using var pdf = new iTextSharp.text.pdf.PdfReader(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));
                // Each page's raw content stream is read as ASCII and every text in parentheses,
                // PDF's literal strings, is kept; they are joined and their spaces removed.
                return string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                    .SelectMany(p => System.Text.RegularExpressions.Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
            }

            // Both reports are made before any assertion runs.
            string first = report(500001), second = report(500002);

            // The fleet's header: its registrant and account.
            Assert.Contains("ACMETRUCKING", first);
            Assert.Contains("500001", first);
            Assert.Contains("VehicleStatus", first);
            Assert.Contains("ZENITHHAULING", second);
            Assert.Contains("500002", second);
            // The second fleet's report must not carry the first one's registrant.
            Assert.DoesNotContain("ACMETRUCKING", second);
        }

        /// <summary>The search without For All Vehicles lists the fleet's supplements (its grid's call, drawn by nothing before); the one picked gives its report (DISPLAY_PAGE_ADMIN_VEHICLE_STATUS_REPORT: no view).</summary>
        [Fact]
        public void A_supplement_picked_in_the_vehicle_status_search_gives_its_report()
        {
            VehicleTests.Customer(program, 530041, "ORBIT CARRIERS");
            // ToConfirmation bills the new customer's fleet without paying it, and the rest of the
            // test uses that billed supplement.
            IrpSite.User user = PaymentTests.ToConfirmation(program, out _, 530041, "1XKAD49X0CJ530041");   // its tractor billed
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 530041").ToString();

            user.Menu("VEHICLE STATUS REPORT");
            // No month and no For All Vehicles: the page answers with the supplements grid rather
            // than a file.
            user.Press("Search", ("AccountNO", "530041"), ("FleetNo", "1"), ("FleetExpYear", year), ("ElecDevType", "D"));
            Assert.Contains("Admin/getGvVehicleStatus", user.Page);
            // Posts the grid's query and expects exactly one row; Single throws when the fleet has
            // none or more.
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Grid("/IRP/Admin/getGvVehicleStatus", ("AccountNo", "530041"), ("FleetNo", "1"), ("FleetExpYear", year), ("FleetExpMonth", ""),
                ("SupplementNo", ""), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "100"), ("sColumns", "ACCOUNT_NBR"), ("iSortCol_0", "0")))["aaData"].Single().ToObject<string[]>();
            // The account in column 1 and the values 000 and AAC in columns 6 and 7.
            Assert.Equal(new[] { "530041", "000", "AAC" }, new[] { row[1], row[6], row[7] });
            // The last column holds the row's escaped grid argument, which is unescaped and posted
            // as the selection.
            user.Press("GridSelectAction", ("grid_argument", Uri.UnescapeDataString(row[^1])));
            Assert.Contains("IRP/General/ProcessRequest/FileReportDownload", user.Page);
            using var pdf = new iTextSharp.text.pdf.PdfReader(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));
            // The same extraction of literal strings as the status report uses, here without
            // removing spaces, since the VIN has none.
            Assert.Contains("1XKAD49X0CJ530041", string.Concat(Enumerable.Range(1, pdf.NumberOfPages).SelectMany(p => System.Text.RegularExpressions.Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))));   // the supplement's tractor
        }

        [Fact]
        public void The_county_distribution_accounting_spreadsheet_of_a_month_lists_each_countys_distributed_fee()
        {
            IrpSite.User user = program.SignIn();
            // A county with FIPS county code 21 and a distribution row keyed by the same code, so
            // the report can join them.
            program.Execute("INSERT INTO dbo.CD_COUNTY (CNTY_NAME, FIPS_CNTY_CD, FIPS_JUR_CD, VENDER_ACC) VALUES ('LARAMIE', 21, 56, 7001)");
            // A distributed fee of 125.50 for the year and month inserted.
            program.Execute("INSERT INTO dbo.MCS_INIT_MNTH_DIST (UID1, YEAR, MONTH, FIPS_CNTY_CD, SRVC_FEE_TYPE, DIST_FEE_M) VALUES (1, 2026, 3, 21, 'IrpRemittanceAmt', 125.50)");

            user.Menu("COUNTY DISTRIBUTION REPORT");
            // Report type AF for that month and year, with delivery type C, so the file is read
            // below as CSV text.
            user.Press("btn_Proceed", ("ReportType", "AF"), ("ReportMonth", "Mar"), ("ReportYear", "2026"), ("ElecDelType", "C"));
            Assert.Contains("IRP/General/ProcessRequest/FileReportDownload", user.Page);
            user.Get("/IRP/General/ProcessRequest/FileReportDownload");
            // The file's bytes are read as ASCII text.
            string csv = Encoding.ASCII.GetString(user.Download("/IRP/General/ProcessRequest/FileReportDownload?getFile=Y"));
            Assert.Contains("2026 MARCH ACCOUNTING SPREADSHEET", csv);
            // Exactly one line names the county; Single fails on none or on duplicates.
            string laramie = csv.Split('\n').Single(line => line.Contains("LARAMIE"));
            Assert.Contains("125.50", laramie);
        }

        [Fact]
        public void The_report_search_refuses_an_account_list_for_a_year_out_of_range()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("ACCOUNT_LIST");
            Assert.EndsWith("/IRP/Admin/ProcessRequest/ReportMaintenance", user.Address);
            // Year 1 is outside the accepted range; no month is given.
            user.Press("Proceed", ("Year", "1"), ("ElecDevType", "D"));

            Assert.Contains(user.Messages(), m => m.Contains("must be between"));
            // No download link appears when validation fails.
            Assert.DoesNotContain("FileReportDownload", user.Page);
        }

        [Fact]
        public void The_report_search_offers_the_administration_fee_revenue_the_agencys_offices_and_asks_its_dates()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("ADMINISTRATION FEE REVENUE");
            Assert.EndsWith("/IRP/Admin/ProcessRequest/ReportMaintenance", user.Address);
            // All offices, then those of types I, B and W (HQ, WEB, 986), not the permit offices.
            string offices = System.Text.RegularExpressions.Regex.Match(user.Page, "<select[^>]*name=\"ServiceLocation\"[^>]*>(.*?)</select>",
                System.Text.RegularExpressions.RegexOptions.Singleline).Groups[1].Value;
            // The order is the order in which the select draws the options: the all-offices option
            // first, then the offices.
            Assert.Equal(new[] { "ALL OFFICE", "986 - EXTERNAL USERS", "HQ - HEAD OFFICE", "WEB - WEB" },
                System.Text.RegularExpressions.Regex.Matches(offices, "<option[^>]*>([^<]+)<").Select(m => m.Groups[1].Value));
            // Proceed with no dates gives one message for each date field.
            user.Press("Proceed");
            Assert.Equal(new[] { "Enter a valid From Date.", "Enter a valid To Date." }, user.Messages());
        }

        /// <summary>Each report's page draws the fields its Proceed reads (its row's field, * where marked required), not every report's.</summary>
        [Fact]
        public void The_report_search_draws_only_the_fields_of_the_report_picked_its_required_ones_marked()
        {
            IrpSite.User user = program.SignIn();
            // Each table row becomes the name of its first input or select, with * appended when
            // the row has the required flag class; a row without a field gives an empty name.
            string[] fields() => System.Text.RegularExpressions.Regex.Matches(user.Page, "<tr><td>(.*?)</tr>", System.Text.RegularExpressions.RegexOptions.Singleline).Select(row => System.Text.RegularExpressions.Regex.Match(row.Value, "<(?:input|select)[^>]*name=\"(\\w+)\"").Groups[1].Value
                + (row.Value.Contains("elreria-label__flag") ? "*" : "")).ToArray();
            user.Menu("LARGE_ACCOUNTS");
            // The names come in the order of the rows on the page.
            Assert.Equal(new[] { "ElecDevType", "FleetExpYear*", "NumberofVehicles*" }, fields());
            user.Menu("CERTIFIED CHEQUE REPORT");
            // This report has no required field.
            Assert.Equal(new[] { "ElecDevType", "FromDate", "EmailId" }, fields());
            // Its Proceed shows (D), e-mails (E) or writes a CSV (C): no Excel, which it has no branch for.
            Assert.Equal(new[] { "D", "E", "C" }, System.Text.RegularExpressions.Regex.Matches(user.Page, "<option[^>]*value=\"(\\w)\"").Select(m => m.Groups[1].Value));
        }
    

        [Fact]
        public void The_PRISM_suspension_letter_of_a_suspended_account_is_printed_with_its_enclosure_and_its_vehicles_marked_printed()
        {
            IrpSite.User user = program.SignIn();
            // The account whose name and padded USDOT the letter must show.
            program.AccountWithFleet(user, 500002);
            // A vehicle of the account the PRISM run left suspended and pending (as McsIrPrismSuspVehDaoSql's insert writes it).
            program.Execute("INSERT INTO dbo.MCS_IR_PRISM_SUSP_VEH (UID1, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, VEH_ID, VIN, USDOT_NBR, TIN, PROC_STATUS, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) "
                + "VALUES (NEXT VALUE FOR dbo.SEQ_MCS_IR_PRISM_SUSP_VEH__UID1, 500002, 1, 2027, 12, 0, 1, '1FUJA6CK12LJ00001', 1500002, 987654321, 'PND', GETDATE(), 'PRISM', GETDATE(), 'PRISM')");

            user.Menu("PRISM SUSPENSION LETTER");
            Assert.EndsWith("/IRP/Admin/ProcessRequest/PrismSuspensionSearch", user.Address);
            // A search by account on the letter type; the pending vehicle row makes the account a
            // record.
            user.Press("btn_Proceed", ("prismsuspensiontype", "PrismSuspensionLetter"), ("AccountNo", "500002"));
            Assert.DoesNotContain("No record found.", user.Text);
            // The page's grid of the suspended carriers (its script asks it so), its row picked.
            JsonElement grid = JsonDocument.Parse(user.Post("/IRP/Admin/getCustomerList", ("AccountNo", "500002"), ("TIN", ""), ("USDOT", ""),
                ("sColumns", ",ACCOUNT_NBR,TIN,USDOT_NBR,"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"))).RootElement;
            // Exactly one row is expected, since only one suspended vehicle row was inserted for
            // the account.
            JsonElement row = grid.GetProperty("aaData").EnumerateArray().Single();
            Assert.Equal("500002", row[1].GetString());
            user.Menu("PRISM SUSPENSION LETTER");
            // The menu is opened again and column 4 of the row is posted as the selection
            // argument.
            user.Press("btn_Select", ("grid_argument", row[4].GetString()));
            Assert.Contains("ZENITH HAULING", user.Page);
            // The enclosure text typed on the address panel is both stored as a comment and
            // printed on the letter.
            user.Press("btn_Proceed", ("addressInfo", "ENCLOSED: PRISM OUT OF SERVICE ORDER"));
            // A second Proceed produces the letter.
            user.Press("btn_Proceed");

            Assert.Contains("IRP/General/ProcessRequest/FileReportDownload", user.Page);
            // Printing moves the vehicle row from PND to PRC.
            Assert.Equal("PRC", program.Scalar("SELECT PROC_STATUS FROM dbo.MCS_IR_PRISM_SUSP_VEH WHERE ACCOUNT_NBR = 500002"));
            // The comment is found through the comment number stored on the vehicle row.
            Assert.Equal("ENCLOSED: PRISM OUT OF SERVICE ORDER", program.Scalar("SELECT C.COMMENT_TXT FROM dbo.MCS_COMMENT C JOIN dbo.MCS_IR_PRISM_SUSP_VEH P ON P.COMMENT_NBR = C.COMMENT_NBR WHERE P.ACCOUNT_NBR = 500002"));
            // The letter: the carrier, its USDOT and the enclosure typed.
            using var pdf = new iTextSharp.text.pdf.PdfReader(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));
            string letter = string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                .SelectMany(p => System.Text.RegularExpressions.Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
            Assert.Contains("ZENITHHAULING", letter);
            // The USDOT padded to nine digits: 1500002 gives 001500002.
            Assert.Contains("001500002", letter);
            Assert.Contains("ENCLOSED:PRISMOUTOFSERVICEORDER", letter);
        }

        [Fact]
        public void The_PRISM_suspension_search_refuses_an_empty_search_and_lists_nothing_for_an_account_not_suspended()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("PRISM SUSPENSION LETTER");
            user.Press("btn_Proceed", ("prismsuspensiontype", "PrismSuspensionLetter"));
            // This page lists its messages in its own summary markup (read as the page's text).
            Assert.Contains("Enter at least one search criterion.", user.Text);

            // An account with no suspended vehicle rows gives the no-record text and no download
            // link.
            user.Press("btn_Proceed", ("prismsuspensiontype", "PrismSuspensionLetter"), ("AccountNo", "599999"));
            Assert.Contains("No record found.", user.Text);
            Assert.DoesNotContain("FileReportDownload", user.Page);
        }

        [Fact]
        public void A_gratis_request_is_listed_in_the_gratis_work_queue_and_opened_on_its_details()
        {
            IrpSite.User user = program.SignIn();
            // A gratis run's vehicle and its queue entry (as McsWorkQueueDaoSql's insert writes it; a new entry's status blank).
            program.Execute("INSERT INTO dbo.MCS_GRATIS_WORKQUEUE_HEADER (RUN_NBR, HEADER_DT, RECORD_COUNT) VALUES (70001, GETDATE(), 1); "
                + "INSERT INTO dbo.MCS_GRATIS_WORKQUEUE_DETAIL (UID1, RUN_NBR, VIN_ID, MODEL_CCYY, MODEL_MAKE_IND, FUEL_TYPE_IND, BODY_STYLE_IND, OWNER_NAME) "
                + "VALUES (1, 70001, '1GRAT00000000001', '2024', 'FORD', 'D', 'TK', 'GRATIS MUNICIPAL FLEET'); "
                + "INSERT INTO coo.MCS_WORK_QUEUE (QUEUE_ID, ACCOUNT_NBR, STATUS, RUN_NBR, UID1, CREATE_TS, CREATE_USERID) VALUES (70001, 570001, '', 70001, 1, GETDATE(), 'GRATIS')");

            user.Menu("GRATIS WORK QUEUE");
            Assert.EndsWith("/IRP/Admin/ProcessRequest/GratisWorkQueue", user.Address);
            // The search is by the queue entry's account number.
            user.Press("Submit", ("AccountNo", "570001"));
            Assert.Contains("gvWorkQueue", user.Page);
            // The page's grid (its script asks it so) lists the request; its row picked.
            JsonElement grid = JsonDocument.Parse(user.Post("/IRP/Admin/getGvgWorkQueuList", ("ReportDate", ""), ("VIN", ""), ("AccountNo", "570001"), ("Status", ""),
                ("sColumns", ",VIN_ID,MODEL_CCYY,MODEL_MAKE_IND,FUEL_TYPE_IND,BODY_STYLE_IND,OWNER_NAME,STATUS,REASONS"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"))).RootElement;
            JsonElement row = grid.GetProperty("aaData").EnumerateArray().Single();
            // Column 0 is the queue id, which is also the grid argument selected below.
            Assert.Equal(70001, row[0].GetInt32());
            Assert.Equal("1GRAT00000000001", row[1].GetString());
            Assert.Equal("GRATIS MUNICIPAL FLEET", row[6].GetString());
            user.Menu("GRATIS WORK QUEUE");
            // Select posts the queue id as the grid argument from a freshly opened queue page.
            user.Press("Select", ("grid_argument", "70001"));

            Assert.Contains("/IRP/Admin/ProcessRequest/GratisWorkQueueDetails", user.Page);
            // The details page carries the queue id in its QueueId field.
            Assert.Matches("id=\"QueueId\"[^>]*value=\"70001\"", user.Page);
        }

        [Fact]
        public void A_gratis_request_opened_from_the_work_queue_is_saved_with_its_status_and_comment()
        {
            IrpSite.User user = program.SignIn();
            program.Execute("INSERT INTO dbo.MCS_GRATIS_WORKQUEUE_HEADER (RUN_NBR, HEADER_DT, RECORD_COUNT) VALUES (70002, GETDATE(), 1); "
                + "INSERT INTO dbo.MCS_GRATIS_WORKQUEUE_DETAIL (UID1, RUN_NBR, VIN_ID, MODEL_CCYY, OWNER_NAME) VALUES (1, 70002, '1GRAT00000000002', '2024', 'GRATIS COUNTY FLEET'); "
                + "INSERT INTO coo.MCS_WORK_QUEUE (QUEUE_ID, ACCOUNT_NBR, STATUS, RUN_NBR, UID1, CREATE_TS, CREATE_USERID) VALUES (70002, 570002, '', 70002, 1, GETDATE(), 'GRATIS')");
            user.Menu("GRATIS WORK QUEUE");
            user.Press("Submit", ("AccountNo", "570002"));
            user.Press("Select", ("grid_argument", "70002"));

            // Status, e-mail and the first comment row's text are posted under the names the
            // details form uses.
            user.Press("Save", ("Status", "Notify"), ("Email", "fleet@county.example"), ("CommentsVM1.CommentList[0].CommentTxt", "TITLE COPY RECEIVED"));

            // Saving keeps the user on the details page.
            Assert.EndsWith("/IRP/Admin/ProcessRequest/GratisWorkQueueDetails", user.Address);
            Assert.Equal("NOTIFY", program.Scalar("SELECT STATUS FROM coo.MCS_WORK_QUEUE WHERE QUEUE_ID = 70002"));   // the data layer stores text upper-cased
            Assert.Equal("ADMIN", program.Scalar("SELECT LAST_UPD_USERID FROM coo.MCS_WORK_QUEUE WHERE QUEUE_ID = 70002"));
            // Exactly one comment of that text in the whole table, so the text must stay unique to
            // this test.
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_COMMENT WHERE COMMENT_TXT = 'TITLE COPY RECEIVED'")));
        }

        [Fact]
        public void The_reporting_service_panel_lists_the_service_providers_and_fills_in_the_one_chosen()
        {
            // A service provider (client type S) with its business name and physical address.
            program.Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, USDOT_NBR, PARENT_RIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, REG_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500007, 1, 'F', 444555007, 1500007, 5007, 'A', 'S', 'ENT', 'B', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500007, 1, 'SUMMIT PERMIT SERVICES', 'SUMMIT', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500007, 11, 'P', '9 MAIN ST', 'COLUMBUS', 'OH', '43215', 'US', '2026-01-01', 'TEST');");
            IrpSite.User user = program.SignIn();

            // The page lists the provider as its account number, a hyphen and its business name.
            Assert.Contains("500007-SUMMIT PERMIT SERVICES", user.Get("/IRP/PVReportingService/ProcessRequest/PVReportingService"));
            // Filling the panel returns the chosen provider's details; the test checks its name,
            // street and city.
            string chosen = user.Get("/IRP/PVReportingService/fillPanelWithDetails?customerId=500007");
            Assert.Contains("SUMMIT PERMIT SERVICES", chosen);
            Assert.Contains("9 MAIN ST", chosen);
            Assert.Contains("COLUMBUS", chosen);
            // A carrier is no service provider: nothing to fill in.
            Assert.Equal("null", user.Get("/IRP/PVReportingService/fillPanelWithDetails?customerId=500001"));
        }

        [Fact]
        public void A_CJIN_inquiry_by_VIN_with_the_callers_user_name_token_is_answered_with_the_vehicle_and_one_without_or_with_a_bad_password_is_refused()
        {
            // A new customer's fleet with a tractor, billed (BillingTests' distance and weight group, the tractor saved, the documents satisfied).
            program.Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, USDOT_NBR, PARENT_RIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, REG_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500006, 1, 'F', 444555006, 1500006, 5006, 'A', 'B', 'ENT', 'B', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500006, 1, 'ORBIT CARRIERS', 'ORBIT', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500006, 9, 'P', '4 ELM ST', 'DAYTON', 'OH', '45402', 'US', '2026-01-01', 'TEST'), (500006, 10, 'M', 'PO BOX 40', 'DAYTON', 'OH', '45402', 'US', '2026-01-01', 'TEST');");
            IrpSite.User user = BillingTests.OnBilling(program, 500006);
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1FUJGLDR0CLBP8834", "601"));
            user.Press("PROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            // All four form statuses set to C let billing continue with the tractor saved.
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));

            // The inquiry asks by VIN with transaction id T0001, which the log check below looks
            // for.
            string inquiry = "<CJINRequest xmlns=\"http://ct.gov/DOJ/IJIS/ARTS\"><CJINRequestHeader><CJINRequestKey>INQUIRY_VEH_VIN</CJINRequestKey><CJINTranID>T0001</CJINTranID></CJINRequestHeader>"
                + "<CJINRequestInquiry><Vehicle><j:VehicleID><j:ID>1FUJGLDR0CLBP8834</j:ID></j:VehicleID></Vehicle></CJINRequestInquiry></CJINRequest>";
            HttpResponseMessage ask(string credentials)
            {
                // The XML goes escaped in the Value query parameter, with the credentials appended
                // as further parameters.
                var request = new HttpRequestMessage(HttpMethod.Get, "http://localhost:" + program.IrpPort + "/IRP/api/CJINRequest/SubmitCJINQuery?Value=" + Uri.EscapeDataString(inquiry) + credentials);
                request.Headers.Referrer = new Uri("http://localhost:" + program.IrpPort + "/");
                return client.SendAsync(request).Result;
            }

            // The password is escaped because an unescaped # would start the URL's fragment and
            // cut it off.
            HttpResponseMessage taken = ask("&Username=ADMIN&Password.Value=" + Uri.EscapeDataString("Admin#2000"));
            // This success body means only that the request was taken; the answer arrives later in
            // the log row.
            Assert.Equal("{\"root\":\"SUCCESS\"}", taken.Content.ReadAsStringAsync().Result);
            Assert.Contains("T0001", Convert.ToString(program.Scalar("SELECT XML_DATA FROM dbo.UICMASTER WHERE INTERFACETYPE = 'DOJSERVICE'")));   // the request logged
            Assert.Equal("DOJ/HQ", Convert.ToString(program.Scalar("SELECT LAST_UPD_USERID + '/' + OFFICE_ID FROM dbo.UICMASTER WHERE INTERFACETYPE = 'DOJSERVICE'")));   // under the settings' user and office
            // The answer, written to the log row by the lookup's own thread as it was sent: the vehicle of that VIN, its make, weight and owner.
            string answer = "";
            // Polls up to 60 times at 500 ms, about 30 seconds, until the response column holds
            // text.
            for (int i = 0; i < 60 && answer == ""; i++)
            {
                System.Threading.Thread.Sleep(500);
                answer = Convert.ToString(program.Scalar("SELECT RESPONSE_DATA FROM dbo.UICMASTER WHERE INTERFACETYPE = 'DOJSERVICE'"));
            }
            // On failure the message carries both the answer and the row's failure reason.
            Assert.True(answer.Contains("<j:ID>1FUJGLDR0CLBP8834</j:ID>"), answer + Convert.ToString(program.Scalar("SELECT FAILURE_REASON FROM dbo.UICMASTER WHERE INTERFACETYPE = 'DOJSERVICE'")));
            Assert.Contains("<j:VehicleMakeCode>FRHT</j:VehicleMakeCode>", answer);
            Assert.Contains("<j:VehicleRegistrationGrossWeightMeasure>80000</j:VehicleRegistrationGrossWeightMeasure>", answer);
            Assert.Contains("<j:PersonFullName>ACME TRUCKING</j:PersonFullName>", answer);
            Assert.Contains("T601", answer);   // the title number given on the vehicle page (VehicleTests.tractor)
            Assert.DoesNotContain("<ReturnCode>", answer);   // neither No Hit nor Too Many records
            // With no credentials the body names an authentication problem; its status is not
            // checked.
            Assert.Equal("{\"root\":\"Authentication Problem\"}", ask("").Content.ReadAsStringAsync().Result);
            // A wrong password gives a non-success status, unlike the missing credentials above.
            Assert.False(ask("&Username=ADMIN&Password.Value=wrong").IsSuccessStatusCode);
        }

        [Fact]
        public void The_print_API_sends_a_cab_card_and_no_file_outside_the_credential_folders()
        {
            // A few bytes written to both files and later compared through Base64.
            byte[] pdf = { 0x25, 0x50, 0x44, 0x46, 1, 2, 3 };
            // A unique file name, so repeated runs do not collide; the folder is the cab card PDF
            // folder from the shared constants.
            string name = "CabCard_" + Guid.NewGuid().ToString("N") + ".pdf", folder = Utility.Standard.Util.Constants.ReportFolderPath.IRP.CabCardPdf;
            // The same name in the credential folder and in the temp folder, one file inside the
            // allowed folders and one outside.
            string card = System.IO.Path.Combine(folder, name), other = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
            // The folder is created in case it does not exist yet on the machine.
            System.IO.Directory.CreateDirectory(folder);
            System.IO.File.WriteAllBytes(card, pdf);
            System.IO.File.WriteAllBytes(other, pdf);
            try
            {
                // Each path is passed escaped as the request parameter.
                JsonElement sent = Call(program.IrpPort, "/IRP/api/PrintCredentials/getPDFForPrinting?request=" + Uri.EscapeDataString(card));
                JsonElement outside = Call(program.IrpPort, "/IRP/api/PrintCredentials/getPDFForPrinting?request=" + Uri.EscapeDataString(other));

                // The file inside the folder comes back as its exact bytes in Base64.
                Assert.Equal(Convert.ToBase64String(pdf), sent.GetProperty("FileBase64").GetString());
                // The file outside gives ErrorCode 2 while the call still succeeds, since Call
                // passed its status.
                Assert.Equal(2, outside.GetProperty("ErrorCode").GetInt32());
            }
            finally { System.IO.File.Delete(card); System.IO.File.Delete(other); }
        }
    }
}

/*
 * Runs the clearing house load end to end against the running IRP site. Each file test writes a
 * fixed-width clearing-house file into the clearing-house folder, picks it in the CLR file grid of
 * the batch page, starts the run, then polls MCS_BATCH_PROCESS until a new finished run appears
 * before checking the rows the load wrote. Record lays each line out by column offsets. FileRow
 * reloads the page and returns the file's grid row, whose index and full name the Proceed post
 * needs. The API test starts the load over HTTP with no file and checks the run it records.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The clearing house data load (batch CLR) from 019's batch page: a clearing-house file in the clearing-house
    /// folder, picked in the page's file grid and run.
    /// </summary>
    [Collection("IRP site")]
    public class ClearingHouseLoadTests : IClassFixture<IrpSite>
    {
        /// <summary>
        /// The shared site and its database. Runs and files from other tests stay visible, so each
        /// test counts runs before it starts one and picks its file by a unique name.
        /// </summary>
        private readonly IrpSite program;

        public ClearingHouseLoadTests(IrpSite program) { this.program = program; }

        /// <summary>A record of the clearing-house file: its fields placed at their columns, the rest blank.</summary>
        private static string Record(int length, params (int at, string text)[] fields)
        {
            // The row starts as length spaces, and each field overwrites text.Length characters
            // from its offset, so a later field wins where two overlap. A field reaching past
            // length throws. For example, Record(6, (1, "AB")) gives " AB   ".
            char[] row = new string(' ', length).ToCharArray();
            foreach ((int at, string text) in fields) text.CopyTo(0, row, at, text.Length);
            return new string(row);
        }

        /// <summary>CLR picked on the batch page, and the named file's row of the file grid its script asks (fillGridViewJquery, with the page's btnClick);
        /// the user left on the page.</summary>
        private static JsonElement FileRow(IrpSite.User user, string name)
        {
            user.Menu("BATCH PROCESS");
            user.Press("SelectChanged", ("BatchProcess", "CLR"));
            // The grid's post must carry the btnClick value that the page's script sends, so it is
            // read from the page rather than fixed here.
            string btnClick = System.Text.RegularExpressions.Regex.Match(user.Page, "\"btnClick\", \"value\": \"(\\w+)\"").Groups[1].Value;
            JsonElement grid = JsonDocument.Parse(user.Post("/IRP/BatchProcesses/fillGridViewJquery", ("BatchProcess", "CLR"), ("OperationCode", ""), ("btnClick", btnClick),
                ("pageFrom", "BATCH PROCESS"))).RootElement;
            // The grid call does not leave a page behind, so the CLR page is loaded again. The
            // next Press then posts that page's form.
            user.Menu("BATCH PROCESS");
            user.Press("SelectChanged", ("BatchProcess", "CLR"));   // the page again, for its buttons
            // Column 1 holds the file name. Callers read column 2 as the full name and column 4 as
            // the list index. Single throws if the name is absent or listed twice.
            return grid.GetProperty("aaData").EnumerateArray().Single(r => r[1].GetString() == name);
        }

        [Fact]
        public void A_clearing_house_file_picked_on_the_batch_page_stores_its_carrier()
        {
            string year = DateTime.Today.Year.ToString();
            // The header (01) of the home jurisdiction OH counting one record, then the carrier (05) of an IN account.
            string header = Record(110, (0, year), (4, "OH"), (73, "01"), (91, "000000001"));
            // The asserts below read these columns back: the account at 6 as CH_ACCOUNT_NBR 43210,
            // the USDOT number at 163 as 2043210, and the mailing ZIP at 493 as MA_ZIP.
            string carrier = Record(556, (0, year), (4, "IN"), (6, "0043210"), (13, "0001"), (17, "0001"), (21, DateTime.Today.ToString("yyyyMMdd")), (73, "05"),
                (75, "HOOSIER FREIGHT LLC"), (161, "FH"), (163, "2043210"), (170, "351234567"), (179, "HOOSIER"), (249, "5 PENN ST"), (319, "INDIANAPOLIS"), (339, "IN"),
                (341, "46204"), (401, "PO BOX 7"), (471, "INDIANAPOLIS"), (491, "IN"), (493, "46206"), (505, "US"), (508, "001000000"), (535, "OR"), (545, "00000012500"));
            // A fresh GUID keeps the name unique in the shared folder, which FileRow's Single
            // lookup relies on.
            string name = "CH_" + Guid.NewGuid().ToString("N") + ".txt";
            Directory.CreateDirectory("/IRP/ClearingHouseReportPath");
            File.WriteAllText(Path.Combine("/IRP/ClearingHouseReportPath", name), header + "\r\n" + carrier + "\r\n");

            // Counts only runs whose status is not P. The wait below ends when one more run leaves
            // P, so earlier runs do not satisfy it.
            int runs = Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR' AND STATUS <> 'P'"));
            IrpSite.User user = program.SignIn();
            user.Menu("BATCH PROCESS");
            Assert.Contains("Operation Code", user.Text);   // the model's Display resource lblOperartionCode (was the bare property name)
            JsonElement file = FileRow(user, name);
            // No BatchFileList fields are posted, so no file is selected.
            user.Press("Proceed", ("RunDate", IrpSite.Today));   // no file ticked
            Assert.Equal(new[] { "Select at least one item in the list." }, user.Messages());   // GEN1333 (was a 500: no text)
            // The refusal's page is replaced by a fresh CLR page, and the row is read again for
            // the index the post binds to.
            file = FileRow(user, name);   // the file's tick box in the grid, as its script draws it
            // The indexed names bind the tick and full name to the BatchFileList entry at the grid
            // row's index.
            user.Press("Proceed", ("RunDate", IrpSite.Today), ("BatchFileList[" + file[4] + "].isSelect", "true"), ("BatchFileList[" + file[4] + "].FullName", file[2].GetString()));
            Assert.Contains(user.Messages(), m => m.Contains("The batch process has been started."));
            // Waits at most 300 × 200 ms, 60 seconds. On timeout the loop just ends, and the
            // status assertion reports the failure.
            for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR' AND STATUS <> 'P'")) == runs; i++) System.Threading.Thread.Sleep(200);

            // On failure, the message carries the first EXCEPTION activity recorded for a CLR run.
            Assert.True("C".Equals(program.Scalar("SELECT MAX(STATUS) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR'")),
                "the run failed: " + program.Scalar("SELECT TOP 1 D.ACTIVITY FROM dbo.MCS_BATCH_PROCESS_DETAIL D JOIN dbo.MCS_BATCH_PROCESS P ON P.BATCH_ID = D.BATCH_ID WHERE P.BATCH_CD = 'CLR' AND D.ACTIVITY LIKE '%EXCEPTION%'"));
            // BATCH INQUIRY: the run listed (its grid's call), its view's activities counting the carrier loaded (was 0),
            // and View Report's files, as the pages' grids ask them.
            user.Menu("IRP BATCH INQUIRY");
            // Picks the agency application type before the inquiry criteria are posted.
            user.Press("AGENCY", ("AppType", "I"));
            (string, string)[] criteria = { ("AppType", "I"), ("BatchCode", "CLR"), ("Status", ""), ("FromDate", IrpSite.Today), ("ToDate", IrpSite.Today), ("IPAddress", ""), ("UserID", "") };
            user.Press("PROCEED", ("BatchCode", "CLR"), ("RunFrmDate", IrpSite.Today), ("RunToDate", IrpSite.Today));
            Assert.Contains("fillInquiryGridView", user.Page);
            // Sorted ascending on column 0, the last row is taken as this test's run. Column 0 is
            // used as the view's id and column 1 as the batch ID.
            JsonElement run = JsonDocument.Parse(user.Post("/IRP/BatchProcesses/fillInquiryGridView", criteria.Concat(new[] { ("sColumns", "LINK"), ("iSortCol_0", "0"), ("sSortDir_0", "asc") }).ToArray()))
                .RootElement.GetProperty("data").EnumerateArray().Last();
            user.Get("/IRP/BatchProcesses/ProcessRequest/BatchProcessView?id=" + run[0].GetString());
            Assert.Contains("CLR - CLEARING HOUSE", user.Text);
            // The field name "Batch ID", with its space, is posted as the view grid sends it.
            string activities = user.Post("/IRP/BatchProcesses/fillViewGrid", ("Batch ID", run[1].GetString()));
            Assert.Contains("ACCOUNTS READ: 1, EXCEPTIONS: 0", activities);
            Assert.Contains(name.ToUpper(), activities);
            // The report grid for these criteria lists the loaded file by its exact name.
            Assert.Contains("\"" + name + "\"", user.Post("/IRP/BatchProcesses/fillGridViewJquery", criteria.Append(("btnClick", "VIEWREPORT")).ToArray()));
            Assert.Equal("HOOSIER FREIGHT LLC", program.Scalar("SELECT LEGAL_NAME FROM dbo.MCS_IR_CLR_CUST WHERE BASE_JUR = 'IN' AND CH_ACCOUNT_NBR = 43210"));
            Assert.Equal(2043210, Convert.ToInt32(program.Scalar("SELECT USDOT FROM dbo.MCS_IR_CLR_CUST WHERE BASE_JUR = 'IN' AND CH_ACCOUNT_NBR = 43210")));
            Assert.Equal("N", program.Scalar("SELECT RECORD_STATUS FROM dbo.MCS_IR_CLR_CUST WHERE BASE_JUR = 'IN' AND CH_ACCOUNT_NBR = 43210"));
            Assert.Equal("46206", program.Scalar("SELECT MA_ZIP FROM dbo.MCS_IR_CLR_CUST WHERE BASE_JUR = 'IN' AND CH_ACCOUNT_NBR = 43210"));
            File.Delete(Path.Combine("/IRP/ClearingHouseReportPath", name));
        }

        [Fact]
        public void A_clearing_house_vehicle_gets_its_fee_row_with_the_apportioned_fee_of_the_rate_table()
        {
            // The fee table the load calculates by (GA's combined fee, tractors for hire): 1,200.00 for a year up to 80,000 lb.
            program.Execute("INSERT INTO dbo.MCS_IR_STAG_RATE (JUR, IRP_FEE_TYPE, VEH_TYPE, AXLES_SEATS, CARRIER_TYPE, COMMODITY_CLASS, YEARS_IN_SRVC, VEH_WGT, FEE_EFF_CCYYMM, "
                + "FEE_RATE_1_M, FEE_RATE_2_M, FEE_RATE_3_M, FEE_RATE_4_M, FEE_RATE_5_M, FEE_RATE_6_M, FEE_RATE_7_M, FEE_RATE_8_M, FEE_RATE_9_M, FEE_RATE_10_M, FEE_RATE_11_M, FEE_RATE_12_M) "
                + "VALUES ('GA', 'CF', 'TT', 0, 'H', 'A', 0, 80000, '200001', 1200.00, 1100.00, 1000.00, 900.00, 800.00, 700.00, 600.00, 500.00, 400.00, 300.00, 200.00, 100.00)");
            string year = DateTime.Today.Year.ToString(), paid = DateTime.Today.ToString("yyyyMMdd");
            DateTime effective = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The key is 4 + 2 + 7 + 4 + 4 + 8 = 29 characters: year, IN, account, two four-digit
            // numbers and the paid date. That is why each detail record puts its VIN at column 29.
            string key = year + "IN0054321" + "0001" + "0001" + paid;
            // An IN account's supplement: the carrier (05), its fleet's distance (10: 25% of it here), a tractor (15) and its
            // weight and fee (20), under the header of OH counting the four.
            string header = Record(110, (0, year), (4, "OH"), (73, "01"), (91, "000000004"));
            string carrier = Record(556, (0, key), (73, "05"), (75, "WABASH HAULERS INC"), (161, "FH"), (163, "2054321"), (249, "7 MILL ST"), (319, "TERRE HAUTE"), (339, "IN"),
                (341, "47801"), (401, "PO BOX 9"), (471, "TERRE HAUTE"), (491, "IN"), (493, "47808"), (505, "US"), (508, "001000000"), (535, "OR"), (545, "00000030000"));
            // Per the comment above, these distance columns give the fleet its 25% share.
            string distance = Record(115, (0, key), (73, "10"), (75, "000025000"), (84, "A"), (86, "0250000"));
            // Tractor: expiry at 75, one year less a day after the effective first of the month at
            // 83, and the 12 at 91 beside them.
            string tractor = Record(303, (0, key), (29, "1XKAD49X0CJ123456"), (73, "15"), (75, effective.AddYears(1).AddDays(-1).ToString("yyyyMMdd")), (83, effective.ToString("yyyyMMdd")), (91, "12"),
                (93, "2022"), (97, "KW"), (108, "000017000"), (139, "TT"), (141, "03"), (299, "P"));
            // Fee record: 80,000 lb at 75 and 84, and at 93 the fee the jurisdiction collected,
            // which the next test reads back as SRC_REG_FEE_M 300.00.
            string fee = Record(102, (0, key), (29, "1XKAD49X0CJ123456"), (73, "20"), (75, "000080000"), (84, "000080000"), (93, "00030000"), (101, "P"));
            string name = "CH_" + Guid.NewGuid().ToString("N") + ".txt";
            Directory.CreateDirectory("/IRP/ClearingHouseReportPath");
            // Records are joined and terminated with CRLF, in the order header, carrier, distance,
            // tractor, fee.
            File.WriteAllText(Path.Combine("/IRP/ClearingHouseReportPath", name), string.Join("\r\n", header, carrier, distance, tractor, fee) + "\r\n");
            int runs = Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR' AND STATUS <> 'P'"));

            IrpSite.User user = program.SignIn();
            JsonElement file = FileRow(user, name);
            user.Press("Proceed", ("RunDate", IrpSite.Today), ("BatchFileList[" + file[4] + "].isSelect", "true"), ("BatchFileList[" + file[4] + "].FullName", file[2].GetString()));
            for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR' AND STATUS <> 'P'")) == runs; i++) System.Threading.Thread.Sleep(200);
            // Deleted before the assertions, so a failed check leaves no file for later grids.
            File.Delete(Path.Combine("/IRP/ClearingHouseReportPath", name));

            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_CLR_FEE WHERE VIN_ID = '1XKAD49X0CJ123456'")));
            Assert.Equal("F", program.Scalar("SELECT CMV_FL_TYPE FROM dbo.MCS_IR_CLR_FEE WHERE VIN_ID = '1XKAD49X0CJ123456'"));   // for hire
            Assert.Equal(80000, Convert.ToInt32(program.Scalar("SELECT MAX_GROSS_WGT_LBS FROM dbo.MCS_IR_CLR_FEE WHERE VIN_ID = '1XKAD49X0CJ123456'")));
            // 1,200.00 × 25% = 300.00, one fee row for the VIN.
            Assert.Equal(300.00m, program.Scalar("SELECT CALC_REG_FEE_M FROM dbo.MCS_IR_CLR_FEE WHERE VIN_ID = '1XKAD49X0CJ123456'"));   // 1,200.00 for 12 months at 25%
        }

        /// <summary>Each fee row keeps the fee its jurisdiction collected, and a second tractor heavier than the rate table
        /// reaches gets no calculated fee, not the first one's.</summary>
        [Fact]
        public void A_second_tractor_past_the_rate_table_gets_no_fee_of_the_first_and_each_keeps_its_collected_fee()
        {
            program.Execute("INSERT INTO dbo.MCS_IR_STAG_RATE (JUR, IRP_FEE_TYPE, VEH_TYPE, AXLES_SEATS, CARRIER_TYPE, COMMODITY_CLASS, YEARS_IN_SRVC, VEH_WGT, FEE_EFF_CCYYMM, "
                + "FEE_RATE_1_M, FEE_RATE_2_M, FEE_RATE_3_M, FEE_RATE_4_M, FEE_RATE_5_M, FEE_RATE_6_M, FEE_RATE_7_M, FEE_RATE_8_M, FEE_RATE_9_M, FEE_RATE_10_M, FEE_RATE_11_M, FEE_RATE_12_M) "
                + "VALUES ('GA', 'CF', 'TT', 0, 'H', 'A', 0, 80000, '200001', 1200.00, 1100.00, 1000.00, 900.00, 800.00, 700.00, 600.00, 500.00, 400.00, 300.00, 200.00, 100.00)");
            string year = DateTime.Today.Year.ToString(), paid = DateTime.Today.ToString("yyyyMMdd");
            DateTime effective = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // A different account from the previous test, so its fee rows do not mix with that
            // test's.
            string key = year + "IN0054322" + "0001" + "0001" + paid;
            // The supplement of the test above with a second tractor (15) of 90,000 lb (20), past the table's 80,000.
            string header = Record(110, (0, year), (4, "OH"), (73, "01"), (91, "000000006"));
            string carrier = Record(556, (0, key), (73, "05"), (75, "WABASH HAULERS INC"), (161, "FH"), (163, "2054322"), (249, "7 MILL ST"), (319, "TERRE HAUTE"), (339, "IN"),
                (341, "47801"), (401, "PO BOX 9"), (471, "TERRE HAUTE"), (491, "IN"), (493, "47808"), (505, "US"), (508, "001000000"), (535, "OR"), (545, "00000060000"));
            string distance = Record(115, (0, key), (73, "10"), (75, "000025000"), (84, "A"), (86, "0250000"));
            // SelectMany keeps each vehicle's tractor record directly before its fee record, the
            // order the file needs.
            string[] vehicles = new[] { ("1XKAD49X0CJ223456", "000080000"), ("1XKAD49X0CJ323456", "000090000") }.SelectMany(v => new[]
            {
                Record(303, (0, key), (29, v.Item1), (73, "15"), (75, effective.AddYears(1).AddDays(-1).ToString("yyyyMMdd")), (83, effective.ToString("yyyyMMdd")), (91, "12"),
                    (93, "2022"), (97, "KW"), (108, "000017000"), (139, "TT"), (141, "03"), (299, "P")),
                Record(102, (0, key), (29, v.Item1), (73, "20"), (75, v.Item2), (84, v.Item2), (93, "00030000"), (101, "P"))
            }).ToArray();
            string name = "CH_" + Guid.NewGuid().ToString("N") + ".txt";
            Directory.CreateDirectory("/IRP/ClearingHouseReportPath");
            File.WriteAllText(Path.Combine("/IRP/ClearingHouseReportPath", name), string.Join("\r\n", new[] { header, carrier, distance }.Concat(vehicles)) + "\r\n");
            int runs = Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR' AND STATUS <> 'P'"));

            IrpSite.User user = program.SignIn();
            JsonElement file = FileRow(user, name);
            user.Press("Proceed", ("RunDate", IrpSite.Today), ("BatchFileList[" + file[4] + "].isSelect", "true"), ("BatchFileList[" + file[4] + "].FullName", file[2].GetString()));
            for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR' AND STATUS <> 'P'")) == runs; i++) System.Threading.Thread.Sleep(200);
            File.Delete(Path.Combine("/IRP/ClearingHouseReportPath", name));

            // The 80,000 lb tractor: the rate table gives 300.00, and the collected fee is also
            // 300.00.
            Assert.Equal(300.00m, program.Scalar("SELECT CALC_REG_FEE_M FROM dbo.MCS_IR_CLR_FEE WHERE VIN_ID = '1XKAD49X0CJ223456'"));
            Assert.Equal(300.00m, program.Scalar("SELECT SRC_REG_FEE_M FROM dbo.MCS_IR_CLR_FEE WHERE VIN_ID = '1XKAD49X0CJ223456'"));   // was 0.00
            // 90,000 lb has no rate row at or above it in the 80,000 table, so the calculated fee
            // is 0.00.
            Assert.Equal(0.00m, program.Scalar("SELECT CALC_REG_FEE_M FROM dbo.MCS_IR_CLR_FEE WHERE VIN_ID = '1XKAD49X0CJ323456'"));   // was the first tractor's 300.00
            Assert.Equal(300.00m, program.Scalar("SELECT SRC_REG_FEE_M FROM dbo.MCS_IR_CLR_FEE WHERE VIN_ID = '1XKAD49X0CJ323456'"));
        }

        [Fact]
        public void The_clearing_house_API_load_runs_the_batch_without_a_file_as_its_caller_hands_none()
        {
            // Counts every CLR run whatever its status, since the API run is checked right after
            // the call returns.
            int runs = Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR'"));
            var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, "http://localhost:" + program.IrpPort
                + "/IRP/api/BatchProcesses/getClearingHouseReadFileBatch?processMode=2&operationMode=L&jur=OH&month=" + DateTime.Today.Month + "&year=" + DateTime.Today.Year);
            // The request names the site's own root as its referrer.
            request.Headers.Referrer = new Uri("http://localhost:" + program.IrpPort + "/");
            // Blocks on the call; the load is expected to finish before the response arrives.
            var answer = new System.Net.Http.HttpClient().SendAsync(request).Result;
            string body = answer.Content.ReadAsStringAsync().Result;

            Assert.True(answer.IsSuccessStatusCode, body);
            Assert.True(JsonDocument.Parse(body).RootElement.GetProperty("SuccessFlag").GetBoolean(), body);
            // Exactly one run was added by this call.
            Assert.Equal(runs + 1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR'")));
            // The newest CLR run, the highest BATCH_ID, must already be complete, because there is
            // no polling here.
            Assert.Equal("C", program.Scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR' AND BATCH_ID = (SELECT MAX(BATCH_ID) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR')"));
        }
    }
}

/*
 * Saves a fleet's distances by jurisdiction and reads them back. The enter helper turns
 * (jurisdiction, distance) pairs into the mileage page's indexed form fields and presses a button.
 * Each test builds an account with a fleet, enters rows, presses AGR and then btnNext, and checks
 * MCS_IR_MLG through Scalar. Other tests read the saved distances through the mileage inquiry, or
 * read the AVD chart from estimate rows inserted directly.
 */
using System;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>The fleet's distance by jurisdiction, the step after a new fleet (IrpSite).</summary>
    [Collection("IRP site")]
    public class MileageTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite program;

        public MileageTests(IrpSite program) { this.program = program; }

        /// <summary>The mileage page a new fleet lands on, its first row and one row more filled, its button pressed.</summary>
        private static void enter(IrpSite.User user, string button, params (string jur, string distance)[] rows)
        {
            // DistanceType is posted once for the whole page; every row below also gets
            // MileageTypeString A and zeros for Percent, SuppNbr, TypeIndex and VisibilityFlag.
            var fields = new System.Collections.Generic.List<(string, string)> { ("DistanceType", "A") };
            for (int i = 0; i < rows.Length; i++)
            {
                // Names of the form MileageDataVMList[i].Field bind to one list entry per index;
                // ASP.NET Core reads such indexes from 0 up and stops at the first gap, so i has
                // to stay contiguous.
                fields.Add(("MileageDataVMList[" + i + "].JurCode", rows[i].jur));
                fields.Add(("MileageDataVMList[" + i + "].Mileage", rows[i].distance));
                fields.Add(("MileageDataVMList[" + i + "].MileageTypeString", "A"));
                fields.Add(("MileageDataVMList[" + i + "].Percent", "0"));
                fields.Add(("MileageDataVMList[" + i + "].SuppNbr", "0"));
                fields.Add(("MileageDataVMList[" + i + "].TypeIndex", "0"));
                fields.Add(("MileageDataVMList[" + i + "].VisibilityFlag", "0"));
            }
            user.Press(button, fields.ToArray());
        }

        [Fact]
        public void A_new_fleets_distance_in_two_jurisdictions_is_saved_and_the_inquiry_shows_it()
        {
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 500001);
            // AccountWithFleet leaves the user on the mileage detail page, so enter can post to it
            // directly.
            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MileageDetail", user.Address);

            enter(user, "AGR", ("OH", "60000"), ("IN", "40000"));
            // AGR keeps the user on MileageDetail showing the entered rows; the database is
            // checked only after btnNext.
            Assert.EndsWith("/MileageDetail", user.Address);
            Assert.Contains("value=\"IN\"", user.Page);
            user.Press("btnNext");

            // Convert.ToInt64 accepts whatever numeric type the MLG column comes back as.
            Assert.Equal(60000L, Convert.ToInt64(program.Scalar("SELECT MLG FROM dbo.MCS_IR_MLG WHERE ACCOUNT_NBR = 500001 AND JUR = 'OH'")));
            Assert.Equal(40000L, Convert.ToInt64(program.Scalar("SELECT MLG FROM dbo.MCS_IR_MLG WHERE ACCOUNT_NBR = 500001 AND JUR = 'IN'")));

            // The mileage inquiry finds the fleet by its account; its line opens the distance as saved.
            user.Get("/IRP/MILEAGE/ProcessRequest/MileageInquiry");
            user.Press("ProceedWithInquiry", ("AccountNo", "500001"));
            Assert.Empty(user.Messages());
            // These are DataTables server-side paging fields asking for the first 10 rows sorted
            // by column 0 ascending; every search field except AccountNo is blank.
            string rows = user.Grid("/IRP/MILEAGE/getMileageInquiryListForGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "ACCOUNT_NBR,FL_NBR,Fl_EXP_CCYY"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"),
                ("AccountNo", "500001"), ("FleetNo", ""), ("FleetExpMonth", ""), ("FleetExpYear", ""), ("BN", ""), ("ParentRin", ""), ("CustomerName", ""), ("DbaName", ""), ("FirstName", ""), ("LastName", ""));
            // Matches the row whose cells are blank, 500001, fleet 001 and a date, and captures
            // its fifth cell, the id opened further down.
            var line = System.Text.RegularExpressions.Regex.Match(rows, "\\[\"\",\"500001\",\"001\",\"[0-9/]+\",\"([^\"]+)\"\\]");
            Assert.True(line.Success, rows);

            // Refresh shows the inquiry page again, empty (its redirect to MILEAGE answered 500).
            user.Press("Refresh");
            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MILEAGE", user.Address);
            Assert.Contains("name=\"AccountNo\" type=\"text\" value=\"\"", user.Page);
            Assert.DoesNotContain("MileageGrid", user.Page);

            // The captured cell is still a JSON string body; quoting and parsing it undoes escapes
            // such as \/ before it goes into the query.
            user.Get("/IRP/MILEAGE/ProcessRequest/MileageInquiryView?id=" + System.Text.Json.JsonDocument.Parse("\"" + line.Groups[1].Value + "\"").RootElement.GetString());
            Assert.Contains("ACME TRUCKING", user.Text);
            // Either order of the two jurisdictions is accepted.
            Assert.Matches("OH 60000 .*IN 40000 |IN 40000 .*OH 60000 ", user.Text);
        }

        /// <summary>A third jurisdiction, in a row the page's Add Blank draws (three more; the last left blank, dropped).</summary>
        [Fact]
        public void A_new_fleets_third_jurisdiction_in_a_row_Add_Blank_draws_is_saved()
        {
            VehicleTests.Customer(program, 550121, "TRIAD LINES");
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 550121);

            // Shares: 60000 + 25000 + 15000 = 100000, so KY is 15 percent; the blank fourth row is
            // posted but must not be saved, which gives the count of 3.
            enter(user, "AGR", ("OH", "60000"), ("IN", "25000"), ("KY", "15000"), ("", ""));
            Assert.Contains("value=\"KY\"", user.Page);   // the confirmation
            user.Press("btnNext");

            Assert.Equal(3, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_MLG WHERE ACCOUNT_NBR = 550121")));
            Assert.Equal(15m, Convert.ToDecimal(program.Scalar("SELECT MLG_PERCENT FROM dbo.MCS_IR_MLG WHERE ACCOUNT_NBR = 550121 AND JUR = 'KY'")));
        }

        [Fact]
        public void The_AVD_chart_shows_the_estimates_of_the_latest_year_up_to_the_one_asked_for()
        {
            // IN has estimates for 2020, 2025 and 2027, and OH only for 2025. For 2026 the latest
            // year not after it is 2025, so the chart must show OH 50000 and IN 20000 and neither
            // 10000 nor 30000.
            program.Execute("INSERT INTO dbo.CD_ESTIMATED_JUR (BASE_JUR, JUR, EFF_DATE, COUNTRY_CODE_IND, ESTIMATED_MI, REN_EST_MI, LAST_UPD_TS, LAST_UPD_USERID, MLG_PERCENT) VALUES "
                + "('OH', 'IN', '2020-01-01', 'U', 10000, 10000, '2020-01-01', 'TEST', 10), ('OH', 'IN', '2025-01-01', 'U', 20000, 20000, '2025-01-01', 'TEST', 20), "
                + "('OH', 'OH', '2025-01-01', 'U', 50000, 50000, '2025-01-01', 'TEST', 50), ('OH', 'IN', '2027-01-01', 'U', 30000, 30000, '2027-01-01', 'TEST', 30)");
            IrpSite.User user = program.SignIn();
            user.Get("/IRP/MILEAGE/ProcessRequest/AVDChartInquiry");

            user.Press("Proceed", ("EffectiveYear", ""));
            Assert.Contains("Effective Year is required.", user.Messages());

            user.Press("Proceed", ("EffectiveYear", "2026"));
            Assert.Empty(user.Messages());
            Assert.Contains("OH - OHIO 50000 IN - INDIANA 20000", user.Text);
        }

        [Fact]
        public void A_distance_without_the_base_jurisdiction_is_refused()
        {
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 500002);
            user.Get("/IRP/MILEAGE/ProcessRequest/MileageDetail");

            // IN alone leaves out OH, the base jurisdiction.
            enter(user, "AGR", ("IN", "40000"));

            Assert.Contains("The distance must include the base jurisdiction.", user.Messages());

            // The base jurisdiction alone: a fleet that is not a trailer fleet needs two (IRPMLG32).
            enter(user, "AGR", ("OH", "60000"));
            Assert.Contains("Enter distance for at least two jurisdictions.", user.Messages());

            // The sum is 4,000,000,000 while each value alone is half of that, so this checks the
            // total and not each row.
            enter(user, "AGR", ("OH", "2000000000"), ("IN", "2000000000"));   // a total past the largest whole number the distance is kept in
            Assert.Contains("The total actual distance is too large.", user.Messages());   // IRPMLG03 (was the bare key)
            // None of the three refused presses may have saved a row for account 500002.
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_MLG WHERE ACCOUNT_NBR = 500002")));
        }
    }
}

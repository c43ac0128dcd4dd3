/*
 * Fee rates are checked two ways: through the fee schedule inquiry's pages, and by calling the fee
 * stored procedures directly on the fixture's database. The inquiry test posts the search, reads
 * the grid's data call as JSON rows, then opens one row's detail by that row's first cell.
 * yearsRate and the local shares function each open their own connection, call one procedure and
 * read its result rows, so they need nothing from the site's pages. All tests share one IrpProgram
 * fixture, and nothing here removes the mileage rows the last test inserts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The fee rates: the fee schedule inquiry (IRP menu, FEES SCHEDULE), and the staggered rate lookup 008's fee engine
    /// makes of the same rows (GetStaggeredInfo, as MCSFeeDriverDAOSql.getStaggeredFeeRate calls it).
    /// </summary>
    public class FeesTests : IClassFixture<IrpProgram>
    {
        private readonly IrpProgram program;

        public FeesTests(IrpProgram program) { this.program = program; }

        [Fact]
        public void The_fee_schedule_of_a_jurisdiction_lists_its_rates_and_shows_one()
        {
            IrpProgram.User user = program.SignIn();
            user.Menu("FEES SCHEDULE");
            Assert.EndsWith("/IRP/FeesSchedule/ProcessRequest/FEES_SCHEDULE_INQUIRY", user.Address);
            Assert.Matches("id=\"BTN_PROCEED\"[^>]*value=\"Proceed\"", user.Page);   // the button's text, AppResources btnBtn_Proceed whatever the case (was its name)

            user.Post("/IRP/FeesSchedule/ProcessRequest/FEES_SCHEDULE_INQUIRY", ("Jurisdiction", "IN"), ("form_button_Name", "BTN_PROCEED"));
            // Only jurisdiction IN and fee type CF are filtered; the empty fields leave the other
            // filters open.
            JObject grid = JObject.Parse(user.Grid("/IRP/FeesSchedule/getFeesScheduleInquirySearchList",
                ("sColumns", ",JUR,IRP_FEE_TYPE,VEH_TYPE,FEE_EFF_CCYYMM,COMMODITY_CLASS,VEH_WGT,AXLES_SEATS,YEARS_IN_SRVC,CARRIER_TYPE"),
                ("Jurisdiction", "IN"), ("IRPFeeType", "CF"), ("VehicleType", ""), ("AxlesSeats", ""), ("CarrierType", ""), ("CommodityClass", ""),
                ("YearInService", ""), ("VehicleWeight", ""), ("FeesEffMM", ""), ("FeesEffYear", "")));
            // Each row's cells follow the sColumns order, so cell 0 is the row's id, cells 1 to 4
            // are JUR, IRP_FEE_TYPE, VEH_TYPE and FEE_EFF_CCYYMM, and cell 6 is VEH_WGT.
            var rows = grid["aaData"].Select(r => r.ToObject<string[]>()).ToList();
            Assert.Equal(new[] { "26000", "54000", "80000" }, rows.Select(r => r[6]));
            Assert.All(rows, r => Assert.Equal(new[] { "IN", "CF", "TT", "01/2000" }, r.Skip(1).Take(4)));

            // rows[1] is the 54000 bracket; its id is unescaped before escaping so an id that is
            // already URL-encoded is not encoded twice.
            user.Get("/IRP/FeesSchedule/ProcessRequest/FEES_SCHEDULE_DETAIL?id=" + Uri.EscapeDataString(Uri.UnescapeDataString(rows[1][0])) + "&search=");
            // 840.00 over 12 months gives the 70.00 asserted below.
            Assert.Contains("54000", user.Text);
            Assert.Contains("840.00", user.Text);                       // the year's fee of the 54,000 lb bracket
            Assert.Contains("70.00", user.Text);                        // one month's
        }

        [Fact]
        public void An_empty_fee_schedule_search_is_refused()
        {
            IrpProgram.User user = program.SignIn();
            user.Menu("FEES SCHEDULE");
            user.Post("/IRP/FeesSchedule/ProcessRequest/FEES_SCHEDULE_INQUIRY", ("Jurisdiction", ""), ("form_button_Name", "BTN_PROCEED"));
            // The grid's display checkbox left unchecked means no result grid is rendered for the
            // empty search.
            Assert.DoesNotContain("name=\"isDisplayFeesScheduleGrid\" type=\"checkbox\" value=\"true\" checked", user.Page);
            Assert.Contains("Enter at least one search value.", user.Text);
        }

        /// <summary>GetStaggeredInfo as getStaggeredFeeRate calls it; FEE_RATE_1_M (the year's fee) of the row found.</summary>
        private decimal? yearsRate(string jurisdiction, int weight, string effectiveMonth)
        {
            // The using declarations dispose the reader first and the connection last, when the
            // method returns.
            using var connection = new SqlConnection(program.ConnectionString);
            connection.Open();
            var command = new SqlCommand("dbo.GetStaggeredInfo", connection) { CommandType = CommandType.StoredProcedure };
            command.Parameters.AddWithValue("@in_juris", jurisdiction);
            command.Parameters.AddWithValue("@feetype", "CF");
            command.Parameters.AddWithValue("@vehicletype", "TT");
            // The casts make AddWithValue infer a smallint parameter rather than int.
            command.Parameters.AddWithValue("@axels_seats", (short)0);
            command.Parameters.AddWithValue("@in_carrierType", "A");
            command.Parameters.AddWithValue("@in_commodityclass", "A");
            command.Parameters.AddWithValue("@in_yearsinservice", (short)0);
            command.Parameters.AddWithValue("@in_vehweight", weight);
            command.Parameters.AddWithValue("@in_effec_ccyymm", effectiveMonth);
            command.Parameters.AddWithValue("@month", 12);
            // The procedure's output code must be declared, but only the first result row is used
            // here.
            command.Parameters.Add(new SqlParameter("@OUT_SQLCODE", SqlDbType.Int) { Direction = ParameterDirection.Output });
            using SqlDataReader reader = command.ExecuteReader();
            // No row found gives null, which the out-of-range cases of the rate test rely on.
            return reader.Read() ? reader.GetDecimal(reader.GetOrdinal("FEE_RATE_1_M")) : null;
        }

        [Fact]
        public void The_rate_is_the_lightest_weight_bracket_that_holds_the_weight()
        {
            // 26000 lb falls in the 26000 bracket (540.00); one pound more, at 26001, moves to the
            // 54000 bracket (840.00), so a bracket's weight is its inclusive upper limit.
            Assert.Equal(540.00m, yearsRate("IN", 26000, "202612"));
            Assert.Equal(840.00m, yearsRate("IN", 26001, "202612"));
            Assert.Equal(1700.00m, yearsRate("OH", 80000, "202612"));
            Assert.Null(yearsRate("OH", 80001, "202612"));             // above the heaviest bracket: no rate (the engine's error)
            Assert.Null(yearsRate("OH", 40000, "199912"));             // before the rates took effect
        }

        [Fact]
        public void The_engine_apportions_by_the_latest_distance_entered_up_to_the_supplement()
        {
            // GETJURISFEE as getJursidictionFee calls it: the fleet's distance shares by jurisdiction (MCS_IR_MLG, the mileage
            // step's rows), those of the latest mileage entered up to the supplement billed.
            program.Execute("INSERT INTO dbo.MCS_IR_MLG (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, JUR, MLG, MLG_PERCENT, SUP_NBR, MLG_TYPE_IND) VALUES "
                + "(700001, 1, 2027, 12, 'OH', 60000, 60, 0, 'A'), (700001, 1, 2027, 12, 'IN', 40000, 40, 0, 'A'), "
                + "(700001, 1, 2027, 12, 'OH', 30000, 30, 2, 'A'), (700001, 1, 2027, 12, 'IN', 70000, 70, 2, 'A')");
            string shares(int supplement)
            {
                using var connection = new SqlConnection(program.ConnectionString);
                connection.Open();
                var command = new SqlCommand("dbo.GETJURISFEE", connection) { CommandType = CommandType.StoredProcedure };
                command.Parameters.AddWithValue("@carrAcctNum", 700001);
                command.Parameters.AddWithValue("@fleetNum", 1);
                command.Parameters.AddWithValue("@fleetMonth", 12);
                command.Parameters.AddWithValue("@fleetCCYY", 2027);
                command.Parameters.AddWithValue("@suppNum", supplement);
                command.Parameters.Add(new SqlParameter("@OUT_SQLCODE", SqlDbType.Int) { Direction = ParameterDirection.Output });
                using SqlDataReader reader = command.ExecuteReader();
                var rows = new System.Collections.Generic.List<string>();
                while (reader.Read()) rows.Add(reader.GetString(reader.GetOrdinal("JURIS")) + " " + reader.GetDecimal(reader.GetOrdinal("PERCENT_Q")).ToString("0") + " " + reader.GetInt32(reader.GetOrdinal("MILEAGE_Q")));
                return string.Join(", ", rows);
            }
            // Supplement 1 has no rows of its own, so the latest at or before it is supplement 0's
            // split; supplement 2 finds its own rows.
            Assert.Equal("IN 40 40000, OH 60 60000", shares(1));
            Assert.Equal("IN 70 70000, OH 30 30000", shares(2));
        }
    }
}

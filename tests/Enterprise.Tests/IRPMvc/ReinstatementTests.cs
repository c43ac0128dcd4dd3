using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// A paid fleet whose registration lapsed is reinstated (REINSTATEMENT: an REI supplement on the next
    /// registration year, distance, billed), and the reinstatement backed out (CANCEL_REINSTATEMENT: its search and details page).
    /// </summary>
    [Collection("IRP site")]
    public class ReinstatementTests : IClassFixture<ReinstatementTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public ReinstatementTests(Counter counter) { program = counter.Site; }

        /// <summary>The customer's fleet paid in cash, its registration then lapsed (expired two months back in every row keyed by its expiry).</summary>
        private IrpSite.User paidAndLapsed(int can, string vin)
        {
            VehicleTests.Customer(program, can, "LAPSED HAULING");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, can, "A");
            PaymentTests.PaidInCash(program, out _, can, "LAPSED HAULING", vin, user);
            DateTime expiry = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(-1).AddDays(-1);
            foreach (string table in new[] { "MCS_IR_FL", "MCS_FL_ADDR", "MCS_IR_SUP", "MCS_IR_VEH_SUP", "MCS_IR_REG", "MCS_IR_MLG", "MCS_IR_WGT", "MCS_IR_WGT_GROUP", "MCS_IR_SUP_FEE",
                "MCS_IR_SUP_FEE_USD", "MCS_IR_VEH_FEES", "MCS_IR_VEH_SUP_FEE", "MCS_IR_BASE_VEH_FEES", "MCS_IR_FL_VEH", "MCS_DOCUMENT_REL_IRP", "MCS_COMMENT_REL_IRP", "MCS_IR_CRED_ASSIGN",
                "MCS_IR_VEH_SPECIAL_FEES", "MCS_IR_VEH_CREDIT" })
                program.Execute("UPDATE dbo." + table + " SET FL_EXP_CCYY = " + expiry.Year + ", FL_EXP_MM = " + expiry.Month + (table == "MCS_IR_FL" ? ", FL_EXP_DAY = " + expiry.Day : "") + " WHERE ACCOUNT_NBR = " + can);
            return user;
        }

        /// <summary>REINSTATEMENT picked, the account searched and its fleet picked in the grid.</summary>
        private void reinstating(IrpSite.User user, int can, string lastInactive)
        {
            user.Menu("REINSTATEMENT");
            user.Press("Proceed", ("AccountNo", can.ToString()), ("suppEffectiveDate", IrpSite.Today));
            string fleets = user.Post("/IRP/Supplement/getFeetList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                ("sColumns", "Fl_EXP_CCYY,ACCOUNT_NBR,FL_NBR,FL_EXP_MM,FL_EXP_CCYY,CMV_FL_TYPE,"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("AccountNo", can.ToString()), ("FleetNbr", "0"), ("FltExpYear", "0"), ("FltExpMonth", "0"));
            string[] fleet = JObject.Parse(fleets)["aaData"].Single().ToObject<string[]>();
            user.Get("/IRP/Supplement/ProcessRequest/SupplementSearch");
            user.Press("Search", ("grid_argument", fleet[1] + "#" + fleet[2] + "#" + fleet[4] + "#" + fleet[3]), ("suppEffectiveDate", IrpSite.Today), ("LastInactiveDate", lastInactive));
        }

        /// <summary>The reinstatement's distance given (the last year's jurisdictions) and billed: the supplement is reinstated (R), no invoice.</summary>
        private void reinstated(IrpSite.User user)
        {
            Assert.EndsWith("/IRP/Mileage/ProcessRequest/MileageDetail", user.Address);
            user.Press("AGR", ("MileageDataVMList[0].Mileage", "60000"), ("MileageDataVMList[1].Mileage", "40000"));
            user.Press("btnNext");
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/BILLING", user.Address);
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
        }

        [Fact]
        public void A_lapsed_fleet_is_reinstated_on_its_supplement_billed()
        {
            IrpSite.User user = paidAndLapsed(500190, "1XKAD49X0CJ302190");
            reinstating(user, 500190, DateTime.Today.AddDays(-DateTime.Today.Day).ToString("MM/dd/yyyy"));   // the end of last month
            reinstated(user);
            Assert.Equal(new[] { "[I] The fleet is reinstated." }, user.Messages());
            const string rei = " FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500190 AND SUP_TYPE_IND = 'REI'";
            Assert.Equal("R", program.Scalar("SELECT SUP_STAT_IND" + rei));   // the reinstatement's supplement (0 of the fleet's next registration year), reinstated
            Assert.Equal(DBNull.Value, program.Scalar("SELECT MAX(INVOICE_NBR)" + rei + " AND INVOICE_NBR > 0"));
        }

        [Fact]
        public void A_reinstatement_is_backed_out_on_its_cancel_reinstatement_details()
        {
            IrpSite.User user = paidAndLapsed(500191, "1XKAD49X0CJ302191");
            reinstating(user, 500191, DateTime.Today.AddDays(-DateTime.Today.Day).ToString("MM/dd/yyyy"));
            reinstated(user);
            user.Menu("CANCEL_REINSTATEMENT");
            user.Press("Submit", ("AccountNo", "500191"));   // one reinstatement found: its details page
            Assert.Contains("REI Supplement Status R - REINSTATED", user.Text);
            user.Press("cmdCancel");
            Assert.EndsWith("/IRP/General/ProcessRequest/Home", user.Address);   // backed out (016 backOut): the home page with its message, the supplement gone
            Assert.Equal(new[] { "[I] The transaction is cancelled." }, user.Messages());
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500191 AND SUP_TYPE_IND = 'REI'")));
        }

        [Fact]
        public void A_fleet_not_yet_lapsed_is_refused_its_reinstatement()
        {
            VehicleTests.Customer(program, 500192, "LAPSED HAULING");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, 500192, "A");
            PaymentTests.PaidInCash(program, out _, 500192, "LAPSED HAULING", "1XKAD49X0CJ302192", user);   // paid today, expiring in about a year
            reinstating(user, 500192, DateTime.Today.AddDays(-DateTime.Today.Day).ToString("MM/dd/yyyy"));
            Assert.Contains("The Last Inactive Date must be at least 1 month(s) after the fleet's expiry.", user.Text);   // IRPSUPP72: the last inactive date before the fleet's expiry
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500192 AND SUP_TYPE_IND = 'REI'")));
        }
    }
}

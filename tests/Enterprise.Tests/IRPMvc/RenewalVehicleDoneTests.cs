using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The renewal's vehicle page Done (VehicleRenewalEntry_Done) refuses a full-fee fleet's vehicle of 62,000 lb or more with no distance of its own
    /// (IRPVEH473) on its page Vehicle_Renewal_Entry, the vehicles listed with their distance; the distance saved there (RenewButton), Done goes on to billing.
    /// </summary>
    [Collection("IRP site")]
    public class RenewalVehicleDoneTests : IClassFixture<PaidFleetVehicleTests.Counter>
    {
        private readonly IrpSite program;

        public RenewalVehicleDoneTests(PaidFleetVehicleTests.Counter counter) { program = counter.Site; }

        /// <summary>The customer's paid fleet moved to expire this month (as PaidFleetVehicleTests moves it) and made a full fee fleet, renewed (RENEWAL) up to its distance given: on its weight groups.</summary>
        private IrpSite.User renewedToWeightGroups(int can, string vin)
        {
            IrpSite.User user = PaidFleetVehicleTests.onPaidFleet(program, can, vin, "RENEWAL", () =>
            {
                DateTime expiry = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month));
                foreach (string table in new[] { "MCS_IR_FL", "MCS_FL_ADDR", "MCS_IR_SUP", "MCS_IR_VEH_SUP", "MCS_IR_REG", "MCS_IR_MLG", "MCS_IR_WGT", "MCS_IR_WGT_GROUP", "MCS_IR_SUP_FEE",
                    "MCS_IR_SUP_FEE_USD", "MCS_IR_VEH_FEES", "MCS_IR_VEH_SUP_FEE", "MCS_IR_BASE_VEH_FEES", "MCS_IR_FL_VEH", "MCS_DOCUMENT_REL_IRP", "MCS_COMMENT_REL_IRP", "MCS_IR_CRED_ASSIGN",
                    "MCS_IR_VEH_SPECIAL_FEES", "MCS_IR_VEH_CREDIT" })
                    program.Execute("UPDATE dbo." + table + " SET FL_EXP_CCYY = " + expiry.Year + ", FL_EXP_MM = " + expiry.Month + (table == "MCS_IR_FL" ? ", FL_EXP_DAY = " + expiry.Day : "") + " WHERE ACCOUNT_NBR = " + can);
                // A full fee fleet (FLTTYPEI FFF), intrastate.
                program.Execute("UPDATE dbo.MCS_IR_FL SET FL_CARRIER_TYPE_IND = 'FFF', CMV_FL_TYPE = 'C' WHERE ACCOUNT_NBR = " + can);
            });
            user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED");
            user.Press("BUTTON_PROCEED");
            user.Press("Proceed");
            user.Press("Button_Proceed");   // the fleet saved for its next year: the renewal's distance page
            var distance = new System.Collections.Generic.List<(string, string)> { ("DistanceType", "A") };
            string[][] rows = { new[] { "OH", "60000" }, new[] { "IN", "40000" } };
            for (int i = 0; i < rows.Length; i++)
                distance.AddRange(new[] { ("MileageDataVMList[" + i + "].JurCode", rows[i][0]), ("MileageDataVMList[" + i + "].Mileage", rows[i][1]), ("MileageDataVMList[" + i + "].MileageTypeString", "A"), ("MileageDataVMList[" + i + "].Percent", "0") });
            user.Press("AGR", distance.ToArray());
            user.Press("btnNext");
            return user;
        }

        [Fact]
        public void A_heavy_vehicle_without_distance_is_refused_then_given_its_distance_and_billed()
        {
            const int can = 540451;
            IrpSite.User user = renewedToWeightGroups(can, "1XKAD49X0CJ540451");
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");   // the renewal's vehicle page
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 540451 AND SUP_TYPE_IND = 'RWC'").ToString();
            user.Press("UpdateValueButton");   // the page's update from the previous year (not drawn before): nothing changed there since the renewal opened
            Assert.Equal(new[] { "No vehicle is copied from the previous year." }, user.Messages());
            user.Press("ViewDetailsButton");   // and its plate check with the licensing system
            Assert.Equal(new[] { "[I] The plates match the licensing system." }, user.Messages());

            user.Press("SummaryButton");   // Done: the 80,000 lb tractor has no distance of its own
            Assert.Equal(new[] { "The vehicle(s) 1XKAD49X0CJ540451 of 62,000 lb or more have zero mileage." }, user.Messages());
            Assert.Contains("VehicleTrackingGridRows[0].Distance", user.Page);
            user.Press("RenewButton", ("VehicleTrackingGridRows[0].Distance", "100000"), ("VehicleTrackingGridRows[0].DistanceType", "A"));
            Assert.Equal(new[] { "[I] The Vehicle distances are saved. For VIN ID: [1XKAD49X0CJ540451]." }, user.Messages());
            Assert.Equal(100000L, Convert.ToInt64(program.Scalar("SELECT MLG FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 540451 AND SUP_NBR = 0 AND FL_EXP_CCYY = " + year)));
            user.Press("SummaryButton");
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/BILLING", user.Address);   // Done: on to the renewal's billing
            int invoice = PaidFleetVehicleTests.billedAndPaidInCash(program, user, can, "ORBIT CARRIERS", 0, year);
            Assert.Equal(1519.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // by the fleet's distance at 80,000 lb, as PaidFleetVehicleTests' renewal
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 540451 AND SUP_NBR = 0 AND FL_EXP_CCYY = " + year));
        }

        /// <summary>The renewal left after its distance is resumed from WIP at its vehicles (RENEWAL_ACTIVITY, which the vehicle pages did not answer: a 500).</summary>
        [Fact]
        public void A_renewal_left_after_its_distance_resumes_from_WIP_at_its_vehicles()
        {
            IrpSite.User user = renewedToWeightGroups(540452, "1XKAD49X0CJ540452");
            user.Get("/IRP/General/ProcessRequest/Default");
            user.Menu("WIP");
            string shipped = System.IO.File.ReadAllText(program.IrpConfig);   // WIP asks 019's own API: README's addresses, as AuditTests puts them
            System.IO.File.WriteAllText(program.IrpConfig, Regex.Replace(Regex.Replace(Regex.Replace(shipped, "key=\"InternalUrlForRestApi\" value=\"[^\"]*\"", "key=\"InternalUrlForRestApi\" value=\"http://localhost\""),
                "key=\"IRPPath\" value=\"[^\"]*\"", "key=\"IRPPath\" value=\":" + program.IrpPort + "/IRP\""), "key=\"EntPath\" value=\"[^\"]*\"", "key=\"EntPath\" value=\":" + program.WebPort + "/Enterprise\""));
            try { user.Press("PROCEED", ("AccountNo", "540452")); }
            finally { System.IO.File.WriteAllText(program.IrpConfig, shipped); }
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/RENEWAL_ACTIVITY", user.Address);
            user.Press("SummaryButton");   // its Done answered: the tractor has no distance of its own
            Assert.Equal(new[] { "The vehicle(s) 1XKAD49X0CJ540452 of 62,000 lb or more have zero mileage." }, user.Messages());
        }
    }
}

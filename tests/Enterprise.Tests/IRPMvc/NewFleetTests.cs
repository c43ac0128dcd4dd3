using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// NEW FLEET, a second fleet for an account whose first fleet is paid (as PaidFleetVehicleTests pays it): the account searched
    /// from the menu, the new fleet's page filled and saved, its distance, weight group and tractor given, billed and paid at 004's cart.
    /// </summary>
    [Collection("IRP site")]
    public class NewFleetTests : IClassFixture<NewFleetTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public NewFleetTests(Counter counter) { program = counter.Site; }

        /// <summary>The customer's first fleet paid in cash (its tractor <paramref name="vin1"/>), then NEW FLEET: its second fleet with tractor
        /// <paramref name="vin2"/>, billed and paid in cash at 004's cart; the second fleet's invoice.</summary>
        private IrpSite.User paidSecondFleet(int can, string vin1, string vin2, out int invoice)
        {
            VehicleTests.Customer(program, can, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, can, "A");
            PaymentTests.PaidInCash(program, out _, can, "ORBIT CARRIERS", vin1, user);

            // NEW FLEET: the account searched (the page's Proceed), on to the new fleet's page, its number the next one.
            user.Menu("NEW FLEET");
            Assert.Contains("id=\"Proceed\"", user.Page);
            user.Press("Proceed", ("AccountNo", can.ToString()));
            Assert.EndsWith("/IRP/Fleet/ProcessRequest/ProcessWebRequest", user.Address);
            Assert.Contains("value=\"002\"", user.Page);
            user.Press("Proceed", ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("FltType", "FOR"), ("CommodityClass", "A"),
                ("InsuranceCompany", "STATE INS"), ("PolicyNbr", "P123"), ("InsuranceExpiryDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", "OH123456789"), ("FltStatus", "A"));
            Assert.Empty(user.Messages());
            user.Press("Button_Proceed");
            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MileageDetail", user.Address);
            Assert.Equal("AFL O", program.Scalar("SELECT SUP_TYPE_IND + ' ' + SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND FL_NBR = 2 AND SUP_NBR = 0"));

            WeightGroupTests.Distance(user, ("OH", "30000"), ("IN", "70000"));
            user.Press("btnNext");
            Assert.Equal(70000L, Convert.ToInt64(program.Scalar("SELECT MLG FROM dbo.MCS_IR_MLG WHERE ACCOUNT_NBR = " + can + " AND FL_NBR = 2 AND JUR = 'IN'")));
            user.Press("APPLY_BUTTON", ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "80000"),
                ("commentsVM1.CommentList[0].CommentTxt", "ALL UNITS AT 80000"), ("commentsVM1.CommentList[0].AccessLevel", "I"),
                ("commentsVM1.CommentList[0].commentType", "WGT"), ("commentsVM1.CommentList[0].CommentNbr", "0"),
                ("commentsVM1.CommentList[0].DelAllowed", "false"), ("commentsVM1.CommentList[0].CmntDeleted", "false"),
                ("commentsVM1.CommentList[0].officeId", "HQ"), ("commentsVM1.CommentList[0].LastUpdUserid", "ADMIN"));
            user.Press("BTNPROCEED");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor(vin2, "201"));
            user.Press("PROCEED");
            user.Press("Done");   // the vehicle page's Done: on to billing

            invoice = PaidFleetVehicleTests.billedAndPaidInCash(program, user, can, "ORBIT CARRIERS", 0, null, 2);
            return user;
        }

        [Fact]
        public void A_second_fleet_is_added_to_an_account_with_a_paid_fleet_billed_and_paid()
        {
            IrpSite.User user = paidSecondFleet(525001, "1XKAD49X0CJ525001", "1XKAD49X0CJ525002", out int invoice);
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(1375.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // the 80,000 lb tractor by this fleet's distance (OH 1700 x 30% + IN 1220 x 70%: 1364.00; the first fleet's 60,000/40,000 billed 1508.00) and the administration fee (11.00)
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 0 assigned, 1 not assigned.", user.Messages());
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 525001 AND FL_NBR = 2 AND SUP_NBR = 0"));
        }

        [Fact]
        public void A_tractor_is_transferred_from_one_paid_fleet_to_the_other()
        {
            IrpSite.User user = paidSecondFleet(525011, "1XKAD49X0CJ525011", "1XKAD49X0CJ525012", out _);

            // FLEET TO FLEET TRANSFER opened on the second fleet (picked in the supplement's fleet grid): its vehicle selection.
            user.Menu("FLEET TO FLEET TRANSFER");
            user.Press("Proceed", ("AccountNo", "525011"), ("suppEffectiveDate", IrpSite.Today));
            Assert.Empty(user.Messages());
            string fleets = user.Post("/IRP/Supplement/getFeetList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                ("sColumns", "Fl_EXP_CCYY,ACCOUNT_NBR,FL_NBR,FL_EXP_MM,FL_EXP_CCYY,CMV_FL_TYPE,"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("AccountNo", "525011"), ("FleetNbr", "0"), ("FltExpYear", "0"), ("FltExpMonth", "0"));
            string[] fleet = JObject.Parse(fleets)["aaData"].Select(r => r.ToObject<string[]>()).Single(r => int.Parse(r[2]) == 2);
            user.Get("/IRP/Supplement/ProcessRequest/SupplementSearch");
            user.Press("Search", ("grid_argument", fleet[1] + "#" + fleet[2] + "#" + fleet[4] + "#" + fleet[3]), ("suppEffectiveDate", IrpSite.Today));
            Assert.Equal("XFF", program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 525011 AND FL_NBR = 2 AND SUP_NBR = 1"));
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/FLEET_TO_FLEET_VEHICLE_SELECTION", user.Address);

            // From fleet 1: its tractor in the grid, its Select: the vehicle page with the tractor loaded. Next before any is transferred: refused.
            user.Press("SUBMIT", ("FleetNo", "1"));
            Assert.Empty(user.Messages());
            user.Press("NEXT");
            Assert.Equal(new[] { "No vehicle is transferred on the supplement." }, user.Messages());
            string found(string unit, string vin) => user.Post("/IRP/VEHICLE/loadVehiclesGrd2", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NBR,VIN_ID,PLATE_NBR,VEH_ID"), ("UnitNo", unit), ("VIN", vin), ("PlateNo", ""), ("StartRecordNo", "0"), ("Button", "Find"));
            Assert.Equal("No vehicle of the fleet matches - Unit No.: 999", (string)JObject.Parse(found("999", ""))["errMsg"]);   // its Find row: a unit the fleet lacks, then unit 101
            string grid = found("101", "");
            Assert.Equal("", (string)JObject.Parse(grid)["errMsg"]);
            string[] row = JObject.Parse(grid)["aaData"].Single().ToObject<string[]>();
            Assert.Equal("1XKAD49X0CJ525011", row[2]);
            user.Get("/IRP/VEHICLE/ProcessRequest/FLEET_TO_FLEET_VEHICLE_SELECTION");
            user.Press("GRIDSELECT", ("grid_target", "gvVehicleList"), ("grid_argument", row[5]));
            Assert.Contains("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);
            Assert.Contains("1XKAD49X0CJ525011", user.Page);
            Assert.Contains("id=\"Proceed\"", user.Page);
            string usdot = program.Scalar("SELECT USDOT_NBR FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 525011 AND FL_NBR = 2").ToString();
            user.Press("Proceed", ("VehDtlColor", "WH"), ("VehDtlFuleType", "D"), ("VehDtlTitleJurisdiction", "OH"), ("VehDtlMake", "FRHT"), ("VehDtlSafetyUsdot", usdot));
            Assert.Empty(user.Messages());
            user.Press("PROCEED");
            // Its confirmation's Proceed: the tractor transferred on the supplement (taken off fleet 1, AFF; onto fleet 2 from fleet 1, AFT), back to the selection.
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_SEARCH_RES", user.Address);
            Assert.Contains("[I] The vehicle is transferred.", user.Messages());
            Assert.Equal("AFF", program.Scalar("SELECT SRVC_TYPE_IND FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 525011 AND FL_NBR = 1 AND SUP_NBR = 1"));
            Assert.Equal("AFT 1", program.Scalar("SELECT SRVC_TYPE_IND + ' ' + CAST(TFR_FROM_FL_NBR AS varchar(5)) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 525011 AND FL_NBR = 2 AND SUP_NBR = 1"));

            // Found again by its VIN: already on the supplement. Next: its fees on billing (FTOF_EDITFEE), billed and paid in cash at 004's cart.
            Assert.Equal("This vehicle is already on the supplement. - VIN: 1XKAD49X0CJ525011", (string)JObject.Parse(found("", "1XKAD49X0CJ525011"))["errMsg"]);
            user.Get("/IRP/VEHICLE/ProcessRequest/FLEET_TO_FLEET_VEHICLE_SELECTION");
            user.Press("NEXT");
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/BILLING", user.Address);
            int invoice = PaidFleetVehicleTests.billedAndPaidInCash(program, user, 525011, "ORBIT CARRIERS", 1, null, 2);
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(865.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // fleet 2's fees for the tractor (IN 854.00, OH 510.00 credited in full) and the administration fee (11.00)
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 525011 AND FL_NBR = 2 AND SUP_NBR = 1"));
        }

        /// <summary>
        /// NEW INTRASTATE FLEET (IRP menu, FLEET card): the account searched, the fleet page offers the intrastate fleet types (FLTTYPEI);
        /// the fleet saved is intrastate (CMV type C) of the type picked; another of a type the account holds active is refused (IRPFLT158).
        /// </summary>
        [Fact]
        public void An_intrastate_fleet_is_added_of_its_own_types_and_a_second_of_one_type_refused()
        {
            VehicleTests.Customer(program, 525021, "ORBIT CARRIERS");
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 525021, "A");
            (string, string)[] fleet(string type) => new[] { ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("FltType", type), ("CommodityClass", "A"),
                ("InsuranceCompany", "STATE INS"), ("PolicyNbr", "P123"), ("InsuranceExpiryDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", "OH123456789"), ("FltStatus", "A") };

            user.Menu("NEW INTRASTATE FLEET");
            user.Press("Proceed", ("AccountNo", "525021"));
            Assert.Contains(">FFF - FULL FEE FLEET<", user.Page);
            Assert.DoesNotContain(">FOR - FOR HIRE<", user.Page);
            user.Press("Proceed", fleet("FFF"));
            user.Press("Button_Proceed");
            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MileageDetail", user.Address);
            Assert.Equal("FFF C", program.Scalar("SELECT FL_CARRIER_TYPE_IND + ' ' + CMV_FL_TYPE FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 525021 AND FL_NBR = 2"));
            Assert.Equal("FOR I", program.Scalar("SELECT FL_CARRIER_TYPE_IND + ' ' + CMV_FL_TYPE FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 525021 AND FL_NBR = 1"));

            user.Menu("NEW INTRASTATE FLEET");
            user.Press("Proceed", ("AccountNo", "525021"));
            user.Press("Proceed", fleet("FFF"));
            Assert.Contains("Account 525021 already has an active FULL FEE FLEET fleet: use fleet number 2.", user.Messages());
        }

        /// <summary>
        /// NEW INTRASTATE FLEET of the type given (fleet 2 of the customer's account, whose IRP fleet is saved), its distance
        /// (OH 90,000, IN 10,000) and one weight group at the weight given: on its vehicle page.
        /// </summary>
        internal static IrpSite.User onIntrastateVehicles(IrpSite program, IrpSite.User user, int can, string type, string weight)
        {
            program.AccountWithFleet(user, can, "A");
            user.Menu("NEW INTRASTATE FLEET");
            user.Press("Proceed", ("AccountNo", can.ToString()));
            user.Press("Proceed", ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("FltType", type), ("CommodityClass", "A"), ("InsuranceCompany", "STATE INS"),
                ("PolicyNbr", "P123"), ("InsuranceExpiryDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", "OH123456789"), ("FltStatus", "A"));
            user.Press("Button_Proceed");
            user.Press("AGR", ("DistanceType", "A"), ("MileageDataVMList[0].JurCode", "OH"), ("MileageDataVMList[0].Mileage", "90000"), ("MileageDataVMList[0].MileageTypeString", "A"),
                ("MileageDataVMList[0].Percent", "0"), ("MileageDataVMList[1].JurCode", "IN"), ("MileageDataVMList[1].Mileage", "10000"), ("MileageDataVMList[1].MileageTypeString", "A"), ("MileageDataVMList[1].Percent", "0"));
            user.Press("btnNext");
            user.Press("APPLY_BUTTON", WeightGroupTests.comment.Concat(new[] { ("WgtGroupNo", "1"), ("MaxGrossWeight", weight), ("WeightList[0].WeightQ", weight) }).ToArray());   // an intrastate fleet's group: the base jurisdiction's weight alone
            user.Press("BTNPROCEED");
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);
            return user;
        }

        /// <summary>
        /// An annual trailer fleet's vehicle page offers the trailers' body styles (it ended 500 on the fleet type, which
        /// Constants.IntrastateFleetBodyStyles did not hold); its semi-trailer is saved, billed and paid at 004's cart as an IRP fleet's vehicle is.
        /// </summary>
        [Fact]
        public void An_intrastate_trailer_fleets_vehicle_is_offered_the_trailer_body_styles_billed_and_paid()
        {
            VehicleTests.Customer(program, 525031, "ORBIT CARRIERS");
            IrpSite.User user = onIntrastateVehicles(program, PaymentTests.atTheCounter(program), 525031, "ATF", "12000");
            Assert.Contains(">ST - SEMI-TRAILER<", user.Page);
            Assert.DoesNotContain(">TT - TRUCK TRACTOR<", user.Page);
            user.Press("Proceed", VehicleTests.tractor("1JJV532D0CL525031", "301").Concat(new[] { ("VehDtlBodyStyle", "ST"), ("VehDtlAxles", "2"), ("VehDtlCombinedAxles", "2"),
                ("VehDtlSeats", "0"), ("VehDtlUnladenWeight", "8000"), ("VehDtlMaxDesiredWeight", "12000") }).ToArray());
            Assert.Empty(user.Messages());
            user.Press("PROCEED");
            int invoice = PaidFleetVehicleTests.billedAndPaidInCash(program, user, 525031, "ORBIT CARRIERS", 0, null, 2);
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(710.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // the 12,000 lb semi-trailer's fees by the fleet's distance, OH 90% and IN 10% (69.00, IN's alone, while the page's own OH row was left out of the save)
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 525031 AND FL_NBR = 2 AND SUP_NBR = 0"));
            Assert.Equal("ST C", program.Scalar("SELECT V.BODY_STYLE_IND + ' ' + F.CMV_FL_TYPE FROM dbo.MCS_IR_FL_VEH FV JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = FV.VEH_ID JOIN dbo.MCS_IR_FL F ON F.ACCOUNT_NBR = FV.ACCOUNT_NBR AND F.FL_NBR = FV.FL_NBR WHERE FV.ACCOUNT_NBR = 525031"));
        }
    }
}

using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The supplement card's ADD JURISDICTION (AJU), UPDATE WEIGHT GROUP (CWT) and COMBINED (CMB) on a paid fleet: the menu
    /// item, the fleet picked in the supplement search, the function's pages, billed and paid in cash at 004's cart.
    /// </summary>
    [Collection("IRP site")]
    public class SupplementFunctionTests : IClassFixture<SupplementFunctionTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public SupplementFunctionTests(Counter counter) { program = counter.Site; }

        /// <summary>The supplement menu item picked, the account searched and its fleet picked in the grid.</summary>
        private void picked(IrpSite.User user, int can, string item)
        {
            user.Menu(item);
            user.Press("Proceed", ("AccountNo", can.ToString()), ("suppEffectiveDate", IrpSite.Today));
            Assert.Empty(user.Messages());
            string fleets = user.Post("/IRP/Supplement/getFeetList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                ("sColumns", "Fl_EXP_CCYY,ACCOUNT_NBR,FL_NBR,FL_EXP_MM,FL_EXP_CCYY,CMV_FL_TYPE,"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("AccountNo", can.ToString()), ("FleetNbr", "0"), ("FltExpYear", "0"), ("FltExpMonth", "0"));
            string[] fleet = JObject.Parse(fleets)["aaData"].Single().ToObject<string[]>();
            user.Get("/IRP/Supplement/ProcessRequest/SupplementSearch");
            user.Press("Search", ("grid_argument", fleet[1] + "#" + fleet[2] + "#" + fleet[4] + "#" + fleet[3]), ("suppEffectiveDate", IrpSite.Today));
        }

        /// <summary>Weight group 1 opened from the selection's grid (its row's key, as the grid's link passes it) and its weights applied with a comment.</summary>
        private static void groupOneApplied(IrpSite.User user, params (string, string)[] weights)
        {
            string groups = user.Post("/IRP/WeightGroup/getWgtGrpList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"));
            user.Get("/IRP/WeightGroup/ProcessRequest/WeightGroupDetails?WeightGroupNo=" + JObject.Parse(groups)["aaData"][0][6]);
            user.Press("APPLY_BUTTON", weights.Concat(new[] { ("commentsVM1.CommentList[0].CommentTxt", "WEIGHTS CHANGED"), ("commentsVM1.CommentList[0].AccessLevel", "I"),
                ("commentsVM1.CommentList[0].commentType", "WGT"), ("commentsVM1.CommentList[0].CommentNbr", "0"), ("commentsVM1.CommentList[0].DelAllowed", "false"),
                ("commentsVM1.CommentList[0].CmntDeleted", "false"), ("commentsVM1.CommentList[0].officeId", "HQ"), ("commentsVM1.CommentList[0].LastUpdUserid", "ADMIN") }).ToArray());
            user.Press("BTNPROCEED");
            Assert.EndsWith("/IRP/WeightGroup/ProcessRequest/WeightGroupDetailsSuccess", user.Address);
        }

        /// <summary>The supplement billed (its documents satisfied, its fee notice), its invoice paid in cash (whole dollars, as the cart rounds cash) at 004's cart; the invoice's number.</summary>
        private int billedAndPaid(IrpSite.User user, int can, int sup, bool onBilling = false)
        {
            if (!onBilling) user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            user.Press("Continue", ("Chk30daysTear", "false"));   // the TA box disabled on the invoice's page: only its hidden false posted
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/InitPayment", user.Address);
            user.Press("InitPaymentProceed", ("ReceiptDate", IrpSite.Today));
            user.Press("InitpaymentConfirmProceed");
            Assert.EndsWith("/Enterprise/PaymentCollection/ProcessRequest/Payment_Collection", user.Address);
            int invoice = Convert.ToInt32(program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = " + sup));
            string due = Math.Floor(Convert.ToDecimal(PaymentTests.ToPaymentCollection(program, user, invoice, can, "ORBIT CARRIERS"))).ToString("0.00");
            user.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", due), ("netAmountPaid", due), ("totalAmount", due), ("outPutModelSelect", "D"));
            user.Press("PAYMENT_CONFIRM");
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = " + sup));
            return invoice;
        }

        [Fact]
        public void A_jurisdiction_is_added_to_a_paid_fleet_on_its_supplement_billed_and_paid()
        {
            VehicleTests.Customer(program, 510301, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, 510301, "A");
            PaymentTests.PaidInCash(program, out _, 510301, "ORBIT CARRIERS", "1XKAD49X0CJ310301", user);   // OH and IN
            picked(user, 510301, "ADD JURISDICTION");
            Assert.Equal("AJU", program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 510301 AND SUP_NBR = 1"));   // the supplement opened
            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MileageDetail", user.Address);   // on the fleet's distance

            // OH's distance lowered: its check's notice (IRPMLG27, not an error) has its text (a 500 for want of it); the page stays.
            user.Press("AGR", ("DistanceType", "A"), ("MileageDataVMList[0].Mileage", "50000"), ("MileageDataVMList[0].MileageTypeString", "A"), ("MileageDataVMList[1].Mileage", "40000"),
                ("MileageDataVMList[1].MileageTypeString", "A"), ("MileageDataVMList[2].JurCode", "KY"), ("MileageDataVMList[2].Mileage", "20000"), ("MileageDataVMList[2].MileageTypeString", "A"),
                ("MileageDataVMList[2].Percent", "0"));
            Assert.EndsWith("/IRP/Mileage/ProcessRequest/MileageDetail", user.Address);
            user.Get("/IRP/MILEAGE/ProcessRequest/MileageDetail");
            // KY added with its distance (the fleet's OH and IN as they were), then KY's weight on weight group 1.
            user.Press("AGR", ("DistanceType", "A"), ("MileageDataVMList[0].Mileage", "60000"), ("MileageDataVMList[0].MileageTypeString", "A"), ("MileageDataVMList[1].Mileage", "40000"),
                ("MileageDataVMList[1].MileageTypeString", "A"), ("MileageDataVMList[2].JurCode", "KY"), ("MileageDataVMList[2].Mileage", "20000"), ("MileageDataVMList[2].MileageTypeString", "A"),
                ("MileageDataVMList[2].Percent", "0"));
            Assert.Empty(user.Messages());
            user.Press("btnNext");
            Assert.EndsWith("/IRP/WeightGroup/ProcessRequest/WeightGroupDetails", user.Address);
            Assert.Equal(20000L, Convert.ToInt64(program.Scalar("SELECT MLG FROM dbo.MCS_IR_MLG WHERE ACCOUNT_NBR = 510301 AND SUP_NBR = 1 AND JUR = 'KY'")));
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            groupOneApplied(user, ("WeightList[2].WeightQ", "80000"));
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/BILLING", user.Address);   // the weight groups done: billing

            // KY's fee for the tractor's year: its apportionable fee (1200.00) and ad valorem tax (5 per thousand of 95000) at KY's 20000 of 120000 (200.00 + 79.17).
            billedAndPaid(user, 510301, 1);
            Assert.Equal(279.17m, Convert.ToDecimal(program.Scalar("SELECT IRP_FEE_M FROM dbo.MCS_IR_VEH_FEES WHERE ACCOUNT_NBR = 510301 AND SUP_NBR = 1 AND JUR = 'KY'")));
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 0 assigned, 1 not assigned.", user.Messages());
        }

        [Fact]
        public void A_paid_fleets_weight_group_is_changed_on_its_weight_change_supplement_billed_and_paid()
        {
            VehicleTests.Customer(program, 510302, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, 510302, "A");
            PaymentTests.PaidInCash(program, out _, 510302, "ORBIT CARRIERS", "1XKAD49X0CJ310302", user);   // OH and IN at 80000
            picked(user, 510302, "UPDATE WEIGHT GROUP");
            Assert.Equal("CWT", program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 510302 AND SUP_NBR = 1"));   // the supplement opened
            Assert.EndsWith("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection", user.Address);   // on the fleet's weight groups

            groupOneApplied(user, ("WeightList[1].WeightQ", "54000"));   // IN lowered
            Assert.Equal(54000, program.Scalar("SELECT WGT_LBS FROM dbo.MCS_IR_WGT WHERE ACCOUNT_NBR = 510302 AND SUP_NBR = 1 AND WGT_GROUP_NBR = 1 AND JUR = 'IN'"));
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/BILLING", user.Address);

            int invoice = billedAndPaid(user, 510302, 1);
            Assert.Equal(11.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // a lower weight: no fee but the administration fee
        }

        [Fact]
        public void A_weight_change_with_no_group_changed_is_refused_on_its_weight_groups()
        {
            VehicleTests.Customer(program, 510304, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, 510304, "A");
            PaymentTests.PaidInCash(program, out _, 510304, "ORBIT CARRIERS", "1XKAD49X0CJ310314", user);
            picked(user, 510304, "UPDATE WEIGHT GROUP");
            user.Press("BTN_DONE");   // Done at once: no vehicle on the supplement (IRPWGTGRP34)
            Assert.EndsWith("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection", user.Address);
            Assert.Equal(new[] { "No weight group of the fleet's vehicles is changed on the supplement." }, user.Messages());
            Assert.Equal("O", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 510304 AND SUP_NBR = 1"));   // still open, not billed
        }

        [Fact]
        public void A_tractor_is_added_to_a_paid_fleet_on_its_combined_supplement_billed_and_paid()
        {
            VehicleTests.Customer(program, 510303, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, 510303, "A");
            PaymentTests.PaidInCash(program, out _, 510303, "ORBIT CARRIERS", "1XKAD49X0CJ310303", user);
            picked(user, 510303, "COMBINED");
            Assert.Equal("CMB", program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 510303 AND SUP_NBR = 1"));   // the supplement opened
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/vehfleetedit_s", user.Address);   // on its vehicle processing page

            // Its action AVE: the vehicle page, a second tractor added on the supplement; back on the vehicle processing page, one added.
            user.Press("BillNoButton", ("VehicleAction", "AVE"));
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VehicleListForAdd", user.Address);
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ310304", "102"));
            Assert.Empty(user.Messages());
            user.Press("PROCEED");
            Assert.Equal(new[] { "[I] The vehicle is added." }, user.Messages());   // on the vehicle page again
            Assert.Equal("AVE", program.Scalar("SELECT VS.SRVC_TYPE_IND FROM dbo.MCS_IR_VEH_SUP VS JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = VS.VEH_ID WHERE VS.ACCOUNT_NBR = 510303 AND VS.SUP_NBR = 1 AND V.VIN_ID = '1XKAD49X0CJ310304'"));
            user.Get("/IRP/VEHICLE/ProcessRequest/vehfleetedit_s");
            Assert.Contains("No of Added Vehicles 1", user.Text);
            user.Press("SummaryButton");   // Done: on to its billing
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/BILLING", user.Address);

            int invoice = billedAndPaid(user, 510303, 1, true);
            Assert.Equal(1519.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // the new 80,000 lb tractor's year: OH and IN by distance (1508.00), the administration fee (11.00)
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 0 assigned, 1 not assigned.", user.Messages());
        }
    
        [Fact]
        public void A_paid_fleets_tractor_is_deleted_on_its_combined_supplement_billed_and_paid()
        {
            VehicleTests.Customer(program, 540401, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, 540401, "A");
            PaymentTests.PaidInCash(program, out _, 540401, "ORBIT CARRIERS", "1XKAD49X0CJ540401", user);
            picked(user, 540401, "COMBINED");

            // Its action DEV: the delete vehicle page, the tractor found by VIN, ticked, its plate returned; the deletion reviewed and saved.
            user.Press("BillNoButton", ("VehicleAction", "DEV"));
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VehicleListForDelete", user.Address);
            user.Press("Find", ("VIN", "1XKAD49X0CJ540401"));
            Assert.Empty(user.Messages());
            string grid = user.Post("/IRP/VEHICLE/LoadVehiclesGrd", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NBR,VIN_ID,PLATE_NBR,VEH_ID,SEQ_NBR"), ("UnitNo", ""), ("VIN", "1XKAD49X0CJ540401"), ("PlateNo", ""));
            string[] row = JObject.Parse(grid)["aaData"].Single().ToObject<string[]>();
            user.Get("/IRP/VEHICLE/ProcessRequest/VehicleListForDelete");
            user.Press("Proceed", ("DeletedVehicleVMList[0].SelectFlag", "true"), ("DeletedVehicleVMList[0].UnitNbr", row[1]), ("DeletedVehicleVMList[0].VIN", row[2]), ("DeletedVehicleVMList[0].PlateNbr", row[3]),
                ("DeletedVehicleVMList[0].vehId", row[4]), ("DeletedVehicleVMList[0].seqNbr", row[5]), ("DeletedVehicleVMList[0].DeleteDate", IrpSite.Today),
                ("DeletedVehicleVMList[0].PlateReturnFlag", "Y"), ("DeletedVehicleVMList[0].PlateStatusFlag", "OTH"), ("DeletedVehicleVMList[0].Comment", "SCRAPPED"));
            Assert.Empty(user.Messages());
            user.Press("Proceed");
            Assert.Equal("DEV", program.Scalar("SELECT SRVC_TYPE_IND FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 540401 AND SUP_NBR = 1 AND VEH_ID = " + row[4]));

            // Back on the vehicle processing page, Done: billed (a deletion: no fee) and paid (its credential step ended in a 500 on the deleted tractor).
            user.Get("/IRP/VEHICLE/ProcessRequest/vehfleetedit_s");
            Assert.Contains("No of Deleted Vehicles 1", user.Text);
            user.Press("SummaryButton");
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/BILLING", user.Address);
            int invoice = billedAndPaid(user, 540401, 1, true);
            Assert.Equal(0m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));
            Assert.Equal("D", program.Scalar("SELECT VEH_STATUS_IND FROM dbo.MCS_IR_FL_VEH WHERE ACCOUNT_NBR = 540401 AND VEH_ID = " + row[4]));
        }
    }
}

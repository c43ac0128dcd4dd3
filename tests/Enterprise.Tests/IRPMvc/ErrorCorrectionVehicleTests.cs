using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// A vehicle correction (IRP menu, ERROR CORRECTION, DO VEHICLE) of a paid fleet: the account's search lists its completed
    /// supplement in the grid, the grid's pick opens the correction (the correction row and its supplement written, the fleet's
    /// rows copied under it) and goes on to the correction's vehicle search; a vehicle changed there and confirmed is saved
    /// under the correction (MCS_IR_COR_VEH) and the search shows again. The site with 026's services, as the payment needs.
    /// </summary>
    [Collection("IRP site")]
    public class ErrorCorrectionVehicleTests : IClassFixture<PaymentTests.Counter>
    {
        private readonly IrpSite program;

        public ErrorCorrectionVehicleTests(PaymentTests.Counter counter) { program = counter.Site; }

        /// <summary>The correction's billing (its clearing-house comment), payment at 004's cart and completion follow.</summary>
        [Fact]
        public void The_grids_pick_of_a_paid_supplement_opens_its_vehicle_correction_billed_paid_and_completed()
        {
            IrpSite.User user = corrected(500001, "ACME TRUCKING", "1FUJGLDR0CLBP8834");

            // The correction's vehicles done (the search's OK): on to the correction's billing.
            user.Press("OK");
            Assert.True(user.Address.EndsWith("/IRP/BILLING/ProcessRequest/ERRORCORRECTION"), user.Address + "\n" + user.Text);
            Assert.Contains("Do-Vehicle", user.Text);

            // The billing's Continue with the delivery and invoice dates, the pre-paid (checked as an amount, no longer the hidden NSF flag) and the
            // clearing-house comment it asks for, as the comments panel's script adds it (a new row, CommentNbr -1): the correction's supplement invoiced.
            user.Press("Continue", ("DeliVeryDate", IrpSite.Today), ("InvoiceDate", IrpSite.Today), ("PrePaidCA", "0.00"),
                ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"),
                ("commentsVM4.CommentList[0].CommentTxt", "WEIGHT CORRECTED"), ("commentsVM4.CommentList[0].AccessLevel", "I"),
                ("commentsVM4.CommentList[0].commentType", "INVCH"), ("commentsVM4.CommentList[0].CommentNbr", "-1"));
            Assert.True(user.Messages().Count == 0, string.Join("\n", user.Messages()));
            Assert.Equal("I", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 1"));
            int invoice = Convert.ToInt32(program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 1"));
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_COMMENT WHERE COMMENT_TXT = 'WEIGHT CORRECTED'")));

            // The invoiced correction's Continue: its fee notice, on to the correction's payment page.
            user.Press("Continue", ("Chk30daysTear", "false"));   // the TA box disabled on the invoice's page: only its hidden false posted
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/ErrorCorrInitPayment", user.Address);
            Assert.Contains("value=\"DO-VEHICLE\"", user.Page);
            Assert.Contains("value=\"" + invoice + "\"", user.Page);
            Assert.Contains("The Fee Notice is shown.", user.Text);

            // The payment page's Proceed (the correction's, its receipt date), then its Confirm (to ErrorCorrInitPaymentConfirm): the invoice put in the open cart, 004's cart page takes it on to the payment collection.
            user.Press("Proceed", ("ReceiptDate", IrpSite.Today));
            Assert.True(user.Messages().Count == 0, string.Join("\n", user.Messages()));
            user.Press("Confirm");
            Assert.EndsWith("/Enterprise/PaymentCollection/ProcessRequest/Payment_Collection", user.Address);

            // Paid in cash at the cart (the unladen weight changes no fee: 0.00 due): the invoice paid, the correction's supplement completed by 004's post payment, back in IRP after its credentials.
            Assert.Equal("0.00", PaymentTests.InCashAtTheCart(program, user, invoice, 500001, "ACME TRUCKING"));
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 1"));
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
            Assert.Contains("Credentials requested for 1 vehicle(s)", user.Text);
            Assert.Equal(15000, Convert.ToInt32(program.Scalar("SELECT TOP 1 b.UNLADEN_WGT FROM dbo.MCS_IR_FL_VEH a JOIN dbo.MCS_IR_VEH b ON a.VEH_ID = b.VEH_ID AND a.SEQ_NBR = b.SEQ_NBR WHERE a.ACCOUNT_NBR = 500001 ORDER BY a.SEQ_NBR DESC")));   // the fleet's vehicle now the corrected one
        }

        /// <summary>
        /// UNDO VEHICLE after the correction saved: the same search and the grid's pick of the completed AAC, the correction's
        /// vehicle search offering the undo of the vehicle it added (AVE), the vehicle's VIN with a plate status: its undo page, whose
        /// Proceed stores the undo (the vehicle's AVE correction supplement with the plate status) and says so on the search.
        /// </summary>
        [Fact]
        public void The_saved_vehicle_correction_is_undone()
        {
            IrpSite.User user = corrected(500002, "ZENITH HAULING", "1FUJGLDR0CLBP8835");
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500002 AND SUP_NBR = 0").ToString();

            user.Menu("UNDO VEHICLE");
            user.Press("Search", ("AccountNO", "500002"), ("FleetNo", "1"), ("FleetExpiryYear", year));
            Assert.Empty(user.Messages());
            Assert.Contains("id=\"ErrorCorrSearchGrid\"", user.Page);
            user.Post("/IRP/ErrorCorrection/getErrorCorrList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", "ACCOUNT_NBR,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,SUP_TYPE_IND,SUP_STAT_IND,FL_CARRIER_TYPE_IND"),
                ("AccountNO", "500002"), ("FleetNo", "1"), ("FleetExpiryYear", year), ("FleetExpiryMonth", ""), ("SupplementNo", ""));
            Match row = Regex.Match(user.Page, "\\[\"\",\"(500002)\",\"(001)\",\"(\\d+)\",\"(\\d+)\",\"(0)\",\"AAC\",\"C - COMPLETED\"");
            Assert.True(row.Success, user.Page);
            user.Get("/IRP/ErrorCorrection/ProcessRequest/ERRORCORRECTIONSEARCH");
            user.Press("Select", ("grid_argument", string.Join("#", row.Groups[1].Value, row.Groups[2].Value, row.Groups[3].Value, row.Groups[4].Value, row.Groups[5].Value)));
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/ERROR_CORRECTION_VEHICLE_SEARCH", user.Address);
            Assert.Contains("value=\"AVE\"", user.Page);   // the undo of the vehicle the completed AAC added
            string vin = "1FUJGLDR0CLBP8835";
            user.Press("SEARCH", ("VehVIN", vin), ("ErrorCorrectionSuppliment", "AVE"), ("DelReasonIndForUndoHField", "OTH"));
            Assert.True(user.Address.Contains("ERROR_CORRECTION_VEHICLE") && !user.Address.EndsWith("_SEARCH"), user.Address + "\n" + user.Text);   // the vehicle's undo page
            Assert.Contains(vin, user.Text);

            // The undo page's Proceed: the added vehicle's undo stored (a correction vehicle supplement AVE with the plate status), back on the search.
            user.Press("PROCEED");
            Assert.True(user.Address.EndsWith("VEHICLE_CORR_CLICK_OK"), user.Address + "\n" + user.Text);
            Assert.Contains("value=\"AVE\"", user.Page);
            Assert.Contains("The vehicle's change is undone.", user.Text);
            Assert.Equal("OTH", program.Scalar("SELECT DEL_REASON_IND FROM dbo.MCS_IR_COR_VEH_SUP WHERE ACCOUNT_NBR = 500002 AND SRVC_TYPE_IND = 'AVE'").ToString().Trim());   // the added vehicle's undo, with its plate status
        }

        /// <summary>The paid fleet of the customer given corrected (DO VEHICLE, its tractor's unladen weight 15000) and saved.</summary>
        private IrpSite.User corrected(int can, string name, string vehicleVin)
        {
            IrpSite.User user = PaymentTests.PaidInCash(program, out _, can, name, vehicleVin);
            string key = "ACCOUNT_NBR = " + can + " AND SUP_NBR = 0";
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE " + key).ToString();

            user.Menu("DO VEHICLE");
            user.Press("Search", ("AccountNO", can.ToString()), ("FleetNo", "1"), ("FleetExpiryYear", year));
            Assert.Empty(user.Messages());
            Assert.Contains("id=\"ErrorCorrSearchGrid\"", user.Page);

            // The grid's data call, with the fields its script sends.
            user.Post("/IRP/ErrorCorrection/getErrorCorrList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", "ACCOUNT_NBR,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,SUP_TYPE_IND,SUP_STAT_IND,FL_CARRIER_TYPE_IND"),
                ("AccountNO", can.ToString()), ("FleetNo", "1"), ("FleetExpiryYear", year), ("FleetExpiryMonth", ""), ("SupplementNo", ""));
            Match row = Regex.Match(user.Page, "\\[\"\",\"(" + can + ")\",\"(001)\",\"(\\d+)\",\"(\\d+)\",\"(0)\",\"AAC\",\"C - COMPLETED\"");
            Assert.True(row.Success, user.Page);

            user.Get("/IRP/ErrorCorrection/ProcessRequest/ERRORCORRECTIONSEARCH");
            user.Press("Select", ("grid_argument", string.Join("#", row.Groups[1].Value, row.Groups[2].Value, row.Groups[3].Value, row.Groups[4].Value, row.Groups[5].Value)));

            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/ERROR_CORRECTION_VEHICLE_SEARCH", user.Address);
            Assert.Contains("value=\"CVF\"", user.Page);   // the correction supplements the rules offer for the completed AAC
            Assert.Equal("VEHICLE", program.Scalar("SELECT OPERATION_TYPE FROM dbo.MCS_IR_CORRECTION WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0"));
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COR_SUP_NBR FROM dbo.MCS_IR_CORRECTION WHERE ACCOUNT_NBR = " + can)));
            Assert.Equal("EOD", program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 1").ToString().Trim());

            // The correction's vehicle search: CVF with the fleet's vehicle's VIN opens the vehicle's correction page.
            string vin = program.Scalar("SELECT TOP 1 b.VIN_ID FROM dbo.MCS_IR_FL_VEH a JOIN dbo.MCS_IR_VEH b ON a.VEH_ID = b.VEH_ID AND a.SEQ_NBR = b.SEQ_NBR WHERE a.ACCOUNT_NBR = " + can).ToString().Trim();
            user.Press("SEARCH", ("VehVIN", vin), ("ErrorCorrectionSuppliment", "CVF"));
            Assert.True(user.Messages().Count == 0, string.Join("\n", user.Messages()));
            Assert.True(user.Address.Contains("ERROR_CORRECTION_VEHICLE") && !user.Address.EndsWith("_SEARCH"), user.Address + "\n" + user.Text);
            Assert.Contains("value=\"" + vin + "\"", user.Page);
            user.Press("VinOvrd", ("hfVINValidated", "O"));   // VIN Override, its confirm accepted (VehicleDetailsErrorCorr: none before, a 500)
            Assert.Equal(new[] { "[I] The VIN is overridden." }, user.Messages());

            // The vehicle's weight changed (the lists' values as the vehicle has them), Proceed: the correction's confirmation.
            string color = program.Scalar("SELECT TOP 1 b.COLOR FROM dbo.MCS_IR_VEH b WHERE b.VIN_ID = '" + vin + "'").ToString().Trim();
            string fuel = program.Scalar("SELECT TOP 1 b.FUEL_TYPE_IND FROM dbo.MCS_IR_VEH b WHERE b.VIN_ID = '" + vin + "'").ToString().Trim();
            string make = program.Scalar("SELECT TOP 1 b.MODEL_MAKE_IND FROM dbo.MCS_IR_VEH b WHERE b.VIN_ID = '" + vin + "'").ToString().Trim();
            string body = program.Scalar("SELECT TOP 1 b.BODY_STYLE_IND FROM dbo.MCS_IR_VEH b WHERE b.VIN_ID = '" + vin + "'").ToString().Trim();
            string titleJur = program.Scalar("SELECT TOP 1 c.TITLE_JUR FROM dbo.MCS_IR_FL_VEH a JOIN dbo.MCS_IR_VEH b ON a.VEH_ID = b.VEH_ID JOIN dbo.MCS_IR_REG c ON a.REG_ID = c.REG_ID WHERE b.VIN_ID = '" + vin + "'").ToString().Trim();
            user.Press("Proceed", ("VehDtlUnladenWeight", "15000"), ("VehDtlColor", color), ("VehDtlFuleType", fuel), ("VehDtlMake", make), ("VehDtlBodyStyle", body), ("VehDtlTitleJurisdiction", titleJur));
            Assert.True(user.Messages().Count == 0, string.Join("\n", user.Messages()) + "\n" + user.Address);
            Assert.Contains("name=\"VehDtlUnladenWeight\"", user.Page);
            Assert.Contains("ERROR_CORRECTION_VEHICLE_VIEW", user.Page);   // the confirmation, whose Proceed goes to the correction's save
            user.Press("DESTINATION");   // its Back: the vehicle page as posted (VEHICLE_LIST: none before, a 500), Proceed again
            Assert.Contains("value=\"15000\"", user.Page);
            user.Press("Proceed");

            // The confirmation's Proceed: the corrected vehicle saved under the correction (its MCS_IR_COR_* after image).
            user.Press("PROCEED");
            Assert.True(user.Address.EndsWith("VEHICLE_CORR_CLICK_OK"), user.Address + "\n" + user.Text);
            Assert.Equal(15000, Convert.ToInt32(program.Scalar("SELECT TOP 1 b.UNLADEN_WGT FROM dbo.MCS_IR_COR_VEH b WHERE b.VIN_ID = '" + vin + "' ORDER BY b.SEQ_NBR DESC")));
            Assert.Equal("Y", program.Scalar("SELECT VIN_OVERRIDE_F FROM dbo.MCS_IR_COR_VEH_SUP WHERE ACCOUNT_NBR = " + can + " AND SRVC_TYPE_IND = 'CVF'"));   // its VIN kept by the override
            Assert.Contains("value=\"CVF\"", user.Page);   // back on the correction's vehicle search, for the next vehicle
            Assert.Contains("The vehicle is added.", user.Text);
            return user;
        }
    }
}

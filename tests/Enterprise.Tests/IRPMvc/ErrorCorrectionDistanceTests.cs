using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// A distance correction (IRP menu, ERROR CORRECTION, DO DISTANCE) of a paid fleet: the grid lists its completed supplement;
    /// the pick of a full-fee fleet's supplement is refused (IRPSUPP61) and opens no correction, a for-hire fleet's opens its
    /// distance page. The site with 026's services, as the payment needs.
    /// </summary>
    [Collection("IRP site")]
    public class ErrorCorrectionDistanceTests : IClassFixture<PaymentTests.Counter>
    {
        private readonly IrpSite program;

        public ErrorCorrectionDistanceTests(PaymentTests.Counter counter) { program = counter.Site; }

        [Fact]
        public void A_full_fee_fleets_distance_correction_is_refused()
        {
            VehicleTests.Customer(program, 560453, "FULL FEE CARRIERS");
            IrpSite.User user = PaymentTests.PaidInCash(program, out _, 560453, "FULL FEE CARRIERS", "1XKAD49X0CJ560453");
            // An intrastate full fee fleet (FLTTYPEI FFF): NEW INTRASTATE FLEET's vehicle page needs the intrastate body styles no part holds.
            program.Execute("UPDATE dbo.MCS_IR_FL SET CMV_FL_TYPE = 'C', FL_CARRIER_TYPE_IND = 'FFF' WHERE ACCOUNT_NBR = 560453");
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 560453 AND SUP_NBR = 0").ToString();

            user.Menu("DO DISTANCE");
            user.Press("Search", ("AccountNO", "560453"), ("FleetNo", "1"), ("FleetExpiryYear", year));
            user.Post("/IRP/ErrorCorrection/getErrorCorrList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", "ACCOUNT_NBR,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,SUP_TYPE_IND,SUP_STAT_IND,FL_CARRIER_TYPE_IND"),
                ("AccountNO", "560453"), ("FleetNo", "1"), ("FleetExpiryYear", year), ("FleetExpiryMonth", ""), ("SupplementNo", ""));
            Match row = Regex.Match(user.Page, "\\[\"\",\"(560453)\",\"(001)\",\"(\\d+)\",\"(\\d+)\",\"(0)\",\"AAC\"");
            Assert.True(row.Success, user.Page);
            user.Get("/IRP/ErrorCorrection/ProcessRequest/ERRORCORRECTIONSEARCH");
            user.Press("Select", ("grid_argument", string.Join("#", row.Groups[1].Value, row.Groups[2].Value, row.Groups[3].Value, row.Groups[4].Value, row.Groups[5].Value)));

            // A full fee fleet (an intrastate fleet type; a trailer fleet likewise) is refused.
            Assert.EndsWith("/IRP/ErrorCorrection/ProcessRequest/ERRORCORRECTIONSEARCH", user.Address);
            Assert.Contains("Do Distance is not allowed for fleet type FULL FEE FLEET.", user.Text);
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_CORRECTION WHERE ACCOUNT_NBR = 560453")));

            // The page's other Search and its Cancel are answered as Search and Quit (they answered 500).
            user.Press("DoSearch", ("AccountNO", "560453"), ("FleetNo", "1"), ("FleetExpiryYear", year));
            Assert.EndsWith("/IRP/ErrorCorrection/ProcessRequest/ERRORCORRECTIONSEARCH", user.Address);
            Assert.Empty(user.Messages());
            user.Press("Cancel");
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
        }

        /// <summary>
        /// A for-hire fleet (a fleet type the refusal does not name) paid, its supplement picked for DO DISTANCE: the correction
        /// opened and its distance page showing the fleet's distances, posting back to the correction; OH changed and proceeded: the
        /// distance view with the shares recomputed, whose Proceed saves the corrected distances; billed, paid and completed.
        /// </summary>
        [Fact]
        public void A_for_hire_fleets_distance_correction_is_saved_billed_and_paid()
        {
            VehicleTests.Customer(program, 560001, "MERIDIAN FREIGHT");
            IrpSite.User counter = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(counter, 560001, fleetType: "FOR");
            IrpSite.User user = PaymentTests.PaidInCash(program, out _, 560001, "MERIDIAN FREIGHT", "1XKAD49X0CJ560001", counter);
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 560001 AND SUP_NBR = 0").ToString();

            user.Menu("DO DISTANCE");
            user.Press("Search", ("AccountNO", "560001"), ("FleetNo", "1"), ("FleetExpiryYear", year));
            user.Post("/IRP/ErrorCorrection/getErrorCorrList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", "ACCOUNT_NBR,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,SUP_TYPE_IND,SUP_STAT_IND,FL_CARRIER_TYPE_IND"),
                ("AccountNO", "560001"), ("FleetNo", "1"), ("FleetExpiryYear", year), ("FleetExpiryMonth", ""), ("SupplementNo", ""));
            Match row = Regex.Match(user.Page, "\\[\"\",\"(560001)\",\"(001)\",\"(\\d+)\",\"(\\d+)\",\"(0)\",\"AAC\"");
            Assert.True(row.Success, user.Page);
            user.Get("/IRP/ErrorCorrection/ProcessRequest/ERRORCORRECTIONSEARCH");
            user.Press("Select", ("grid_argument", string.Join("#", row.Groups[1].Value, row.Groups[2].Value, row.Groups[3].Value, row.Groups[4].Value, row.Groups[5].Value)));

            Assert.True(user.Address.EndsWith("/IRP/MILEAGE/ProcessRequest/ErrorCorrMileageDetail"), user.Address + "\n" + user.Text);
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_CORRECTION WHERE ACCOUNT_NBR = 560001")));
            Assert.Contains("action=\"/IRP/Mileage/ProcessRequest/ErrorCorrMileageDetail\"", user.Page);
            Assert.Matches("MileageDataVMList\\[0\\]\\.JurCode\"[^>]*value=\"OH\"", user.Page);
            Assert.Matches("MileageDataVMList\\[0\\]\\.Mileage\"[^>]*value=\"60000\"", user.Page);

            // OH corrected to 70,000: the distance view with the shares the code computes (70,000 of 110,000), posting to the correction's view.
            user.Press("Proceed", ("MileageDataVMList[0].Mileage", "70000"));
            Assert.True(user.Messages().Count == 0, string.Join("\n", user.Messages()));
            Assert.Contains("action=\"/IRP/Mileage/ProcessRequest/ErrorCorrMileageView\"", user.Page);
            Assert.Matches("MileageDataVMList\\[0\\]\\.Percent\"[^>]*value=\"63.63600\"", user.Page);
            Assert.Matches("MileageDataVMList\\[1\\]\\.Percent\"[^>]*value=\"36.36400\"", user.Page);

            // The view's Proceed (its button): the corrected distances saved to the correction's copy (the rows' flags the save keeps), on to its billing.
            user.Press("btnProceed");
            Assert.Equal(70000, Convert.ToInt32(program.Scalar("SELECT MLG FROM dbo.MCS_IR_COR_MLG WHERE ACCOUNT_NBR = 560001 AND JUR = 'OH'")));
            Assert.Equal(40000, Convert.ToInt32(program.Scalar("SELECT MLG FROM dbo.MCS_IR_COR_MLG WHERE ACCOUNT_NBR = 560001 AND JUR = 'IN'")));
            Assert.True(user.Address.EndsWith("/IRP/BILLING/ProcessRequest/ERRORCORRECTION"), user.Address + "\n" + user.Text);
            Assert.Contains("Do-Distance", user.Text);

            // Billed, invoiced, paid in cash at 004's cart: the correction's supplement completed.
            user.Press("Continue", ("DeliVeryDate", IrpSite.Today), ("InvoiceDate", IrpSite.Today), ("PrePaidCA", "0.00"),
                ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"),
                ("commentsVM4.CommentList[0].CommentTxt", "OH DISTANCE CORRECTED"), ("commentsVM4.CommentList[0].AccessLevel", "I"),
                ("commentsVM4.CommentList[0].commentType", "INVCH"), ("commentsVM4.CommentList[0].CommentNbr", "-1"));
            Assert.True(user.Messages().Count == 0, string.Join("\n", user.Messages()));
            int invoice = Convert.ToInt32(program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 560001 AND SUP_NBR = 1"));
            user.Press("Continue", ("Chk30daysTear", "false"));   // the TA box disabled on the invoice's page: only its hidden false posted
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/ErrorCorrInitPayment", user.Address);
            user.Press("ProceedEscrow", ("AppealFlag", "true"), ("AppealDate", IrpSite.Today));   // the correction under appeal: saved on its supplement
            Assert.Equal("Y " + DateTime.Today.ToString("yyyy-MM-dd"), program.Scalar("SELECT APPEAL_F + ' ' + CONVERT(varchar(10), APPEAL_DT, 120) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 560001 AND SUP_NBR = 1"));
            user.Menu("WIP");
            user.Press("PROCEED", ("AccountNo", "560001"));   // the correction resumed at its payment
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/PAYMENT_ERRORCORRECTION", user.Address);
            user.Press("Proceed", ("ReceiptDate", IrpSite.Today));
            Assert.True(user.Messages().Count == 0, string.Join("\n", user.Messages()));
            user.Press("Confirm");
            Assert.EndsWith("/Enterprise/PaymentCollection/ProcessRequest/Payment_Collection", user.Address);
            // Paid at the cart (the correction's Continue runs no fee calculation of its own: nothing is due), the correction's supplement
            // completed: the fleet's OH distance is the corrected one.
            PaymentTests.InCashAtTheCart(program, user, invoice, 560001, "MERIDIAN FREIGHT");
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 560001 AND SUP_NBR = 1"));
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_MLG WHERE ACCOUNT_NBR = 560001 AND JUR = 'OH' AND MLG = 70000")));
        }
    }
}

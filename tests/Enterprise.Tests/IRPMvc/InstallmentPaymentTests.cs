using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// A supplement paid in installments (quarterly). 019's start turns the installment plan on (Config.xml
    /// IsInstallmentPlanAllowed); the billing page offers the quarterly payment once the fleet's installment agreement (ITA)
    /// is received. The invoice is paid at 004's cart as PaymentTests pays it. A customer of its own.
    /// </summary>
    [Collection("IRP site")]
    public class InstallmentPaymentTests : IClassFixture<PaymentTests.Counter>
    {
        private readonly IrpSite program;

        public InstallmentPaymentTests(PaymentTests.Counter counter) { program = counter.Site; }

        [Fact]
        public void A_supplement_billed_for_quarterly_payment_is_paid_at_the_cart_as_its_first_installment()
        {
            paidFirstInstallment(program, 500351, "QUARTER LINES");

            // Its remaining installments put in a cart at once; the fleet picked again is refused while that invoice waits there (GENPAY01, was a 500: no text).
            string key = " FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500351 AND SUP_NBR = 0", year = program.Scalar("SELECT FL_EXP_CCYY" + key).ToString();
            IrpSite.User user = PaymentTests.atTheCounter(program);
            user.Menu("INSTALLMENT");
            user.Press("proceed", ("AccountNo", "500351"), ("FleetNbr", "1"), ("FltExpYear", year), ("PaymentReceiptDate", IrpSite.Today));
            // The fleet picked in the search's grid (none was drawn), its row as the page's script asks it: Select posts account#fleet#month#year#supplement.
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Post("/IRP/Installment/getFeetList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "100"), ("sColumns", "CAN"),
                ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("AccountNo", "500351"), ("FleetNbr", "1"), ("FltExpYear", year)))["aaData"].Single().ToObject<string[]>();
            (string, string) fleet = ("grid_argument", string.Join("#", row[1], row[2], row[4], row[3], row[6]));
            user.Menu("INSTALLMENT");
            user.Press("proceed", ("AccountNo", "500351"), ("FleetNbr", "1"), ("FltExpYear", year), ("PaymentReceiptDate", IrpSite.Today));
            Assert.Contains("Installment/getFeetList", user.Page);
            user.Press("grid_select", fleet, ("PaymentReceiptDate", IrpSite.Today), ("AllInstallment", "true"));
            user.Press("InstallmentPaymentProceed", ("ReceiptDate", IrpSite.Today));
            user.Press("InstallmentPaymentConfirmAddToCart");
            user = program.SignIn();
            user.Menu("INSTALLMENT");
            user.Press("proceed", ("AccountNo", "500351"), ("FleetNbr", "1"), ("FltExpYear", year), ("PaymentReceiptDate", IrpSite.Today));
            user.Press("grid_select", fleet, ("PaymentReceiptDate", IrpSite.Today));
            Assert.Contains("The invoice is already in a cart of today: pay it from the cart or cancel that payment first.", user.Messages());
        }

        [Fact]
        public void A_late_second_installment_is_charged_its_late_fees_on_its_payment_page()
        {
            const int can = 523504;
            paidFirstInstallment(program, can, "LATE QUARTER LINES");
            program.Execute("UPDATE dbo.MCS_IR_PAYMENT_PLAN SET PAY_DUE_DT = '2016-03-31' WHERE ACCOUNT_NBR = " + can + " AND PLAN_NBR = 2");   // fallen due long ago
            string key = " FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0", year = program.Scalar("SELECT FL_EXP_CCYY" + key).ToString();

            IrpSite.User user = PaymentTests.atTheCounter(program);
            user.Menu("INSTALLMENT");
            user.Press("proceed", ("AccountNo", can.ToString()), ("FleetNbr", "1"), ("FltExpYear", year), ("PaymentReceiptDate", IrpSite.Today));
            user.Press("grid_select", ("grid_argument", can + "#1#" + program.Scalar("SELECT FL_EXP_MM" + key) + "#" + year + "#0"), ("PaymentReceiptDate", IrpSite.Today));
            Assert.Contains("[I] The Second installment is paid after its due date.", user.Messages());
            Assert.Contains("REINSTATEMENT FEE RINST 0.00 25.00", user.Text);   // the late installment's charges (RINST and the two penalties, 57_irp_credentials.sql)
            Assert.Contains("INSTALLMENT LATE PENALTY 1 INSPNLTY1 0.00 12.75", user.Text);   // 5% of the 255.00 installment

            user.Press("InstallmentPaymentProceed", ("ReceiptDate", IrpSite.Today));
            Assert.Contains("[I] The Second installment is paid after its due date.", user.Messages());   // on to the payment's confirmation
            Assert.Contains("id=\"InstallmentPaymentConfirmProceed\"", user.Page);
        }

        [Fact]
        public void A_late_second_installment_added_to_the_cart_is_invoiced_as_the_second_quarter()
        {
            const int can = 563302;
            paidFirstInstallment(program, can, "CART QUARTER LINES");
            program.Execute("UPDATE dbo.MCS_IR_PAYMENT_PLAN SET PAY_DUE_DT = '2016-03-31' WHERE ACCOUNT_NBR = " + can + " AND PLAN_NBR = 2");
            string key = " FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0", year = program.Scalar("SELECT FL_EXP_CCYY" + key).ToString();
            string plan = " FROM dbo.MCS_IR_PAYMENT_PLAN WHERE ACCOUNT_NBR = " + can + " AND PLAN_NBR = 2";

            IrpSite.User user = PaymentTests.atTheCounter(program);
            user.Menu("INSTALLMENT");
            user.Press("proceed", ("AccountNo", can.ToString()), ("FleetNbr", "1"), ("FltExpYear", year), ("PaymentReceiptDate", IrpSite.Today));
            user.Press("grid_select", ("grid_argument", can + "#1#" + program.Scalar("SELECT FL_EXP_MM" + key) + "#" + year + "#0"), ("PaymentReceiptDate", IrpSite.Today));
            user.Press("InstallmentPaymentProceed", ("ReceiptDate", IrpSite.Today));
            Assert.Contains("JRB 0.00 " + Convert.ToDecimal(program.Scalar("SELECT AMOUNT_DUE" + plan)).ToString("0.00"), user.Text);   // the installment's row posted back by its code

            user.Press("InstallmentPaymentConfirmAddToCart");
            Assert.EndsWith("/IRP/General/ProcessRequest/Default", user.Address);
            int invoice = Convert.ToInt32(program.Scalar("SELECT INVOICE_NBR" + plan));
            Assert.EndsWith(";QR#:2", Convert.ToString(program.Scalar("SELECT PROGRAM_TXN_DATA FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // the cart's row names the second quarter
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + invoice)));
            Assert.Contains("[I] The invoice is saved in cart " + program.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + invoice) + " to be paid later.", user.Messages());   // IRPPAY53 names the cart
        }

        /// <summary>The customer's fleet billed for quarterly payment and its first installment paid at the cart; the invoice.</summary>
        internal static int paidFirstInstallment(IrpSite program, int can, string name)
        {
            VehicleTests.Customer(program, can, name);
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, can, "A");

            // Another clerk (a session of his own) records the fleet's installment agreement received on its supplement documents.
            IrpSite.User clerk = program.SignIn();
            clerk.Menu("SUPPLEMENT DOCUMENTS");
            clerk.Press("btnProceed", ("AccountNo", can.ToString()), ("chkOutstanding", "false"));
            clerk.Press("P", ("InstallmentAgreement.DocStatInd", "C"), ("SupportingDocumentList[0].DocumentDesc", "SP1"), ("SupportingDocumentList[0].DocStatInd", "C"),
                ("scanDocumentNowOrLaterForSupportingDocs", "N"), ("scanDocumentNowOrLaterForFleetDocs", "N"));
            Assert.Contains("[I] The documents are updated.", clerk.Messages());

            // The distance, weight group and a tractor of 80,000 lb (62,000 or more): the billing page offers the quarterly payment.
            BillingTests.OnBilling(program, can, user);
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1FUJGLDR0CL" + can, "101"));
            user.Press("PROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            Assert.DoesNotContain("QuaterPayment", System.Text.RegularExpressions.Regex.Match(user.Page, "id=\"DisableProp\"[^>]*").Value);

            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"), ("QuaterPayment", "true"));
            user.Press("Continue", ("Chk30daysTear", "false"));   // the fee notice (with the quarterly voucher), on to the payment page (the TA box disabled: only its hidden false posted)
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/InitPayment", user.Address);
            int invoice = Convert.ToInt32(program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0"));
            Assert.Equal("Y Q", program.Scalar("SELECT QUAT_PAY_F + ' ' + PAY_OPTION FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0"));
            Assert.Equal("1:I", program.Scalar("SELECT STRING_AGG(CAST(PLAN_NBR AS varchar(5)) + ':' + PAY_PLAN_STATUS, ',') FROM dbo.MCS_IR_PAYMENT_PLAN WHERE INVOICE_NBR = " + invoice));   // its first installment invoiced

            // The payment page's Invoice: the quarterly supplement's installment vouchers (each names account-MMyy-quarter-date) and agreement go before the invoice.
            Assert.Contains("INVOICE_REPORT_DELIVERY_POPUP", user.Grid("/IRP/Payment/RegInitPaymentInvoiceScript"));   // the script that opens its pop-up; the payment page stays
            Assert.Matches(can + "-\\d{4}-1-\\d{6}.*" + can + "-\\d{4}-4-", LedgerReportTests.PdfText(user.Download("/IRP/General/ProcessRequest/INVOICE_REPORT_DELIVERY_POPUP")));

            user.Press("InitPaymentProceed", ("ReceiptDate", IrpSite.Today));
            user.Press("InitpaymentConfirmProceed");   // pay now: the invoice put in the user's open cart, the cart page takes it on to the payment collection
            string due = PaymentTests.ToPaymentCollection(program, user, invoice, can, name);
            Assert.EndsWith(";QR#:1", Convert.ToString(program.Scalar("SELECT PROGRAM_TXN_DATA FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // the cart's row names the installment
            user.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", due), ("netAmountPaid", due), ("totalAmount", due), ("outPutModelSelect", "D"));
            user.Press("PAYMENT_CONFIRM");

            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 0 assigned, 1 not assigned.", user.Messages());
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0"));
            Assert.Equal("1:P", program.Scalar("SELECT STRING_AGG(CAST(PLAN_NBR AS varchar(5)) + ':' + PAY_PLAN_STATUS, ',') FROM dbo.MCS_IR_PAYMENT_PLAN WHERE INVOICE_NBR = " + invoice));   // the installment paid
            return invoice;
        }
    }
}

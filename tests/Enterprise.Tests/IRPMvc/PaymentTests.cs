using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The billed supplement paid. 019's payment page hands its invoice on to 004's cart, where the clerk takes it in
    /// cash (as 004 takes a permit's); 004's post payment closes the supplement through 019's service and 019 goes on to the
    /// credential assignment. The site with 026's services: the cart's payment asks them each invoice's program area.
    /// </summary>
    [Collection("IRP site")]
    public class PaymentTests : IClassFixture<PaymentTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public PaymentTests(Counter counter) { program = counter.Site; }

        /// <summary>ADMIN signed in to 004, the business day opened and his cash drawer initialized, then on to IRP.</summary>
        internal static IrpSite.User atTheCounter(IrpSite program)
        {
            var user = new IrpSite.User(program);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=OPEN_BUSINESS_DAY&tabId=11");
            user.Press("Update", ("BusDt", IrpSite.Today), ("UsBusFlAmt", "200.00"));
            if (user.Page.Contains("id=\"Proceed\"")) user.Press("Proceed");   // the day's page; a day opened already (an earlier test on this site) answers its refusal
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=CASH_DRAWER_INITIALIZE&tabId=11");
            user.Press("Btn_Proceed", ("Cash", "150.00"));
            user.Press("Btn_Proceed");
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
            return user;
        }

        [Fact]
        public void An_invoiced_supplement_paid_in_cash_at_the_cart_is_paid_and_closed()
        {
            IrpSite.User user = PaidInCash(program, out int invoice);

            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 0"));   // closed by the post payment
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);   // back in IRP after the credential assignment
            Assert.Contains("Credentials requested for 1 vehicle(s)", user.Text);
            Assert.NotEqual(DBNull.Value, program.Scalar("SELECT R.REG_ISSUE_DT FROM dbo.MCS_IR_REG R JOIN dbo.MCS_IR_VEH_SUP VS ON VS.REG_ID = R.REG_ID WHERE VS.ACCOUNT_NBR = 500001"));   // the registration issued
            Assert.Equal("U", program.Scalar("SELECT LOCK_FLAG FROM dbo.MCS_IR_INVENTORY_LOCK WHERE ACCOUNT_NBR = 500001"));   // through the office's inventory lock (a new plate and sticker), taken and released
        }

        [Fact]
        public void A_check_below_the_supplements_amount_due_is_refused_at_the_cart()
        {
            const int can = 523511;
            VehicleTests.Customer(program, can, "SHORT CHECK LINES");
            IrpSite.User user = atTheCounter(program);
            program.AccountWithFleet(user, can, "A");
            InTheCart(program, out int invoice, can, "1XKAD49X0CJ" + can, user);
            string paid = (decimal.Parse(ToPaymentCollection(program, user, invoice, can, "SHORT CHECK LINES")) - 100).ToString("0.00");
            user.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICHK"), ("paymentVos[0].PaymentNo", "5235"), ("paymentVos[0].PaymentAmount", paid), ("netAmountPaid", paid), ("totalAmount", paid), ("outPutModelSelect", "D"));
            Assert.Contains("The USD amount paid is less than the amount due.", user.Text);   // a check must match the amount due (cash is rounded first)
            Assert.Equal("I I", program.Scalar("SELECT I.INVOICE_STATUS + ' ' + S.SUP_STAT_IND FROM dbo.MCS_INVOICE I JOIN dbo.MCS_IR_SUP S ON S.INVOICE_NBR = I.INVOICE_NBR WHERE I.INVOICE_NBR = " + invoice));
        }

        /// <summary>ADMIN at the counter bills 500001 (or the customer given) with a tractor and pays (ADMIN at the counter, or the user given there) its invoice in cash at 004's cart; the vehicle's fields given are added.</summary>
        internal static IrpSite.User PaidInCash(IrpSite program, out int invoice, int can = 500001, string name = "ACME TRUCKING", string vin = "1FUJGLDR0CLBP8834", IrpSite.User counter = null, params (string, string)[] vehicle)
        {
            IrpSite.User user = InTheCart(program, out invoice, can, vin, counter, vehicle);
            Assert.Equal("1519.00", InCashAtTheCart(program, user, invoice, can, name));   // the 80,000 lb tractor's fees (OH and IN by distance, IN's ownership tax: 1508.00) and the administration fee (11.00)
            return user;
        }

        /// <summary>ADMIN at the counter bills the customer with a tractor and pays its invoice now: 004's cart page takes it on to the payment collection (PaidInCash's steps before the payment).</summary>
        internal static IrpSite.User InTheCart(IrpSite program, out int invoice, int can, string vin, IrpSite.User counter = null, params (string, string)[] vehicle)
        {
            IrpSite.User user = ToConfirmation(program, out invoice, can, vin, counter, vehicle);
            user.Press("InitpaymentConfirmProceed");   // pay now: the invoice put in the user's open cart, whose items 004's cart page takes on to the payment collection
            Assert.EndsWith("/Enterprise/PaymentCollection/ProcessRequest/Payment_Collection", user.Address);
            return user;
        }

        /// <summary>ADMIN at the counter bills the customer with a tractor, on to the payment page's confirmation (pay now or add to cart).</summary>
        internal static IrpSite.User ToConfirmation(IrpSite program, out int invoice, int can, string vin, IrpSite.User counter = null, params (string, string)[] vehicle)
        {
            IrpSite.User user = BillingTests.OnBilling(program, can, counter ?? atTheCounter(program));
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");   // a tractor saved on the fleet, as BillingTests adds it
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor(vin, "101").Concat(vehicle).ToArray());
            user.Press("PROCEED");
            user.Press("Done");   // the vehicle page's Done: on to billing
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            user.Press("Continue");   // the invoiced supplement: its fee notice, on to the payment page (the TA box disabled: only its hidden false posted)
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/InitPayment", user.Address);
            Assert.Contains("INVOICED", user.Page);
            Assert.Contains("Net Due NetAmountDue 0.00 1519.00", user.Text);   // the invoice's CAD and USD amounts, as its rows add up (was the CAD 11.00 alone)
            user.Press("InitPaymentProceed");   // the receipt date as the page draws it: today
            invoice = Convert.ToInt32(program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0"));
            return user;
        }

        /// <summary>The payment page's receipt date cleared and proceeded (the empty date was unwrapped, a 500): the page asks for it.</summary>
        [Fact]
        public void A_payment_proceeded_without_its_receipt_date_asks_for_one()
        {
            const int can = 523561;
            VehicleTests.Customer(program, can, "UNDATED LINES");
            IrpSite.User user = BillingTests.OnBilling(program, can, atTheCounter(program));
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ" + can, "101"));
            user.Press("PROCEED");
            user.Press("Done");
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            user.Press("Continue");
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/InitPayment", user.Address);

            user.Press("InitPaymentProceed", ("ReceiptDate", ""));
            Assert.Contains("Enter a valid Payment Receipt Date.", user.Messages());
        }

        /// <summary>
        /// The cart: the customer's supplement added to the clerk's open cart from 019's payment page, then a miscellaneous fee of
        /// his proceeded at 004's counter: the cart page takes the open cart's two items together, refuses the IRP invoice and the
        /// fee in one payment (ENTPAY57), and the clerk pays the fee alone in cash; the supplement is taken out of the paid cart.
        /// </summary>
        [Fact]
        public void A_supplement_and_a_fee_in_one_cart_are_listed_together_and_paid_apart()
        {
            const int can = 523527;
            VehicleTests.Customer(program, can, "ONE CART LINES");
            IrpSite.User user = atTheCounter(program);
            program.AccountWithFleet(user, can, "A");
            ToConfirmation(program, out int supplement, can, "1XKAD49X0CJ" + can, user).Press("InitPaymentConfirmAddToCart");
            string cart = program.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + supplement).ToString();

            var clerk = new IrpSite.User(program);   // ADMIN at 004's counter
            clerk.Get("/Enterprise/");
            clerk.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            clerk.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=MISCELLANEOUS_FEE&tabId=11");
            clerk.Press("proceed", ("CustomerNbr", can.ToString()));
            clerk.Press("proceed", ("SelectedElectronicDelieveryType", "D"), ("invoicedate", IrpSite.Today), ("receiptdate", IrpSite.Today),
                ("FeeDetailRows[0].Quntity", "1"), ("FeeDetailRows[0].Adjustment", "0.00"), ("FeeDetailRows[0].FeeAmount", "10.00"));
            clerk.Press("proceed");
            int fee = Convert.ToInt32(program.Scalar("SELECT MAX(INVOICE_NBR) FROM dbo.MCS_INVOICE"));
            Assert.Equal(cart, program.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + fee).ToString());   // the same open cart
            Assert.Contains("IRP invoices cannot be paid together with invoices of other areas: pay them separately.", clerk.Text);   // ENTPAY57
            string[][] items = Newtonsoft.Json.Linq.JObject.Parse(clerk.Post("/Enterprise/CartPayment/bindGVAddToCart", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "0"),
                ("sSortDir_0", "asc"), ("AllTransaction", "false"), ("sColumns", "InvoiceNo,InvoiceDt"), ("PageLoadAddRemove", "P")))["aaData"].ToObject<string[][]>();   // the cart page's grid: the open cart
            Assert.Equal(new[] { supplement, fee }.OrderBy(i => i), items.Select(r => int.Parse(r[3])).OrderBy(i => i));   // both items listed
            string[] row = items.Single(r => r[3] == fee.ToString());
            clerk.Get("/Enterprise/CartPayment/ProcessRequest/Cart_Payment");
            clerk.Press("Pay", ("payerAccountNo", can.ToString()), ("payerName", "ONE CART LINES"), ("recieptDate", IrpSite.Today),
                ("addToCartInvoiceNbr", can + "^" + can + "%" + row[2] + "%" + row[3] + "%" + row[4] + "%" + row[5] + "%0%" + row[7] + "%" + row[8] + "%" + row[9] + "%" + row[12] + "%" + cart));   // the fee's row picked
            clerk.Press("Proceed");
            clerk.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            clerk.Press("PAYMENT_CONFIRM");

            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + fee));
            Assert.Equal("I", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + supplement));
            Assert.Null(program.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + supplement));   // the item not picked taken out of the paid cart, to be paid on its own
        }

        /// <summary>On 004's payment collection page with the invoice given (of the customer given): the clerk pays it in cash; the amount paid.</summary>
        internal static string InCashAtTheCart(IrpSite program, IrpSite.User user, int invoice, int can, string name)
        {
            string due = ToPaymentCollection(program, user, invoice, can, name);
            user.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", due), ("netAmountPaid", due), ("totalAmount", due), ("outPutModelSelect", "D"));
            user.Press("PAYMENT_CONFIRM");
            return due;
        }

        /// <summary>On 004's payment collection page the cart page went on to: it lists the invoice given, the customer's only item in the open cart; the amount due.</summary>
        internal static string ToPaymentCollection(IrpSite program, IrpSite.User user, int invoice, int can, string name)
        {
            string due = Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)).ToString("0.00");
            Assert.StartsWith("IRP;AC#:" + can + ";FL#:001;", Convert.ToString(program.Scalar("SELECT PROGRAM_TXN_DATA FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // inserted once
            Assert.Matches("name=\"invoiceVOs\\[0\\]\\.InvId\"[^>]*value=\"" + invoice + "\"", user.Page);
            Assert.DoesNotContain("invoiceVOs[1].InvId", user.Page);
            return due;
        }

        /// <summary>At 004, ADMIN's drawer held and reconciled with its close (as CashDrawerCloseTests.Reconcile), each pay type counted at its system total (the cash with the 150.00 float atTheCounter gives).</summary>
        internal static void DrawerClosed(IrpSite program, string drawer)
        {
            var cashier = new IrpSite.User(program);
            cashier.Get("/Enterprise/");
            cashier.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            Func<string, string, (string, string)[]> counted = (list, total) => System.Text.RegularExpressions.Regex.Matches(cashier.Page, "name=\"(" + list + "\\[\\d+\\]\\.)SystemTotal\"[^>]*value=\"([^\"]*)\"")
                .Select(m => (m.Groups[1].Value + total, m.Groups[2].Value)).ToArray();
            cashier.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=CASH_DRAWER_HOLD&tabId=11");
            var count = counted("MvCdReconPayTypeVMList(?:ForCa)?", "Total");
            count[0].Item2 = (decimal.Parse(count[0].Item2) + 150.00m).ToString("0.00");   // the cash (first row) with the drawer's float
            cashier.Press("Btn_Proceed", count);
            cashier.Press("Btn_Proceed");
            object recon = program.Scalar("SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer);
            cashier.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=RECONCILE&tabId=11");
            cashier.Press("btnSelect", ("grid_argument", drawer + "#" + recon));
            cashier.Press("Btn_Proceed", counted("ReconcileCashDrVoList(?:CAD)?", "UserTotal").Append(("CloseCashDrawerFlag", "true")).Append(("ClosingFloat", "150.00")).ToArray());
            cashier.Press("Btn_Proceed");
            Assert.Equal("C", program.Scalar("SELECT DR_STAT FROM dbo.MV_CASH_DR WHERE CASH_DR_ID = " + drawer));
        }

        /// <summary>
        /// REPRINT INVOICE with the report type the page preselects (3): the fee notice with its jurisdiction, unit and unit by
        /// jurisdiction pages, the tractor billed on each.
        /// </summary>
        [Fact]
        public void An_invoiced_supplements_fee_notice_is_reprinted()
        {
            IrpSite.User user = BillingTests.OnBilling(program, 500002);
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1FUJGLDR0CLBP8852", "201"));
            user.Press("PROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500002 AND SUP_NBR = 0").ToString();
            string month = program.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500002 AND SUP_NBR = 0").ToString();

            user.Menu("REPRINT INVOICE");
            user.Press("PROCEED", ("AccountNo", "500002"), ("FleetNbr", "1"), ("FltExpMonth", month), ("FltExpYear", year), ("SelectedInvoiceReportType", "3"));
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Post("/IRP/Reprint/FillInvoiceGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "0"),
                ("sSortDir_0", "asc"), ("sColumns", "ACCOUNT_NBR"), ("AccountNo", "500002"), ("FleetNo", "1"), ("FleetExpYear", year), ("FleetExpMonth", month), ("SupplementNo", ""),
                ("InvoiceNo", "")))["aaData"].Single().ToObject<string[]>();   // the fleet's invoiced supplement, as the page's grid asks
            Assert.Equal(program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500002 AND SUP_NBR = 0").ToString(), row[8]);
            user.Menu("REPRINT INVOICE");
            user.Press("SELECT", ("grid_argument", Uri.UnescapeDataString(row[0])), ("SelectedInvoiceReportType", "3"));   // its Select

            Assert.Contains("The Fee Notice is shown.", user.Messages().Count > 0 ? string.Join(" ", user.Messages()) : user.Text);
            string notice = LedgerReportTests.PdfText(user.Download("/IRP/General/ProcessRequest/FileReportDownload"));
            Assert.Contains("TotalInfo", notice);   // the unit page's totals
            Assert.True(notice.Split("1FUJGLDR0CLBP8852").Length > 2, notice);   // the tractor on the unit and on the unit by jurisdiction pages
        }

        /// <summary>
        /// CANCEL PAYMENT (IRP menu): the paid fleet's supplement found and picked in its grid; refused while its cart is not sent
        /// to RMS (then sent by BATCH PROCESS's RMS run), for a role outside SuperRoles and while the drawer that took it is open (then held and
        /// closed at 004), then its payment page's cancel backs the payment out. The cart's clerk ADMIN has the MAINFRAME_USERID the RMS posting
        /// needs from Database/50_irp_account.sql, SUPER, whose credit the next RMS run sends, his from 85_admin.sql.
        /// </summary>
        [Fact]
        public void A_paid_supplements_payment_is_cancelled_from_the_cancel_payment_search()
        {
            VehicleTests.Customer(program, 500081, "BEACON FREIGHT");
            IrpSite.User user = atTheCounter(program);
            PaidInCash(program, out int invoice, 500081, "BEACON FREIGHT", "1FUJGLDR0CLBP8881", user);
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500081 AND SUP_NBR = 0").ToString();
            string cart = program.Scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + invoice).ToString();

            user.Menu("CANCEL PAYMENT");
            string found = user.Post("/IRP/Supplement/getCancelPaymentSearchList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "0"),
                ("sSortDir_0", "asc"), ("sColumns", "SUP_NBR"), ("AccountNo", "500081"), ("FleetNo", "1"), ("FleetExpYear", year), ("CMVFleetType", ""));
            Assert.True(found.Contains("[\"\",\"000\",\"AAC\",\"C - COMPLETED\""), found);   // the grid's row: the new registrant's supplement 000, completed
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(found)["aaData"].Single().ToObject<string[]>();
            Func<string> select = () =>
            {
                user.Menu("CANCEL PAYMENT");
                user.Press("PROCEED", ("AccountNo", "500081"), ("FleetNbr", "1"), ("FltExpYear", year));
                Assert.Empty(user.Messages());
                return user.Press("SELECT", ("grid_argument", row[1] + "#" + row[4] + "#" + row[5] + "#" + row[6]));   // its Select: supplement#account#fleet#year
            };
            select();
            Assert.Contains("This payment was made today and is not yet sent to RMS", user.Text);   // IRPPAY55
            Action sentToRms = () =>
            {
                int runs = Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'RMS_BATCH_PROCESS'"));
                user.Menu("BATCH PROCESS");   // the day's paid carts and credits sent to RMS (run in the background, as AdminAndServiceApiTests waits for it)
                user.Press("Proceed", ("BatchProcess", "RMS_BATCH_PROCESS"), ("ProcessDate", IrpSite.Today));
                for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'RMS_BATCH_PROCESS' AND STATUS <> 'P'")) == runs; i++) System.Threading.Thread.Sleep(200);
            };
            sentToRms();
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_RMS_BATCH WHERE REQUEST_TYPE = 'SUPPLEMENT' AND CMCS_ID = " + cart)));
            select();
            Assert.Contains("Only a supervisor can cancel this payment.", user.Messages());   // IRPPAY58: ADMINISTRATOR is not among the SuperRoles
            user = new IrpSite.User(program);   // the shipped supervisor (SUPERVISOR, the SuperRoles' role) signed in, the payment searched and picked
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "SUPER"), ("Password", "Super#2000"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
            select();
            Assert.Contains("The cash drawer that took this payment is still open: close it before the payment is cancelled.", user.Messages());   // IRPPAY68
            DrawerClosed(program, program.Scalar("SELECT F.CASH_DR_ID FROM dbo.MV_FIN_PAY F JOIN dbo.MV_INVOICE_PAY P ON P.PAY_REF_ID = F.PAY_REF_ID WHERE P.INV_ID = " + invoice).ToString());
            select();
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/Supplement_CancelPaymentSearchSelect", user.Address);
            Assert.Contains("Net Due NetAmountDue 0.00 1519.00", user.Text);   // the bill's total, as on the payment page (was 1530.00: the payment's USD due holds the CAD 11.00 it kept)
            user.Press("InitPaymentCancel");

            Assert.Equal("I", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal("I", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500081 AND SUP_NBR = 0"));
            Assert.Equal(1519.00m, Convert.ToDecimal(program.Scalar("SELECT SUM(CR_AMT_CUR) FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = 500081 AND ESCROW_STAT_IND = 'AVL'")));   // what was paid credited to the customer's escrow, once (was 1530.00: the CAD 11.00 again beside the USD due that holds it)
            Assert.Equal(DateTime.Today, Convert.ToDateTime(program.Scalar("SELECT CANCEL_DT FROM dbo.MV_INVOICE_PAY_CANCEL WHERE INV_ID = " + invoice)).Date);

            // The next RMS run sends the credit: posted under the last character of the mainframe user id of SUPER, who made it
            // (85_admin.sql; without one its batch row stayed START, ArgumentOutOfRange), its batch row processed.
            string escrow = program.Scalar("SELECT ESCROW_NBR FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = 500081 AND ESCROW_REASON = 'PAYMENT_CANCEL'").ToString();
            sentToRms();
            Assert.Equal("R", program.Scalar("SELECT OPERATOR_IDENTIFIER FROM dbo.ACCOUNTING_TRANSACTION WHERE SOURCE_IDENTIFIER LIKE '%CI500081%'"));
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_RMS_BATCH WHERE STATUS = 'START' AND CMCS_ID = " + escrow)));
        }
    }
}
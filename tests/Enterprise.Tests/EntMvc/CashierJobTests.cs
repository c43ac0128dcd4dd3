/*
 * Walks the cashier program through the miscellaneous fee and card payment flows, using the
 * fixture's helpers to open the day, sign in and invoice a fee. Each test then either reads the
 * resulting screens and grid endpoints or posts to the program's APIs as an outside caller would.
 * Reads through Scalar check what the screens do not show, such as cart ids, web payment rows and
 * invoice status. The collection attribute keeps these tests from running in parallel with others
 * of the same collection. Because one program is shared, ids are taken by MAX or from the invoice
 * just created.
 */
using System;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// CashierProgram's processes: the miscellaneous fee's inquiry, WIP and reprint; the refund and cancel payment cart
    /// details; the finance service's drawer check; the card gateway's post-back and the processor's confirmation.
    /// </summary>
    [Collection("Cashier program")]
    public class CashierJobTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public CashierJobTests(CashierProgram program) { this.program = program; }

        [Fact]
        public void The_fee_inquiry_lists_the_accounts_fee_and_shows_its_fee_lines()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            // InvoiceFee returns the invoice number that the grid row and the detail URL are keyed
            // by.
            int invoice = program.InvoiceFee(cashier);
            cashier.Menu("MISC_FEE_INQUIRY");
            cashier.Press("proceed");
            // Proceeding with no criteria must raise some message; its text is not checked.
            Assert.NotEmpty(cashier.Messages());                                  // no criteria
            cashier.Press("proceed", ("CustomerNbr", CashierProgram.Account.ToString()));
            Assert.Empty(cashier.Messages());
            // The grid is loaded by a separate data-table post (echo, paging and sort fields),
            // filtered by the account, with the other filters sent empty.
            string grid = cashier.Post("/MiscellaneousFee/getDataList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "INVOICE_NBR"),
                ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("AccountNo", CashierProgram.Account.ToString()), ("InvoiceDate", ""), ("FromDate", ""), ("ToDate", ""));
            // A grid row is a JSON array: an empty first cell, the account as a string, the
            // invoice as a bare number, the 10.00 amount and today's date, in that order.
            Assert.Contains("[\"\",\"" + CashierProgram.Account + "\"," + invoice + ",\"10.00\",\"" + CashierProgram.Today + "\"", grid);
            cashier.Get("/MiscellaneousFee/ProcessRequest/MISC_FEE_INQUIRY_DETAIL?Accno=" + CashierProgram.Account + "&Invoiceid=" + invoice);
            Assert.Contains("ACME TRUCKING", cashier.Page);
            // The first fee line carries code DUPRC, quantity 2 and amount 10.00, the same 10.00
            // the grid showed.
            Assert.Equal(("DUPRC", "2", "10.00"), (cashier.Field("FeeDetailRows[0].FeeCode"), cashier.Field("FeeDetailRows[0].Quntity"), cashier.Field("FeeDetailRows[0].FeeAmount")));
        }

        [Fact]
        public void The_fee_inquiry_for_an_invoice_number_no_invoice_has_shows_the_fee_lines_without_amounts()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("MISC_FEE_INQUIRY");
            // 999999 is an invoice number the account has not got, yet the detail view still
            // renders its fee lines.
            cashier.Get("/MiscellaneousFee/ProcessRequest/MISC_FEE_INQUIRY_DETAIL?Accno=" + CashierProgram.Account + "&Invoiceid=999999");
            Assert.Equal("DUPRC", cashier.Field("FeeDetailRows[0].FeeCode"));
        }

        [Fact]
        public void The_fee_work_in_progress_opens_an_unpaid_fee_at_its_detail_view()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            // The payLater button saves the fee without putting it in a cart, which lets the
            // work-in-progress search find it.
            int invoice = program.InvoiceFee(cashier, button: "payLater");   // saved, in no cart
            cashier.Menu("MISC_WIP");
            cashier.Press("proceed");
            Assert.Contains("Enter at least one search value.", cashier.Messages());
            cashier.Press("proceed", ("InvoiceNo", invoice.ToString()));
            // An invoice number search goes straight to the fee's detail view rather than a grid.
            Assert.EndsWith("/MiscellaneousFee/ProcessRequest/MISC_FEE_DETAIL_VIEW", cashier.Address);
            Assert.Equal(("500001", "2", "10.00"), (cashier.Field("CustomerNbr"), cashier.Field("FeeDetailRows[0].Quntity"), cashier.Field("FeeDetailRows[0].FeeAmount")));
        }

        [Fact]
        public void A_paid_fees_invoice_is_found_for_reprint_and_shown()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            // A single cash payment of the full 10.00, with net paid and total equal, so nothing
            // is left due.
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            cashier.Menu("MISC_FEE_REPRINT");
            cashier.Press("proceed", ("InvoiceNo", invoice.ToString()));
            Assert.Empty(cashier.Messages());
            // The reprint grid is a data-table post filtered by the invoice alone.
            string grid = cashier.Post("/MiscellaneousFee/FillReprintMiscellaneousGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "ACCOUNT_NBR"),
                ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("AccountNo", ""), ("InvoiceNo", invoice.ToString()));
            // The regex captures the first cell of the first row, the value the grid's select
            // takes, and anchors that row to the account, names and invoice that follow.
            Match row = Regex.Match(grid, "\\[\\[\"([^\"]+)\",\"500001\",\"ACME TRUCKING\",\"ACME\",\"" + invoice + "\"");
            // The grid text is the failure message, so a missing row shows what came back.
            Assert.True(row.Success, grid);
            // The search is run again so that the select is pressed from the reprint page and not
            // from the grid post.
            cashier.Menu("MISC_FEE_REPRINT");
            cashier.Press("proceed", ("InvoiceNo", invoice.ToString()));
            // The captured cell is percent-decoded with Uri.UnescapeDataString before it goes back
            // as the grid argument.
            cashier.Press("gridSelect", ("grid_argument", Uri.UnescapeDataString(row.Groups[1].Value)), ("SelectedElectronicDelieveryType", "D"));
            Assert.Contains("[I] The Miscellaneous Fee Invoice Report is shown.", cashier.Messages());
            // The page links to the report download rather than carrying the report itself.
            Assert.Contains("General/ProcessRequest/FileReportDownload", cashier.Page);
        }

        /// <summary>A paid cart's detail as the refund inquiry opens it (its cart id): the fee's invoice and the cash that paid it.</summary>
        [Fact]
        public void The_refund_cart_detail_inquiry_shows_a_paid_carts_invoice_and_payment()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            // The cart the payment settled is read from the invoice's payment row.
            string cart = program.Scalar("SELECT CART_ID FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice).ToString();
            cashier.Get("/Refund/ProcessRequest/CartDetailInquiry?cartId=" + cart);
            Assert.Contains("ACME TRUCKING", cashier.Page);
            Assert.Contains("<td>" + invoice + "</td>", cashier.Page);
            // The decimal mark may be a point or a comma, so the pattern takes either; the middle
            // cell is not checked.
            Assert.Matches("<td>Cash</td><td>[^<]*</td><td>10[.,]00</td>", cashier.Page);
        }

        /// <summary>The cancel payment's cart detail (its transaction report's cart link): the paid cart's fee and the cash that paid it.</summary>
        [Fact]
        public void The_cancel_payments_cart_detail_shows_the_carts_fee_and_cash()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            string cart = program.Scalar("SELECT CART_ID FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice).ToString();
            // This menu is opened before the report URL is fetched, while the refund inquiry is
            // fetched without one.
            cashier.Menu("CANCEL_PAYMENT");
            cashier.Get("/CancelPayment/ProcessRequest/CashDrawerTransReportDisplay?cartId=" + cart);
            // One table row holds the invoice, 4100, the fee code, its description and the 10.00
            // amount in adjacent cells.
            Assert.Contains("<td>" + invoice + "</td><td>4100</td><td>DUPRC</td><td>DUPLICATE RECEIPT</td><td>10.00</td>", cashier.Page);
            Assert.Matches("<td>Cash</td><td>[^<]*</td><td>10.00</td>", cashier.Page);
        }

        /// <summary>
        /// The finance service's check before a business day closes (API/Finance): refused while the user's drawer is open at
        /// the location, passed for a user without one.
        /// </summary>
        [Fact]
        public void The_finance_service_refuses_a_user_whose_cash_drawer_is_open()
        {
            program.OpenDayAndDrawer();
            // Posts the form straight to the finance API with its own HttpClient, outside any
            // signed-in session, for the given user.
            string check(string user)
            {
                using var http = new System.Net.Http.HttpClient();
                var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Post, program.Url("/API/Finance/validateCashDrawerStatus"))
                {
                    Content = new System.Net.Http.FormUrlEncodedContent(new System.Collections.Generic.Dictionary<string, string>
                        { ["BusinessDay"] = CashierProgram.Today, ["LocationId"] = "HQ", ["UserId"] = user })
                };
                request.Headers.Referrer = new Uri(program.Url("/"));
                // Blocks on the send and the read with Result so the test stays synchronous; the
                // raw body is returned for JSON parsing.
                return http.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
            }
            // ADMIN holds the drawer opened above, so the check fails with F and an error message
            // that names the user.
            JsonElement open = JsonDocument.Parse(check("ADMIN")).RootElement;
            Assert.Equal("F", open.GetProperty("Status").GetString());
            Assert.Contains("ADMIN", open.GetProperty("errorMessage").GetString());
            // The same check for AGENT passes with P.
            Assert.Equal("P", JsonDocument.Parse(check("AGENT")).RootElement.GetProperty("Status").GetString());
        }

        /// <summary>
        /// The card gateway's post-back of a card payment (API/WebPaymentPostBack, its order time yyyyMMddHHmmss): a failed one
        /// answers false and leaves the web payment declined with the gateway's order number.
        /// </summary>
        [Fact]
        public void The_gateways_post_back_of_a_failed_card_payment_leaves_it_declined()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            // The card press sends the payment type and amount empty, and the newest web payment
            // row is then taken as the one it made.
            cashier.Press("CREDITCARD", ("paymentVos[0].PayType", ""), ("paymentVos[0].PaymentAmount", ""), ("outPutModelSelect", "D"));
            // MAX takes the newest web payment, which is this cart's only while no other is
            // created meanwhile.
            string card = program.Scalar("SELECT MAX(WEB_PAY_UID) FROM dbo.MV_WEB_PAY").ToString();
            // The post-back names both the web payment's id and its PAY_REF_ID, so the reference
            // is read from the row.
            string payRef = program.Scalar("SELECT PAY_REF_ID FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = " + card).ToString();
            // The order time is today at noon: yyyyMMdd followed by 120000 gives the
            // yyyyMMddHHmmss form.
            string answer = cashier.Post("/API/WebPaymentPostBack", ("UniqueID", card), ("PayRefID", payRef), ("LNPSOrderID", "4711"), ("PaymentStatus", "F"),
                ("CarrierName", "ACME TRUCKING"), ("AmountPaid", "10.00"), ("OrderDateTime", DateTime.Today.ToString("yyyyMMdd") + "120000"));
            Assert.Equal("false", answer);
            // The web payment ends at status D with the gateway's order number in AUTH_CD, and the
            // invoice status read next stays I.
            Assert.Equal(("D", "4711"), (program.Scalar("SELECT PAY_STAT_IND FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = " + card), program.Scalar("SELECT AUTH_CD FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = " + card)));
            Assert.Equal("I", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
        }

        /// <summary>
        /// The card processor's confirmation of a card payment (API/EPaymentConfirmation/Execute, a call of its own without a
        /// signed-in session): a declined one answers response code 1 and leaves the web payment declined under the order number.
        /// </summary>
        [Fact]
        public void The_processors_confirmation_of_a_declined_card_leaves_it_declined()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            // The cart id is read before the card press, while the payment page is still the
            // current one.
            string cart = cashier.Field("CartId");
            cashier.Press("CREDITCARD", ("paymentVos[0].PayType", ""), ("paymentVos[0].PaymentAmount", ""), ("outPutModelSelect", "D"));
            string card = program.Scalar("SELECT MAX(WEB_PAY_UID) FROM dbo.MV_WEB_PAY").ToString();
            string payRef = program.Scalar("SELECT PAY_REF_ID FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = " + card).ToString();
            // A separate client on the same program stands for the processor and never signs in.
            var processor = new CashierProgram.Cashier(program);
            processor.Get("/");                                                   // not signed in (its requests carry a Referer, as the APIs ask)
            // Order number 4712 differs from the post-back test's 4711, so the stored transaction
            // id shows that this call wrote it.
            string answer = processor.Post("/API/EPaymentConfirmation/Execute", ("UniqueID", card), ("PayRefId", payRef), ("CartId", cart), ("LNPSOrderID", "4712"), ("PaymentStatus", "D"),
                ("CarrierName", "ACME TRUCKING"), ("AmountPaid", "10.00"), ("OrderDateTime", DateTime.Today.ToString("yyyyMMdd") + "120000"));
            // The answer is JSON whose ResponseCode is the string 1 for the declined card.
            Assert.Equal("1", JsonDocument.Parse(answer).RootElement.GetProperty("ResponseCode").GetString());
            // Here the order number lands in TRANSACTION_ID, not AUTH_CD as under the post-back.
            Assert.Equal(("D", "4712"), (program.Scalar("SELECT PAY_STAT_IND FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = " + card), program.Scalar("SELECT TRANSACTION_ID FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = " + card)));
            Assert.Equal("I", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
        }
    }
}

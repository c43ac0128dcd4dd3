using System;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// CashierProgram's processes (004, 019, the card gateway stand-in): a card payment the gateway declines and
    /// the page it sends the payer back to; the account credit inquiry's tree and its pre-payment balance; an IRP
    /// pre-payment taken at the counter for an open supplement of account 500001.
    /// </summary>
    [Collection("Cashier program")]
    public class CounterPaymentTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public CounterPaymentTests(CashierProgram program) { this.program = program; }

        /// <summary>
        /// The cashier's card payment (its web payment row), given the gateway order 004's GetTokenForWebPay makes for a web payer
        /// (PreparePaymentv2 with the return pages MIProxyImpl names); the payer's browser at the gateway's page, declined and sent
        /// back to 004's failure page.
        /// </summary>
        [Fact]
        public void A_card_the_gateway_declines_brings_the_payer_back_to_the_failure_page()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            cashier.Press("CREDITCARD", ("paymentVos[0].PayType", ""), ("paymentVos[0].PaymentAmount", ""), ("outPutModelSelect", "D"));
            string webPay = program.Scalar("SELECT MAX(WEB_PAY_UID) FROM dbo.MV_WEB_PAY").ToString();
            string order;
            using (var http = new System.Net.Http.HttpClient())
                order = http.PostAsync("http://localhost:" + program.GatewayPort + "/", new System.Net.Http.StringContent("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                    + "<PreparePaymentv2 xmlns=\"http://localhost/MIWebPayment/\"><paymentInfo><AMOUNT>10.00</AMOUNT><PAYTYPE>CC</PAYTYPE><HREFSUCCESS>" + program.Url("/ElectronicPayment/ProcessRequest/PAYSuccess")
                    + "</HREFSUCCESS><HREFFAILURE>" + program.Url("/ElectronicPayment/ProcessRequest/PAYFailure") + "</HREFFAILURE></paymentInfo></PreparePaymentv2></s:Body></s:Envelope>",
                    System.Text.Encoding.UTF8, "text/xml")).Result.Content.ReadAsStringAsync().Result;
            string token = Regex.Match(order, "<TOKEN>([^<]+)</TOKEN>").Groups[1].Value;
            program.Execute("UPDATE dbo.MV_WEB_PAY SET TOKEN = '" + token + "' WHERE WEB_PAY_UID = " + webPay);

            cashier.Get("http://localhost:" + program.GatewayPort + "/?token=" + token);
            Assert.Contains("/ElectronicPayment/ProcessRequest/PAYFailure?token=" + token, cashier.Address);
            Assert.NotEmpty(cashier.Messages());
            Assert.Equal("E", program.Scalar("SELECT PAY_STAT_IND FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = " + webPay));
            Assert.Equal("I", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
        }

        /// <summary>
        /// The card gateway's return to 004 (the return page 006 gives it, WebUserPayment, with its trnId) when the payer's
        /// session holds no card payment pending: the web confirmation, the payment not completed (ENTPAY201).
        /// </summary>
        [Fact]
        public void A_gateway_return_without_a_pending_card_payment_shows_it_not_completed()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Get("/PaymentCollection/ProcessRequest/WebUserPayment?trnId=4711");
            Assert.Contains("The card payment was not completed: the card was declined or the payment failed.", cashier.Messages());
        }

        /// <summary>
        /// The web user's card payment of a fee of customer 500127 from the cart (the web office's day and drawers opened by the
        /// internet cash drawer batch): 006 asks the gateway (stand-in, /PaymentService) for its page, the payer follows the link,
        /// the card is declined and the gateway returns him to WebUserPayment: the web confirmation, the payment left declined.
        /// </summary>
        [Fact]
        public void A_web_users_card_payment_the_gateway_declines_ends_on_the_web_confirmation_unpaid()
        {
            program.Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500127, 1, 'F', 123456127, 'A', 'B', 'ENT', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500127, 1, 'WEBPAY HAULING', 'WEBPAY', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500127, 5001271, 'P', '9 MAIN ST', 'SPRINGFIELD', 'IL', '62701', 'US', '2026-01-01', 'TEST')");
            int invoice = program.InvoiceFee(program.SignIn(), 500127);
            string session = program.Scalar("SELECT SESSION_NBR FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice).ToString(), cart;
            using (var http = new System.Net.Http.HttpClient())
            {
                http.DefaultRequestHeaders.Referrer = new Uri(program.Url("/"));
                http.PostAsync(program.Url("/API/ENTBatchProcess/executeInternetCashDrawerBatchProcess?busDt=" + DateTime.Today.ToString("dd/MM/yyyy")), new System.Net.Http.StringContent("[\"6\"]", System.Text.Encoding.UTF8, "application/json")).Wait();
                cart = Regex.Match(http.PostAsync(program.Url("/API/MaintainCart/pushInvoiceTocart"), new System.Net.Http.StringContent("{\"appCan\":500127,\"appSessionNbr\":" + session + ",\"appInvoiceNbr\":" + invoice
                    + ",\"locId\":\"WEB\",\"workstationId\":\"127.0.0.1\",\"appType\":\"ENT\",\"cartStatus\":\"CREATE_NEW_AND_USE\",\"userType\":\"W\",\"UserId\":\"WEBUSER\",\"officeId\":\"WEB\",\"payAmt\":\"\"}",
                    System.Text.Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result, "\"cartId\":(\\d+)").Groups[1].Value;
            }
            var payer = new CashierProgram.Cashier(program);
            payer.Get("/");
            payer.Press("Login", ("UserName", "WEBUSER"), ("Password", "Web#2000"));
            payer.Menu("CART_PAYMENT");
            payer.Press("Search", ("AccountNo", "500127"));
            payer.Post("/CartPayment/bindGVAddToCart", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("AccountNo", "500127"), ("AllTransaction", "false"),
                ("sColumns", "InvoiceNo,InvoiceDt"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("PageLoadAddRemove", "A"), ("InvoiceNbrs", invoice.ToString()), ("PrvslySelectedRecords", ""));
            payer.Get("/CartPayment/ProcessRequest/Cart_Payment");
            payer.Press("Pay", ("AccountNo", "500127"), ("payerAccountNo", "500127"), ("payerName", "WEBPAY HAULING"), ("recieptDate", CashierProgram.Today),
                ("addToCartInvoiceNbr", "500127^500127%WEBPAY HAULING%" + invoice + "%" + CashierProgram.Today + "%AC#:500127;MISCELLANEOUS FEE%0%0.00%10.00%10.00%%" + cart));
            payer.Press("Proceed");
            Assert.Contains("[I] Pay the amount due by card: press Credit Card and complete the payment on the card payment page.", payer.Messages());
            payer.Press("CREDITCARD", ("paymentVos[0].PayType", ""), ("paymentVos[0].PaymentAmount", ""), ("outPutModelSelect", "D"));
            string transaction = program.Scalar("SELECT TRANSACTION_ID FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = (SELECT MAX(WEB_PAY_UID) FROM dbo.MV_WEB_PAY)").ToString();

            payer.Get(WebUtility.HtmlDecode(Regex.Match(payer.Page, "<a id=\"MPGPayment\" href=\"([^\"]+)\"").Groups[1].Value));
            Assert.Contains("/PaymentCollection/ProcessRequest/WebUserPayment?trnApproved=0&trnId=" + transaction, payer.Address);
            Assert.Contains("The card payment was not completed: the card was declined or the payment failed.", payer.Messages());
            Assert.Equal("D", program.Scalar("SELECT PAY_STAT_IND FROM dbo.MV_WEB_PAY WHERE TRANSACTION_ID = '" + transaction + "'"));
            Assert.Equal("DECLINE", program.Scalar("SELECT RESULT2 FROM dbo.MCS_ON_MPG_RESPONSE WHERE TRANSACTION_ID = '" + transaction + "'"));
            Assert.Equal("I", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
        }

        /// <summary>
        /// CANCEL POS PAYMENT: a card approved at the counter's terminal (its answer to 004's API/PaymentService/updateWebPay),
        /// searched by transaction number, terminal reference and amount: the void request for the terminal; the terminal's
        /// void and its answer to the page (ProcessCancelResponse): cancelled. Searched again: the payment is no longer paid.
        /// </summary>
        [Fact]
        public void A_card_paid_at_the_counters_terminal_is_voided_from_cancel_pos_payment()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            program.ToPaymentCollection(cashier, program.InvoiceFee(cashier));
            cashier.Press("CREDITCARD", ("paymentVos[0].PayType", ""), ("paymentVos[0].PaymentAmount", ""), ("outPutModelSelect", "D"));
            string card = program.Scalar("SELECT MAX(WEB_PAY_UID) FROM dbo.MV_WEB_PAY").ToString();
            Assert.Contains("&quot;Operation&quot;: &quot;Purchase&quot;", cashier.Page);              // the purchase request for the terminal
            terminal(card, "B");

            cashier.Menu("CANCEL_POS_PAYMENT");
            cashier.Press("Search", ("webPayId", card), ("PayRefNo", "654321"), ("Amount", "10.00"));
            Assert.Empty(cashier.Messages());
            Assert.Contains("&quot;Operation&quot;: &quot;Cancel&quot;", cashier.Page);                 // the void request for the terminal
            terminal(card, "U");
            cashier.Press("ProcessCancelResponse", ("hfCancelResponse", "Success"));
            Assert.Contains("[I] The card payment is cancelled.", cashier.Messages());
            Assert.Equal("U", program.Scalar("SELECT PAY_STAT_IND FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = " + card));
            cashier.Press("Search", ("webPayId", card), ("PayRefNo", "654321"), ("Amount", "10.00"));
            Assert.Contains("The card payment is not paid.", cashier.Messages());
        }

        private void terminal(string card, string status)
        {
            using var http = new System.Net.Http.HttpClient();
            http.DefaultRequestHeaders.Referrer = new Uri(program.Url("/"));
            http.PostAsync(program.Url("/API/PaymentService/updateWebPay?can=" + CashierProgram.Account + "&posPadResponse=" + status + "&mainFrameUserId=ADMIN"),
                new System.Net.Http.StringContent("{\"WebPayUid\":" + card + ",\"PayStatInd\":\"" + status + "\",\"Auth\":\"654321\",\"TraceNumber\":\"000777\",\"CcMaskNbr\":\"************4242\",\"PayType\":\"C\",\"CardType\":\"VI\"}",
                System.Text.Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
        }

        [Fact]
        public void The_account_credit_inquiry_opens_the_accounts_pre_payment_balance_from_its_tree()
        {
            using var program = new CashierProgram(permitService: true);                          // its own: the pre-payment below leaves a pending one, which refuses the escrow
            program.Execute("UPDATE dbo.MCS_CLIENT SET PARENT_RIN = 0, NSC = '' WHERE CAN = 500001");   // as the customer pages write them (the seed leaves them null)
            CashierProgram.Cashier clerk = EscrowRefundTests.escrow(program);
            clerk.Menu("ACCOUNT_CREDIT_INQUIRY");
            clerk.Press("Proceed", ("AccountNo", "500001"));
            string grid = clerk.Post("/Payment/getEscrowListForEnq", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "CAN"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"),
                ("AccountNo", "500001"), ("CVOR", ""), ("BN", ""), ("LegalName", ""), ("ParentRin", ""), ("NscNumber", ""));
            string row = JsonDocument.Parse(grid).RootElement.GetProperty("aaData")[0][0].GetString();
            string tree = JsonDocument.Parse(clerk.Get("/Payment/getTreeView?args=" + row)).RootElement.GetString();
            var links = Regex.Matches(tree, "href=\"[^\"]*/Payment/ProcessRequest/PaymentStatus\\?id=([^\"]+)\"[^>]*>([^<]*)</a>")
                .Select(m => (id: WebUtility.HtmlDecode(m.Groups[1].Value), text: m.Groups[2].Value)).ToList();
            clerk.Get("/Payment/ProcessRequest/PaymentStatus?id=" + links.Single(l => l.text == "IRP Prepaid (USD)").id);
            Assert.Contains("<td>IRP PRE-PAYMENT</td><td></td><td>250.00</td>", clerk.Page);       // the USD pre-payment's balance
            clerk.Get("/Payment/ProcessRequest/PaymentStatus?id=" + links.Single(l => l.text == "Account Credit").id);
            Assert.Contains("<td>IRP PRE-PAYMENT</td><td></td><td>250.00</td>", clerk.Page);       // every credit of the account, the pre-payments summed
            clerk.Get("/Payment/ProcessRequest/PaymentStatus?id=" + links.Single(l => l.text == "History").id);
            Assert.Equal("UIIPR", clerk.Field("payType"));                      // its history page
            Assert.Equal("500001", clerk.Field("AccountNo"));
            string history = clerk.Post("/Payment/getEscrowHistoryListForEnq", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "EscrowNbr"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"),
                ("AccountNo", "500001"), ("payType", "UIIPR"), ("InvoiceNo", clerk.Field("prepayNo")));   // its grid: the deposit's row
            Assert.Contains("\"250.00\",\"0.00\",\"250.00\"", history);
            clerk.Menu("ACCOUNT_CREDIT_INQUIRY");
            clerk.Press("Proceed", ("AccountNo", ""));
            Assert.NotEmpty(clerk.Messages());
        }

        [Fact]
        public void An_IRP_pre_payment_for_an_open_supplement_goes_to_the_cart_as_pending_credit()
        {
            using var program = new CashierProgram();   // its own: the pre-payment left in the clerk's open cart of 500001 would join the other tests' payments there, and the cart asks 026 (not hosted here) about an IRP invoice
            program.Execute("UPDATE dbo.MCS_CLIENT SET PRE_PAID_F = 'Y' WHERE CAN = 500001;"
                + "INSERT INTO dbo.MCS_IR_FL (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_STATUS_IND, REGISTRANT_NAME, FL_DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 7, 2027, 12, 'A', 'ACME TRUCKING', 'ACME', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_IR_SUP (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, FL_EXP_MM, SESSION_NBR, CREATE_USERID, LAST_UPD_USERID, LAST_UPD_TS) VALUES (500001, 7, 2027, 1, 'ADV', 'O', 12, 9107, 'ADMIN', 'ADMIN', '2026-01-01')");
            CashierProgram.Cashier clerk = program.SignIn();
            clerk.Menu("IRP_PREPAYMENT");
            clerk.Press("Proceed", ("AccountNo", "500001"), ("ApplicationType", "IRP"), ("FleetNo", "7"), ("FleetExpiryYear", "2027"), ("SupplementNo", ""), ("DepositAmt", "0"));
            Assert.Contains(clerk.Messages(), m => m.EndsWith("cannot be zero."));
            clerk.Press("Proceed", ("DepositAmt", "300.00"));
            Assert.Empty(clerk.Messages());
            string grid = clerk.Post("/Payment/getAccountDetails", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("AccountNo", "500001"), ("FleetNo", "7"), ("FleetExpYear", "2027"), ("SupplementNo", ""));
            Assert.Contains("[\"\",\"500001\",\"007\",\"2027\",\"12\",\"001\",\"ADV\",\"O - ", grid);
            clerk.Menu("IRP_PREPAYMENT");
            clerk.Press("Grid_Select", ("AccountNo", "500001"), ("ApplicationType", "IRP"), ("FleetNo", "7"), ("FleetExpiryYear", "2027"), ("DepositAmt", "300.00"), ("grid_argument", "#500001#007#2027#12#001"));
            Assert.Equal("ACME TRUCKING", clerk.Field("LegalName"));
            clerk.Press("Proceed");
            Assert.Contains("/CartPayment/ProcessRequest/IRPEscrowPrepaidARPayment", clerk.Address);
            Assert.Equal(300.00m, program.Scalar("SELECT CR_AMT_CUR FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = 500001 AND ESCROW_PAY_TYPE = 'UIIPR' AND ESCROW_STAT_IND = 'PND' AND PRE_PAY_SESSION_NBR = 9107"));

            clerk.Menu("IRP_PREPAYMENT");                                         // the same supplement again: its pending pre-payment refuses it
            clerk.Press("Grid_Select", ("AccountNo", "500001"), ("ApplicationType", "IRP"), ("FleetNo", "7"), ("FleetExpiryYear", "2027"), ("DepositAmt", "300.00"), ("grid_argument", "#500001#007#2027#12#001"));
            Assert.Contains("An IRP PRE-PAYMENT deposit is pending for this account.", clerk.Messages());
        }
    }
}

using System;
using System.Text.Json;
using System.Text.RegularExpressions;
using Enterprise.Tests.IRPMvc;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The internet card payment completion (API/ENTBatchProcess/executeInternetCardPaymentBatch): a web card payment
    /// still pending with its gateway token is taken for the run date, but none is completed while the web office
    /// (WebUserLocation) has no open business day to take it into (ENTPAY169); the payment is left pending.
    /// </summary>
    public class InternetCardPaymentBatchTests
    {
        [Fact]
        public void A_pending_card_payment_is_not_completed_while_the_web_office_has_no_open_business_day()
        {
            using var site = new EntSite();
            site.scalar("INSERT INTO dbo.MV_WEB_PAY (WEB_PAY_UID, PAY_REF_ID, PAY_STAT_IND, TOKEN, SEND_TS, CREATE_TS, INTERFACE_TYPE, LAST_UPD_USERID, OFFICE_ID, PAY_AMT) "
                + "VALUES (9301, 0, 'W', 'TKN9301', DATEADD(day, -3, GETDATE()), DATEADD(hour, -1, GETDATE()), 'MI', 'WEBUSER', 'WEB', 10.00)");
            site.get("API/ENTBatchProcess/executeInternetCardPaymentBatch?runDate=" + DateTime.Today.ToString("yyyy-MM-dd"));
            JsonElement run = JsonDocument.Parse(site.Page).RootElement;
            Assert.False(run.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            Assert.Equal((1, 0), (run.GetProperty("TotalRecords").GetInt32(), run.GetProperty("SuccessRecords").GetInt32()));
            Assert.Equal("The web office has no open business day: the card payments cannot be completed.", run.GetProperty("MessageToUser").GetString());
            Assert.Equal("W", site.scalar("SELECT PAY_STAT_IND FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = 9301"));
        }
    }

    /// <summary>
    /// The internet card payment batch's main path: an IRP supplement's invoice paid by card at 004's cart (its web
    /// payment row, pending), the gateway's order for it approved there (the stand-in's Approve) and the payer never back; the
    /// web office's day and its web users' drawers opened by the internet cash drawer batch. The batch asks the gateway, finds
    /// the payment approved and completes it: the web payment paid, the invoice paid, the payment in the IRP web user's drawer.
    /// </summary>
    [Collection("IRP site")]
    public class InternetCardPaymentCompletionTests
    {
        [Fact]
        public void A_card_payment_the_gateway_approved_is_completed_into_the_web_drawer_and_its_invoice_paid()
        {
            using var gateway = new MIWebPayment.Gateway(0);
            using var program = new IrpSite(permitService: true, gatewayPort: gateway.Port);
            IrpSite.User user = PaymentTests.InTheCart(program, out int invoice, 500002, "1FUJGLDR0CLBP3137");
            string due = PaymentTests.ToPaymentCollection(program, user, invoice, 500002, "ZENITH HAULING");
            user.Press("CREDITCARD", ("paymentVos[0].PayType", ""), ("paymentVos[0].PaymentAmount", ""), ("outPutModelSelect", "D"));
            string webPay = program.Scalar("SELECT MAX(WEB_PAY_UID) FROM dbo.MV_WEB_PAY").ToString();
            string order;
            using (var http = new System.Net.Http.HttpClient())
                order = http.PostAsync("http://localhost:" + gateway.Port + "/", new System.Net.Http.StringContent("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                    + "<PreparePaymentv2 xmlns=\"http://localhost/MIWebPayment/\"><paymentInfo><AMOUNT>" + due + "</AMOUNT><PAYTYPE></PAYTYPE></paymentInfo></PreparePaymentv2></s:Body></s:Envelope>",
                    System.Text.Encoding.UTF8, "text/xml")).Result.Content.ReadAsStringAsync().Result;
            string token = Regex.Match(order, "<TOKEN>([^<]+)</TOKEN>").Groups[1].Value;
            MIWebPayment.Gateway.Approve(token, "A3137");
            // Sent half an hour ago (the batch leaves the last five minutes' payments to a later run).
            program.Execute("UPDATE dbo.MV_WEB_PAY SET TOKEN = '" + token + "', SEND_TS = DATEADD(minute, -30, GETDATE()), CREATE_TS = DATEADD(minute, -30, GETDATE()) WHERE WEB_PAY_UID = " + webPay);
            Assert.Contains("\"SuccessFlag\":true", user.PostJson("/Enterprise/API/ENTBatchProcess/executeInternetCashDrawerBatchProcess?busDt=" + DateTime.Today.ToString("dd/MM/yyyy"), "[\"6\"]"));

            JsonElement run = JsonDocument.Parse(user.Get("/Enterprise/API/ENTBatchProcess/executeInternetCardPaymentBatch?runDate=" + DateTime.Today.ToString("yyyy-MM-dd"))).RootElement;
            Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), run.ToString());
            Assert.Equal((1, 1), (run.GetProperty("TotalRecords").GetInt32(), run.GetProperty("SuccessRecords").GetInt32()));
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal("P", program.Scalar("SELECT CART_STAT_IND FROM dbo.MV_CART C JOIN dbo.MV_INVOICE_PAY I ON I.CART_ID = C.CART_ID WHERE I.INV_ID = " + invoice));
            Assert.Equal("WEBUSER", program.Scalar("SELECT D.USER_ID FROM dbo.MV_FIN_PAY F JOIN dbo.MV_CASH_DR D ON D.CASH_DR_ID = F.CASH_DR_ID WHERE F.PAY_CAN = 500002"));
            Assert.Equal(Convert.ToDecimal(due), Convert.ToDecimal(program.Scalar("SELECT M.PAY_AMT FROM dbo.MV_FIN_PAY_METHOD M JOIN dbo.MV_FIN_PAY F ON F.FINANCIAL_TRANS = M.FINANCIAL_TRANS WHERE F.PAY_CAN = 500002 AND M.PAY_TYPE = 'UICRD'")));
            // The approval is kept on the web payment (V); the gateway reports no card number, so the card is not logged and the row is not marked paid.
            Assert.Equal("V A3137", program.Scalar("SELECT PAY_STAT_IND + ' ' + AUTH_CD FROM dbo.MV_WEB_PAY WHERE WEB_PAY_UID = " + webPay));

            // So the batch posts nothing (only a web payment marked paid is posted): the supplement waits, paid (P), and POST PAYMENT SEARCH
            // lists its cart; the clerk's Select (signed in again, IRP never opened) posts it: its credentials, the supplement completed.
            Assert.Equal("P", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500002 AND SUP_NBR = 0"));
            string cart = program.Scalar("SELECT CART_ID FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice).ToString();
            user = new IrpSite.User(program);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=POST_PAYMENT_SEARCH&tabId=11");
            user.Press("Search", ("AccountNo", "500002"));
            string found = user.Post("/Enterprise/Payment/bindGVPostPaymentSearch", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "100"), ("sColumns", "CAN"), ("iSortCol_0", "0"),
                ("sSortDir_0", "asc"), ("CartId", ""), ("AccountNo", "500002"), ("CustomerName", ""), ("DbaName", ""), ("InvoiceNo", ""), ("PaymentDate", ""));
            Assert.Contains("[\"" + cart + "\",\"500002\",\"PAID\"", found);
            Assert.Contains("\"" + invoice + "\"", found);
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=POST_PAYMENT_SEARCH&tabId=11");
            user.Press("GridSelect", ("grid_target", "PostPaymentSearchGrid"), ("grid_argument", cart + "#500002"));
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 0 assigned, 1 not assigned.", user.Messages());
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500002 AND SUP_NBR = 0"));
        }
    }
}

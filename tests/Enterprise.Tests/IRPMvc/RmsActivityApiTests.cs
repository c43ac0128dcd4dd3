using System;
using System.Net.Http;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// 019's IRP RMS activity API (API/IRPRMSActivity), which 028's RMS agent asks for the IRP supplement an
    /// invoice paid: a supplement billed and paid in cash at 004's cart (PaymentTests' steps), then the agent's calls.
    /// </summary>
    [Collection("IRP site")]
    public class RmsActivityApiTests : IClassFixture<RmsActivityApiTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;
        private readonly HttpClient client = new HttpClient();

        public RmsActivityApiTests(Counter counter) { program = counter.Site; }

        private HttpResponseMessage Ask(string path)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, "http://localhost:" + program.IrpPort + path);
            request.Headers.Referrer = new Uri("http://localhost:" + program.IrpPort + "/");
            return client.SendAsync(request).Result;
        }

        [Fact]
        public void The_agent_gets_the_supplement_of_a_paid_invoice_and_books_the_days_payment_with_its_IRP_fees()
        {
            PaymentTests.PaidInCash(program, out int invoice);

            HttpResponseMessage answer = Ask("/API/IRPRMSActivity/getSupplementFromInvoiceNbr?invoiceNbr=" + invoice);
            string body = answer.Content.ReadAsStringAsync().Result;
            Assert.True(answer.IsSuccessStatusCode, body);
            JsonElement supplement = JsonDocument.Parse(body).RootElement;
            Assert.Equal(500001, supplement.GetProperty("AccountNbr").GetInt32());

            short year = Convert.ToInt16(program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE INVOICE_NBR = " + invoice));
            short month = Convert.ToInt16(program.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_SUP WHERE INVOICE_NBR = " + invoice));
            JsonElement fleet = JsonDocument.Parse(Ask("/API/IRPRMSActivity/getFleet?accNo=500001&fltNbr=1&fltExpMn=" + month + "&fltExpYr=" + year).Content.ReadAsStringAsync().Result).RootElement;
            Assert.Equal(500001, fleet.GetProperty("AccountNbr").GetInt32());

            Assert.Equal(System.Net.HttpStatusCode.NoContent, Ask("/API/IRPRMSActivity/getSupplementFromInvoiceNbr?invoiceNbr=999999").StatusCode);

            // The agent's run of the day's payments (RMSAgent's API): 028 asks 019's RMS activity API at InternalUrlForRestApi +
            // IRPPath, 019's own address in README's settings; the site here points InternalUrlForRestApi at 004, so these three
            // keys are put back in README's form with this site's ports.
            string xml = System.IO.File.ReadAllText(program.IrpConfig);
            xml = Regex.Replace(xml, "key=\"InternalUrlForRestApi\" value=\"[^\"]*\"", "key=\"InternalUrlForRestApi\" value=\"http://localhost\"");
            xml = Regex.Replace(xml, "key=\"EntPath\" value=\"[^\"]*\"", "key=\"EntPath\" value=\":" + program.WebPort + "/Enterprise\"");
            xml = Regex.Replace(xml, "key=\"IRPPath\" value=\"[^\"]*\"", "key=\"IRPPath\" value=\":" + program.IrpPort + "/IRP\"");
            System.IO.File.WriteAllText(program.IrpConfig, xml);
            program.Execute("UPDATE dbo.MV_USER SET MAINFRAME_USERID = '0007' WHERE USER_ID = 'ADMIN'");
            JsonElement booked = JsonDocument.Parse(Ask("/API/RMSAgent/doRMSActivityForSupplementPayments?PaymentDate=" + IrpSite.Today + "&Mode=SUPPLEMENT&SacnNo=0&CartId=0").Content.ReadAsStringAsync().Result).RootElement;

            // The day's one paid cart booked: its cash (1519.00) debited, the IRP fees the agent took from 019 credited: the other
            // jurisdiction's (IN, 488.00) on 0029, the base jurisdiction's own fee (OH, 1020.00, the base fee) and the
            // administration fee (BMV, 11.00) on 0187; nothing on an unmapped account (0000); the credits balance the cash.
            Assert.Equal(1, booked.GetProperty("RmsBatchResponse").GetProperty("SuccessRecords").GetInt32());
            Assert.Equal("PROCESSED", program.Scalar("SELECT STATUS FROM dbo.MCS_RMS_BATCH WHERE REQUEST_TYPE = 'SUPPLEMENT'"));
            string entries = "SELECT SUM(TRANSACTION_AMT) FROM dbo.ACCOUNTING_ENTRY WHERE ";
            Assert.Equal(1519.00m, program.Scalar(entries + "DEBIT_FLAG = 'Y' AND ACCOUNT_IDENTIFIER = '0017'"));
            Assert.Equal(488.00m, program.Scalar(entries + "DEBIT_FLAG = 'N' AND ACCOUNT_IDENTIFIER = '0029'"));
            Assert.Equal(1031.00m, program.Scalar(entries + "DEBIT_FLAG = 'N' AND ACCOUNT_IDENTIFIER = '0187'"));
            Assert.Equal(11.00m, program.Scalar(entries + "DEBIT_FLAG = 'N' AND ACCOUNT_IDENTIFIER = '0187' AND TRANSACTION_AMT = 11.00"));
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.ACCOUNTING_ENTRY WHERE ACCOUNT_IDENTIFIER = '0000'")));
            Assert.Equal(1519.00m, program.Scalar(entries + "DEBIT_FLAG = 'N'"));
        }
    }
}

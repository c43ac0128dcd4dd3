using System;
using System.Net.Http;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// Issue 37: 019's IRP RMS activity API (API/IRPRMSActivity), which 028's RMS agent asks for the IRP supplement an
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
        public void The_agent_gets_the_supplement_of_a_paid_invoice_and_its_fleet_and_nothing_for_an_unknown_invoice()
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
        }
    }
}

using System;
using System.Net.Http;
using System.Text;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The open business period batch (API/ENTBatchProcess/executeOpenBusinessPeriodBatch): for HQ with a business
    /// day and a cashier's drawer open, mode 1 (hold cash drawers) holds the open drawer; mode 2 (manage business day) for the
    /// day already open is refused, naming the office.
    /// </summary>
    public class OpenBusinessPeriodBatchTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public OpenBusinessPeriodBatchTests(CashierProgram program) { this.program = program; }

        private string Run(string mode)
        {
            string body = "{\"Locations\":[\"HQ\"],\"Executionmodes\":[\"" + mode + "\"],\"BusDt\":\"" + DateTime.Today.ToString("yyyy-MM-dd") + "\"}";
            using var http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
            return http.PostAsync(program.Url("/API/ENTBatchProcess/executeOpenBusinessPeriodBatch"), new StringContent(body, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void Holding_the_drawers_of_an_office_holds_its_open_drawer_and_the_open_day_is_not_opened_again()
        {
            program.OpenDayAndDrawer();
            string drawer = program.Scalar("SELECT MAX(CASH_DR_ID) FROM dbo.MV_CASH_DR WHERE DR_STAT = 'O'").ToString();

            string held = Run("1");
            Assert.Contains("\"SuccessFlag\":true", held);
            Assert.NotEqual("O", program.Scalar("SELECT DR_STAT FROM dbo.MV_CASH_DR WHERE CASH_DR_ID = " + drawer));

            string again = Run("2");
            Assert.Contains("\"SuccessFlag\":false", again);
            Assert.Contains("Business Day already exist for requested date for location:HEAD OFFICE", again);
        }
    }
}

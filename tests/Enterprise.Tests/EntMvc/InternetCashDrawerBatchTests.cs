using System;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The internet cash drawer batch (API/ENTBatchProcess/executeInternetCashDrawerBatchProcess, the web office and
    /// its web users of LocationsAndWebUsers): mode 6 (all) opens the web office's business day for the date and a drawer for
    /// each web user; mode 1 (hold) holds them; all again reconciles and deposits the held drawers, opens new ones and refuses
    /// the open day, naming the office.
    /// </summary>
    public class InternetCashDrawerBatchTests
    {
        [Fact]
        public void The_web_offices_day_and_drawers_are_opened_held_deposited_and_the_open_day_is_not_opened_again()
        {
            using var site = new EntSite();
            JsonElement Run(string mode) => JsonDocument.Parse(site.json("/Enterprise/API/ENTBatchProcess/executeInternetCashDrawerBatchProcess?busDt=" + DateTime.Today.ToString("dd/MM/yyyy"), "[\"" + mode + "\"]")).RootElement;
            string drawers = "SELECT COUNT(DISTINCT USER_ID) FROM dbo.MV_CASH_DR WHERE LOC_ID = 'WEB' AND USER_ID IN ('WEBUSER', 'AGENT') AND DR_STAT = ";

            JsonElement all = Run("6");
            Assert.True(all.GetProperty("SuccessFlag").GetBoolean(), all.ToString());
            Assert.Equal("O", site.scalar("SELECT STATUS_IND FROM dbo.MV_BUSINESS_DAY WHERE LOC_ID = 'WEB'"));
            Assert.Equal(2, Convert.ToInt32(site.scalar(drawers + "'O'")));

            Assert.True(Run("1").GetProperty("SuccessFlag").GetBoolean());
            Assert.Equal(2, Convert.ToInt32(site.scalar(drawers + "'H'")));

            JsonElement again = Run("6");
            Assert.False(again.GetProperty("SuccessFlag").GetBoolean());
            Assert.Contains("Business Day already exist for requested date for location:WEB", again.ToString());
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(DISTINCT DEP_ID) FROM dbo.MV_DEPOSIT WHERE LOC_ID = 'WEB'")));
            Assert.Equal(2, Convert.ToInt32(site.scalar(drawers + "'O'")));
        }
    }
}

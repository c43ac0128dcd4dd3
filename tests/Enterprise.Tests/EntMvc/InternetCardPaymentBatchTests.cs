using System;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Issue 31, the internet card payment completion (API/ENTBatchProcess/executeInternetCardPaymentBatch): a web card payment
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
}

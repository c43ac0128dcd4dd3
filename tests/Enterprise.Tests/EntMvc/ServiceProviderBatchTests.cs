using System;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The service provider batch (API/ENTBatchProcess/executeServiceProviderBatchProcess): run to update the
    /// service providers (process US) on a day after one provider's bond has expired, that provider is made inactive
    /// (a new customer row, status I) and the other, whose bond runs on, is left.
    /// </summary>
    public class ServiceProviderBatchTests
    {
        [Fact]
        public void The_update_run_makes_the_provider_whose_bond_expired_inactive_and_leaves_the_other()
        {
            using var site = new EntSite();
            string expired = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), running = DateTime.Today.AddYears(1).ToString("yyyy-MM-dd");
            site.scalar("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, BOND_EXP_DT, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(600001, 1, 'F', 600600600, 'A', 'S', 'ENT', '" + expired + "', 'N', 'N', 'N', '2026-01-01', 'TEST'),"
                + "(600002, 1, 'F', 600600601, 'A', 'S', 'ENT', '" + running + "', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (600001, 1, 'ROADSIDE PERMITS', '2026-01-01', 'TEST'), (600002, 1, 'HIGHWAY AGENTS', '2026-01-01', 'TEST')");

            site.get("API/ENTBatchProcess/executeServiceProviderBatchProcess?process=US&reportMode=UPD&runDate=" + DateTime.Today.ToString("yyyy-MM-dd"));
            JsonElement run = JsonDocument.Parse(site.Page).RootElement;
            Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            Assert.Equal(1, run.GetProperty("TotalRecords").GetInt32());
            Assert.Equal("I", site.scalar("SELECT CLIENT_STATUS FROM dbo.MCS_CLIENT WHERE CAN = 600001 AND UID1 = (SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN = 600001)"));
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_CLIENT WHERE CAN = 600002")));
        }
    }
}

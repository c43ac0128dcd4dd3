using System;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The batch status notice (API/ENTBatchProcess/executeBatchProcessStatusNotification): for each batch of the
    /// AUTNOTBT code table its runs of the past day (or NOT EXECUTED) are put in a table and mailed to the support addresses;
    /// outside production the mail is refused, which the run records; the run completes with a row per batch.
    /// </summary>
    public class BatchStatusNotificationTests
    {
        [Fact]
        public void The_listed_batches_runs_are_reported_and_the_refused_mail_recorded()
        {
            using var site = new EntSite();
            // The batches the agency has listed (its choice: two here).
            site.scalar("INSERT INTO dbo.CD_TABLE_OF (TABLE_NAME, TABLE_CD, TABLE_E, TABLE_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "('AUTNOTBT', 'NOTIFICATION', 'NOTIFICATION', 'NOTIFICATION', '2026-01-01', 'TEST'), ('AUTNOTBT', 'PURGE', 'PURGE', 'PURGE', '2026-01-01', 'TEST')");
            site.get("API/ENTBatchProcess/executeNotificationBatchProcess");   // one run of the first today

            site.get("API/ENTBatchProcess/executeBatchProcessStatusNotification");
            JsonElement run = JsonDocument.Parse(site.Page).RootElement;
            Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            Assert.Equal(2, run.GetProperty("TotalRecords").GetInt32());
            Assert.Equal(2, run.GetProperty("SuccessRecords").GetInt32());
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS_DETAIL d JOIN dbo.MCS_BATCH_PROCESS b ON b.BATCH_ID = d.BATCH_ID "
                + "WHERE b.BATCH_CD = 'BATCHPROCESS_STATUS_NOTIFICATION' AND d.ACTIVITY LIKE 'THERE ARE ERRORS WHILE SENDING NOTIFICATION%'")));
        }
    }
}

using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The resubmit-paid-transaction batch (API/ENTBatchProcess/resubmitPaidTransactionBatchProcess), run as its user
    /// BATCHRESUB: with no paid supplement left unfinished it completes with nothing taken; and the batch API's status check
    /// (getSelectedBatchProcessStatus) finds a run of a code in the state asked and none in another.
    /// </summary>
    public class ResubmitPaidTransactionBatchTests
    {
        [Fact]
        public void With_no_paid_supplement_left_the_run_completes_with_none_and_its_state_is_found()
        {
            using var site = new EntSite();
            site.get("API/ENTBatchProcess/resubmitPaidTransactionBatchProcess");
            JsonElement run = JsonDocument.Parse(site.Page).RootElement;
            Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            Assert.Equal(0, run.GetProperty("TotalRecords").GetInt32());
            Assert.Equal("C", site.scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'RESUBMIT_PAID_TRANSACTION'"));

            site.get("API/ENTBatchProcess/getSelectedBatchProcessStatus?batchCd=RESUBMIT_PAID_TRANSACTION&processStat=C");
            Assert.Equal("This batch process is already running.", site.Page);
            site.get("API/ENTBatchProcess/getSelectedBatchProcessStatus?batchCd=RESUBMIT_PAID_TRANSACTION&processStat=P");
            Assert.Equal("", site.Page);
        }
    }
}

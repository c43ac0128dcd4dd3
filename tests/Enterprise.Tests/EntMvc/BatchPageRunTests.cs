using System;
using System.Threading;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Issue 31, the batch page (BatchProcesses, display page BatchProcessInquiry, the view in its plainest form): the
    /// administrator picks a batch and its dates and presses Save; a batch the page runs in the background answers it has
    /// started and its run is recorded; one it runs at once answers its result.
    /// </summary>
    public class BatchPageRunTests
    {
        [Fact]
        public void A_batch_picked_on_the_page_is_started_and_one_run_at_once_answers_its_result()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ENT BATCH PROCESS");
            Assert.Contains("MINIMUM_ESCROW_NOTIFICATION - MINIMUM ESCROW NOTIFICATION", site.Text);
            string today = DateTime.Today.ToString("MM/dd/yyyy");
            (string, string)[] dates = { ("RunDate", today), ("FromDate", today), ("ToDate", today), ("DepositDate", today) };

            site.post("BatchProcesses/ProcessRequest/BatchProcessInquiry", [("BatchProcess", "MINIMUM_ESCROW_NOTIFICATION"), .. dates, ("form_button_Name", "Save")]);
            Assert.Contains("The batch process has been started.", site.Text);
            object state = null;
            for (int i = 0; i < 40 && (state = site.scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'MINIMUM_ESCROW_NOTIFICATION'")) is not "C" and not "E"; i++) Thread.Sleep(500);
            Assert.NotNull(state);

            site.post("BatchProcesses/ProcessRequest/BatchProcessInquiry", [("BatchProcess", "NOTIFICATION"), .. dates, ("form_button_Name", "Save")]);
            Assert.Contains("The batch process completed: no records to process.", site.Text);
        }
    }
}

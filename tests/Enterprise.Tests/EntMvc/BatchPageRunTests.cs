using System;
using System.Linq;
using System.Text.Json;
using System.Threading;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The batch page (BatchProcesses, display page BatchProcessInquiry, the view in its plainest form): the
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

        /// <summary>
        /// The page's files: a run's log listed by View Report (the grid its script asks fillGridViewJquery for:
        /// the process and the button last pressed), ticked and deleted with Delete (the tick box and path BatchProcess_Delete reads).
        /// </summary>
        [Fact]
        public void A_runs_file_is_listed_by_view_report_and_deleted_when_ticked()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ENT BATCH PROCESS");
            string today = DateTime.Today.ToString("MM/dd/yyyy");
            site.post("BatchProcesses/ProcessRequest/BatchProcessInquiry", ("BatchProcess", "ALERT_NOTIFICATION"), ("RunDate", today), ("FromDate", today), ("ToDate", today),
                ("DepositDate", today), ("form_button_Name", "Save"));
            Assert.Contains("The batch process completed", site.Text);
            site.post("BatchProcesses/ProcessRequest/BatchProcessInquiry", ("BatchProcess", "ALERT_NOTIFICATION"), ("form_button_Name", "Report"));
            Assert.Contains("/BatchProcesses/fillGridViewJquery", site.Page);
            Func<JsonElement[]> files = () => JsonDocument.Parse(site.grid("BatchProcesses/fillGridViewJquery", ("pageFrom", "ENT_BATCH_PROCESS"), ("BatchProcess", "ALERT_NOTIFICATION"),
                ("btnClick", "Report"))).RootElement.GetProperty("aaData").EnumerateArray().ToArray();
            JsonElement file = files()[0];                                                             // the newest: this run's log
            Assert.StartsWith("SendAllAlertNotification_", file[1].GetString());

            site.post("BatchProcesses/ProcessRequest/BatchProcessInquiry", ("form_button_Name", "DeleteFile"), ("BatchFileList[" + file[4] + "].isSelect", "true"),
                ("BatchFileList[" + file[4] + "].FullName", file[2].GetString()));
            Assert.Contains("1 file(s) deleted.", site.Text);
            Assert.DoesNotContain(files(), f => f[1].GetString() == file[1].GetString());
        }
    }
}

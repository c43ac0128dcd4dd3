using System;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The open business period batch from the batch page (BATCH PROCESS on the home page): the batch picked (the
    /// page shows its offices and modes), an office, mode 3 (all) and the day, Save opens the office's business day; the
    /// day's office picked again is refused; ALL takes every office the page lists.
    /// </summary>
    public class OpenBusinessPeriodPageTests
    {
        private static readonly string today = DateTime.Today.ToString("MM/dd/yyyy");
        private const string Open = "SELECT COUNT(*) FROM dbo.MV_BUSINESS_DAY WHERE STATUS_IND = 'O' AND LOC_ID = ";

        private static EntSite Page()
        {
            var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ENT BATCH PROCESS");
            site.post("BatchProcesses/ProcessRequest/BatchProcessInquiry", ("BatchProcess", "OPEN_BUSINESS_PERIOD"), ("form_button_Name", "SuspendCheck"));
            Assert.Contains("2 - MANAGE BUSINESS DAY", site.Text);
            return site;
        }

        private static void Save(EntSite site, string office, string mode) =>
            site.post("BatchProcesses/ProcessRequest/BatchProcessInquiry", ("SrvLocationAry", office), ("ExecutionMode", mode), ("OpeningBusinessDate", today),
                ("RunDate", today), ("FromDate", today), ("ToDate", today), ("DepositDate", today), ("form_button_Name", "Save"));

        [Fact]
        public void An_offices_day_is_opened_from_the_page_and_not_opened_again()
        {
            using var site = Page();
            Save(site, "HQ", "3");
            Assert.Contains("The batch process completed successfully.", site.Text);
            Assert.Equal(1, Convert.ToInt32(site.scalar(Open + "'HQ'")));
            Assert.Equal(0, Convert.ToInt32(site.scalar(Open + "'PO'")));

            Save(site, "HQ", "2");
            Assert.Contains("The batch process failed.", site.Text);
            Assert.Equal(1, Convert.ToInt32(site.scalar(Open + "'HQ'")));
        }

        [Fact]
        public void All_opens_the_day_of_every_office_the_page_lists()
        {
            using var site = Page();
            Save(site, "ALL", "2");
            Assert.Contains("The batch process completed successfully.", site.Text);
            Assert.Equal(3, Convert.ToInt32(site.scalar(Open + "'HQ' OR STATUS_IND = 'O' AND LOC_ID IN ('PIO', 'PO')")));
        }
    }
}

using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>Client support: the exception report finds the error a request met (logged in MCS_EXCEPTION_LOGS) and shows it.</summary>
    public class ExceptionReportTests
    {
        [Fact]
        public void An_error_a_user_met_is_found_by_the_user_and_opened_and_a_search_without_values_is_refused()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.get("ClientSupport/ProcessRequest/ExceptionReport?id=NO-SUCH-LOG");     // a link that is no log's: the error page, logged

            site.menu("EXCEPTION_REPORT");
            site.post("ClientSupport/ProcessRequest/ExceptionReport", ("form_button_Name", "CMD_PROCEED"));
            Assert.Contains("Enter at least one search value.", site.Text);
            Assert.DoesNotContain("BindExceptionReportGrid", site.Page);

            site.post("ClientSupport/ProcessRequest/ExceptionReport", ("form_button_Name", "CMD_PROCEED"), ("UserId", "ADMIN"));
            // The page's grid: its script asks the data call for the form's search, each row links its log.
            Assert.Contains("/ClientSupport/BindExceptionReportGrid", site.Page);
            Assert.Contains("ClientSupport/ProcessRequest/ExceptionReport?id=", site.Page);
            string grid = site.grid("ClientSupport/BindExceptionReportGrid", ("UserID", "ADMIN"), ("FromDate", ""), ("ToDate", ""), ("LogId", ""));
            Match row = Regex.Match(grid, "\\[\"([^\"]+)\",\"(\\d+)\",\"ADMIN\"");
            Assert.True(row.Success, grid);
            Assert.Contains("\"aaData\":{}", site.grid("ClientSupport/BindExceptionReportGrid", ("UserID", "NOBODY"), ("FromDate", ""), ("ToDate", ""), ("LogId", "")));

            site.get("ClientSupport/ProcessRequest/ExceptionReport?id=" + row.Groups[1].Value);
            Assert.Contains(row.Groups[2].Value, site.Text);
            Assert.Contains("not a valid Base-64 string", site.Text);
        }

        /// <summary>The grid counts the logs found and lists them in the order its column heads ask (the log number, either way).</summary>
        [Fact]
        public void The_log_grid_counts_the_logs_found_and_sorts_them_as_asked()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.get("ClientSupport/ProcessRequest/ExceptionReport?id=NO-SUCH-LOG");     // two errors met, each logged
            site.get("ClientSupport/ProcessRequest/ExceptionReport?id=NO-SUCH-LOG-EITHER");
            site.menu("EXCEPTION_REPORT");
            site.post("ClientSupport/ProcessRequest/ExceptionReport", ("form_button_Name", "CMD_PROCEED"), ("UserId", "ADMIN"));

            int[] logs(string direction) => Regex.Matches(site.grid("ClientSupport/BindExceptionReportGrid", ("UserID", "ADMIN"), ("FromDate", ""), ("ToDate", ""), ("LogId", ""),
                ("sColumns", "LINK,LOG_ID,LOG_USERID,LAST_UPD_TS"), ("iSortCol_0", "1"), ("sSortDir_0", direction)), "\\[\"[^\"]+\",\"(\\d+)\",\"ADMIN\"").Select(m => int.Parse(m.Groups[1].Value)).ToArray();
            int[] up = logs("asc"), down = logs("desc");
            Assert.True(up.Length >= 2, string.Join(",", up));
            Assert.Equal(up.OrderBy(l => l), up);
            Assert.Equal(up.OrderByDescending(l => l), down);
            string grid = site.grid("ClientSupport/BindExceptionReportGrid", ("UserID", "ADMIN"), ("FromDate", ""), ("ToDate", ""), ("LogId", ""));
            Assert.Contains("\"iTotalRecords\":" + site.scalar("SELECT COUNT(*) FROM dbo.MCS_EXCEPTION_LOGS WHERE LAST_UPD_USERID = 'ADMIN'") + ",", grid);
        }
    }
}

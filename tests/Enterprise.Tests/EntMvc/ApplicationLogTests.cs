using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Client support's application log (ClientSupport ApplicationLog, from the menu): the server the settings name
    /// (Applogpath) picked, its folder's log files listed, one opened through the page's download; a folder the settings do
    /// not name lists nothing.
    /// </summary>
    public class ApplicationLogTests
    {
        [Fact]
        public void A_servers_log_file_is_listed_and_opened_and_a_folder_not_configured_lists_nothing()
        {
            const string folder = "/tmp/enterprise-output/Logs/";
            string name = "ent-" + Guid.NewGuid().ToString("N") + ".log";
            Directory.CreateDirectory(folder);
            File.WriteAllText(folder + name, "payment service started on ENT01");

            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("APPLICATION_LOG");
            Assert.Contains("value=\"" + folder + "\"", site.Page);
            site.post("ClientSupport/ProcessRequest/ApplicationLog", ("form_button_Name", "CMD_PROCEED"), ("ServerName", folder));
            // The page's grid: its script asks the data call for the server picked (as Server), each row's link ReportDisplayGridSelect.
            Assert.Contains("/ClientSupport/fillGridViewJquery", site.Page);
            Assert.Contains("ClientSupport/ReportDisplayGridSelect?reportPath=", site.Page);
            string grid = site.grid("ClientSupport/fillGridViewJquery", ("Server", folder));
            Match row = Regex.Match(grid, "\\[\"([^\"]+)\",\"" + name + "\"");
            Assert.True(row.Success, grid);
            // The link as the page's script draws it: the grid's column is encoded twice (UrlEncode of getZenleVikForUrl), the link decodes it once.
            site.get("ClientSupport/ReportDisplayGridSelect?reportPath=" + Uri.UnescapeDataString(row.Groups[1].Value));
            string download = Regex.Match(site.Page, "General/ProcessRequest/FileReportDownload[^'\"\\\\]*").Value;
            Assert.NotEqual("", download);
            site.get(download);                                                    // the download page, then its file
            site.get(WebUtility.HtmlDecode(Regex.Match(site.Page, "href=\"([^\"]*getFile=Y)\"").Groups[1].Value));
            Assert.Contains("payment service started on ENT01", site.Page);

            Assert.Contains("\"iTotalRecords\":0", site.grid("ClientSupport/fillGridViewJquery", ("Server", "/etc/")));
            File.Delete(folder + name);
        }
    }
}

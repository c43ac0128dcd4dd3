/*
 * Two tests, each on its own EntSite, write a minimal XSLT at the template path and seed
 * LETTER_TEMPLATE and LETTER_NOTIFICATION rows. They run the notification batch and read back each
 * row's NOTIFY_STATUS. NOTIFY_PARAMETERS is a tilde-separated string, and its third field (7, 6 or
 * 5) is unique per row. The queries use that field with LIKE to find one row. Each test deletes
 * its template file in finally.
 */
using System;
using System.IO;
using System.Text.Json;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The notification batch (API/ENTBatchProcess/executeNotificationBatchProcess): the queued e-mail notice (an
    /// open business period's, PEND) is rendered from its template and sent; outside production the settings allow no mail
    /// domain, so its send fails and it is marked FAIL (the run answers failure); a notice already SENT is not taken again.
    /// </summary>
    public class NotificationBatchTests
    {
        [Fact]
        public void The_queued_notice_is_taken_and_marked_by_its_send_and_a_sent_one_is_left()
        {
            using var site = new EntSite();
            // The folder is the template id and the file name matches the FILE_NAME column of the
            // LETTER_TEMPLATE row seeded below.
            string template = Constants.UtilSettings.EmailTemplate + "OPEN_BUSINESS_PERIOD" + "\\" + "OpenBusinessPeriod.xslt";   // where the e-mail template page writes it
            Directory.CreateDirectory(Path.GetDirectoryName(template));
            File.WriteAllText(template, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\">"
                + "<html><title>OPEN BUSINESS PERIOD</title><body>The cash drawer is open.</body></html></xsl:template></xsl:stylesheet>");
            // One template row links OPEN_BUSINESS_PERIOD to the file. Notice ~7~ is PEND and
            // should be taken; notice ~6~ is already SENT and should be ignored.
            site.scalar("INSERT INTO dbo.LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION) VALUES ('OPEN_BUSINESS_PERIOD', 1, 'E', 'A', 'OPEN BUSINESS PERIOD', 'OpenBusinessPeriod.xslt', 'ENT');"
                + "INSERT INTO dbo.LETTER_NOTIFICATION (LETTER_ID, NOTIFICATION_TYPE, NOTIFICATION_TARGET, ACCOUNT_NBR, EMAIL_TEMPLATE_ID, NOTIFY_PARAMETERS, NOTIFY_STATUS, NOTIFY_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(0, 'EMAIL', 'clerk@agency.example', 0, 'OPEN_BUSINESS_PERIOD', 'http://localhost/~OPEN BUSINESS PERIOD~7~12/14/2026~clerk@agency.example~ADMIN~HQ', 'PEND', '2026-12-14', '2026-12-14', 'ADMIN'),"
                + "(0, 'EMAIL', 'clerk@agency.example', 0, 'OPEN_BUSINESS_PERIOD', 'http://localhost/~OPEN BUSINESS PERIOD~6~12/13/2026~clerk@agency.example~ADMIN~HQ', 'SENT', '2026-12-13', '2026-12-13', 'ADMIN')");
            try
            {
                site.get("API/ENTBatchProcess/executeNotificationBatchProcess");
                JsonElement run = JsonDocument.Parse(site.Page).RootElement;
                // Only the PEND notice counts, so the total is 1.
                Assert.Equal(1, run.GetProperty("TotalRecords").GetInt32());
                Assert.Equal(0, run.GetProperty("SuccessRecords").GetInt32());
                // Unlike the minimum escrow batch, this run reports failure when its only send
                // fails.
                Assert.False(run.GetProperty("SuccessFlag").GetBoolean());
                // The surrounding tildes in '%~7~%' keep the match to that one field.
                Assert.Equal("FAIL", site.scalar("SELECT NOTIFY_STATUS FROM dbo.LETTER_NOTIFICATION WHERE NOTIFY_PARAMETERS LIKE '%~7~%'"));
                // The SENT notice keeps its status, which shows it was not sent again.
                Assert.Equal("SENT", site.scalar("SELECT NOTIFY_STATUS FROM dbo.LETTER_NOTIFICATION WHERE NOTIFY_PARAMETERS LIKE '%~6~%'"));
            }
            finally
            {
                File.Delete(template);
            }
        }

        [Fact]
        public void A_notice_whose_template_is_not_loaded_is_left_and_the_next_notice_is_still_taken()
        {
            using var site = new EntSite();
            // This is the same path as the first test, which is safe because each test removes the
            // file before it ends.
            string template = Constants.UtilSettings.EmailTemplate + "OPEN_BUSINESS_PERIOD" + "\\" + "OpenBusinessPeriod.xslt";
            Directory.CreateDirectory(Path.GetDirectoryName(template));
            File.WriteAllText(template, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\">"
                + "<html><title>OPEN BUSINESS PERIOD</title><body>The cash drawer is open.</body></html></xsl:template></xsl:stylesheet>");
            // The first queued notice names a template that has no LETTER_TEMPLATE row; the second is an ordinary one.
            site.scalar("INSERT INTO dbo.LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION) VALUES ('OPEN_BUSINESS_PERIOD', 1, 'E', 'A', 'OPEN BUSINESS PERIOD', 'OpenBusinessPeriod.xslt', 'ENT');"
                + "INSERT INTO dbo.LETTER_NOTIFICATION (LETTER_ID, NOTIFICATION_TYPE, NOTIFICATION_TARGET, ACCOUNT_NBR, EMAIL_TEMPLATE_ID, NOTIFY_PARAMETERS, NOTIFY_STATUS, NOTIFY_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(0, 'EMAIL', 'clerk@agency.example', 0, 'CLOSE_BUSINESS_PERIOD', 'http://localhost/~CLOSE BUSINESS PERIOD~5~12/14/2026~clerk@agency.example~ADMIN~HQ', 'PEND', '2026-12-14', '2026-12-14', 'ADMIN'),"
                + "(0, 'EMAIL', 'clerk@agency.example', 0, 'OPEN_BUSINESS_PERIOD', 'http://localhost/~OPEN BUSINESS PERIOD~7~12/14/2026~clerk@agency.example~ADMIN~HQ', 'PEND', '2026-12-14', '2026-12-14', 'ADMIN')");
            try
            {
                // Both notices are PEND. The first names CLOSE_BUSINESS_PERIOD, which has no
                // template row, and the second is the ordinary open period notice.
                site.get("API/ENTBatchProcess/executeNotificationBatchProcess");
                JsonElement run = JsonDocument.Parse(site.Page).RootElement;
                // Both PEND notices count toward the total, including the one whose template
                // cannot be loaded.
                Assert.Equal(2, run.GetProperty("TotalRecords").GetInt32());
                // The notice without a template is left at PEND rather than FAIL, so a later run
                // would take it again.
                Assert.Equal("PEND", site.scalar("SELECT NOTIFY_STATUS FROM dbo.LETTER_NOTIFICATION WHERE NOTIFY_PARAMETERS LIKE '%~5~%'"));
                // The second notice is still processed after the first is passed over, and its
                // failed send marks it FAIL.
                Assert.Equal("FAIL", site.scalar("SELECT NOTIFY_STATUS FROM dbo.LETTER_NOTIFICATION WHERE NOTIFY_PARAMETERS LIKE '%~7~%'"));
            }
            finally
            {
                File.Delete(template);
            }
        }
    }
}

/*
 * Seeds two clients with a 500.00 minimum escrow balance, one holding 120.00 available and one
 * holding 800.00. It then writes a minimal XSLT at the path the batch reads and calls the batch
 * endpoint. It checks the JSON run summary and the batch's status row. The template file is
 * removed in a finally block so that no later test finds it.
 */
using System;
using System.IO;
using System.Text.Json;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The minimum escrow notice (API/ENTBatchProcess/executeMinimumEscrowNotificationBatchProcess): a customer whose
    /// available escrow is under his minimum is taken and mailed from the MinimumEscrowNotification template (outside production
    /// the settings allow no mail domain, so the send fails and the run says so); one whose escrow covers his minimum is left.
    /// </summary>
    public class MinimumEscrowNotificationBatchTests
    {
        [Fact]
        public void A_customer_under_his_minimum_escrow_is_noticed_and_one_above_it_is_left()
        {
            using var site = new EntSite();
            // The path is the configured template root plus a folder and file named for the
            // notice.
            string template = Constants.UtilSettings.EmailTemplate + "MinimumEscrowNotification" + "\\" + "MinimumEscrowNotification.xslt";   // where the e-mail template page writes it
            // CreateDirectory makes any missing folders and does nothing if the folder already
            // exists, so repeated runs do not fail here.
            Directory.CreateDirectory(Path.GetDirectoryName(template));
            File.WriteAllText(template, "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\">"
                + "<html><title>MINIMUM ESCROW</title><body>The escrow is under its minimum.</body></html></xsl:template></xsl:stylesheet>");
            // Client 600201 has 120.00 available ('AVL', CR_AMT_CUR) against its 500.00 minimum
            // and should be taken. Client 600202 has 800.00, which covers its minimum, so it
            // should be skipped.
            site.scalar("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, ESCROW_ALLOWED_F, MIN_ESCROW_BAL_M, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(600201, 1, 'F', 600700800, 'A', 'C', 'ENT', 'N', 'N', 'N', 'Y', 500.00, '2026-01-01', 'TEST'), (600202, 1, 'F', 600700801, 'A', 'C', 'ENT', 'N', 'N', 'N', 'Y', 500.00, '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, EMAIL_ADDR, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(600201, 1, 'LOW ESCROW HAULERS', 'low@carrier.example', '2026-01-01', 'TEST'), (600202, 1, 'FULL ESCROW HAULERS', 'full@carrier.example', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MV_CUST_CR_ESCROW (ESCROW_NBR, CAN, ESCROW_PAY_TYPE, ESCROW_STAT_IND, CR_AMT_PREV, CR_AMT_CUR, APP_TYPE, CREATE_TS, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(9101, 600201, 'UIESCENT', 'AVL', 0, 120.00, 'ENT', '2026-12-01', '2026-12-01', 'TEST'), (9102, 600202, 'UIESCENT', 'AVL', 0, 800.00, 'ENT', '2026-12-01', '2026-12-01', 'TEST')");
            try
            {
                site.get("API/ENTBatchProcess/executeMinimumEscrowNotificationBatchProcess");
                JsonElement run = JsonDocument.Parse(site.Page).RootElement;
                // The run reports success even though its one send fails. The page is passed as
                // the failure message so that a broken answer is shown in full.
                Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), site.Page);
                // A total of one record means only 600201 was selected.
                Assert.Equal(1, run.GetProperty("TotalRecords").GetInt32());
                // Zero successes, because the send of the one selected notice fails.
                Assert.Equal(0, run.GetProperty("SuccessRecords").GetInt32());
                Assert.Equal("The e-mail could not be sent.", run.GetProperty("MessageToUser").GetString());
                // The batch's own row is expected to end in status 'C'.
                Assert.Equal("C", site.scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'MINIMUM_ESCROW_NOTIFICATION'"));
            }
            finally
            {
                File.Delete(template);
            }
        }
    }
}

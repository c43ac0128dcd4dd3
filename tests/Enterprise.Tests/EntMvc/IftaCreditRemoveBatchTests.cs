/*
 * Checks the IFTA credit removal batch endpoint in report mode (R) and update mode (U) against
 * escrow rows whose dates are set relative to today. The report run comes first and must leave the
 * rows as they were. The update run that follows must consume the old account's available row and
 * write a new available row holding what remains, while the account with only recent credit stays
 * untouched.
 */
using System;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The IFTA credit removal batch (API/ENTBatchProcess/executeIftaCrdtRemoveBatch, update mode): an IFTA account's
    /// escrow credit older than the last eight quarters and not spent is taken off its balance (the available row consumed, a
    /// new one with the rest, reason IFTCRDRMV); an account whose credit is all recent is left. Run first to report only, it changes nothing.
    /// </summary>
    public class IftaCreditRemoveBatchTests
    {
        [Fact]
        public void The_update_run_removes_the_credit_older_than_eight_quarters_and_leaves_a_recent_one()
        {
            // The using declaration disposes the site when the test ends; this class has no shared
            // fixture.
            using var site = new EntSite();
            DateTime today = DateTime.Today;
            // Builds a quoted SQL date that many months before today, for example at(36) is three
            // years back, so the credit ages stay the same whatever day the test runs.
            string at(int monthsBack) => "'" + today.AddMonths(-monthsBack).ToString("yyyy-MM-dd") + "'";
            site.scalar("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(600101, 1, 'F', 600700700, 'A', 'C', 'IFT', 'N', 'N', 'N', '2026-01-01', 'TEST'), (600102, 1, 'F', 600700701, 'A', 'C', 'IFT', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (600101, 1, 'OLD FUEL HAULERS', '2026-01-01', 'TEST'), (600102, 1, 'NEW FUEL HAULERS', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_IF_CLIENT (CAN, AC_SEQ_NBR, AC_STAT_IND, LAST_UPD_TS, LAST_UPD_USERID) VALUES (600101, 1, 'A', '2026-01-01', 'TEST'), (600102, 1, 'A', '2026-01-01', 'TEST');"
                // 600101: 1000.00 credited three years ago, 300.00 spent, 200.00 credited a year ago (available 900.00)
                + "INSERT INTO dbo.MV_CUST_CR_ESCROW (ESCROW_NBR, CAN, ESCROW_PAY_TYPE, ESCROW_STAT_IND, CR_AMT_PREV, CR_AMT_CUR, APP_TYPE, CREATE_TS, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(9001, 600101, 'UIESCIFT', 'Consumed', 0, 1000.00, 'IFT', " + at(36) + ", " + at(36) + ", 'TEST'),"
                + "(9002, 600101, 'UIESCIFT', 'Consumed', 1000.00, 700.00, 'IFT', " + at(30) + ", " + at(30) + ", 'TEST'),"
                + "(9003, 600101, 'UIESCIFT', 'AVL', 700.00, 900.00, 'IFT', " + at(12) + ", " + at(12) + ", 'TEST'),"
                // 600102: 500.00 credited six months ago
                + "(9004, 600102, 'UIESCIFT', 'AVL', 0, 500.00, 'IFT', " + at(6) + ", " + at(6) + ", 'TEST')");

            // In report mode the account is counted, but row 9003 must stay AVL.
            site.get("API/ENTBatchProcess/executeIftaCrdtRemoveBatch?operationMode=R&runDate=" + today.ToString("yyyy-MM-dd"));    // the report only
            JsonElement report = JsonDocument.Parse(site.Page).RootElement;
            Assert.True(report.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            // Only 600101 has credit older than eight quarters, so TotalRecords is 1.
            Assert.Equal(1, report.GetProperty("TotalRecords").GetInt32());
            Assert.Equal("AVL", site.scalar("SELECT ESCROW_STAT_IND FROM dbo.MV_CUST_CR_ESCROW WHERE ESCROW_NBR = 9003"));

            site.get("API/ENTBatchProcess/executeIftaCrdtRemoveBatch?operationMode=U&runDate=" + today.ToString("yyyy-MM-dd"));
            JsonElement run = JsonDocument.Parse(site.Page).RootElement;
            Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            Assert.Equal(1, run.GetProperty("TotalRecords").GetInt32());
            // The consumed row is stored in upper case as CONSUMED, unlike the seeded 'Consumed'.
            Assert.Equal("CONSUMED", site.scalar("SELECT ESCROW_STAT_IND FROM dbo.MV_CUST_CR_ESCROW WHERE ESCROW_NBR = 9003"));
            string available = "FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = 600101 AND ESCROW_STAT_IND = 'AVL'";
            // Of the 1000.00 credited three years ago, 300.00 was spent, so 700.00 of old credit
            // is removed. The new available row holds the previous 900.00 and a current 200.00,
            // which is the credit from a year ago and lies within eight quarters.
            Assert.Equal((200.00m, 900.00m, "IFTCRDRMV"), (Convert.ToDecimal(site.scalar("SELECT CR_AMT_CUR " + available)), Convert.ToDecimal(site.scalar("SELECT CR_AMT_PREV " + available)), (string)site.scalar("SELECT ESCROW_REASON " + available)));
            // 600102 still has only its one row, with the 500.00 available.
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = 600102")));
            Assert.Equal(500.00m, Convert.ToDecimal(site.scalar("SELECT CR_AMT_CUR FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = 600102 AND ESCROW_STAT_IND = 'AVL'")));
        }
    }
}

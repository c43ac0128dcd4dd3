/*
 * Seeds one account with a HAP permit expiring in 2026 and runs the renewal notice endpoint for
 * two renewal years, checking the JSON counts. It then looks for the notice PDF that the accepted
 * run writes to the report folder.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The permit renewal notice (API/ENTBatchProcess/executeRenewalNotice): for the renewal year, each account with
    /// an active HAP/HMP permit of a completed supplement expiring the year before gets its renewal notice PDF (the permit's
    /// first vehicle, the mailing address and its bar code); an account's permit of another year is not taken.
    /// </summary>
    public class PermitRenewalNoticeBatchTests
    {
        [Fact]
        public void An_account_with_a_permit_expiring_this_year_gets_its_renewal_notice()
        {
            using var site = new EntSite();
            // Account 600301 gets a physical (P) and a mailing (M) address, a completed
            // supplement, one vehicle and an active permit whose expiry date falls in 2026.
            site.scalar("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "(600301, 1, 'F', 600700900, 'A', 'C', 'ENT', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, BUS_PHONE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (600301, 1, 'HARVEST HAULERS', 'HARVEST', '6145550100', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (600301, 6003011, 'P', '100 MAIN ST', 'COLUMBUS', 'OH', '43215', 'US', '2026-01-01', 'TEST'), (600301, 6003012, 'M', 'PO BOX 9', 'COLUMBUS', 'OH', '43216', 'US', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_PMT_SUP (PERMIT_TYPE, CAN, FL_NBR, FL_EXP_CCYY, SUP_NBR, SUP_STAT_IND) VALUES ('HAP', 600301, 1, 2026, 1, 'C');"
                + "INSERT INTO dbo.MCS_PMT_VEH_SUP (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID, VIN_ID, UNIT_NBR, PLATE_NBR, REG_JUR) VALUES (600301, 1, 2026, 1, 1, '1FUJGLDR0CLBP8834', 'T1', 'PRP1234', 'OH');"
                + "INSERT INTO dbo.MCS_PMT_PERMIT (PERMIT_NBR, PERMIT_TYPE, PERMIT_CCYY, CAN, FL_NBR, FL_EXP_CCYY, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS) VALUES "
                + "('HAP2600001', 'HAP', 2026, 600301, 1, 2026, 1, '2026-01-01', '2026-12-31', 'A')");
            // For renewal year 2028 the year before is 2027, which the 2026 permit does not match,
            // so no record is counted.
            site.get("API/ENTBatchProcess/executeRenewalNotice?RenewalYear=2028");
            Assert.Equal(0, JsonDocument.Parse(site.Page).RootElement.GetProperty("TotalRecords").GetInt32());

            // For 2027 the year before is 2026, the permit's expiry year, so the account is taken.
            site.get("API/ENTBatchProcess/executeRenewalNotice?RenewalYear=2027");
            JsonElement run = JsonDocument.Parse(site.Page).RootElement;
            Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            Assert.Equal((1, 1), (run.GetProperty("TotalRecords").GetInt32(), run.GetProperty("SuccessRecords").GetInt32()));
            string folder = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.PermitRenewalNoticeBatchProcessFiles;
            // Notice file names hold the permit type and account number; the newest by write time
            // is checked, since earlier runs can leave others.
            string notice = Directory.GetFiles(folder, "*Permit_Renewal_Notice_HAP_600301_*.pdf").OrderBy(File.GetLastWriteTime).Last();
            // A PDF file starts with the characters %PDF, so the first four show that a PDF was
            // written.
            Assert.StartsWith("%PDF", File.ReadAllText(notice).Substring(0, 4));
        }
    }
}

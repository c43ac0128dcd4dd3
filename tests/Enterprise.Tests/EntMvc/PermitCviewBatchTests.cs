/*
 * Drives the permit CVIEW batch endpoints against seeded permits and checks what they leave
 * behind: the JSON answer's SuccessFlag, the MCS_PMT_DRIVER rows and their XML_GEN_TS stamp, the
 * newest XML file and the run's row in MCS_BATCH_PROCESS. Each test opens its own EntSite and
 * disposes it at its end. It seeds one or two accounts through permit, then starts a run with a
 * GET on the API or, in one test, through the signed-in batch page, which is polled until the run
 * ends.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The permit CVIEW batches (API/ENTBatchProcess/executePermitCviewDaily and executePermitCviewBaseline, mode 3:
    /// load and write): each vehicle of a permit of a completed supplement is loaded into MCS_PMT_DRIVER and written to the
    /// CVIEW XML file (its row stamped XML_GEN_TS); the daily run takes the supplements updated today, the baseline first
    /// copies the driver rows to MCS_PMT_DRIVER_HIST and empties the table. A vehicle without its make is not loaded, and the
    /// daily run that met it answers it failed.
    /// </summary>
    public class PermitCviewBatchTests
    {
        /// <summary>
        /// Seeds, in one SQL batch, the client, its business name, a completed (C) supplement
        /// stamped GETDATE() so the daily run's today filter takes it, one vehicle, a mailing
        /// address and an active HAP permit, all keyed by can. USDOT and plate come from can: for
        /// 600501, can % 10 is 1, giving USDOT 31001, and can % 1000 is 501, giving plate PCV501. A
        /// null make is written as SQL NULL rather than a quoted string, which is how the tests
        /// build the vehicle the run must skip.
        /// </summary>
        private static void permit(EntSite site, int can, string permitNbr, string vin, string make) => site.scalar(
            "INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, USDOT_NBR, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
            + "(" + can + ", 1, 'F', 600700950, 3100" + can % 10 + ", 'A', 'C', 'ENT', 'N', 'N', 'N', '2026-01-01', 'TEST');"
            + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, BUS_PHONE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (" + can + ", 1, 'CVIEW HAULERS', 'CVIEW', '6145550100', '2026-01-01', 'TEST');"
            + "INSERT INTO dbo.MCS_PMT_SUP (PERMIT_TYPE, CAN, FL_NBR, FL_EXP_CCYY, SUP_NBR, SUP_STAT_IND, INVOICE_NBR, LAST_UPD_TS) VALUES ('HAP', " + can + ", 1, 2026, 1, 'C', " + can + ", GETDATE());"
            + "INSERT INTO dbo.MCS_PMT_VEH_SUP (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID, VIN_ID, UNIT_NBR, PLATE_NBR, REG_JUR, BODY_TYPE, MAKE, MODEL_CCYY) VALUES "
            + "(" + can + ", 1, 2026, 1, 1, '" + vin + "', 'T1', 'PCV" + can % 1000 + "', 'OH', 'TR', " + (make == null ? "NULL" : "'" + make + "'") + ", '2020');"
            + "INSERT INTO dbo.MCS_PMT_OWNER_ADDR (CAN, FL_EXP_CCYY, SUP_NBR, ADDR_TYPE, ADDR_LINE1, CITY, CNTY, JUR, ZIP) VALUES (" + can + ", 2026, 1, 'M', 'PO BOX 9', 'COLUMBUS', 'FRANKLIN', 'OH', '43216');"
            + "INSERT INTO dbo.MCS_PMT_PERMIT (PERMIT_NBR, PERMIT_TYPE, PERMIT_CCYY, CAN, FL_NBR, FL_EXP_CCYY, SUP_NBR, INVOICE_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS, USDOT_NO, ORIGIN, DESTINATION) VALUES "
            + "('" + permitNbr + "', 'HAP', 2026, " + can + ", 1, 2026, 1, " + can + ", '2026-01-01', '2026-12-31', 'A', 3100" + can % 10 + ", 'COLUMBUS', 'DAYTON')");

        // The file the run wrote last (off Windows its folders' backslashes are part of its name, under output.path).
        private static string xml(string batch) => Directory.GetFiles(Utility.Standard.Util.Constants.UtilSettings.OutPutPath, "*" + batch + "*.xml").OrderBy(File.GetLastWriteTime).Last();

        [Fact]
        public void The_daily_run_writes_todays_permit_vehicles_to_the_cview_file()
        {
            using var site = new EntSite();
            permit(site, 600501, "HAP2690001", "1FUJGLDR0CLBP9901", "FREIGHTLINER");
            site.get("API/ENTBatchProcess/executePermitCviewDaily");
            Assert.True(JsonDocument.Parse(site.Page).RootElement.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            // Only a row that was both loaded and written matches, since XML_GEN_TS is what marks
            // the row as sent to the file.
            Assert.Equal("1FUJGLDR0CLBP9901", site.scalar("SELECT VIN FROM dbo.MCS_PMT_DRIVER WHERE PERMIT_NUMBER = 'HAP2690001' AND XML_GEN_TS IS NOT NULL"));
            // Among several runs' files, the newest one whose name holds the daily fragment is
            // read.
            Assert.Contains("<PERMIT_NUMBER>HAP2690001</PERMIT_NUMBER>", File.ReadAllText(xml("PERMIT_CVIEW_DAILY_")));
            Assert.Equal("C", site.scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'PERMIT_CVIEW_DAILY'"));

            // A second permit without its make, added to the same site after the first run.
            permit(site, 600503, "HAP2690003", "1FUJGLDR0CLBP9903", null);
            site.get("API/ENTBatchProcess/executePermitCviewDaily");
            Assert.False(JsonDocument.Parse(site.Page).RootElement.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            // The vehicle without a make is not loaded, so no driver row exists and the read gives
            // null.
            Assert.Null(site.scalar("SELECT VIN FROM dbo.MCS_PMT_DRIVER WHERE PERMIT_NUMBER = 'HAP2690003'"));
            // Two daily runs are now logged; sorting by BATCH_ID descending puts the newer run
            // first, so E is this failed run's status and not the earlier run's C.
            Assert.Equal("E", site.scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'PERMIT_CVIEW_DAILY' ORDER BY BATCH_ID DESC"));
        }

        [Fact]
        public void A_vehicle_without_a_body_type_after_one_that_failed_is_still_loaded_by_the_daily_run()
        {
            using var site = new EntSite();
            permit(site, 600505, "HAP2690005", "1FUJGLDR0CLBP9905", null);
            permit(site, 600506, "HAP2690006", "1FUJGLDR0CLBP9906", "MACK");
            // Only the second account's vehicle loses its body type, so one pass meets a missing
            // make and a missing body type.
            site.scalar("UPDATE dbo.MCS_PMT_VEH_SUP SET BODY_TYPE = NULL WHERE ACCOUNT_NBR = 600506");
            site.get("API/ENTBatchProcess/executePermitCviewDaily");
            Assert.Null(site.scalar("SELECT VIN FROM dbo.MCS_PMT_DRIVER WHERE PERMIT_NUMBER = 'HAP2690005'"));
            Assert.Equal("1FUJGLDR0CLBP9906", site.scalar("SELECT VIN FROM dbo.MCS_PMT_DRIVER WHERE PERMIT_NUMBER = 'HAP2690006'"));
        }

        [Fact]
        public void The_daily_run_picked_on_the_batch_page_in_its_initialize_mode_loads_the_permits_without_writing_the_file()
        {
            using var site = new EntSite();
            permit(site, 600504, "HAP2690004", "1FUJGLDR0CLBP9904", "PETERBILT");
            // The batch page needs a signed-in administrator, unlike the API runs in the other
            // tests.
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ENT BATCH PROCESS");
            // SuspendCheck picks the batch on the inquiry page and brings up its operation modes.
            site.post("BatchProcesses/ProcessRequest/BatchProcessInquiry", ("BatchProcess", "PERMIT_CVIEW_DAILY"), ("form_button_Name", "SuspendCheck"));
            Assert.Contains("1 - INITIALIZE DATA", site.Text);   // the batch's modes, as its services number them
            string today = DateTime.Today.ToString("MM/dd/yyyy");
            // Mode 1 is saved with a range from today to tomorrow, which covers the supplement
            // stamped today.
            site.post("BatchProcesses/ProcessRequest/BatchProcessInquiry", ("OperationMode", "1"), ("FromDate", today), ("ToDate", DateTime.Today.AddDays(1).ToString("MM/dd/yyyy")),
                ("RunDate", today), ("DepositDate", today), ("form_button_Name", "Save"));
            Assert.Contains("The batch process has been started.", site.Text);
            object state = null;
            // Polls up to 40 times, 500 ms apart, about 20 seconds in all, until the status reads
            // C or E; a null read while the row is not there yet keeps the loop going, and state
            // holds the last value read.
            for (int i = 0; i < 40 && (state = site.scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'PERMIT_CVIEW_DAILY' AND EMAIL_ADDR = '1'")) is not "C" and not "E"; i++) System.Threading.Thread.Sleep(500);
            Assert.Equal("C", state);
            // Mode 1 only initializes the data: the row is loaded, but XML_GEN_TS stays null
            // because no file is written.
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_PMT_DRIVER WHERE PERMIT_NUMBER = 'HAP2690004' AND XML_GEN_TS IS NULL")));
        }

        [Fact]
        public void The_baseline_moves_the_driver_rows_to_history_and_reloads_the_permits()
        {
            using var site = new EntSite();
            // A driver row from an earlier load, inserted straight into MCS_PMT_DRIVER, is what
            // the baseline must move to history.
            site.scalar("INSERT INTO dbo.MCS_PMT_DRIVER (UID1, APP_TYPE, ACCOUNT_NUMBER, PERMIT_NUMBER, VIN, CREATE_TS) VALUES (7, 'CRS', 600509, 'HAP2590009', '1FUJGLDR0CLBP9909', '2025-06-01')");
            permit(site, 600502, "HAP2690002", "1FUJGLDR0CLBP9902", "KENWORTH");
            site.get("API/ENTBatchProcess/executePermitCviewBaseline");
            Assert.True(JsonDocument.Parse(site.Page).RootElement.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            // HIST_TS marks the row this run copied.
            Assert.Equal("HAP2590009", site.scalar("SELECT PERMIT_NUMBER FROM dbo.MCS_PMT_DRIVER_HIST WHERE HIST_TS IS NOT NULL"));
            Assert.Equal("HAP2690002", site.scalar("SELECT PERMIT_NUMBER FROM dbo.MCS_PMT_DRIVER WHERE XML_GEN_TS IS NOT NULL"));
            // The table was emptied before the reload, so only the one seeded permit's row
            // remains.
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_PMT_DRIVER")));
            Assert.Contains("<VIN>1FUJGLDR0CLBP9902</VIN>", File.ReadAllText(xml("PERMIT_CVIEW_BASELINE_")));
        }
    }
}

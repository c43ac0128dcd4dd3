using System;
using System.Text.RegularExpressions;
using Utility.Standard.Dto.IRP;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The transaction log inquiry (TransactionLogInquiry): an IRP supplement's logged change, written as 019's
    /// supplement work writes it (the supplement row in MCS_IR_SUP under its session, the session's service transaction
    /// in MCS_SRVC_TRANS, the row's after image in MCS_TRANS_LOG as TransLog.insertTransLog writes it), searched from the
    /// menu by account, fleet and year, its rows listed and its image opened.
    /// </summary>
    public class TransactionLogTests
    {
        private static void loggedSupplement(EntSite site)
        {
            var supplement = new SupplementDto { AccountNbr = 500001, FltNbr = 1, FltExpCcYy = 2027, SuppNbr = 3, SuppTypeInd = "AAC", SuppStateInd = "O" };
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            site.scalar("INSERT INTO dbo.MCS_IR_SUP (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, FL_EXP_MM, SESSION_NBR, CREATE_USERID, LAST_UPD_USERID, LAST_UPD_TS) "
                + "VALUES (500001, 1, 2027, 3, 'AAC', 'O', 12, 9001, 'ADMIN', 'ADMIN', '" + now + "');"
                + "INSERT INTO dbo.MCS_SRVC_TRANS (SESSION_NBR, SRVC_TRANS_ID, LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID) VALUES (9001, 7001, '" + now + "', 'ADMIN', 'HQ');"
                + "INSERT INTO dbo.MCS_TRANS_LOG (SRVC_TRANS_ID, TRANS_LOG_UID, DB2_TABLE_NAME, CONTROL_RECORD_F, ROW_IMAGE_TXT, TABLE_ACTION_IND, ROW_IMAGE_TYPE_IND, PROGRAM_GROUP_IND, LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID, LOG_SRVC_TS) "
                + "VALUES (7001, 41, 'MCS_IR_SUP', ' ', '" + supplement.getString().Replace("'", "''") + "', 'I', 'A', '', '" + now + "', 'ADMIN', 'HQ', '" + now + "')");
        }

        private static readonly string today = DateTime.Today.ToString("MM/dd/yyyy");

        [Fact]
        public void A_supplements_logged_change_is_found_by_its_fleet_and_its_after_image_opens()
        {
            using var site = new EntSite();
            loggedSupplement(site);
            site.signIn("ADMIN", "Admin#2000");
            site.menu("TRANSACTION_LOG_INQUIRY");
            site.post("TransactionLogInquiry/ProcessRequest/TransactionLogInquiry", ("form_button_Name", "Proceed"), ("ApplicationType", "R"),
                ("AccountNo", "500001"), ("FleetNo", "1"), ("FleetExpYear", "2027"), ("Fromdate", today), ("Todate", today));
            Assert.Contains("001", site.Text);                               // the header: the first row's fleet, padded
            Assert.Contains("TransactionLogInquiry/GetTransactionLogs", site.Page);   // the page draws the rows, each with its link to the image page
            Assert.Contains("TransactionLogInquiry/ProcessRequest/TransactionLogInquiryView?data=", site.Page);

            string rows = site.grid("TransactionLogInquiry/GetTransactionLogs", ("ApplicationType", "R"), ("AccountNo", "500001"), ("FleetNo", "001"),
                ("FleetExpYear", "2027"), ("Fromdate", today), ("Todate", today), ("UserId", ""));
            Match row = Regex.Match(rows, "\\[\"([^\"]+)\",\"AAC\",\"3\",\"O\",\" \",\"MCS_IR_SUP\",\"\",\"A\",\"I\",\"ADMIN\",\"[^\"]+\",\"[^\"]+\",\"7001\"\\]");
            Assert.True(row.Success, rows);

            site.get("TransactionLogInquiry/ProcessRequest/TransactionLogInquiryView?data=" + Regex.Unescape(row.Groups[1].Value));   // the row's link: its first cell, URL-encoded as it comes
            Assert.Contains("After Image IRP Supplement Details", site.Text);
            Assert.True(Regex.IsMatch(site.Text, "SuppTypeInd AAC .*AccountNbr 500001"), site.Text);
        }

        [Fact]
        public void A_search_of_yesterday_alone_does_not_find_a_change_logged_today()
        {
            using var site = new EntSite();
            loggedSupplement(site);
            site.signIn("ADMIN", "Admin#2000");
            site.menu("TRANSACTION_LOG_INQUIRY");
            string yesterday = DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy");
            site.post("TransactionLogInquiry/ProcessRequest/TransactionLogInquiry", ("form_button_Name", "Proceed"), ("ApplicationType", "R"),
                ("AccountNo", "500001"), ("FleetNo", "1"), ("FleetExpYear", "2027"), ("Fromdate", yesterday), ("Todate", yesterday));
            Assert.Contains("form_button_Name", site.Page);
            Assert.DoesNotContain("GetTransactionLogs", site.Page);          // the search page again: the day ends at today's midnight
        }

        [Fact]
        public void A_search_without_the_fleet_is_refused_and_one_of_another_fleet_finds_nothing()
        {
            using var site = new EntSite();
            loggedSupplement(site);
            site.signIn("ADMIN", "Admin#2000");
            site.menu("TRANSACTION_LOG_INQUIRY");
            site.post("TransactionLogInquiry/ProcessRequest/TransactionLogInquiry", ("form_button_Name", "Proceed"), ("ApplicationType", "R"),
                ("AccountNo", "500001"), ("FleetExpYear", "2027"), ("Fromdate", today), ("Todate", today));
            Assert.Contains("are required.", site.Text);

            site.post("TransactionLogInquiry/ProcessRequest/TransactionLogInquiry", ("form_button_Name", "Proceed"), ("ApplicationType", "R"),
                ("AccountNo", "500001"), ("FleetNo", "1"), ("FleetExpYear", "1900"), ("Fromdate", today), ("Todate", today));
            Assert.Contains("Enter a year from 1901 to 2100.", site.Text);   // GEN1081 (with no text, a 500)

            site.post("TransactionLogInquiry/ProcessRequest/TransactionLogInquiry", ("form_button_Name", "Proceed"), ("ApplicationType", "R"),
                ("AccountNo", "500001"), ("FleetNo", "2"), ("FleetExpYear", "2027"), ("Fromdate", today), ("Todate", today));
            Assert.Contains("form_button_Name", site.Page);
            Assert.DoesNotContain("GetTransactionLogs", site.Page);          // the search page again, not the rows' page
        }
    }
}

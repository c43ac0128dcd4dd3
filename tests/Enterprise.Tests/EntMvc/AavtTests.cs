/*
 * Drives the AAVT management screens through an EntSite, which xUnit makes fresh for each test and
 * releases through Dispose. A transmittal posted to the entry page comes back as a confirmation
 * page, and that page must be posted in turn before the saved message appears. The tests then
 * check the deposit table, the list and batch-number JSON requests, and the entry form filled from
 * a picked row. An invalid entry must come back without the confirmation and with no row written.
 */
using System;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004's AAVT management from the menu (EntSite: the stand-in and the app's own start): a jurisdiction's AAVT
    /// transmittal entered, confirmed and saved; the period's deposits listed; the next batch of the month.
    /// </summary>
    [Collection("EntMvc host")]
    public class AavtTests : IDisposable
    {
        /// <summary>
        /// A new site for each test instance; the whole-table counts below need its deposit table
        /// to start empty.
        /// </summary>
        private readonly EntSite site = new EntSite();

        public void Dispose() => site.Dispose();

        /// <summary>
        /// Read once, when the class is first used, so every date below stays the same for the
        /// whole run, even past midnight.
        /// </summary>
        private static readonly DateTime today = DateTime.Today;
        private static string date(DateTime d) => d.ToString("MM/dd/yyyy");
        /// <summary>
        /// The current month's first and last day: in a 30-day month, from is the 1st and to is the
        /// 30th, since DaysInMonth gives the last day's number.
        /// </summary>
        private static readonly string from = date(new DateTime(today.Year, today.Month, 1)), to = date(new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month)));

        /// <summary>
        /// Posts a complete AL transmittal for the current month as batch 1, with a check and a
        /// transmittal of 1000.00, RegPerc 50 and RegAmt 500.00. Only the check number and the AAVT
        /// amount vary, so a caller can pick an amount under or over the check.
        /// </summary>
        private void enter(string check, string aavt)
        {
            site.post("AavtManagement/ProcessRequest/Displayed_AavtManagement", ("form_button_Name", "Proceed"), ("Jur", "AL"), ("TransPerFormDate", from), ("TransPerToDate", to),
                ("BatchNo", "1"), ("CheckNo", check), ("DateCheckRec", date(today)), ("CheckAmt", "1000.00"), ("RegPerc", "50"), ("ForJurPostDate", date(today)),
                ("DateTransRec", date(today)), ("TransAmt", "1000.00"), ("RegAmt", "500.00"), ("AavtAmt", aavt));
        }

        [Fact]
        public void An_aavt_transmittal_is_saved_and_listed_for_its_period_and_the_next_batch_of_the_month_follows_it()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("AAVT_MANAGEMENT");
            Assert.Contains("Enter the AAVT transmittal received", site.Text);
            // 400.00 is within the 1000.00 check, so the entry goes on to the confirmation.
            enter("CK100", "400.00");
            Assert.Contains("Displayed_AavtManagementView", site.Page);                   // the confirmation
            site.post("AavtManagement/ProcessRequest/Displayed_AavtManagementView", ("form_button_Name", "Proceed"));

            Assert.Contains("The AAVT deposit is saved.", site.Text);
            // The row is found by jurisdiction, batch, check number and the signed-in user, whom
            // the save records as its creator.
            Assert.Equal(400.00m, site.scalar("SELECT AAVT_AMT FROM dbo.MCS_AAVT_DEPOSIT WHERE JUR_CD = 'AL' AND BATCH_NBR = 1 AND CHECK_NO = 'CK100' AND CREATE_USERID = 'ADMIN'"));
            (string, string)[] period(string jur) => new[] { ("Jur", jur), ("TransPerFormDate", from), ("TransPerToDate", to), ("sColumns", ",JUR_CD,BATCH_NBR"), ("iSortCol_0", "1") };
            // The request carries the page's jurisdiction and period and sorts on the first named
            // column; the text is kept so a row can be picked from it later.
            string list = site.grid("AavtManagement/getAavtDepositList", period("AL"));
            Assert.Contains("\"AL\",\"1\",\"CK100\"", list);
            Assert.Contains("\"aaData\":[]", site.grid("AavtManagement/getAavtDepositList", period("AZ")));
            // the page's jurisdiction or period end changed: the batch number of the month, the next one locked
            Assert.Contains("\"BatNo\":\"2\",\"isDisable\":\"true\"", site.grid("AavtManagement/setBatchNumber", ("param", "AL#" + to)));
            // The param joins jurisdiction and period end with '#'; AZ has no deposit this month,
            // so it gets batch 1 and the field stays editable.
            Assert.Contains("\"BatNo\":\"1\",\"isDisable\":\"false\"", site.grid("AavtManagement/setBatchNumber", ("param", "AZ#" + to)));

            // View List's row picked (Update, its key the row's last cell as the grid posts it) is the next batch to enter
            site.menu("AAVT_MANAGEMENT");
            site.post("AavtManagement/ProcessRequest/Displayed_AavtManagement", ("form_button_Name", "ViewList"), ("Jur", "AL"), ("TransPerFormDate", from), ("TransPerToDate", to));
            // The regex takes the quoted text just before the list's closing "]]", which is the
            // last cell of its last row, and URL-decodes it. With no match the group's value is an
            // empty string, and the asserts below fail.
            site.post("AavtManagement/ProcessRequest/Displayed_AavtManagement", ("form_button_Name", "Update"),
                ("grid_argument", System.Net.WebUtility.UrlDecode(System.Text.RegularExpressions.Regex.Match(list, "\"([^\"]+)\"\\]\\]").Groups[1].Value)));
            Assert.Matches("name=\"CheckNo\"[^>]*value=\"CK100\"", site.Page);
            Assert.Matches("name=\"BatchNo\"[^>]*value=\"2\"", site.Page);                               // its batch number, the next
        }

        [Fact]
        public void An_aavt_transmittal_without_a_batch_number_is_shown_again_with_its_error()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("AAVT_MANAGEMENT");
            // The same entry that enter posts, but with BatchNo empty.
            site.post("AavtManagement/ProcessRequest/Displayed_AavtManagement", ("form_button_Name", "Proceed"), ("Jur", "AL"), ("TransPerFormDate", from), ("TransPerToDate", to),
                ("BatchNo", ""), ("CheckNo", "CK100"), ("DateCheckRec", date(today)), ("CheckAmt", "1000.00"), ("RegPerc", "50"), ("ForJurPostDate", date(today)),
                ("DateTransRec", date(today)), ("TransAmt", "1000.00"), ("RegAmt", "500.00"), ("AavtAmt", "400.00"));
            // A 200 answer: the missing batch is handled as a form error, not as a server error.
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.DoesNotContain("Displayed_AavtManagementView", site.Page);                   // the entry page again with its error, not the confirmation
            // The count covers the whole table, so no row of any kind may have been written.
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_AAVT_DEPOSIT")));
        }

        [Fact]
        public void An_aavt_amount_above_the_check_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("AAVT_MANAGEMENT");
            // 1500.00 against the 1000.00 check that enter always posts.
            enter("CK100", "1500.00");
            Assert.Contains("AAVT Amount cannot be more than the Check Amount.", site.Text);
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_AAVT_DEPOSIT")));
        }
    }
}

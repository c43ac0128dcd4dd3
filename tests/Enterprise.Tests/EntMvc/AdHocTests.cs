/*
 * Exercises the ad hoc query page through an EntSite that each test makes and disposes. A query is
 * saved under a nickname, fetched back by that nickname, run into a grid and exported as a file. A
 * statement that is not a plain SELECT must be refused with a message and no grid.
 */
using System.Linq;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The ad hoc query page (AdHoc): a SELECT saved under a nickname (the Save panel's Save), then run
    /// (Proceed: the grid's columns, its rows through the grid's data request); a query other than a SELECT refused.
    /// </summary>
    public class AdHocTests
    {
        /// <summary>
        /// Reads the very table that Save writes, so running it shows the row this test has just
        /// saved.
        /// </summary>
        private const string Query = "SELECT NICK_NAME, USER_ID FROM MCS_AD_HOC";

        [Fact]
        public void A_query_saved_under_a_nickname_runs_and_shows_its_rows()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADHOC");
            // Save stores the query as a new record under the nickname typed in lower case; the
            // check below finds it upper-cased.
            site.post("AdHoc/ProcessRequest/AdHoc", ("form_button_Name", "Save"), ("QueryTxt", Query), ("lblQueryTxt", Query),
                ("NickName", "my users"), ("IsNewRecord", "True"), ("NoOfRows", "10"));
            Assert.Contains("The query is saved.", site.Text);
            Assert.Equal(Query, site.scalar("SELECT SQL_QUERY FROM MCS_AD_HOC WHERE NICK_NAME = 'MY USERS' AND USER_ID = 'ADMIN'"));
            Assert.Contains("MY USERS", site.Page);                            // in the saved queries' list
            // Looking up the nickname returns the stored query as JSON, in the form the page uses
            // to fill its box.
            Assert.Contains("{\"query\":\"" + Query + "\"}", site.grid("AdHoc/getQueryofSelectedNickName", ("SelectedNickName", "MY USERS")));   // picked, it fills the box

            // Proceed draws the grid's column headers from the query's columns; the rows are
            // fetched by the FillGrid request that follows.
            site.post("AdHoc/ProcessRequest/AdHoc", ("form_button_Name", "Proceed"), ("QueryTxt", Query), ("hiddenSelectedQuery", Query), ("NoOfRows", "10"));
            Assert.Contains("<th>NICK_NAME</th>", site.Page);
            // FillGrid runs the hidden query with a block and page size of 10 and returns each row
            // as a JSON array of cell text.
            string rows = site.grid("AdHoc/FillGrid", ("hiddenQuery", Query), ("blockSize", "10"), ("iDisplayLength", "10"));
            Assert.Contains("[\"MY USERS\",\"ADMIN\"]", rows);

            site.post("AdHoc/ProcessRequest/AdHoc", ("form_button_Name", "Execute"), ("QueryTxt", Query), ("hiddenSelectedQuery", Query), ("NoOfRows", "10"));
            Assert.Contains("General/ProcessRequest/FileReportDownload", site.Page);   // the workbook's pop-up, whose link gets the file
            // The export is fetched through the display page with getFile=Y. Its first four bytes
            // are compared with a fixed header, and the nickname must appear in its ASCII text.
            byte[] workbook = site.download("General/ProcessRequest/DisplayPage?getFile=Y");
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, workbook.Take(4).ToArray());
            Assert.Contains("MY USERS", System.Text.Encoding.ASCII.GetString(workbook));
        }

        [Fact]
        public void A_querys_quoted_text_is_kept_as_typed()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADHOC");
            // The nickname is upper-cased by Save, but a string literal in the query comes back in
            // the case it was typed.
            string rows = site.grid("AdHoc/FillGrid", ("hiddenQuery", "SELECT 'Fleet one' AS LABEL"), ("blockSize", "10"), ("iDisplayLength", "10"));
            Assert.Contains("[\"Fleet one\"]", rows);
        }

        [Fact]
        public void A_query_that_is_not_a_select_is_refused()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADHOC");
            site.post("AdHoc/ProcessRequest/AdHoc", ("form_button_Name", "Proceed"), ("QueryTxt", "DELETE FROM MCS_AD_HOC"),
                ("hiddenSelectedQuery", "DELETE FROM MCS_AD_HOC"), ("NoOfRows", "10"));
            Assert.Contains("Only a SELECT query can be run.", site.Text);
            Assert.DoesNotContain("<th>", site.Page);
        }

        [Fact]
        public void A_select_that_copies_rows_into_a_new_table_is_refused()
        {
            // It begins with SELECT yet creates a table, and it gets the same refusal as a DELETE.
            const string copy = "SELECT NICK_NAME INTO MCS_AD_HOC_COPY FROM MCS_AD_HOC";
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADHOC");
            site.post("AdHoc/ProcessRequest/AdHoc", ("form_button_Name", "Proceed"), ("QueryTxt", copy), ("hiddenSelectedQuery", copy), ("NoOfRows", "10"));
            Assert.Contains("Only a SELECT query can be run.", site.Text);
            Assert.DoesNotContain("<th>", site.Page);
        }
    }
}

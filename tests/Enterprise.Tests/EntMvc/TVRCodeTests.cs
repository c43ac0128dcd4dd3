/*
 * Enters a TVR code for March 2027 through the menu, confirms it on the view page, and checks the
 * row, the grid, two refusals and an edit, all on one EntSite.
 */
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>Administrative functions: the TVR code of a month entered from the menu, listed, and its rules; the row's Edit changes its code.</summary>
    public class TVRCodeTests
    {
        [Fact]
        public void A_tvr_code_entered_for_a_month_is_saved_and_listed_and_the_month_or_the_letter_again_is_refused()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("TVR_CODE");
            // The code is entered as lower-case k and saved as K.
            site.post("AdministrativeFunction/ProcessRequest/TVRCode", ("form_button_Name", "ADD"), ("TvrYear", "2027"), ("TvrMonth", "3"), ("TvrCodeName", "k"));
            site.post("AdministrativeFunction/ProcessRequest/TVRCodeView", ("form_button_Name", "PROCEED"));

            Assert.Contains("Record added successfully.", site.Text);
            Assert.Equal("K", site.scalar("SELECT CODE FROM CD_TVR_CODE WHERE YEAR = 2027 AND MONTH = '3'"));
            // The grid row reads year, month name, code and True, after an empty first column.
            Assert.Contains("[\"\",\"2027\",\"March\",\"K\",\"True\"]", site.grid("AdministrativeFunction/BindTVRCodeGrid"));

            // The same month again with another code is refused.
            site.post("AdministrativeFunction/ProcessRequest/TVRCode", ("form_button_Name", "ADD"), ("TvrYear", "2027"), ("TvrMonth", "3"), ("TvrCodeName", "M"));
            Assert.Contains("A TVR code is already set for March 2027.", site.Text);
            site.post("AdministrativeFunction/ProcessRequest/TVRCode", ("form_button_Name", "ADD"), ("TvrYear", "2027"), ("TvrMonth", "4"), ("TvrCodeName", "K"));
            // Another month with K, already March 2027's code, is refused, so the table still
            // holds one row.
            Assert.Contains("TVR code K is already used for March 2027.", site.Text);
            Assert.Equal(1, System.Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM CD_TVR_CODE")));

            site.menu("TVR_CODE");
            Assert.Contains("AdministrativeFunction/BindTVRCodeGrid", site.Page);   // the page draws the codes, a month to come with its Edit and Delete
            // The row's Edit posts grid_argument as year#month name#code, and the view page then
            // takes the new code L.
            site.post("AdministrativeFunction/ProcessRequest/TVRCode", ("form_button_Name", "EDIT"), ("grid_target", "TVRCodeGrid"), ("grid_argument", "2027#March#K"));   // the row's Edit
            site.post("AdministrativeFunction/ProcessRequest/TVRCodeView", ("form_button_Name", "PROCEED"), ("TvrCodeName", "L"));
            Assert.Contains("Record updated successfully.", site.Text);
            Assert.Equal("L", site.scalar("SELECT CODE FROM CD_TVR_CODE WHERE YEAR = 2027 AND MONTH = '3'"));
        }
    }
}

using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Issue 30, correspondence's free-form letter (CorrespondenceManagement, from the menu: the template search, its grid's row, FreeFormEntryLetterPage): a letter template's
    /// free-entry fields asked for, filled for account 500001 and the letter generated (LETTER with its CAN, its values in
    /// LETTER_FIELD_VALUE); a template id that is none refused; the account's letters then listed (no letter id or account refused). The template and its fields are the test's own rows: the page that uploads a template reads a
    /// Crystal .rpt's fields through the outside report application.
    /// </summary>
    public class FreeFormLetterTests
    {
        [Fact]
        public void A_free_form_letter_is_generated_for_an_account_from_its_templates_fields()
        {
            using var site = new EntSite();
            site.scalar("INSERT INTO dbo.LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_CATEGORY, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION) VALUES ('WELCOME', 1, 'C', 'ADM', 'A', 'welcome.rpt', 'WELCOME_1.rpt', 'ENT');"
                + "INSERT INTO dbo.LETTER_CD_FIELD (FIELD_ID, FIELD_LABEL, FIELD_DESC, FIELD_CATEGORY, FREE_ENTRY_F) VALUES ('2', 'LETTER_BODY', 'LETTER BODY', 'LETTER', 'Y');"
                + "INSERT INTO dbo.TEMPLATE_FIELDS (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, FIELD_ID, TABLE_ID, FREE_ENTRY_F) VALUES ('WELCOME', 1, 'C', '1', 0, 'Y'), ('WELCOME', 1, 'C', '2', 0, 'Y')");
            site.signIn("ADMIN", "Admin#2000");
            site.menu("FREE_FORM_LETTER");
            site.post("CorrespondenceManagement/ProcessRequest/TemplateSearchPage", ("form_button_Name", "Proceed"), ("TemplateId", "NOSUCH"));
            Assert.Contains("No template is found.", site.Text);
            site.post("CorrespondenceManagement/ProcessRequest/TemplateSearchPage", ("form_button_Name", "Proceed"), ("TemplateId", "WELCOME"));
            JsonElement row = JsonDocument.Parse(site.grid("CorrespondenceManagement/FillFreeTemplateSearchGrid", ("TemplateId", "WELCOME"))).RootElement.GetProperty("aaData")[0];
            // The row picked: the grid sends each key URL-encoded twice (getZenleVikForUrl encodes, the grid again), the page's link decodes it once.
            site.get("CorrespondenceManagement/ProcessRequest/FreeFormEntryLetterPage?encTemplateId=" + WebUtility.UrlDecode(row[9].GetString()) + "&encVersion=" + WebUtility.UrlDecode(row[10].GetString()));
            Assert.Contains("CUSTOMER NUMBER", site.Text);
            Assert.Contains("LETTER BODY", site.Text);

            string field(string label) => "LabelList[" + Regex.Match(site.Page, "name=\"LabelList\\[(\\d+)\\]\\.FieldLabel\"[^>]*value=\"" + label + "\"").Groups[1].Value + "].DataValue";
            site.post("CorrespondenceManagement/ProcessRequest/FreeFormEntryLetterPage", ("form_button_Name", "Proceed"), (field("CU_CUSTOMER_NO"), "500001"), (field("LETTER_BODY"), "WELCOME TO THE PROGRAM"));
            object letter = site.scalar("SELECT LETTER_ID FROM dbo.LETTER WHERE TEMPLATE_ID = 'WELCOME' AND TEMPLATE_VERSION = 1 AND TEMPLATE_TYPE = 'C' AND CAN = 500001");
            Assert.NotNull(letter);
            Assert.Contains("Letter " + letter + " is generated.", site.Text);
            Assert.Equal("WELCOME TO THE PROGRAM", site.scalar("SELECT VALUE FROM dbo.LETTER_FIELD_VALUE WHERE LETTER_ID = " + letter + " AND FIELD_ID = '2'"));

            site.menu("VIEW LETTER");                                                                // the letters of the customer
            site.post("CorrespondenceManagement/ProcessRequest/ViewLetters", ("form_button_Name", "Proceed"));
            Assert.Contains("Enter a letter id or an account number.", site.Text);
            site.post("CorrespondenceManagement/ProcessRequest/ViewLetters", ("form_button_Name", "Proceed"), ("Can", "500001"));
            Assert.DoesNotContain("No letter is found.", site.Text);
            Assert.Contains("[\"500001\",\"" + letter + "\",\"WELCOME\",\"1\"", site.grid("CorrespondenceManagement/FillViewLettersGrid", ("AccountNo", "500001"), ("LetterID", ""), ("RecordID", ""), ("TemplateId", ""), ("LetterCreatedDate", "")));
        }
    }
}

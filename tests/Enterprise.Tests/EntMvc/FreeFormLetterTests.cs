using System.IO;
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using Utility.Standard.Util;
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

        /// <summary>
        /// A letter generated for customer 500171 and shown from the customer's letters (View Report, display): 004 hands the
        /// letter's data to the outside report application (its stand-in), which renders it into a PDF; the delivery is then
        /// written and listed on the notification recipients screen; with its template file gone, GEN1300. The template is the test's own row and file.
        /// </summary>
        [Fact]
        public void A_letter_of_a_customer_is_rendered_into_a_pdf_and_its_delivery_listed()
        {
            using var site = new EntSite(reports: true);
            site.scalar("INSERT INTO dbo.LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_CATEGORY, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION) VALUES ('LTR500171', 1, 'C', 'ADM', 'A', 'ltr.rpt', 'LTR500171_1.rpt', 'ENT');"
                + "INSERT INTO dbo.TEMPLATE_FIELDS (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, FIELD_ID, TABLE_ID, FREE_ENTRY_F) VALUES ('LTR500171', 1, 'C', '1', 0, 'Y')");
            string template = Path.Combine(Constants.IrpSettings.LetterTemplatePath, "LTR500171");
            Directory.CreateDirectory(template);
            File.WriteAllText(Path.Combine(template, "LTR500171_1.rpt"), "template");
            site.signIn("ADMIN", "Admin#2000");
            site.menu("FREE_FORM_LETTER");
            site.post("CorrespondenceManagement/ProcessRequest/TemplateSearchPage", ("form_button_Name", "Proceed"), ("TemplateId", "LTR500171"));
            JsonElement row = JsonDocument.Parse(site.grid("CorrespondenceManagement/FillFreeTemplateSearchGrid", ("TemplateId", "LTR500171"))).RootElement.GetProperty("aaData")[0];
            site.get("CorrespondenceManagement/ProcessRequest/FreeFormEntryLetterPage?encTemplateId=" + WebUtility.UrlDecode(row[9].GetString()) + "&encVersion=" + WebUtility.UrlDecode(row[10].GetString()));
            site.post("CorrespondenceManagement/ProcessRequest/FreeFormEntryLetterPage", ("form_button_Name", "Proceed"), ("LabelList[0].DataValue", "500171"));
            object letter = site.scalar("SELECT LETTER_ID FROM dbo.LETTER WHERE TEMPLATE_ID = 'LTR500171' AND CAN = 500171");

            site.menu("VIEW LETTER");
            site.post("CorrespondenceManagement/ProcessRequest/ViewLetters", ("form_button_Name", "Proceed"), ("Can", "500171"));
            site.post("CorrespondenceManagement/ProcessRequest/ViewLetters", ("form_button_Name", "ViewReport"), ("grid_argument", letter + "#LTR500171#1"), ("ElecDevType", "D"));
            Assert.Contains("General/ProcessRequest/FreeEntryTemplate", site.Page);                  // the pop-up of the letter
            using (var pdf = new iTextSharp.text.pdf.PdfReader(site.download("General/ProcessRequest/FreeEntryTemplate?id=1&getFile=Y")))
                Assert.Contains("(500171)", System.Text.Encoding.ASCII.GetString(pdf.GetPageContent(1)));

            site.menu("NOTIFICATION RECIPIENTS");
            site.post("CorrespondenceManagement/ProcessRequest/NotificationReceipents", ("form_button_Name", "Proceed"), ("LetterID", letter.ToString()));
            // its delivery as written after the rendering: letter, the letter's account, type PDF (display), by the user
            Assert.Matches("\\[\"\",\"" + letter + "\",\"500171\",\"PDF\",\"[^\"]*\",\"[^\"]*\",\"ADMIN\"\\]",
                site.grid("CorrespondenceManagement/FillNotificationGrid", ("LetterID", letter.ToString()), ("AccountNo", ""), ("EDCSelect", ""), ("LetterCreatedDate", "")));

            File.Delete(Path.Combine(template, "LTR500171_1.rpt"));                                // no template file: nothing to render
            site.post("CorrespondenceManagement/ProcessRequest/NotificationReceipents", ("form_button_Name", "ViewReport"), ("grid_argument", letter + "#"), ("ElecDevType", "D"));
            Assert.Contains("The letter template file is not found.", site.Text);
        }
    }
}

using System.IO;
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Correspondence's free-form letter (CorrespondenceManagement, from the menu: the template search, its grid's row, FreeFormEntryLetterPage): a letter template's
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
            Assert.Contains("CorrespondenceManagement/ProcessRequest/FreeFormEntryLetterPage?encTemplateId=", site.Page);   // the grid's rows link the letter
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
            Assert.Contains("/CorrespondenceManagement/FillViewLettersGrid", site.Page);                 // the letters' grid, each row's Select its View Report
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

        /// <summary>
        /// A letter template come in by use: uploaded on CREATE LETTER TEMPLATE (its fields read from the template
        /// through the report application's stand-in), found PENDING and approved on REVIEW LETTER TEMPLATE, a free-form
        /// letter of it generated for 500171, shown as a PDF and its delivery listed; the same id uploaded again refused.
        /// </summary>
        [Fact]
        public void A_letter_template_uploaded_and_approved_gives_a_letter()
        {
            using var site = new EntSite(reports: true);
            site.signIn("ADMIN", "Admin#2000");
            byte[] template = System.Text.Encoding.ASCII.GetBytes("Dear customer {CUSTOMER.CU_CUSTOMER_NO}");
            (string, string)[] fields = { ("form_button_Name", "Proceed"), ("TemplateId", "NOTICE64"), ("TemplateCategory", "ADM"), ("ApplicationCode", "ENT"), ("Description", "notice") };
            site.menu("CREATE LETTER TEMPLATE");
            site.upload("CorrespondenceManagement/ProcessRequest/CreateReportTemplate", "FileUpload", "notice.rpt", template, fields);
            Assert.Contains("Template NOTICE64 is created.", site.Text);
            JsonElement field = JsonDocument.Parse(site.grid("CorrespondenceManagement/FillTemplateFieldGrid", ("TemplateId", "NOTICE64"), ("VersionNbr", "1"), ("sColumns", "TEMPLATE_ID"))).RootElement.GetProperty("aaData")[0];
            Assert.Equal("CUSTOMER NUMBER", field[2].GetString());                                 // the template's {CUSTOMER.CU_CUSTOMER_NO}
            site.post("CorrespondenceManagement/ProcessRequest/CreateReportTemplate", ("form_button_Name", "Update"), ("TemplateId", "NOTICE64"), ("TemplateVersion", "1"), ("TemplateFieldGridRows[0].fieldID", field[1].ToString()),
                ("TemplateFieldGridRows[0].templateID", "NOTICE64"), ("TemplateFieldGridRows[0].templateVersion", "1"), ("TemplateFieldGridRows[0].SelectFlag", "true"));
            Assert.Contains("Template is saved.", site.Text);
            site.upload("CorrespondenceManagement/ProcessRequest/CreateReportTemplate", "FileUpload", "notice.rpt", template, fields);
            Assert.Contains("Template NOTICE64 already exists.", site.Text);

            site.menu("REPORTEDITTEMP");
            site.post("CorrespondenceManagement/ProcessRequest/ReviewReportTemplatePage", ("form_button_Name", "Proceed"), ("TemplateId", "NOTICE64"));
            JsonElement row = JsonDocument.Parse(site.grid("CorrespondenceManagement/FillTemplateSearchGrid", ("TemplateId", "NOTICE64"), ("TemplateCategory", ""), ("Application", ""),
                ("IsLatestVersion", "True"), ("sColumns", "TEMPLATE_ID"))).RootElement.GetProperty("aaData")[0];
            Assert.Equal("PENDING", row[6].GetString());
            site.get("CorrespondenceManagement/ProcessRequest/ReportReviewTemplatePage?TemplateId=" + WebUtility.UrlDecode(row[12].GetString()) + "&Version=" + WebUtility.UrlDecode(row[13].GetString())
                + "&appType=" + WebUtility.UrlDecode(row[14].GetString()) + "&TemplateCategory=" + WebUtility.UrlDecode(row[15].GetString()) + "&buttonName=Status");
            site.post("CorrespondenceManagement/ProcessRequest/ReportReviewTemplatePage", ("form_button_Name", "Proceed"), ("TemplateStat", "A"));
            Assert.Contains("Template NOTICE64 is APPROVED.", site.Text);

            site.menu("FREE_FORM_LETTER");
            site.post("CorrespondenceManagement/ProcessRequest/TemplateSearchPage", ("form_button_Name", "Proceed"), ("TemplateId", "NOTICE64"));
            row = JsonDocument.Parse(site.grid("CorrespondenceManagement/FillFreeTemplateSearchGrid", ("TemplateId", "NOTICE64"))).RootElement.GetProperty("aaData")[0];
            site.get("CorrespondenceManagement/ProcessRequest/FreeFormEntryLetterPage?encTemplateId=" + WebUtility.UrlDecode(row[9].GetString()) + "&encVersion=" + WebUtility.UrlDecode(row[10].GetString()));
            site.post("CorrespondenceManagement/ProcessRequest/FreeFormEntryLetterPage", ("form_button_Name", "Proceed"), ("LabelList[0].DataValue", "500171"));
            object letter = site.scalar("SELECT LETTER_ID FROM dbo.LETTER WHERE TEMPLATE_ID = 'NOTICE64' AND CAN = 500171");
            Assert.Contains("Letter " + letter + " is generated.", site.Text);
            site.menu("VIEW LETTER");
            site.post("CorrespondenceManagement/ProcessRequest/ViewLetters", ("form_button_Name", "Proceed"), ("Can", "500171"));
            site.post("CorrespondenceManagement/ProcessRequest/ViewLetters", ("form_button_Name", "ViewReport"), ("grid_argument", letter + "#NOTICE64#1"), ("ElecDevType", "D"));
            using (var pdf = new iTextSharp.text.pdf.PdfReader(site.download("General/ProcessRequest/FreeEntryTemplate?id=1&getFile=Y")))
                Assert.Contains("(500171)", System.Text.Encoding.ASCII.GetString(pdf.GetPageContent(1)));
            site.menu("NOTIFICATION RECIPIENTS");
            site.post("CorrespondenceManagement/ProcessRequest/NotificationReceipents", ("form_button_Name", "Proceed"), ("LetterID", letter.ToString()));
            Assert.Contains("\"" + letter + "\",\"500171\",\"PDF\"", site.grid("CorrespondenceManagement/FillNotificationGrid", ("LetterID", letter.ToString()), ("AccountNo", ""), ("EDCSelect", ""), ("LetterCreatedDate", "")));
        }
    }
}

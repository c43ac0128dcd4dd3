using System.Net;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Correspondence's e-mail templates (EmailManagement): a template created from the menu (entered, confirmed
    /// on its view page, saved as version 1 of type E under the file name the code gives it), found by the template search; the same id again refused.
    /// </summary>
    public class EmailTemplateTests
    {
        private static void create(EntSite site, string id)
        {
            site.menu("EMAILCREATETEMP");
            site.post("EmailManagement/ProcessRequest/EMAILCREATETEMPLATE", ("form_button_Name", "FORM_BTN_PROCEED"), ("TemplateId", id), ("ApplicationCode", "ENT"),
                ("FileName", "renewal.xslt"), ("Description", "RENEWAL NOTICE"), ("TemplateContent", "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"/>"));
        }

        [Fact]
        public void A_template_created_is_saved_and_found_and_its_id_again_is_refused()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            create(site, "RENEW01");
            Assert.Contains("RENEWAL NOTICE", site.Text);                     // the view page to confirm
            site.post("EmailManagement/ProcessRequest/EMAILVIEWTEMP", ("form_button_Name", "FORM_BTN_PROCEED"));
            Assert.Equal("RENEW01_1.XSLT", site.scalar("SELECT FILE_NAME FROM LETTER_TEMPLATE WHERE TEMPLATE_ID = 'RENEW01' AND TEMPLATE_VERSION = 1 AND TEMPLATE_TYPE = 'E'"));
            Assert.True(System.IO.File.Exists(Utility.Standard.Util.Constants.UtilSettings.EmailTemplate + "RENEW01/RENEW01_1.xslt"));   // in the id's folder, where the readers join it

            site.menu("EMAILEDITTEMP");
            site.post("EmailManagement/ProcessRequest/EMAILSEARCHTEMPLATE", ("form_button_Name", "FORM_BTN_PROCEED"), ("TemplateId", "RENEW01"), ("ApplicationCode", "ENT"));
            Assert.Contains("EmailManagement/ProcessRequest/EMAILCREATETEMPLATE?Version=", site.Page);    // the grid's rows link the template
            JsonElement row = JsonDocument.Parse(site.grid("EmailManagement/FillTemplateSearchGrid", ("TemplateId", "RENEW01"), ("Application", "ENT"), ("sColumns", "LINK"))).RootElement.GetProperty("aaData")[0];
            Assert.Equal("RENEW01", row[1].GetString());
            // The row's link: its id and version, encoded twice by the grid, decoded once by the link; the template opened to edit.
            site.get("EmailManagement/ProcessRequest/EMAILCREATETEMPLATE?Version=" + WebUtility.UrlDecode(row[8].GetString()) + "&TemplateId=" + WebUtility.UrlDecode(row[7].GetString()));
            Assert.Contains("value=\"RENEWAL NOTICE\"", site.Page);
            // The application's templates, the shipped ones among them (their rows carry a creation time, which the grid shows).
            Assert.Contains("\"RENEW01\"", site.grid("EmailManagement/FillTemplateSearchGrid", ("TemplateId", ""), ("Application", "ENT"), ("sColumns", "LINK")));

            create(site, "RENEW01");
            Assert.Contains("Template RENEW01 already exists.", site.Text);    // refused on the create page
            Assert.DoesNotContain("EMAILVIEWTEMP", site.Page);
        }
    }
}

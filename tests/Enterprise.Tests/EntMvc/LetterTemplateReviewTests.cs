using System.Net;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Correspondence's template review (CorrespondenceManagement ReviewReportTemplatePage from the menu, its grid's
    /// row opening ReportReviewTemplatePage for the status): a pending letter template found and approved. The template is
    /// the test's own row: the page that uploads one reads a Crystal .rpt through the outside report application.
    /// </summary>
    public class LetterTemplateReviewTests
    {
        [Fact]
        public void A_pending_letter_template_is_found_and_approved()
        {
            using var site = new EntSite();
            site.scalar("INSERT INTO dbo.LETTER_TEMPLATE (TEMPLATE_ID, TEMPLATE_VERSION, TEMPLATE_TYPE, TEMPLATE_CATEGORY, TEMPLATE_STAT, DESCRIPTION, FILE_NAME, APPLICATION, CREATE_TS, LAST_UPD_TS) "
                + "VALUES ('REVIEW1', 1, 'C', 'ADM', 'P', 'review.rpt', 'REVIEW1_1.rpt', 'ENT', GETDATE(), GETDATE())");
            site.signIn("ADMIN", "Admin#2000");
            site.menu("REPORTEDITTEMP");
            site.post("CorrespondenceManagement/ProcessRequest/ReviewReportTemplatePage", ("form_button_Name", "Proceed"), ("TemplateId", "REVIEW1"));
            Assert.Contains("CorrespondenceManagement/ProcessRequest/ReportReviewTemplatePage?TemplateId=", site.Page);   // the grid's rows link the template
            JsonElement row = JsonDocument.Parse(site.grid("CorrespondenceManagement/FillTemplateSearchGrid", ("TemplateId", "REVIEW1"), ("TemplateCategory", ""), ("Application", ""),
                ("IsLatestVersion", "True"), ("sColumns", "TEMPLATE_ID"))).RootElement.GetProperty("aaData")[0];
            Assert.Equal("PENDING", row[6].GetString());
            // The row's link (Select: the status): its keys, URL-encoded twice by the grid, decoded once by the link, as the free-form letter's are.
            site.get("CorrespondenceManagement/ProcessRequest/ReportReviewTemplatePage?TemplateId=" + WebUtility.UrlDecode(row[12].GetString()) + "&Version=" + WebUtility.UrlDecode(row[13].GetString())
                + "&appType=" + WebUtility.UrlDecode(row[14].GetString()) + "&TemplateCategory=" + WebUtility.UrlDecode(row[15].GetString()) + "&buttonName=Status");
            site.post("CorrespondenceManagement/ProcessRequest/ReportReviewTemplatePage", ("form_button_Name", "Proceed"), ("TemplateStat", ""));
            Assert.Contains("Template Status is required.", site.Text);
            site.post("CorrespondenceManagement/ProcessRequest/ReportReviewTemplatePage", ("form_button_Name", "Proceed"), ("TemplateStat", "A"));
            Assert.Contains("Template REVIEW1 is APPROVED.", site.Text);
            Assert.Equal("A", site.scalar("SELECT TEMPLATE_STAT FROM dbo.LETTER_TEMPLATE WHERE TEMPLATE_ID = 'REVIEW1'"));
        }
    }
}

using System.IO;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Correspondence's sender/recipient management (EmailManagement SENDERRECIPIENT, from the menu): the ENT report
    /// types listed, a report type with no notice yet answers "No files found.", a template name that is no .xslt refused; the
    /// customer merge notice's owner, sender, recipient and template entered, confirmed on the view page and saved as the
    /// template's version 1 of type N (its file written) and the report's notification row.
    /// </summary>
    public class SenderRecipientTests
    {
        private const string Xslt = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\">MERGED</xsl:template></xsl:stylesheet>";

        [Fact]
        public void A_report_types_sender_and_recipient_are_saved_with_a_new_template_version()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("SENDERRECIPIENT");
            Assert.Contains("ExistingCustomerMerge", site.grid("EmailManagement/ApplicationTypes_onchange", ("SelectedApplicationType", "ENT")));
            Assert.Contains("No files found.", site.grid("EmailManagement/ReportType_onchange", ("SelectedApplicationType", "ENT"), ("SelectedReportType", "ExistingCustomerMerge")));

            (string, string)[] fields =
            {
                ("form_button_Name", "FORM_BTN_PROCEED"), ("SelectedApplicationType", "ENT"), ("SelectedReportType", "ExistingCustomerMerge"),
                ("OwnerName", "CLIENT SERVICES"), ("SenderEmail", "MCS@AGENCY.EXAMPLE"), ("RecipientEmail", "Merges@Agency.Example"),
                ("TemplateId", "MERGE01"), ("TemplateName", "merge.txt"), ("Enable", "true"), ("Template", Xslt),
            };
            site.post("EmailManagement/ProcessRequest/SENDERRECIPIENT", fields);
            Assert.Contains("Please upload the Letter Template of type .xsl or .xslt.", site.Text);

            fields[7] = ("TemplateName", "merge.xslt");
            site.post("EmailManagement/ProcessRequest/SENDERRECIPIENT", fields);
            Assert.Contains("SENDERRECIPIENTVIEW", site.Page);                                  // the view page to confirm
            Assert.Contains("CLIENT SERVICES", site.Text);
            string file = Constants.UtilSettings.EmailTemplate + "MERGE01/MERGE01_1.xslt";
            try
            {
                site.post("EmailManagement/ProcessRequest/SENDERRECIPIENTVIEW", ("form_button_Name", "FORM_BTN_PROCEED"));
                Assert.Equal("merges@agency.example", site.scalar("SELECT REPORT_RECIPIENT_EMAIL FROM MCS_REPORT_NOTIFICATION WHERE APPLICATION = 'ENT' AND REPORTNAME = 'ExistingCustomerMerge' AND TEMPLATE_ID = 'MERGE01' AND TEMPLATE_VERSION = 1 AND UID = 1"));
                Assert.Equal("MERGE.XSLT", site.scalar("SELECT DESCRIPTION FROM LETTER_TEMPLATE WHERE TEMPLATE_ID = 'MERGE01' AND TEMPLATE_VERSION = 1 AND TEMPLATE_TYPE = 'N' AND TEMPLATE_STAT = 'Y'"));
                Assert.Contains("MERGED", File.ReadAllText(file));
                Assert.Contains("The sender and recipient of CUSTOMER MERGE are saved.", site.Text);      // the page Quit leads to
                // reopened, the report type reads its template back (stored as MERGE01_1.XSLT, written MERGE01/MERGE01_1.xslt)
                Assert.Contains("MERGED", site.grid("EmailManagement/ReportType_onchange", ("SelectedApplicationType", "ENT"), ("SelectedReportType", "ExistingCustomerMerge")));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

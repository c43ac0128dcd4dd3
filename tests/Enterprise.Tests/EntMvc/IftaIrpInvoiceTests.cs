using System.Linq;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>Administrative functions: the IFTA/IRP invoice, an account's IRP audit invoices (019's service API)
    /// and IFTA invoices (the IFTA application, stubs/Ifta) listed from the menu, and an unknown account refused; the
    /// invoice ticked in the grid is generated (none ticked, refused).</summary>
    public class IftaIrpInvoiceTests
    {
        [Fact]
        public void An_accounts_irp_audit_invoice_and_ifta_invoice_are_listed_and_an_unknown_account_is_refused()
        {
            using var site = new EntSite(irp: true, ifta: true);
            IRPPermitTests.customer(site, 530961);
            // An approved IRP audit billed (019's audit billing writes these rows) and an IFTA invoice of the IFTA application.
            site.scalar("INSERT INTO dbo.MCS_IR_CORRECTION (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, COR_UID, AUDIT_APPROVAL_F) VALUES (530961, 1, 2027, 3, 73101, 'Y');"
                + "INSERT INTO dbo.MCS_IR_SUP (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, INVOICE_NBR, UID1) VALUES (530961, 1, 2027, 3, 1, 'AUD', 'I', 73101, 73101);"
                + "INSERT INTO dbo.MCS_INVOICE (PROGRAM_AREA, PROGRAM_TXN_DATA, INVOICE_NBR, CAN, INVOICE_DT, INVOICE_AMT_DUE_USD, INVOICE_STATUS) VALUES "
                + "('IRP', 'IRP AUDIT FLEET 1', 73101, 530961, '2026-12-01', 125.50, 'O'), ('IFTA', 'IFTA AUDIT 2026 Q2', 73102, 530961, '2026-12-02', 310.25, 'O')");
            site.signIn("ADMIN", "Admin#2000");
            site.menu("IFTA_IRP_INVOICE");
            site.post("AdministrativeFunction/ProcessRequest/IftaIrpInvoice", ("form_button_Name", "BTN"), ("AccountNo", "530961"));

            Assert.Contains("FillInvoiceGrid", site.Page);
            string grid = site.grid("AdministrativeFunction/FillInvoiceGrid", ("AccountNo", "530961"), ("TIN", ""));
            Assert.Contains("[[\"\",\"IRP\",\"530961\",\"73101\",\"IRP AUDIT FLEET 1\",\"125.50\"],[\"\",\"IFTA\",\"530961\",\"73102\",\"IFTA AUDIT 2026 Q2\",\"310.25\"]]", grid);
            (string, string)[] rows(string ticked) => new[] { ("form_button_Name", "GENERATE"), ("ElecDevType", "D"), ("IftaIrpInvoiceRows[0].InvoiceNo", "73101"), ("IftaIrpInvoiceRows[1].InvoiceNo", "73102"), ("IftaIrpInvoiceRows[1].IsSelected", ticked) };   // the grid's rows, the IFTA invoice's tick as given
            site.post("AdministrativeFunction/ProcessRequest/IftaIrpInvoice", rows("false"));
            Assert.Contains("Select at least one invoice.", site.Text);   // GEN2020
            site.post("AdministrativeFunction/ProcessRequest/IftaIrpInvoice", rows("true"));
            Assert.Contains("General/ProcessRequest/FileReportDownload", site.Page);   // the report of the invoice ticked, in its window
            using (var pdf = new iTextSharp.text.pdf.PdfReader(site.download("/Enterprise/General/ProcessRequest/FileReportDownload")))
            {
                string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages).SelectMany(p => System.Text.RegularExpressions.Regex.Matches(
                    System.Text.Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value)));
                Assert.Contains("73102", text);                                // the IFTA invoice ticked, not the IRP one
                Assert.DoesNotContain("73101", text);
            }

            site.post("AdministrativeFunction/ProcessRequest/IftaIrpInvoice", ("form_button_Name", "BTN"), ("AccountNo", "530969"));
            Assert.Contains("No customer is found for this Account No or TIN.", site.Text);
        }

        /// <summary>Generate posted for a known account before any invoice row is in the form is refused as one with none ticked.</summary>
        [Fact]
        public void Generate_without_invoice_rows_is_refused()
        {
            using var site = new EntSite();
            IRPPermitTests.customer(site, 530962);
            site.signIn("ADMIN", "Admin#2000");
            site.menu("IFTA_IRP_INVOICE");
            site.post("AdministrativeFunction/ProcessRequest/IftaIrpInvoice", ("form_button_Name", "GENERATE"), ("ElecDevType", "D"), ("AccountNo", "530962"));
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.Contains("Select at least one invoice.", site.Text);   // GEN2020
        }

        /// <summary>With IFTA on (IFTAPath), the details a new customer opens on also read the IFTA accounts and returns (none yet).</summary>
        [Fact]
        public void A_new_customer_s_details_open_with_IFTA_on()
        {
            using var site = new EntSite(irp: true, ifta: true);
            site.signIn("ADMIN", "Admin#2000");

            CustomerTests.enter(site, "OSPREY IFTA LINES", "912345680", "osprey@example.com");

            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.Contains("OSPREY IFTA LINES", site.Page);
            Assert.Contains("100 MAIN ST", site.Page);
        }
    }
}

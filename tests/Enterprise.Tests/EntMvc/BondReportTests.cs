/*
 * Inserts one posted bond for account 500001 under the IRP licence type, signs a cashier in and
 * asks the bond report page for a bond balance report of that account. The PDF fetched through the
 * page's download is read by collecting the text of every page and dropping spaces, so the bond
 * number and legal name can be matched. Asking again with the IFTA licence type, under which the
 * account has no bond, gives the no-data message instead of a report.
 */
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004's bond report search (BondMgmt BondReportSearch) from the menu: the bond balance report of the account's posted
    /// bonds of a licence, its PDF fetched through the page's download and opened.
    /// </summary>
    public class BondReportTests
    {
        [Fact]
        public void The_bond_balance_report_lists_the_bonds_of_the_licence_asked_for()
        {
            using var program = new CashierProgram();
            program.Execute("INSERT INTO dbo.MCS_BOND (UID1, CAN, TIN, USDOT_NBR, LEGAL_NAME, DBA, BOND_NBR, BOND_TYPE, BOND_AMOUNT, BOND_STATUS, LICENSE_TYPE, LOCATION_NO, LAST_UPD_TS) VALUES "
                + "(NEXT VALUE FOR dbo.SEQ_MCS_BOND__UID1, 500001, 123456789, 0, 'ACME TRUCKING', '', 'SB-1001', 'SRT', 5000.00, 'PST', 'IRP', '0', GETDATE())");
            CashierProgram.Cashier clerk = program.SignIn();
            clerk.Menu("BOND_REPORT");
            clerk.Press("Proceed", ("selectReport", "B"), ("LicenseType", "IRP"), ("AccountNo", "500001"), ("ElecDevType", "D"));
            Assert.Contains("General/ProcessRequest/FileReportDownload", clerk.Page);
            using (var pdf = new PdfReader(clerk.Download("/General/ProcessRequest/FileReportDownload")))
            {
                // Text drawn in a PDF page sits in literal strings in parentheses, and the regex
                // keeps their contents; removing spaces afterwards is why the name is checked
                // below as ACMETRUCKING.
                string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                    .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
                Assert.Contains("SB-1001", text);
                Assert.Contains("ACMETRUCKING", text);
            }

            clerk.Menu("BOND_REPORT");
            clerk.Press("Proceed", ("selectReport", "B"), ("LicenseType", "IFTA"), ("AccountNo", "500001"), ("ElecDevType", "D"));
            Assert.Contains(clerk.Messages(), m => m.EndsWith("No data found for the given criteria."));
        }
    }
}

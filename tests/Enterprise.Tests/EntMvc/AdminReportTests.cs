/*
 * Drives the cashier program's report screens and checks the files they make, opening PDFs with
 * iTextSharp and Excel workbooks with NPOI. As the xUnit class fixture, one CashierProgram serves
 * every test in the class. Each test that needs a payment makes its own, through PaidFee or
 * through the same steps. A report request answers with an info message and a page that links to
 * the download request; the file is then fetched and its text or cells are searched. A request
 * that lacks a required field must show a message and no download link.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Admin reports: a miscellaneous fee invoiced and paid in cash by the cashier's jobs, then the ledger report
    /// (PDF through the report writer) and the miscellaneous fee report (Excel through 007's writer) asked for from the menu
    /// for today, each file fetched through the pop-up the page opens and opened.
    /// </summary>
    [Collection("Cashier program")]
    public class AdminReportTests : IClassFixture<CashierProgram>
    {
        /// <summary>
        /// The same instance serves every test of this class.
        /// </summary>
        private readonly CashierProgram program;

        public AdminReportTests(CashierProgram program) { this.program = program; }

        /// <summary>
        /// Opens the day and drawer, invoices a fee for the cashier, takes one 10.00 payment of the
        /// given type and number, and confirms it. It checks the invoice status before returning
        /// the invoice number. By default the payment is cash with no number.
        /// </summary>
        private int PaidFee(CashierProgram.Cashier cashier, string payType = "UICSH", string number = "")
        {
            program.OpenDayAndDrawer();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", payType), ("paymentVos[0].PaymentNo", number), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            // The status must read 'P' after confirmation; a payment that did not go through fails
            // here, before any report is checked.
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            return invoice;
        }

        [Fact]
        public void The_ledger_and_miscellaneous_fee_reports_list_the_days_cash_payment_in_files_that_open()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = PaidFee(cashier);

            cashier.Menu("ENT_LEDGER");
            // Report type D for today only, with service location O.
            cashier.Press("PROCEED_BUTTON", ("ReportType", "D"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("ServiceLocation", "O"));
            Assert.Contains("[I] The Ledger Details is shown.", cashier.Messages());
            // The page links to the download request, which is fetched next without getFile.
            Assert.Contains("General/ProcessRequest/FileReportDownload", cashier.Page);
            using (var pdf = new PdfReader(cashier.Download("/General/ProcessRequest/FileReportDownload")))
            {
                // The pages' text as drawn: the strings the cells show, their line breaks and spaces left out.
                string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                    .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
                Assert.Contains("ENTERPRISE-LEDGERDETAILS", text);
                Assert.Contains("HQ-HEADOFFICEADMIN", text);                   // the office and cashier of the payment, its account and amount
                // With spaces stripped the row's cells run together: the cashier, a number, the
                // account and the 10.00 amount.
                Assert.Matches("ADMIN\\d+" + CashierProgram.Account + "10\\.00", text);
            }

            cashier.Menu("MISCELLANEOUS_FEE_REPORT");
            cashier.Press("PROCEED", ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("ServiceLocation", "ALL"), ("ElecDevType", "X"));
            Assert.Contains("[I] The Miscellaneous Fee Report is shown.", cashier.Messages());
            cashier.Get("/General/ProcessRequest/FileReportDownload");      // an Excel file is offered first
            // With getFile=Y the workbook's bytes come back; they are opened from memory as an
            // HSSF workbook.
            IWorkbook book = new HSSFWorkbook(new MemoryStream(cashier.Download("/General/ProcessRequest/FileReportDownload?getFile=Y")));
            ISheet sheet = book.GetSheetAt(0);
            // Every cell of the first sheet as text. LastRowNum is zero-based, so one is added to
            // it, and the null rows that GetRow gives for rows never written are skipped.
            var cells = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null).SelectMany(r => r.Cells).Select(c => c.ToString()).ToList();
            Assert.Contains(invoice.ToString(), cells);
            // The invoice number and the text ACME TRUCKING must both appear somewhere in the
            // sheet.
            Assert.Contains("ACME TRUCKING", cells);
        }

        /// <summary>The miscellaneous fee report asked for with no delivery type picked: nothing is made, the screen again.</summary>
        [Fact]
        public void A_miscellaneous_fee_report_asked_for_without_a_delivery_type_shows_its_screen_again()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("MISCELLANEOUS_FEE_REPORT");
            // With ElecDevType empty, the request comes back to the same screen with its field and
            // no download link.
            cashier.Press("PROCEED", ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("ServiceLocation", "ALL"), ("ElecDevType", ""));
            Assert.Contains("name=\"ElecDevType\"", cashier.Page);
            Assert.DoesNotContain("FileReportDownload", cashier.Page);
        }

        /// <summary>The ledger sums a check (UICHK) into its check column: the row shows the payment's amount again there.</summary>
        [Fact]
        public void The_ledger_lists_a_check_payment_in_its_check_column()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            // A check payment carries its number, here CK54003.
            PaidFee(cashier, "UICHK", "CK54003");
            cashier.Menu("ENT_LEDGER");
            cashier.Press("PROCEED_BUTTON", ("ReportType", "D"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("ServiceLocation", "O"));
            Assert.Contains("[I] The Ledger Details is shown.", cashier.Messages());
            // The account is followed by 10.00, one or more zeros, then 10.00 again: the amount
            // repeated in the check column.
            Assert.Matches("ADMIN\\d+" + CashierProgram.Account + "10\\.000+10\\.00", DepositReportTests.Text(cashier.Download("/General/ProcessRequest/FileReportDownload")));
        }

        [Fact]
        public void A_ledger_report_asked_for_without_dates_is_refused()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("ENT_LEDGER");
            // Summary type S with both dates blank.
            cashier.Press("PROCEED_BUTTON", ("ReportType", "S"), ("FromDate", ""), ("ToDate", ""));
            Assert.Contains("Enter a valid Payment From Date.", cashier.Messages());
            Assert.DoesNotContain("FileReportDownload", cashier.Page);
        }

        /// <summary>
        /// WEB SUMMARY (the ledger page's summary of web payments): it opens on yesterday; a from date after the to date
        /// is refused; a range without web payments answers the combined report (paid, suspense and unpaid, each headed) as empty.
        /// </summary>
        [Fact]
        public void The_web_summary_opens_on_yesterday_and_reports_a_range_without_web_payments_as_empty()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("WEB_SUMMARY");
            string yesterday = DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy");
            // StartsWith lets the field hold more after the date.
            Assert.StartsWith(yesterday, cashier.Field("FromDate"));
            Assert.StartsWith(yesterday, cashier.Field("ToDate"));
            // Today to yesterday: the from date is after the to date.
            cashier.Press("PROCEED_BUTTON", ("ReportType", "A"), ("FromDate", CashierProgram.Today), ("ToDate", yesterday));
            Assert.Contains("Payment From Date cannot be later than To Date.", cashier.Messages());
            Assert.DoesNotContain("FileReportDownload", cashier.Page);

            cashier.Press("PROCEED_BUTTON", ("ReportType", "A"), ("FromDate", yesterday), ("ToDate", CashierProgram.Today));
            Assert.Contains("[I] No data found for the given criteria.", cashier.Messages());
            // Even with no data a file is made, and it carries all three section headings.
            string text = DepositReportTests.Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            Assert.Contains("ENTERPRISE-WEBSUMMARY-PAID", text);
            Assert.Contains("ENTERPRISE-WEBSUMMARY-SUSPENSE", text);
            Assert.Contains("ENTERPRISE-WEBSUMMARY-UNPAID", text);
        }

        [Fact]
        public void The_card_payment_report_lists_a_card_payment_of_the_day_in_an_excel_file_that_opens()
        {
            program.OpenDayAndDrawer();
            CashierProgram.Cashier cashier = program.SignIn();
            int invoice = program.InvoiceFee(cashier);
            program.ToPaymentCollection(cashier, invoice);
            // The cart id is read before paying, so the same cart can be found in the report.
            string cart = cashier.Field("CartId");
            cashier.Press("CREDITCARD", ("paymentVos[0].PayType", ""), ("paymentVos[0].PaymentAmount", ""), ("outPutModelSelect", "D"));
            cashier.Post("/PaymentCollection/ProcessRequest/PAYMENT_COLLECTION_DETAIL", ("form_button_Name", "REFRESH"), ("CartId", cart));   // the gateway declines

            cashier.Menu("CC_PAYMENT_REPORT");
            // With only the delivery type set, the search asks for at least one criterion.
            cashier.Press("CCPaymentReportSearchProceedBtn", ("ElecDevType", "X"));
            Assert.Contains("Enter at least one of Invoice No, Cart Id, Authorization No, Payment Start Date or Payment End Date.", cashier.Messages());
            // The invoice number and today's dates are enough; the declined card attempt still
            // shows up with its cart, invoice and cashier.
            cashier.Press("CCPaymentReportSearchProceedBtn", ("InvoiceNo", invoice.ToString()), ("StartDate", CashierProgram.Today), ("EndDate", CashierProgram.Today), ("ElecDevType", "X"));
            Assert.Contains("[I] The Card Payment Report is shown.", cashier.Messages());
            cashier.Get("/General/ProcessRequest/FileReportDownload");
            ISheet sheet = new HSSFWorkbook(new MemoryStream(cashier.Download("/General/ProcessRequest/FileReportDownload?getFile=Y"))).GetSheetAt(0);
            var cells = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null).SelectMany(r => r.Cells).Select(c => c.ToString()).ToList();
            // On failure the message lists every cell, joined by '|'.
            Assert.True(cells.Contains(cart) && cells.Contains(invoice.ToString()) && cells.Contains("ADMIN"), string.Join("|", cells));
        }

        [Fact]
        public void The_audit_manual_permit_report_lists_a_users_ready_permits_by_type()
        {
            // Three ready TM inventory rows for PRMTCLERK, with consecutive control numbers from
            // 7101 to 7103.
            program.Execute("INSERT INTO dbo.MCS_INVENTORY (PROD_TYPE, PROD_STATUS_IND, PROD_ISSUE_DT, PROD_CNTL_NBR, USER_ID_INV, APP_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + "('TM', 'RDY', GETDATE(), '7101', 'PRMTCLERK', 'PRMT', GETDATE(), 'ADMIN'), ('TM', 'RDY', GETDATE(), '7102', 'PRMTCLERK', 'PRMT', GETDATE(), 'ADMIN'), ('TM', 'RDY', GETDATE(), '7103', 'PRMTCLERK', 'PRMT', GETDATE(), 'ADMIN')");
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("MANUAL_PERMIT_REPORT");
            // User, type and both dates blank: at least one of them is required.
            cashier.Press("PROCEED_BUTTON", ("UserId", ""), ("SelectedInventoryType", ""), ("FromDate", ""), ("ToDate", ""));
            Assert.Contains("Enter a user, an inventory type or a date range.", cashier.Messages());
            cashier.Press("PROCEED_BUTTON", ("UserId", "PRMTCLERK"), ("SelectedInventoryType", "ALL"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("ElecDevType", "D"));
            Assert.Contains("[I] The Audit Manual Permit Report is shown.", cashier.Messages());
            using (var pdf = new PdfReader(cashier.Download("/General/ProcessRequest/FileReportDownload")))
            {
                string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                    .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
                // With spaces removed: the user, the type and the three numbers folded into one
                // range.
                Assert.Contains("PRMTCLERKTM7101-7103", text);                  // the user's ready range of a type, and none of another
                // A type with no ready rows for the user is listed with None.
                Assert.Contains("PRMTCLERKGVNone", text);
            }
        }

        /// <summary>The audit manual permit report asked for up to a day after today is refused; asked for a user alone, without dates, it is shown.</summary>
        [Fact]
        public void The_audit_manual_permit_report_refuses_a_date_after_today()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("MANUAL_PERMIT_REPORT");
            // The to date is tomorrow.
            cashier.Press("PROCEED_BUTTON", ("UserId", "PRMTCLERK"), ("SelectedInventoryType", "ALL"), ("FromDate", CashierProgram.Today), ("ToDate", DateTime.Today.AddDays(1).ToString("MM/dd/yyyy")), ("ElecDevType", "D"));
            Assert.Contains("To Date cannot be later than today.", cashier.Messages());   // IRPVEH289
            cashier.Press("PROCEED_BUTTON", ("UserId", "PRMTCLERK"), ("SelectedInventoryType", "ALL"), ("FromDate", ""), ("ToDate", ""), ("ElecDevType", "D"));
            // With only the user given, no message asks for a date.
            Assert.DoesNotContain(cashier.Messages(), m => m.StartsWith("Enter a valid"));   // no date asked for (GEN1226)
        }
    }
}

/*
 * Builds GenerateReport with faked dependencies so generateAgingReport runs on invoices a test
 * supplies, then reads back the audit spreadsheet it writes. The constructor ties each fake to the
 * test's own state: the invoices list answers the account statement query, and the audits
 * dictionary, keyed by invoice number, answers the audit lookup. A test calls invoice to add an
 * invoice with its audit record, then auditRows to run the report and parse the one "_WithAud"
 * file with NPOI. Dispose deletes the files whose names start with this instance's prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The aging report's spreadsheets (GenerateReport.generateAgingReport, not delivered as PDF) on
    /// supplied overdue invoices: the audit workbook's rows and its per-account subtotals.
    /// </summary>
    public class AgingReportTests : IDisposable
    {
        private readonly IrpFakes fakes = new IrpFakes();
        private readonly GenerateReport report;
        /// <summary>
        /// The random suffix keeps each test instance's files apart, so Dispose deletes only the
        /// files this instance wrote, matched by this prefix.
        /// </summary>
        private readonly string name = "aging-test-" + Guid.NewGuid().ToString("N");
        private readonly Dictionary<int, CorrectionDto> audits = new Dictionary<int, CorrectionDto>();
        private readonly List<AgingReportVO> invoices = new List<AgingReportVO>();

        public AgingReportTests()
        {
            // The report's texts come from AppResources, whose jurisdiction texts ship for the demo only.
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, GenerateReportLedgerTests.DemoSettings>();
            // Each file name joins this instance's prefix to the first argument the report passes,
            // so the files land where Dispose's prefix match finds them.
            fakes.Of<IAppUtil>().Returns["getReportFileName"] = a => name + "-" + (string)a[0] + ".xls";
            // Only a query whose first argument is "AUD" gets the test's invoices; any other gets
            // an empty list, so the audit workbook alone has invoice rows.
            fakes.Of<SupplementDao>().Returns["getAccountStatementRecord"] = a => (string)a[0] == "AUD" ? invoices : new List<AgingReportVO>();
            fakes.Of<ISupplementQueryService>().Returns["getSupplement"] = a => new SupplementDto { UId = (int)a[0] };
            // The audit record is found by the fifth argument, matched against the invoice numbers
            // that invoice stores; an invoice with no entry here gets null.
            fakes.Of<IAuditBillingQueryService>().Returns["get"] = a => audits.TryGetValue((int)a[4], out CorrectionDto audit) ? audit : null;
            report = fakes.Build<GenerateReport>();
        }

        private void invoice(int account, int invoiceNo, decimal due, bool approved)
        {
            invoices.Add(new AgingReportVO { AccountNo = account, FleetNo = 1, FleetExpYear = 2027, FleetExpMonth = 6, SupNo = 1, InvoiceNo = invoiceNo, InvoiceDate = DateTime.Today.AddDays(-10), InvoiceDueAmt = due });
            // An invoice that is not approved gets DateTime.MinValue as its approval date and flag
            // "N"; the first test expects such an invoice to be left off.
            audits[invoiceNo] = new CorrectionDto { AuditAdminApprovalDt = approved ? DateTime.Today.AddDays(-5) : DateTime.MinValue, AuditApprovalF = approved ? "Y" : "N" };
        }

        /// <summary>The audit workbook's rows, each as its cells' text.</summary>
        private List<string[]> auditRows()
        {
            bool found = false;
            List<string> files = report.generateAgingReport(DateTime.Today, ref found, "", new SessionContext());
            // Single throws unless exactly one returned file name contains "_WithAud".
            string file = files.Single(f => f.Contains("_WithAud"));
            using (var stream = File.OpenRead(file))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheetAt(0);
                var rows = new List<string[]>();
                for (int r = 0; r <= sheet.LastRowNum; r++)
                {
                    IRow row = sheet.GetRow(r);
                    // A missing row becomes an empty array and a missing cell an empty string, so
                    // indexes such as r[4] keep matching the sheet's columns; callers check Length
                    // because rows differ in width.
                    rows.Add(row == null ? new string[0] : Enumerable.Range(0, Math.Max((int)row.LastCellNum, 0)).Select(c => row.GetCell(c)?.ToString() ?? "").ToArray());
                }
                return rows;
            }
        }

        public void Dispose()
        {
            if (Directory.Exists(Constants.ReportFolderPath.IRP.AgingReportPath))
                foreach (string file in Directory.GetFiles(Constants.ReportFolderPath.IRP.AgingReportPath, name + "*")) File.Delete(file);
        }

        [Fact]
        public void AnAccountWhoseLastInvoiceIsLeftOffStillGetsItsOwnSubtotal()
        {
            invoice(100, 11, 100m, true);
            invoice(100, 12, 70m, false);   // not approved: left off the report
            invoice(200, 21, 50m, true);

            // Example: account 100 has invoice 11 (100, approved) and 12 (70, not approved),
            // account 200 has 21 (50); with 12 left off, the subtotals read 100 and 50, the label
            // in column 4 and the amount in column 6.
            List<string> subtotals = auditRows().Where(r => r.Length > 6 && r[4] == "Sub Total:").Select(r => r[6]).ToList();

            Assert.Equal(new[] { StringUtil.amtToString(100m, true), StringUtil.amtToString(50m, true) }, subtotals);
        }

        [Fact]
        public void AnAuditInvoiceWithoutAnAuditRecordIsAgedFromItsInvoiceDate()
        {
            invoice(100, 11, 100m, true);
            invoices.Add(new AgingReportVO { AccountNo = 300, FleetNo = 1, FleetExpYear = 2027, FleetExpMonth = 6, SupNo = 1, InvoiceNo = 31, InvoiceDate = DateTime.Today.AddDays(-45), InvoiceDueAmt = 80m });

            // Invoice 31 has no entry in audits, so its audit lookup returns null; its row is
            // found by account 300 in the first column.
            string[] row = auditRows().Single(r => r.Length > 7 && r[0] == "300");

            Assert.Equal(StringUtil.amtToString(80m, true), row[7]);   // the 31-60 days column
        }
    }
}

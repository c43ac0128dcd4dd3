/*
 * Drives the daily summary receipt report with two supplements paid by one clerk and captures the
 * DataSet handed to the report export. It then checks where the invoices' US rounding adjustments
 * land. The report schema path is answered from the repository's CrystalReport.xsd, found by
 * walking up from the test binaries to the folder holding Enterprise.sln.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The IRP summary ledger (GenerateReport.GenerateSummaryDailyRecieptReport): the US rounding
    /// adjustments of a user's invoices, split between the ledger row and the refund row.
    /// </summary>
    public class SummaryLedgerTests
    {
        [Fact]
        public void A_users_negative_US_rounding_adjustments_are_summed_on_the_refund_side_only()
        {
            IrpTestSettings.Install();
            var fakes = new IrpFakes();
            string repository = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repository, "Enterprise.sln"))) repository = Path.GetDirectoryName(repository);
            fakes.Of<IAppUtil>().Returns["getServerMapPathForAsync"] = a => Path.Combine(repository, "019_IRPMvc/src/IRPMvc/Core/Reports/CrystalReport.xsd");
            // Two supplements paid at office 12 by the same clerk, on invoices 501 and 502.
            fakes.Of<SupplementDao>().Returns["getAllsupplementforLedgerReport"] = a => new List<LedgerSummaryDtoVO>
            {
                new LedgerSummaryDtoVO { AccountNbr = 100, OfficeId = "12", LastUpdUserid = "CLERK1", InvoiceNbr = 501 },
                new LedgerSummaryDtoVO { AccountNbr = 100, OfficeId = "12", LastUpdUserid = "CLERK1", InvoiceNbr = 502 },
            };
            fakes.Of<ICdLocationQueryService>().Returns["getCdLocationDtoList"] = a => new List<CdLocationDto> { new CdLocationDto { LocId = "12", OffType = "I" } };
            // Answers by the invoice number in the first argument: 501 gets -0.30 and any other
            // number gets -0.20, so the two invoices total -0.50.
            fakes.Of<EntInvoiceDao>().Returns["getEntInvoiceForCANandInvoiceNbr"] = a => new EntInvoiceDto { InvoiceAdjAmtUsd = (int)a[0] == 501 ? -0.30m : -0.20m };
            GenerateReport report = fakes.Build<GenerateReport>();
            SessionContext context = new SessionContext();
            context.Role = "Supervisor";

            report.GenerateSummaryDailyRecieptReport(DateTime.MinValue, "O", new DateTime(2026, 3, 2), new DateTime(2026, 3, 2), true, "", "I", context);

            // The fourth argument of the single export call is the filled DataSet, which lets the
            // test read the report rows without rendering anything.
            var ledger = (DataSet)fakes.Of<IAppUtil>().Calls.Single(c => c.Method == "reportLoadAndExportToDisk").Args[3];
            DataRow refund = ledger.Tables["SummaryRefund"].Rows.Cast<DataRow>().Single(r => (r["JUR1"] as string) == "US");
            DataRow paid = ledger.Tables["SummaryLedger"].Rows.Cast<DataRow>().Single(r => (r["JUR0"] as string) == "US");
            // The two negative adjustments, -0.30 and -0.20, appear as 0.50 on the refund row,
            // while the ledger row stays at zero.
            Assert.Equal(0.50m, Convert.ToDecimal(refund["USRoundingAdjD"]));
            Assert.Equal(0.00m, Convert.ToDecimal(paid["USRoundingAdjL"]));
        }
    }
}

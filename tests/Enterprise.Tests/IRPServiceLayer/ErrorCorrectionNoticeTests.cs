/*
 * Checks the fee amounts on the IRP fee notice from
 * GenerateReport.generateErrorCorrectionInvoiceReport. Fakes supply an audit supplement, a mileage
 * correction, a fleet, an address and an invoice. Both correction fee lookups return one ADM row
 * of 25.00. The session holds the correction's keys, and the test reads the FeesInfo row of the
 * DataSet passed to the report export.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The IRP fee notice of an error correction (GenerateReport.generateErrorCorrectionInvoiceReport):
    /// the fee rows of the correction, read from the correction supplement fee table, and the
    /// amounts the notice prints from them.
    /// </summary>
    public class ErrorCorrectionNoticeTests
    {
        [Fact]
        public void The_administration_fee_of_the_correction_is_printed_once()
        {
            IrpTestSettings.Install();
            var fakes = new IrpFakes();
            string repository = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repository, "Enterprise.sln"))) repository = Path.GetDirectoryName(repository);
            // The mapped server path points at the Crystal report schema in the repository, for
            // any argument.
            fakes.Of<IAppUtil>().Returns["getServerMapPathForAsync"] = a => Path.Combine(repository, "019_IRPMvc/src/IRPMvc/Core/Reports/CrystalReport.xsd");
            fakes.Of<IAppUtil>().Returns["getReportFileName"] = a => "notice.pdf";
            // Effective 1 March 2026; the supplement type is AUD and the state P.
            fakes.Of<SupplementDao>().Returns["getSupplement"] = a => new SupplementDto { SuppEffDate = new DateTime(2026, 3, 1), SuppTypeInd = "AUD", SuppStateInd = "P" };
            fakes.Of<CorrectionDao>().Returns["getCorDetails"] = a => new CorrectionDto { OperationType = "MILEAGE" };
            fakes.Of<FleetDao>().Returns["fetchFleet"] = a => new FleetDto { FltExpYear = 2026, FltExpMonth = 6, FltExpDay = 30, DBA = "NORTH FREIGHT", CredLangPref = "E" };
            // One ADM row of 25.00 for the correction; both fee lookups read the same table.
            fakes.Of<CorrectionSupplementFeeDao>().Returns["getSuppFeeFor"] = a => new[] { new CorrectionSupplementFeeDto { AdmFeeType = "ADM", AdmFeeM = 25.00m } };
            fakes.Of<CorrectionSupplementFeeDao>().Returns["getSupplementFeeDetail"] = a => new[] { new CorrectionSupplementFeeDto { AdmFeeType = "ADM", AdmFeeM = 25.00m } };
            fakes.Of<AddressDao>().Returns["getAddress"] = a => new AddressDto { Line1 = "1 MAIN ST", CityDesc = "TOWN", JUR = "ON", ZIP = "K1A0B1" };
            fakes.Of<EntInvoiceDao>().Returns["fetchInvDtls"] = a => new EntInvoiceDto { OfficeId = "12" };
            // Every code table lookup returns the same description, AUDIT.
            fakes.Of<ICodeTableQueryService>().Returns["getCodeTableDesc"] = a => "AUDIT";
            // The audit billing detail comes back as an empty list, so only the ADM fee gives
            // amounts.
            fakes.Of<IAuditBillingQueryService>().Returns["collectDetailFromCorAndOriMlgForErrorCorrection"] = a => new ArrayList();
            GenerateReport report = fakes.Build<GenerateReport>();
            SessionContext context = new SessionContext();
            // The session names account 100, fleet 1, expiring June 2026, supplement 4.
            context.setAccountNumber(100);
            context.setFleetNumber(1);
            context.setFleetExpCcYy(2026);
            context.setFleetExpMm(6);
            context.setSupplementNbr(4);

            report.generateErrorCorrectionInvoiceReport(context);

            // Single also asserts that the notice is exported once; its fourth argument is the
            // DataSet behind the notice.
            var notice = (DataSet)fakes.Of<IAppUtil>().Calls.Single(c => c.Method == "reportLoadAndExportToDisk").Args[3];
            DataRow fees = notice.Tables["FeesInfo"].Rows[0];
            // The expected amount goes through StringUtil.amtToString, so the test follows that
            // formatting rather than a fixed string.
            Assert.Equal(StringUtil.amtToString(25.00m, true), fees["AdminFee"]);
            // Net due is the same 25.00 with an asterisk in front, so the ADM row counts once
            // though both lookups return it.
            Assert.Equal("*" + StringUtil.amtToString(25.00m, true), fees["NetAmtDue"]);
        }
    }
}

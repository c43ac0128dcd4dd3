/*
 * Runs the county detail ledger over a single day with one supplement and checks the totals in the
 * SummaryLedger table of the DataSet passed to IAppUtil.reportLoadAndExportToDisk. The constructor
 * points Constants.UtilSettings at DemoSettings, which reports demo mode and otherwise defers to
 * IrpTestSettings. The test then fakes each DAO and service the report reads. It takes the
 * exported DataSet from the fake's recorded calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The daily county detail ledger (GenerateReport.generateCountyDetailReport): the rows handed
    /// to the report layout.
    /// </summary>
    public class GenerateReportLedgerTests
    {
        public GenerateReportLedgerTests()
        {
            // The report titles come from AppResources, whose jurisdiction texts ship for the demo
            // only (Config.xml: IsDemo Y).
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, DemoSettings>();
        }

        /// <summary>
        /// Other test classes reuse this as the base of their settings proxies. Only the IsDemo
        /// getter differs from IrpTestSettings.
        /// </summary>
        public class DemoSettings : IrpTestSettings
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // DispatchProxy routes a property read as a get_ method, so get_IsDemo is the
                // IsDemo property. The true is boxed because Invoke returns object.
                return targetMethod.Name == "get_IsDemo" ? true : base.Invoke(targetMethod, args);
            }
        }

        [Fact]
        public void An_audit_late_fee_of_the_base_jurisdiction_counts_once_per_supplement()
        {
            IrpFakes fakes = new IrpFakes();
            // Climbs parent directories from the build output until it reaches the one that
            // contains Enterprise.sln, so the schema path below is built from the checkout root.
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root);
            // Every getPhysicalPath call returns the checkout's CrystalReport.xsd, whatever
            // arguments it gets.
            fakes.Of<IAppUtil>().Returns["getPhysicalPath"] = a => Path.Combine(root, "019_IRPMvc/src/IRPMvc/Core/Reports/CrystalReport.xsd");
            fakes.Of<IUtilSettings>().Returns["get_BaseJuris"] = a => "KS";
            // One ledger summary row, for invoice 700, the same number as the supplement's
            // InvoiceNbrInd below.
            fakes.Of<SupplementDao>().Returns["getAllsupplementforLedgerReport"] = a => new List<LedgerSummaryDtoVO>
            {
                new LedgerSummaryDtoVO { preferedLocation = "1", InvoiceNbr = 700 }
            };
            // Every getSupplement call returns this same supplement, whatever key is asked for.
            fakes.Of<SupplementDao>().Returns["getSupplement"] = a => new SupplementDto { AccountNbr = 100, FltNbr = 1, FltExpCcYy = 2026, FltExpMm = 6, SuppNbr = 2, SuppTypeInd = "AUD", InvoiceNbrInd = 700 };
            fakes.Of<FleetDao>().Returns["fetchFleet"] = a => new FleetDto { RegistrantName = "ACME HAULING" };
            // Three vehicles of 100 each, and an audit late fee of 10 for the base jurisdiction.
            fakes.Of<VehicleFeeDao>().Returns["getBaseVehFeesDtos"] = a => Enumerable.Range(1, 3).Select(v => new BaseVehFeesDto { VehId = v, BaseM = 100 }).ToList();
            // The fee's jurisdiction KS matches the faked BaseJuris, which makes it the base
            // jurisdiction's fee.
            fakes.Of<McsIrAuditFeeAdjustmentDao>().Returns["getAuditFeeAdjustmentDtos"] = a => new List<McsIrAuditFeeAdjustmentDto>
            {
                new McsIrAuditFeeAdjustmentDto { Jur = "KS", FeeDueM = 10 }
            };
            fakes.Of<IVehicleQueryService>().Returns["fetchVehicleDetails"] = a => new VehicleDto { BodyStyleInd = "TT" };
            GenerateReport report = fakes.Build<GenerateReport>();

            int totalCount = 0;
            report.generateCountyDetailReport(new DateTime(2026, 3, 2), new DateTime(2026, 3, 2), "O", ref totalCount, null, null, "PAYMENT_DATE", new SessionContext());

            // Args[3] is the fourth argument of the export call. Single also fails if the report
            // exported zero times or more than once.
            DataSet exported = (DataSet)fakes.Of<IAppUtil>().Calls.Single(c => c.Method == "reportLoadAndExportToDisk").Args[3];
            DataRow ledgerRow = exported.Tables["SummaryLedger"].Rows.Cast<DataRow>().Single();
            // Three vehicles at 100 give 300, and the single fee of 10 makes 310. Counting the fee
            // once per vehicle would give 330.
            Assert.Equal(310m, Convert.ToDecimal(ledgerRow["GrndRefBaseIRPFeeCA"]));
            Assert.Equal(310m, Convert.ToDecimal(ledgerRow["CertiAmt"]));
        }
    }
}

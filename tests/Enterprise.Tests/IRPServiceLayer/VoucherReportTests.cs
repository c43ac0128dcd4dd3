/*
 * Generates the payment voucher and the updated instalment voucher of a supplement and reads the
 * AccountInfo row from the DataSet given to the report export. It checks the street line and the
 * joined city line. Both tests switch Constants.UtilSettings to the demo settings of
 * GenerateReportLedgerTests and answer the fleet, supplement, invoice and address lookups. Both
 * find the report schema by walking up from the test binaries to the folder with Enterprise.sln.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The payment voucher of a supplement (GenerateReport.generateVoucherReport): the account's
    /// address block it prints.
    /// </summary>
    public class VoucherReportTests
    {
        [Fact]
        public void The_voucher_prints_the_accounts_street_above_its_city_line()
        {
            // The voucher's texts come from AppResources, whose jurisdiction texts ship for the demo only.
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, GenerateReportLedgerTests.DemoSettings>();
            var fakes = new IrpFakes();
            string repository = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repository, "Enterprise.sln"))) repository = Path.GetDirectoryName(repository);
            fakes.Of<IAppUtil>().Returns["getPhysicalPath"] = a => Path.Combine(repository, "019_IRPMvc/src/IRPMvc/Core/Reports/CrystalReport.xsd");
            fakes.Of<IAppUtil>().Returns["getReportFileName"] = a => "voucher.pdf";
            // Hands the zip code back unchanged, so the city line shows it exactly as stored on
            // the address.
            fakes.Of<IAppUtil>().Returns["convertZipCode"] = a => a[0];
            fakes.Of<FleetDao>().Returns["fetchFleet"] = a => new FleetDto { AccountNbr = 100, FleetNbr = 1, FltExpYear = 2026, FltExpMonth = 6, FltEffDate = new DateTime(2025, 7, 1) };
            fakes.Of<ISupplementQueryService>().Returns["getSupplement"] = a => new SupplementDto { SrvcLocation = "", SuppTypeInd = "ORG" };
            fakes.Of<EntInvoiceDao>().Returns["fetchInvDtls"] = a => new EntInvoiceDto();
            fakes.Of<McsPaymentPlanDao>().Returns["getMcsPaymentPlanDto"] = a => new McsPaymentPlanDto { PayDueDate = new DateTime(2026, 1, 15) };
            fakes.Of<AddressDao>().Returns["getAddress"] = a => new AddressDto { Line1 = "1 MAIN ST", CityDesc = "TOWN", JUR = "ON", ZIP = "K1A0B1" };
            GenerateReport report = fakes.Build<GenerateReport>();
            SessionContext context = new SessionContext();
            context.setAccountNumber(100);
            context.setFleetNumber(1);
            context.setFleetExpCcYy(2026);
            context.setFleetExpMm(6);
            context.setSupplementNbr(4);
            // Passed by ref to generateVoucherReport; the test does not check the count it comes
            // back with.
            int pages = 0;

            report.generateVoucherReport(context, ref pages, true);

            // The fourth argument of the one export call is the filled DataSet; Single also fails
            // the test if the report is exported zero or several times.
            var voucher = (DataSet)fakes.Of<IAppUtil>().Calls.Single(c => c.Method == "reportLoadAndExportToDisk").Args[3];
            DataRow account = voucher.Tables["AccountInfo"].Rows[0];
            Assert.Equal("1 MAIN ST", account["PhAddr1"]);
            // City, jurisdiction and zip are joined with two spaces between each, so the address
            // answered above gives "TOWN  ON  K1A0B1".
            Assert.Equal("TOWN  ON  K1A0B1", account["PhAddr2"]);
        }

        [Fact]
        public void The_instalment_voucher_of_a_supplement_prints_the_accounts_street_above_its_city_line()
        {
            // The voucher's texts come from AppResources, whose jurisdiction texts ship for the demo only.
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, GenerateReportLedgerTests.DemoSettings>();
            var fakes = new IrpFakes();
            string repository = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(repository, "Enterprise.sln"))) repository = Path.GetDirectoryName(repository);
            fakes.Of<IAppUtil>().Returns["getPhysicalPath"] = a => Path.Combine(repository, "019_IRPMvc/src/IRPMvc/Core/Reports/CrystalReport.xsd");
            fakes.Of<IAppUtil>().Returns["getReportFileName"] = a => "voucher.pdf";
            fakes.Of<IAppUtil>().Returns["convertZipCode"] = a => a[0];
            fakes.Of<FleetDao>().Returns["fetchFleet"] = a => new FleetDto { AccountNbr = 100, FleetNbr = 1, FltExpYear = 2026, FltExpMonth = 6, FltEffDate = new DateTime(2025, 7, 1) };
            // The supplement's one vehicle was added by a supplement paid in instalments, whose second instalment is unpaid.
            fakes.Of<IVehicleQueryService>().Returns["fetchVehicleSuppDetails"] = a => new[] { new VehicleSupplementDto() };
            // The supplement in which the vehicle was added is answered with payment option Q and
            // one plan, number 2, whose status is empty.
            fakes.Of<VehicleSupplementDao>().Returns["fetchVehicleSuppDtoInWhichVehIsAdded"] = a => new VehicleSupplementDto();
            fakes.Of<ISupplementQueryService>().Returns["getSupplement"] = a => new SupplementDto { PaymentOption = "Q" };
            fakes.Of<IMcsPaymentPlanQueryService>().Returns["getMcsPaymentPlanDtos"] = a => new List<McsPaymentPlanDto> { new McsPaymentPlanDto { PlanNo = 2, PayPlanStatus = "" } };
            fakes.Of<EntInvoiceDao>().Returns["fetchInvDtls"] = a => new EntInvoiceDto();
            fakes.Of<AddressDao>().Returns["getAddress"] = a => new AddressDto { Line1 = "1 MAIN ST", CityDesc = "TOWN", JUR = "ON", ZIP = "K1A0B1" };
            GenerateReport report = fakes.Build<GenerateReport>();
            SessionContext context = new SessionContext();

            // The supplement is passed in directly, and the context carries no account or fleet,
            // because every lookup here answers the same whatever its arguments.
            report.generateUpdatedVoucherReport(context, new SupplementDto { SrvcLocation = "" });

            // Same capture as the first test: the single export call's fourth argument is the
            // voucher DataSet.
            var voucher = (DataSet)fakes.Of<IAppUtil>().Calls.Single(c => c.Method == "reportLoadAndExportToDisk").Args[3];
            DataRow account = voucher.Tables["AccountInfo"].Rows[0];
            Assert.Equal("1 MAIN ST", account["PhAddr1"]);
            // The instalment voucher must lay out the address the same way as the supplement
            // voucher.
            Assert.Equal("TOWN  ON  K1A0B1", account["PhAddr2"]);
        }
    }
}

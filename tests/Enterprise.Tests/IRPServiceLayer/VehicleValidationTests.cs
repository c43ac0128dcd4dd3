/*
 * Validates a vehicle added on a supplement in state O that has no VIN, and checks that the
 * required-VIN error is among those returned. The fleet and supplement lookups are answered so the
 * dates line up: the supplement takes effect on the first of the current month and the fleet
 * expires in month 6 of the next year.
 */
using System;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.Impl.QueryService;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Checks on a vehicle entered on a supplement (VehicleQueryService.validate).
    /// </summary>
    public class VehicleValidationTests
    {
        [Fact]
        public void A_vehicle_without_a_VIN_gets_the_required_VIN_error()
        {
            IrpTestSettings.Install();
            // Built from today's date, so the effective date falls before the fleet expiry
            // answered below on whatever day the test runs.
            DateTime effective = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            IrpFakes fakes = new IrpFakes();
            fakes.Of<FleetDao>().Returns["fetchFleet"] = a => new FleetDto { FltExpYear = (short)(effective.Year + 1), FltExpMonth = 6 };
            SupplementDto supplement = new SupplementDto();
            supplement.setSuppStateInd("O");
            supplement.setSuppEffDate(effective);
            fakes.Of<SupplementDao>().Returns["getSupplement"] = a => supplement;
            // The VIN is left empty on the form, so it arrives as null.
            VehicleDto vehicle = new VehicleDto();
            vehicle.setModelMakeInd("FORD");
            vehicle.setModelCcYy("2020");
            VehicleSupplementDto vehicleSupplement = new VehicleSupplementDto();
            vehicleSupplement.setVehSupEffDt(effective);
            SessionContext context = new SessionContext();
            context.setIrpFunction("AVE");

            AppErrors errors = fakes.Build<VehicleQueryService>().validate(vehicle, new RegistrantDto(), vehicleSupplement, context, "N", "");

            // The check is on the IRP errors' message codes, not their count, so other errors may
            // come back as well.
            Assert.Contains("IRPVEH057", errors.getIrpError().Select(e => e.getMessage()));
        }
    }
}

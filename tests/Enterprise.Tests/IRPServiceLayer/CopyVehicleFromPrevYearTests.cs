/*
 * Runs VehicleCommandService.copyVehicleFromPrevYear against faked data access objects that
 * describe one vehicle, id 7, marked deleted in the prior year's fleet, and checks that its
 * current supplement record gets the deletion reason "DEL" and that the returned errors carry
 * IRPVEH170. Both supplement lookups return the same object, so the service's change to it is
 * visible to the assertion. MessageSettings turns each message into its code so the error can be
 * compared with the constant, and the test swaps the global UtilSettings and AppUtil, putting them
 * back in finally.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>A renewal's copy of the prior year's vehicles (VehicleCommandService.copyVehicleFromPrevYear).</summary>
    public class CopyVehicleFromPrevYearTests
    {
        /// <summary>The test settings, with each application message made from its code.</summary>
        public class MessageSettings : IrpTestSettings
        {
            /// <summary>
            /// Each ApplicationMessages call returns an AppError made from its first argument, the
            /// message code; every other settings call goes to the base test settings.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args) =>
                targetMethod.Name == "ApplicationMessages" ? new AppError((string)args[0]) : base.Invoke(targetMethod, args);
        }

        [Fact]
        public void A_vehicle_deleted_last_year_with_no_closed_prior_supplement_is_recorded_as_a_deletion()
        {
            // IrpSettings is set only when it is still null, so settings an earlier test installed
            // are kept.
            if (Constants.IrpSettings == null)
            {
                Constants.IrpSettings = DispatchProxy.Create<IIrpSettings, IrpTestSettings>();
            }
            IrpFakes fakes = new IrpFakes();
            FleetVehicleDto deleted = new FleetVehicleDto();
            deleted.setVehId(7);
            deleted.setVehStsInd("D");
            VehicleSupplementDto current = new VehicleSupplementDto();
            current.setVehId(7);
            current.setSrvcTypeInd("RWC");
            RegistrantDto registrant = new RegistrantDto();
            registrant.setPlateNbr("AB1234");
            VehicleDto vehicle = new VehicleDto();
            vehicle.setVehId(7);
            vehicle.setVin("1FUJA6CK47LX00007");
            fakes.Of<SupplementDao>().Returns["getSupplement"] = a => new SupplementDto();
            fakes.Of<FleetVehicleDao>().Returns["fetchFleetVehicleDetails"] = a => new List<FleetVehicleDto> { deleted };
            // The same object answers both supplement lookups, so whichever one the service uses,
            // the deletion reason it sets can be read from current afterwards.
            fakes.Of<VehicleSupplementDao>().Returns["getVehicleSupplementDetails"] = a => current;
            fakes.Of<VehicleSupplementDao>().Returns["fetchVehicleSuppDetailsByVinInd"] = a => current;
            fakes.Of<VehicleDao>().Returns["fetchVehicleDetails"] = a => vehicle;
            fakes.Of<RegistrantDao>().Returns["fetchRegistrantDetails"] = a => registrant;
            fakes.Of<FleetDao>().Returns["fetchFleet"] = a => new FleetDto();
            fakes.Of<FleetDao>().Returns["fetchFleetDtoPreviousYear"] = a => new FleetDto();
            fakes.Of<FleetDao>().Returns["fetchFleetDto"] = a => new FleetDto();
            SessionContext context = new SessionContext();
            context.setSupplementNbr(2);
            // The published globals are saved so that finally restores them even when an assertion
            // fails, since other tests read Constants.
            IUtilSettings publishedSettings = Constants.UtilSettings;
            IAppUtil publishedAppUtil = Constants.AppUtil;
            try
            {
                Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, MessageSettings>();
                Constants.AppUtil = (IAppUtil)fakes.Get(typeof(IAppUtil));
                AppErrors errors = fakes.Build<VehicleCommandService>().copyVehicleFromPrevYear(context, "");

                Assert.Equal("DEL", current.getDelReasonInd());
                // Under MessageSettings an error's message is its code, so it is compared directly
                // with the IRPVEH170 constant.
                Assert.Contains(errors.getIrpError(), e => e.getMessage() == Constants.ErrorMessages.IRPVEH170);
            }
            finally
            {
                Constants.UtilSettings = publishedSettings;
                Constants.AppUtil = publishedAppUtil;
            }
        }
    }
}

/*
 * Checks that validateForFTF reports a session fleet whose expiry lies in the previous year. The
 * FleetDao fake returns an IRP fleet expiring 30 June of last year, and the session context points
 * at that same fleet. The returned errors must hold IRPSUPP20, which IrpTestSettings reports as
 * the message text itself.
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
    /// Checks before vehicles are moved from one fleet into the session fleet
    /// (SupplementQueryService.validateForFTF).
    /// </summary>
    public class FleetTransferValidationTests
    {
        [Fact]
        public void A_session_fleet_that_expired_last_year_is_reported_as_expired()
        {
            IrpTestSettings.Install();
            // Computed from today's year, so the fleet's expiry year is one before the current one
            // on whatever day the test runs.
            short lastYear = (short)(DateTime.Today.Year - 1);
            IrpFakes fakes = new IrpFakes();
            fakes.Of<FleetDao>().Returns["fetchFleet"] = a => new FleetDto { FltExpYear = lastYear, FltExpMonth = 6, FltExpDay = 30, CMVFleetType = Constants.CMV_FLEET_TYPES.IRP };
            SessionContext context = new SessionContext();
            context.setAccountNumber(1001);
            context.setFleetNumber(2);
            context.setFleetExpCcYy(lastYear);
            context.setFleetExpMm(6);

            // The errors come back as the method's result and are not thrown.
            AppErrors errors = fakes.Build<SupplementQueryService>().validateForFTF(context, 1);

            Assert.Contains("IRPSUPP20", errors.getIrpError().Select(e => e.getMessage()));
        }
    }
}

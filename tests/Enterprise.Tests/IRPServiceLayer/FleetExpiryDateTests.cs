/*
 * Checks that getFleetExpiryDate takes a new fleet's expiry date from the FltExpMonLogic stagger
 * setting. The test swaps the published IIrpSettings for a fake that answers only that setting and
 * builds the service with every dependency faked. It restores the published settings in finally,
 * so later tests see the original.
 */
using System;
using IRPServiceLayer.Standard.Service.Impl.QueryService;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// A new fleet's expiry date (FleetSupplementQueryService.getFleetExpiryDate) from the
    /// stagger rules "effective months#MM/DD" when no existing fleet sets it.
    /// </summary>
    public class FleetExpiryDateTests
    {
        [Fact]
        public void TheStaggerRuleOfTheEffectiveMonthGivesTheExpiryDate()
        {
            IrpTestSettings.Install();
            IIrpSettings published = Constants.IrpSettings;
            var fakes = new IrpFakes();
            try
            {
                // Groups are split by ~, and each holds months joined by | followed by # and an
                // MM/DD date: months 1 to 6 map to 12/31, months 7 to 12 map to 06/30.
                fakes.Of<IIrpSettings>().Returns["get_FltExpMonLogic"] = a => "1|2|3|4|5|6#12/31~7|8|9|10|11|12#06/30";
                Constants.IrpSettings = (IIrpSettings)fakes.Get(typeof(IIrpSettings));
                FleetSupplementQueryService service = fakes.Build<FleetSupplementQueryService>();

                // March is in the first group, so the expected date is 12/31 of the same year,
                // 2026.
                Assert.Equal(new DateTime(2026, 12, 31), service.getFleetExpiryDate(new DateTime(2026, 3, 10), new SessionContext()));
                // September is in the second group, and the expected date is the first 06/30 after
                // 15 September 2026, which falls in 2027.
                Assert.Equal(new DateTime(2027, 6, 30), service.getFleetExpiryDate(new DateTime(2026, 9, 15), new SessionContext()));
            }
            finally
            {
                // Constants.IrpSettings is static and shared, so it is put back even when an
                // assertion fails.
                Constants.IrpSettings = published;
            }
        }
    }
}

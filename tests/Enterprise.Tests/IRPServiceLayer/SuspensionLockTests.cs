using System;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using Utility.Standard.Dto.Enterprise;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Grace days of an installment before the lock batch locks the account
    /// (SuspensionCommandService.isAccountLockreturn); holidays come from the holiday table.
    /// </summary>
    public class SuspensionLockTests
    {
        public SuspensionLockTests()
        {
            IrpTestSettings.Install();
        }

        [Fact]
        public void A_payment_on_the_first_working_day_after_two_holidays_does_not_lock()
        {
            IrpFakes fakes = new IrpFakes();
            // Monday 9 and Tuesday 10 March 2026 are holidays.
            fakes.Of<CdHolidayDao>().Returns["getCdHolidayDto"] = args =>
                ((DateTime)args[0]).Day == 9 || ((DateTime)args[0]).Day == 10 ? new CdHolidayDto() : null;
            SuspensionCommandService service = fakes.Build<SuspensionCommandService>();

            // Due on Friday 6 March: the weekend and both holidays are skipped, so Wednesday is
            // still in grace.
            Assert.False(service.isAccountLockreturn(new DateTime(2026, 3, 11), new DateTime(2026, 3, 6)));
            Assert.True(service.isAccountLockreturn(new DateTime(2026, 3, 12), new DateTime(2026, 3, 6)));
        }
    }
}

/*
 * Checks how AppErrors gathers messages. Messages differing only in case and empty strings are not
 * added again, and only messages flagged as errors make isErrorFound true. Merging and the
 * override flag are checked as well.
 */
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.UtilityStandardTests
{
    public class AppErrorsTests
    {
        [Fact]
        public void MessagesAreCollectedOnceAndOnlyErrorsCountAsErrors()
        {
            AppErrors errors = new AppErrors();
            errors.addAppError(new AppError("Fleet is not active.", false));
            errors.addAppError("FLEET IS NOT ACTIVE.");
            errors.addAppError(string.Empty);

            // Only the first message is kept: the upper-case copy matches it ignoring case, and
            // the empty one is dropped.
            Assert.Equal(1, errors.size());
            // The one message kept was created with false, so it is not an error.
            Assert.False(errors.isErrorFound());

            errors.addAppError(new AppError("IRPVEH483", "VIN already on file.", true, false));
            Assert.Equal(2, errors.size());
            Assert.True(errors.isErrorFound());
        }

        [Fact]
        public void MergingKeepsDuplicatesOnlyWhenAsked()
        {
            AppErrors first = new AppErrors();
            first.addAppError("Payment required.");
            AppErrors second = new AppErrors();
            second.addAppError("payment required.");

            first.addAppErrors(second);
            Assert.Equal(1, first.size());

            // With true, the case-only duplicate is kept, giving two.
            first.addAppErrors(second, true);
            Assert.Equal(2, first.size());
        }

        [Fact]
        public void OnlyAnInternalUserMayOverrideAMessage()
        {
            Assert.True(new AppError("CVIEW/PRISM OVERRIDE", "USDOT not found.", true, true, true).IsOverridable);
            // Only the last argument differs, and it alone decides IsOverridable.
            Assert.False(new AppError("CVIEW/PRISM OVERRIDE", "USDOT not found.", true, true, false).IsOverridable);
        }
    }
}

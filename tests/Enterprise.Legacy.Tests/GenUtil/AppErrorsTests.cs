/*
 * Pins the duplicate rules of AppErrors. Adding a message drops it when an equal message is
 * already held, ignoring case, and also drops an empty one. Information messages count toward
 * size() but not toward isErrorFound(). addAppErrors merges another collection under the same
 * duplicate rule unless its second argument is true.
 */
using GenUtil.Util;
using Xunit;

namespace Enterprise.Legacy.Tests.GenUtil
{
    public class AppErrorsTests
    {
        [Fact]
        public void AddAppErrorDropsAMessageAlreadyHeldIgnoringCase()
        {
            AppErrors errors = new AppErrors();
            errors.addAppError("Permit not found");
            errors.addAppError(new AppError("PERMIT NOT FOUND"));
            // The empty message is dropped too, so the count stays at the one message held since
            // the first add.
            errors.addAppError("");
            Assert.Equal(1, errors.size());
            Assert.True(errors.isErrorFound());
        }

        [Fact]
        public void InformationMessagesAreNotErrors()
        {
            AppErrors errors = new AppErrors();
            // The false second argument makes this an information message, so it counts in size()
            // while isErrorFound() stays false.
            errors.addAppError(new AppError("Saved", false));
            Assert.Equal(1, errors.size());
            Assert.False(errors.isErrorFound());
            Assert.True(errors.getIrpError()[0].IsInfo);
        }

        [Fact]
        public void MergeKeepsDuplicatesOnlyWhenAsked()
        {
            AppErrors first = new AppErrors();
            first.addAppError("A");
            AppErrors second = new AppErrors();
            second.addAppError("a");
            second.addAppError(new AppError("OVERRIDE WEIGHT", "B", false, true));

            AppErrors merged = new AppErrors();
            merged.addAppErrors(first);
            merged.addAppErrors(second);
            // "a" from the second collection matches "A" ignoring case and is dropped, leaving "A"
            // and the override error, which sits at index 1.
            Assert.Equal(2, merged.size());
            Assert.True(merged.getIrpError()[1].getisOverridable());
            Assert.Equal("OVERRIDE WEIGHT", merged.getIrpError()[1].getFieldName());

            // With true, duplicates are kept: "A" plus "a" plus the override error gives 3.
            first.addAppErrors(second, true);
            Assert.Equal(3, first.size());
            first.clear();
            Assert.Equal(0, first.size());
        }
    }
}

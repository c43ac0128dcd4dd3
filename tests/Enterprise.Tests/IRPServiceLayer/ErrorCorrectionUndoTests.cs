/*
 * Checks UndoProcessor.processUndo for a vehicle. The original supplement and original vehicle
 * DAOs always return a row, the vehicle of supplement 3 with county credits 40 and 12.5. Each run
 * sets the function, vehicle supplement type and supplement 7 in a session, calls Init, then
 * processUndo. Tests read the rows inserted into the correction vehicle table and the live vehicle
 * supplement table. A third test checks that the correction supplement is copied only when no copy
 * exists.
 */
using System.Linq;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.ErrorCorrection.Service.Impl;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Error correction's Undo of a vehicle (UndoProcessor.processUndo) on supplied correction
    /// rows: what it copies into the correction tables and reposts under the current supplement.
    /// </summary>
    public class ErrorCorrectionUndoTests
    {
        /// <summary>
        /// One fake set and processor per test instance; a test that calls run twice keeps the
        /// recorded calls of both runs.
        /// </summary>
        private readonly IrpFakes fakes = new IrpFakes();
        private readonly UndoProcessor undo;

        public ErrorCorrectionUndoTests()
        {
            IrpTestSettings.Install();
            // The original supplement lookup returns a row for any key.
            fakes.Of<CorrectionOriginalSupplementDao>().Returns["get"] = a => new CorrectionSupplementDto();
            // The original vehicle row: supplement 3, vehicle 5, county credits 40 and 12.5.
            fakes.Of<CorrectionOriginalVehicleSupplementDao>().Returns["get"] = a => new CorrectionVehicleSupplementDto
            {
                SuppNo = 3,
                VehID = 5,
                CountyCreditConsumedAmt = 40m,
                CntyStateCreditConAmt = 12.5m,
            };
            undo = fakes.Build<UndoProcessor>();
        }

        private void run(string function, string vehSupp, string plateStatus)
        {
            SessionContext context = new SessionContext();
            context.setIrpFunction(function);
            context.setVehSupp(vehSupp);
            context.setSupplementNbr(7);
            // Init is called with the session before processUndo in every run.
            undo.Init(context);
            // The plate status is passed on; in EOU it becomes the copy's delete reason.
            undo.processUndo(new ErrorQuery(100, 1, 2026, 6, 3, 9, 5), plateStatus);
        }

        /// <summary>
        /// Returns the first argument of the one call of the named method, and fails if there are
        /// none or more.
        /// </summary>
        private T inserted<T>(IrpFake dao, string method) =>
            (T)dao.Calls.Single(c => c.Method == method).Args[0];

        [Fact]
        public void UndoOfADeletedVehicleReversesItsCountyCreditsAndRepostsItUnderTheCurrentSupplement()
        {
            run("EOU", "DEV", "LOST");

            CorrectionVehicleSupplementDto copy = inserted<CorrectionVehicleSupplementDto>(fakes.Of<CorrectionVehicleSupplementDao>(), "insert");
            // In EOU the credits are negated: 40 becomes -40 and 12.5 becomes -12.5.
            Assert.Equal(-40m, copy.CountyCreditConsumedAmt);
            Assert.Equal(-12.5m, copy.CntyStateCreditConAmt);
            Assert.Equal("LOST", copy.DelReasonInd);
            // The correction copy keeps the original supplement 3.
            Assert.Equal((short)3, copy.SuppNo);

            VehicleSupplementDto live = inserted<VehicleSupplementDto>(fakes.Of<VehicleSupplementDao>(), "insertVehicleSupplement");
            // The live row is reposted under the session's supplement 7, for the same vehicle 5.
            Assert.Equal((short)7, live.SuppNo);
            Assert.Equal(5, live.VehID);
        }

        [Fact]
        public void OutsideEouTheCopiedCreditsKeepTheirSignAndNoDeleteIsMarked()
        {
            // Same vehicle and plate status as the EOU test; only the function differs.
            run("EOC", "DEV", "LOST");

            CorrectionVehicleSupplementDto copy = inserted<CorrectionVehicleSupplementDto>(fakes.Of<CorrectionVehicleSupplementDao>(), "insert");
            Assert.Equal(40m, copy.CountyCreditConsumedAmt);
            Assert.Null(copy.DelReasonInd);
        }

        [Fact]
        public void TheSupplementIsCopiedOnlyWhenThisCorrectionHasNotCopiedItYet()
        {
            // With no answer set for the correction supplement lookup, the first run inserts a
            // copy.
            run("EOU", "AMV", "");
            Assert.Contains(fakes.Of<CorrectionSupplementDao>().Calls, c => c.Method == "insert");

            // Earlier calls are cleared so only the second run's calls are counted.
            fakes.Of<CorrectionSupplementDao>().Calls.Clear();
            // Now a correction supplement exists, so the second run must not insert another.
            fakes.Of<CorrectionSupplementDao>().Returns["get"] = a => new CorrectionSupplementDto();
            run("EOU", "AMV", "");
            Assert.DoesNotContain(fakes.Of<CorrectionSupplementDao>().Calls, c => c.Method == "insert");
        }
    }
}

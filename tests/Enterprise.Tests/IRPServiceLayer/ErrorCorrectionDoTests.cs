/*
 * Checks DoProcessor.FillandinsertCorrVehSuppFee on a corrected vehicle of supplement 4 with
 * inspection, reinspection and late inspection fees and their originals. The insert fake records
 * each row's fee type, amount, original amount and supplement number, in call order. A second test
 * passes a null vehicle and expects no call on that DAO.
 */
using System.Collections.Generic;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPServiceLayer.ErrorCorrection.Service.Impl;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Error correction's Do (DoProcessor.FillandinsertCorrVehSuppFee) on a supplied corrected
    /// vehicle: the inspection fee rows it writes.
    /// </summary>
    public class ErrorCorrectionDoTests
    {
        [Fact]
        public void TheThreeInspectionFeesOfTheCorrectedVehicleAreWrittenWithTheirOriginalAmounts()
        {
            IrpTestSettings.Install();
            IrpFakes fakes = new IrpFakes();
            // Named tuple fields keep the recorded rows comparable with the expected array.
            var written = new List<(string Type, decimal Fee, decimal Original, short Supp)>();
            fakes.Of<CorrectionVehicleSuppFeeDao>().Returns["insertCorrVehicleSupplementFee"] = a =>
            {
                var fee = (CorrectionVehicleSuppFeeDto)a[0];
                // Recorded in call order, so the assertion checks the order of the rows as well as
                // their values.
                written.Add((fee.AdmFeeType, fee.AdmFeeM, fee.OrigAdmFeeM, fee.SuppNbr));
                // The insert's return value is not needed, so null is returned.
                return null;
            };
            DoProcessor doProcessor = fakes.Build<DoProcessor>();
            CorrectionVehicleSupplementDto vehicle = new CorrectionVehicleSupplementDto
            {
                SuppNo = 4,
                InspectionFee = 10m, OriginalInspectionFee = 8m,
                ReInspectionFee = 5m, OriginalReInspectionFee = 5m,
                LateInspectionFee = 2m, OriginalLateInspectionFee = 0m,
            };

            doProcessor.FillandinsertCorrVehSuppFee(vehicle, new SessionContext(), 0);

            // Amounts go through as given, including the late fee's original of 0, and every row
            // carries SuppNo 4.
            Assert.Equal(new[]
            {
                ("INSP", 10m, 8m, (short)4),
                ("RINS", 5m, 5m, (short)4),
                ("LINS", 2m, 0m, (short)4),
            }, written);
        }

        [Fact]
        public void NoVehicleWritesNoFee()
        {
            IrpTestSettings.Install();
            IrpFakes fakes = new IrpFakes();
            fakes.Build<DoProcessor>().FillandinsertCorrVehSuppFee(null, new SessionContext(), 0);

            // The list of calls is empty, so a null vehicle touches the fee DAO in no way at all.
            Assert.Empty(fakes.Of<CorrectionVehicleSuppFeeDao>().Calls);
        }
    }
}

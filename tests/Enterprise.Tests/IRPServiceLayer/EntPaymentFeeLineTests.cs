/*
 * Checks how a permit credit spreads over the fee lines of a regular supplement. The service is
 * built by reflection from its first public constructor with fakes for interface parameters. Its
 * non-public converToMvSrvcTransFeeDtoList is then invoked with two fee types, BF1 and GVW, and
 * one vehicle with base 50 and weight fee 100. Empty or zero values fill every other argument, and
 * the permit credit of 80 comes last.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// Payment fee lines (EntPaymentCommandService.converToMvSrvcTransFeeDtoList) for a regular,
    /// non-installment supplement: how the permit credit is carried from line to line.
    /// </summary>
    public class EntPaymentFeeLineTests
    {
        [Fact]
        public void PermitCreditLeftAfterCoveringTheBaseFeeIsTakenOffTheNextLineOnlyOnce()
        {
            IrpTestSettings.Install();
            IrpFakes fakes = new IrpFakes();
            // Interface parameters get fakes; any other parameter type gets null.
            ConstructorInfo ctor = typeof(EntPaymentCommandService).GetConstructors()[0];
            var service = (EntPaymentCommandService)ctor.Invoke(ctor.GetParameters()
                .Select(p => p.ParameterType.IsInterface ? fakes.Get(p.ParameterType) : null).ToArray());
            // Chosen by name and its 22 parameters, so other overloads of the same name are not
            // picked.
            MethodInfo feeLines = typeof(EntPaymentCommandService).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .Single(m => m.Name == "converToMvSrvcTransFeeDtoList" && m.GetParameters().Length == 22);
            var feeTypes = new List<CdSrvcFeeTypeDto>
            {
                new CdSrvcFeeTypeDto { SrvcFeeType = "BF1" },
                new CdSrvcFeeTypeDto { SrvcFeeType = "GVW" },
            };
            // One vehicle's fees: base 50 for BF1, weight 100 for GVW.
            var vehicleFees = new List<BaseVehFeesDto> { new BaseVehFeesDto { BaseM = 50m, WeightFeeM = 100m } };

            // A permit credit of 80 covers the base fee of 50 and leaves 30 for the weight fee.
            var lines = (List<MvSrvcTransFeeDto>)feeLines.Invoke(service, new object[]
            {
                feeTypes, new List<SuppFeeDto>(), 0m, 0m, 0m, 0m, 0m, 0m, new EntInvoiceDto(), vehicleFees,
                new SupplementDto(), 0m, 0m, 0m, 0m, 0m, 0m, 0m, new SessionContext(), false, false, 80m,
            });

            // Worked numbers: 50 minus 80 gives 0 with 30 left, and 100 minus 30 gives 70; the
            // credit is not taken off again.
            Assert.Equal(new[] { ("BF1", 0m), ("GVW", 70m) }, lines.Select(l => (l.SrvcTransFeeNm, l.SrvcFeeAmt)));
        }
    }
}

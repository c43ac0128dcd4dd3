/*
 * Checks how McsPermitAxleWgtServiceImpl turns a flat list of axle rows into per-vehicle summaries
 * and into bridge-formula axle groups. The first and last tests share one six-axle combination;
 * the middle test uses a two-axle list with stored factors.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO.Vo;
using PermitServiceLayer.Service.Impl;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitService
{
    public class AxleWeightTests
    {
        /// <summary>
        /// Every axle gets a manufacturer rating of 9000, so a vehicle's GAWR is its axle count
        /// times 9000, e.g. 3 × 9000 = 27000.
        /// </summary>
        private static PermitAxleWgtDtoVo Axle(string equipment, decimal spacing, int normal, int reduced)
        {
            return new PermitAxleWgtDtoVo { EquipType = equipment, InterAxleSpacing = spacing, NormalLoad = normal, ReducedLoad = reduced, MfgRating = 9000 };
        }

        // A tractor (steer axle, tandem drive) pulling a trailer with a tridem.
        private static readonly List<PermitAxleWgtDtoVo> Axles = new List<PermitAxleWgtDtoVo>
        {
            Axle("TRACTOR", 4.0m, 5000, 4000), Axle("Tractor", 1.3m, 8000, 7000), Axle("TRACTOR", 6.0m, 8000, 7000),
            Axle("TRAILER", 1.2m, 7000, 6000), Axle("TRAILER", 1.3m, 7000, 6000), Axle("TRAILER", 0m, 7000, 6000)
        };

        [Fact]
        public void AxleLoadsAddUpPerVehicleOfTheCombination()
        {
            var vehicles = new McsPermitAxleWgtServiceImpl().getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos(Axles, false);

            Assert.Equal(2, vehicles.Count);
            // The mixed-case "Tractor" row is counted with the two TRACTOR rows, so the tractor
            // has 3 axles: normal 5000 + 8000 + 8000 = 21000, reduced 4000 + 7000 + 7000 = 18000.
            Assert.Equal(3, vehicles[0].NoOfAxlePerVehicle);
            Assert.Equal(21000, vehicles[0].NormalLoad);
            Assert.Equal(18000, vehicles[0].ReducedLoad);
            Assert.Equal(27000, vehicles[0].GAWR);
            Assert.Equal(3, vehicles[1].NoOfAxlePerVehicle);
            Assert.Equal(21000, vehicles[1].NormalLoad);
        }

        [Fact]
        public void StoredExceptionalFactorsAreReadBackLikeTheNormalAndReducedOnes()
        {
            var stored = new List<PermitAxleWgtDtoVo> { Axle("TRACTOR", 4.0m, 5000, 4000), Axle("TRAILER", 0m, 7000, 6000) };
            stored.ForEach(a => { a.NormalBrdgFact = 0.8m; a.ExceptionalBrdgFact = 1.1m; a.ExceptionalPvmntFact = 1.2m; });

            // With the flag true, each summary carries the factors stored on its rows, checked
            // here as one tuple per vehicle.
            var vehicles = new McsPermitAxleWgtServiceImpl().getBridgeFormulaAxleSummaryVosFromPermitAxleWgtDtoVos(stored, true);

            Assert.All(vehicles, v => Assert.Equal((0.8m, 1.1m, 1.2m), (v.NormalBridgeFactor, v.ExceptionalBridgeFactor, v.ExceptionalPvmntFactor)));
        }

        [Fact]
        public void AxlesCloserThanTwoAndAHalfMetresFormOneGroupForTheBridgeFormula()
        {
            var groups = new McsPermitAxleWgtServiceImpl().getBridgeFormulaAxleGroupVosFromPermitAxleWgtDtoVos(Axles, false);

            // Each row's spacing is to the next axle. 4.0 leaves the steer axle alone, 1.3 joins
            // the drive axles (8000 + 8000 = 16000) and 6.0 ends that group. 1.2 and 1.3 then join
            // the tridem, for a cumulative 2.5 and 21000.
            Assert.Equal(new[] { 1, 2, 3 }, groups.ConvertAll(g => g.NoOfAxle).ToArray());
            Assert.Equal(new[] { 5000, 16000, 21000 }, groups.ConvertAll(g => g.NTotalWeightRequest).ToArray());
            Assert.Equal(1.3m, groups[1].CummulativeInterAxleSpacing);
            Assert.Equal(2.5m, groups[2].CummulativeInterAxleSpacing);
        }
    }
}

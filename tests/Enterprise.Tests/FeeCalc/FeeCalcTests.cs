/*
 * Tests the fee engine: which calculator the factory picks for a jurisdiction and date, and how
 * single calculators work out new and credit fees and round them. FeeCalcSetup.Configure runs once
 * per process under a lock. It builds Settings from an in-memory configuration pointing at the
 * FeeConfig folder next to the test assembly. It also puts a DispatchProxy FeeDriver into
 * ServiceLocator's private feeDriver field, so no rate database is used. Each fee test calls
 * UseRates to set the rate function and clear the recorded requests, then reads results from the
 * response by HandCalcKeys. Both classes share the "FeeCalc" collection, so their tests run one at
 * a time over this static state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using com.welvidex.feecalc;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.factory;
using com.welvidex.feecalc.juris.ca;
using com.welvidex.feecalc.juris.co;
using com.welvidex.feecalc.juris.ct;
using com.welvidex.feecalc.juris.ks;
using com.welvidex.feecalc.juris.me;
using com.welvidex.feecalc.juris.qc;
using com.welvidex.feecalc.juris.wa;
using com.welvidex.feecalc.util;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;
using Xunit;

namespace Enterprise.Tests.FeeCalc
{
    /// <summary>
    /// The engine reads its XML from the current directory plus FeesConfigFileName; the config
    /// shipped with 008 is copied next to the test assembly.
    /// </summary>
    internal static class FeeCalcSetup
    {
        private static readonly object Lock = new object();
        private static bool done;
        /// <summary>
        /// Until UseRates is called, every rate lookup returns 0.
        /// </summary>
        private static Func<StaggeredFeeRequest, double> rates = r => 0;
        /// <summary>
        /// Every rate request is recorded here so tests can check which fee types and weights were
        /// looked up; UseRates clears it.
        /// </summary>
        internal static readonly List<StaggeredFeeRequest> RateRequests = new List<StaggeredFeeRequest>();

        internal static void Configure()
        {
            lock (Lock)
            {
                // Later calls return at once, so the Settings and the driver are set only once per
                // process.
                if (done) return;
                // The engine joins the current directory with FeesConfigFileName, so the relative
                // path from the current directory to the assembly folder leads to the copied
                // FeeConfig folder.
                string folder = Path.GetRelativePath(Directory.GetCurrentDirectory(), AppContext.BaseDirectory);
                // Settings is built only for its effect; the instance is not kept.
                new Settings(new MapConfiguration(new Dictionary<string, string>
                {
                    ["AppSettings:mcs:commonKeys:FeesConfigFileName"] = "/" + folder + "/FeeConfig/",
                    ["ConnectionStrings:MainDatabase"] = "Server=localhost;Database=IRP;Integrated Security=true",
                }));
                // The rate tables live in SQL Server; the calculators get their rates from this driver.
                FeeDriver driver = DispatchProxy.Create<FeeDriver, RateDriver>();
                // Reflection writes the private instance field of the ServiceLocator singleton, so
                // every calculator that asks the locator for the driver gets the proxy.
                typeof(ServiceLocator).GetField("feeDriver", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(ServiceLocator.getInstance(), driver);
                done = true;
            }
        }

        internal static void UseRates(Func<StaggeredFeeRequest, double> table)
        {
            rates = table;
            RateRequests.Clear();
        }

        public class RateDriver : DispatchProxy
        {
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // Only getStaggeredFeeRate answers from the rate function, after recording the
                // request.
                if (targetMethod.Name == "getStaggeredFeeRate")
                {
                    RateRequests.Add((StaggeredFeeRequest)args[0]);
                    return rates((StaggeredFeeRequest)args[0]);
                }
                // Any other driver call returns the default of a value return type (0 or false)
                // and null for reference types and void.
                return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void)
                    ? Activator.CreateInstance(targetMethod.ReturnType) : null;
            }
        }

        private class MapConfiguration : IConfiguration
        {
            private readonly Dictionary<string, string> values;
            public MapConfiguration(Dictionary<string, string> values) { this.values = values; }
            /// <summary>
            /// Only indexer lookups are served: a missing key gives null, GetSection gives null and
            /// GetChildren is empty.
            /// </summary>
            public string this[string key]
            {
                get { return values.TryGetValue(key, out string v) ? v : null; }
                set { values[key] = value; }
            }
            public IEnumerable<IConfigurationSection> GetChildren() { return Array.Empty<IConfigurationSection>(); }
            public IChangeToken GetReloadToken() { return null; }
            public IConfigurationSection GetSection(string key) { return null; }
        }
    }

    [Collection("FeeCalc")]
    public class CalculatorSelectionTests
    {
        public CalculatorSelectionTests() { FeeCalcSetup.Configure(); }

        [Fact]
        public void CalculatorInForceOnTheComputationDateIsChosen()
        {
            VehicleFeeCalculator calc = FeeCalculatorFactory.getFeeCalculator("ME", new DateTime(2015, 3, 15));

            // On 2015-03-15 the ME calculator in force is the one effective 2014-10-01, so the
            // factory picks by computation date.
            Assert.IsType<RalbevikFeeCalculator10012014>(calc);
            Assert.Equal(new DateTime(2014, 10, 1), calc.getRuleEffectiveDate());
        }

        [Fact]
        public void UnknownJurisdictionHasNoCalculator()
        {
            Assert.Null(FeeCalculatorFactory.getFeeCalculator("ZZ", new DateTime(2015, 3, 15)));
        }

        [Fact]
        public void JurisdictionWhoseCalculatorsAllFailedToLoadHasNoCalculator()
        {
            // A fresh FeeCalcConfig has no calculators loaded, so no date finds one.
            Assert.Null(new FeeCalcConfig().getFeeCalculator(new DateTime(2015, 3, 15)));
        }

        [Fact]
        public void RateRequestsForDifferentYearsAndWeightsAreCachedApart()
        {
            StaggeredFeeRequest elevenYears = new StaggeredFeeRequest();
            elevenYears.setYearsInService(11);
            elevenYears.setWeight(500);
            StaggeredFeeRequest oneYear = new StaggeredFeeRequest();
            oneYear.setYearsInService(1);
            oneYear.setWeight(1500);

            // Keys must differ for different years and weights, or a cached rate for one request
            // would be returned for the other.
            Assert.NotEqual(elevenYears.getKey(), oneYear.getKey());
        }
    }

    [Collection("FeeCalc")]
    public class CalculatorFeeRuleTests
    {
        public CalculatorFeeRuleTests() { FeeCalcSetup.Configure(); }

        /// <summary>
        /// Builds an ME case with 25% new travel, weight group 3 at 80000 lb, price 40000 and model
        /// year 2012, then runs getNewFees on the given calculator.
        /// </summary>
        private static VehicleFeeResponse NewFees(VehicleFeeCalculator calc, string vehicleType, int months)
        {
            Jurisdiction me = new Jurisdiction();
            me.setJurisdiction("ME");
            me.setPercentTravelNew(25f);
            JurisWeightMap weights = new JurisWeightMap();
            weights.setJurisWeight("ME", 80000);
            WeightGroupBase weightGroup = new WeightGroupBase();
            weightGroup.setWeightGroup(3, weights);
            VehicleBase vehicle = new VehicleBase();
            vehicle.setVehicleType(vehicleType);
            vehicle.setWeightGroupNumber(3);
            vehicle.setMonths(months);
            vehicle.setPurchasePrice(40000f);
            vehicle.setModelYear(2012);
            vehicle.setFeeComputationDate(new DateTime(2015, 3, 15));
            FleetBase fleet = new FleetBase();
            fleet.setEffectiveDate(new DateTime(2015, 3, 15));
            Query query = new Query();
            VehicleFeeResponse response = new VehicleFeeResponse(query, me, fleet, vehicle, null, null, "AVE");
            calc.getNewFees(query, fleet, me, weightGroup, vehicle, response);
            return response;
        }

        [Fact]
        public void WeightRateAndExciseTaxAreProratedByMonthsAndShared()
        {
            // Annual weight rate 240, excise tax 18 per 1000 of price.
            FeeCalcSetup.UseRates(r => r.getFeeType() == FeeTypes.TR ? 18 : 240);

            // Six months, so both the 240 weight rate and the excise tax are halved.
            VehicleFeeResponse response = NewFees(new RalbevikFeeCalculator01012000(), VehicleTypes.TT, 6);

            // The weight rate is looked up at the weight group's gross weight for the jurisdiction.
            Assert.Contains(FeeCalcSetup.RateRequests, r => r.getFeeType() == FeeTypes.CF && r.getWeight() == 80000);
            // (240 * 6/12 + 18 * 6/12 / 1000 * 40000) * 25 / 100 = (120 + 360) / 4
            Assert.Equal(120.0, double.Parse(response.get(HandCalcKeys.NEW_FEE_BEFORE_ROUND)), 6);
        }

        [Fact]
        public void BusPaysTheFlatFeeProratedInsteadOfAWeightRate()
        {
            // TR returns 0, so any fee here comes from the bus's flat fee and not from the 240.
            FeeCalcSetup.UseRates(r => r.getFeeType() == FeeTypes.TR ? 0 : 240);

            VehicleFeeResponse response = NewFees(new RalbevikFeeCalculator01012000(), VehicleTypes.BS, 9);

            // No rate but TR is looked up, so the 37.5 comes from the calculator itself, prorated
            // for 9 months.
            Assert.DoesNotContain(FeeCalcSetup.RateRequests, r => r.getFeeType() != FeeTypes.TR);
            Assert.Equal(37.5, double.Parse(response.get(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE)), 6);
        }

        [Fact]
        public void ConnecticutOverweightFeeCountsThePartialThousand()
        {
            // Weight rate 1000; overweight rate 20 per 1000 lb above 80000.
            FeeCalcSetup.UseRates(r => r.getFeeType() == FeeTypes.GF ? 20 : 1000);
            Jurisdiction ct = new Jurisdiction();
            ct.setJurisdiction("CT");
            // 100% travel, so the whole computed fee reaches NEW_FEE_BEFORE_ROUND.
            ct.setPercentTravelNew(100f);
            JurisWeightMap weights = new JurisWeightMap();
            weights.setJurisWeight("CT", 85500);
            WeightGroupBase weightGroup = new WeightGroupBase();
            weightGroup.setWeightGroup(3, weights);
            VehicleBase vehicle = new VehicleBase();
            vehicle.setVehicleType(VehicleTypes.TT);
            vehicle.setWeightGroupNumber(3);
            vehicle.setMonths(12);
            vehicle.setFeeComputationDate(new DateTime(2015, 3, 15));
            FleetBase fleet = new FleetBase();
            Query query = new Query();
            VehicleFeeResponse response = new VehicleFeeResponse(query, ct, fleet, vehicle, null, null, "AVE");

            new ConnecticutFeeCalculator07012011().getNewFees(query, fleet, ct, weightGroup, vehicle, response);

            // (85500 - 80000) / 1000 = 5.5, so 1000 + 20 * 5.5 = 1110.
            Assert.Equal(1110.0, double.Parse(response.get(HandCalcKeys.NEW_FEE_BEFORE_ROUND)), 6);
        }

        [Fact]
        public void DalvaroBasePublicUtilityCreditHasNoCommercialVehicleFee()
        {
            // Annual registration rate 200, commercial vehicle (VF) rate 100.
            FeeCalcSetup.UseRates(r => r.getFeeType() == FeeTypes.VF ? 100 : 200);
            Jurisdiction ks = new Jurisdiction();
            ks.setJurisdiction("KS");
            // Old travel is 50%, so the credit is half the annual registration rate.
            ks.setPercentTravelOld(50f);
            JurisWeightMap weights = new JurisWeightMap();
            weights.setJurisWeight("KS", 80000);
            WeightGroupBase weightGroup = new WeightGroupBase();
            weightGroup.setWeightGroup(3, weights);
            VehicleBase vehicle = new VehicleBase();
            vehicle.setVehicleType(VehicleTypes.TT);
            vehicle.setWeightGroupNumber(3);
            vehicle.setMonths(12);
            vehicle.setModelYear(2012);
            vehicle.setFeeComputationDate(new DateTime(2015, 3, 15));
            FleetBase fleet = new FleetBase();
            // The public utility carrier type and the KS base jurisdiction are the two conditions
            // under which no VF fee is charged.
            fleet.setCarrierType(CarrierTypes.PUBLIC_UTILITY_FLEET);
            fleet.setEffectiveDate(new DateTime(2015, 3, 15));
            Query query = new Query();
            query.setBaseJurisdiction("KS");
            VehicleFeeResponse response = new VehicleFeeResponse(query, ks, fleet, vehicle, null, null, "AVE");

            new DalvaroFeeCalculator01012015().getCreditFees(query, fleet, ks, weightGroup, vehicle, response);

            // getNewFees charges no VF in the base jurisdiction, so only 200 * 50 / 100 is credited.
            Assert.Equal(100.0, double.Parse(response.get(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND)), 6);
        }

        [Fact]
        public void CalrarioCreditOwnershipTaxIsChargedOnTheReducedFactoryPrice()
        {
            // Ownership tax 21 per 1000 of factory price; a light vehicle is taxed on 75% of it.
            FeeCalcSetup.UseRates(r => r.getFeeType() == FeeTypes.TR ? 21 : 0);
            Jurisdiction co = new Jurisdiction();
            co.setJurisdiction("CO");
            co.setPercentTravelOld(100);
            JurisWeightMap weights = new JurisWeightMap();
            weights.setJurisWeight("CO", 26000);
            WeightGroupBase weightGroup = new WeightGroupBase();
            weightGroup.setWeightGroup(1, weights);
            VehicleBase vehicle = new VehicleBase();
            vehicle.setVehicleType(VehicleTypes.TK);
            vehicle.setWeightGroupNumber(1);
            vehicle.setMonths(12);
            // An unladen weight of 8000 puts the vehicle in the light class that is taxed on 75%
            // of the factory price.
            vehicle.setUnladenWeight(8000);
            vehicle.setFactoryPrice(40000);
            vehicle.setModelYear(2009);
            vehicle.setCalrarioFlag("N");
            vehicle.setCalrarioTrailerFlag("N");
            vehicle.setFeeComputationDate(new DateTime(2010, 3, 15));
            FleetBase fleet = new FleetBase();
            Query query = new Query();
            VehicleFeeResponse response = new VehicleFeeResponse(query, co, fleet, vehicle, null, null, "AVE");

            new CalrarioFeeCalculator07012009().getCreditFees(query, fleet, co, weightGroup, vehicle, response);

            // 0.021 * (40000 * 0.75) * 12 / 12, as the recorded formula shows
            Assert.Equal(630.0, double.Parse(response.get(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE)), 6);
        }

        [Fact]
        public void CaliforniaVehicleOfExactly10000PaysTheUnladenWeightFee()
        {
            // Only the unladen weight fee type returns a rate, so a nonzero result proves that fee
            // was charged.
            FeeCalcSetup.UseRates(r => r.getFeeType() == FeeTypes.UF ? 150 : 0);
            Jurisdiction ca = new Jurisdiction();
            ca.setJurisdiction("CA");
            JurisWeightMap weights = new JurisWeightMap();
            // A gross weight of exactly 10000 sits on the boundary and still pays the fee.
            weights.setJurisWeight("CA", 10000);
            WeightGroupBase weightGroup = new WeightGroupBase();
            weightGroup.setWeightGroup(1, weights);
            VehicleBase vehicle = new VehicleBase();
            vehicle.setWeightGroupNumber(1);
            vehicle.setUnladenWeight(6000);
            vehicle.setMonths(12);
            vehicle.setFeeComputationDate(new DateTime(2009, 3, 15));
            FleetBase fleet = new FleetBase();
            fleet.setEffectiveDate(new DateTime(2009, 3, 15));
            Query query = new Query();
            VehicleFeeResponse response = new VehicleFeeResponse(query, ca, fleet, vehicle, null, null, "AVE");

            new CaliforniaFeeCalculator01012009().getNewFees(query, fleet, ca, weightGroup, vehicle, response);

            Assert.Equal(150.0, double.Parse(response.get(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE)), 6);
        }

        [Fact]
        public void FeeIsRoundedToCentsHalfAwayFromZero()
        {
            // 12.345 rounds up to 12.35; a half cent goes away from zero.
            Assert.Equal(12.35, new RalbevikFeeCalculator01012000().roundFee(12.345));
        }

        [Theory]
        [InlineData(7.02, 7.00)]
        [InlineData(12.34, 12.30)]
        [InlineData(37.40, 37.50)]
        [InlineData(150.50, 151.00)]
        public void QuebecRoundsInTiersByAmount(double fee, double rounded)
        {
            Assert.Equal(rounded, new QuebecFeeCalculator01012014().roundFee(fee), 6);
        }

        [Fact]
        public void WashingtonDeleteCreditsFreightForTheMonthsLeft()
        {
            // Each month looked up adds 10 to the rate, so the rate shows the months used.
            FeeCalcSetup.UseRates(r => r.getMonths() * 10);
            Jurisdiction wa = new Jurisdiction();
            wa.setJurisdiction("WA");
            wa.setPercentTravelOld(100);
            JurisWeightMap weights = new JurisWeightMap();
            weights.setJurisWeight("WA", 80000);
            WeightGroupBase weightGroup = new WeightGroupBase();
            weightGroup.setWeightGroup(3, weights);
            VehicleBase vehicle = new VehicleBase();
            vehicle.setVehicleType(VehicleTypes.TT);
            vehicle.setWeightGroupNumber(3);
            vehicle.setMonths(3);
            vehicle.setFeeComputationDate(new DateTime(2016, 11, 15));
            Query query = new Query();
            // DELETE_VEHICLE is the supplement type that makes the credit use one month fewer.
            query.setSupplementType(SupplementServiceTypes.DELETE_VEHICLE);
            FleetBase fleet = new FleetBase();
            VehicleFeeResponse response = new VehicleFeeResponse(query, wa, fleet, vehicle, null, null, "AVE");

            new WashingtonFeeCalculator10012016().getCreditFees(query, fleet, wa, weightGroup, vehicle, response);

            // A delete credits one month fewer, 2 of 3, for the weight and the freight rate alike.
            Assert.Equal(20.0, double.Parse(response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE)), 6);
            Assert.Equal(20.0, double.Parse(response.get(HandCalcKeys.OLD_VEHICLE_FREIGHT_FEE)), 6);
        }

        [Fact]
        public void FeeDaoGivesTheMonthOfADateFromOneToTwelve()
        {
            // December gives 12, so months are counted from 1, not from 0.
            Assert.Equal(12, new ONMCSFeeDriverDAOSql().getMonth(new DateTime(2024, 12, 15)));
        }
    }
}

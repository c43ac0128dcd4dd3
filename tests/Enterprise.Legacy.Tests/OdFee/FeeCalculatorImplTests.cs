/*
 * Runs FeeCalculatorImpl against two in-memory doubles. Rates answers a rate per fee type and
 * checks the jurisdiction and date it is asked for. DefFees returns the permit definition fee rows
 * whose permit code matches the request. request() fills the shared fields, including a legal
 * weight of 63500. Each test then reads the resulting fees keyed by fee type.
 */
using System;
using System.Collections.Generic;
using OdFeeDllProject;
using OdFeeDllProject.dao;
using OdFeeDllProject.dto;
using Xunit;

namespace Enterprise.Legacy.Tests.OdFee
{
    /// <summary>
    /// FeeCalculatorImpl over rates and permit definition fees given in memory.
    /// </summary>
    public class FeeCalculatorImplTests
    {
        /// <summary>
        /// Rates asserts this exact date, so the calculator must pass FeeEffDt through unchanged.
        /// </summary>
        private static readonly DateTime EffDt = new DateTime(2024, 3, 2);

        private class Rates : FeeDao
        {
            public readonly Dictionary<string, decimal> ByFeeType = new Dictionary<string, decimal>();

            public decimal getFeeRate(string feeType, string baseJuris, DateTime effDt)
            {
                // The asserts fail the test from inside the calculator's call if it asks with
                // another jurisdiction or date.
                Assert.Equal("ON", baseJuris);
                Assert.Equal(EffDt, effDt);
                decimal rate;
                // A fee type with no rate set costs 0.
                return ByFeeType.TryGetValue(feeType, out rate) ? rate : 0m;
            }
        }

        private class DefFees : FeesPermitDefFeeDao
        {
            public readonly List<FeesPermitDefFeeDto> Rows = new List<FeesPermitDefFeeDto>();

            public List<FeesPermitDefFeeDto> getFeesPermitDefFeeDtos(string baseJur, string permitCd, DateTime currentDt, int permitDefSeqNbr)
            {
                // Only the permit code filters; jurisdiction, date and sequence number are
                // ignored.
                return Rows.FindAll(r => r.getPermitCd() == permitCd);
            }

            /// <summary>
            /// The calculator is not expected to write or fetch single rows; any such call throws
            /// and fails the test.
            /// </summary>
            public void insertFeesPermitDefFeeDto(FeesPermitDefFeeDto dto) { throw new NotSupportedException(); }
            public FeesPermitDefFeeDto getFeesPermitDefFeeDto(string baseJur, string feeType, string permitCd, int permitSeqNbr) { throw new NotSupportedException(); }
            public void updateFeesPermitDefFeeDto(FeesPermitDefFeeDto dto) { throw new NotSupportedException(); }
        }

        private static FeesPermitDefFeeDto defFee(string permitCd, string feeType, decimal adminFee, string logic, decimal formulaFee)
        {
            FeesPermitDefFeeDto dto = new FeesPermitDefFeeDto();
            dto.setPermitCd(permitCd);
            dto.setFeeType(feeType);
            dto.setAdminFee(adminFee);
            dto.setFeeCalLogic(logic);
            dto.setFormulaFee(formulaFee);
            return dto;
        }

        private static FeeRequest request(string permitCode)
        {
            return new FeeRequest { BaseJuris = "ON", PermitCode = permitCode, FeeEffDt = EffDt, LegalWeight = 63500 };
        }

        [Fact]
        public void SingleTripPermitsAndFaxArePricedFromTheServiceFeeRates()
        {
            Rates rates = new Rates();
            rates.ByFeeType["STP"] = 25m;
            rates.ByFeeType["FAX"] = 3.5m;
            FeeRequest req = request("OSST");
            req.NoOfPermits = 2;
            req.FaxCount = 1;

            Dictionary<string, decimal> fees = new FeeCalculatorImpl(rates, new DefFees()).calculateFee(req).FeeMByFeeType;

            Assert.Equal(2, fees.Count);
            // Two permits at 25 give 50; the fax count of 1 gives the FAX rate once; no other fee
            // types appear.
            Assert.Equal(50m, fees["STP"]);
            Assert.Equal(3.5m, fees["FAX"]);
        }

        [Fact]
        public void SuperloadChargesItsDefinitionLogicOnTheWeightOverTheLegalWeight()
        {
            Rates rates = new Rates();
            rates.ByFeeType["SSL"] = 100m;
            DefFees defFees = new DefFees();
            // The row's logic is an expression over the request's Weight, LegalWeight and
            // TotalDistance and the row's FormulaFee (here 4).
            defFees.Rows.Add(defFee("OSSL", "OWF", 0m, "IIF(Weight > LegalWeight, (Weight - LegalWeight) / 1000 * FormulaFee, 0) + TotalDistance * 0.05", 4m));
            FeeCalculatorImpl calculator = new FeeCalculatorImpl(rates, defFees);

            FeeRequest heavy = request("OSSL");
            heavy.Weight = 70000;
            heavy.TotalDistance = 120.5;
            Dictionary<string, decimal> fees = calculator.calculateFee(heavy).FeeMByFeeType;
            Assert.Equal(100m, fees["SSL"]);
            // Trace: (70000 - 63500) / 1000 * 4 = 26, plus 120.5 * 0.05 = 6.025, gives 32.025,
            // which the calculator returns as 32.03.
            Assert.Equal(32.03m, fees["OWF"]);

            FeeRequest legal = request("OSSL");
            legal.Weight = 60000;
            legal.TotalDistance = 10;
            // The weight is under the legal weight, so the IIF gives 0 and only 10 * 0.05 = 0.5
            // remains.
            Assert.Equal(0.5m, calculator.calculateFee(legal).FeeMByFeeType["OWF"]);
        }

        [Fact]
        public void AnnualOverDimensionAndWeightCarriesBothAnnualFeesAndItsFixedDefinitionFee()
        {
            Rates rates = new Rates();
            rates.ByFeeType["AOD"] = 200m;
            rates.ByFeeType["AOW"] = 300m;
            DefFees defFees = new DefFees();
            defFees.Rows.Add(defFee("OAOO", "RNF", 150m, "", 0m));
            // This row belongs to another permit code; its 99 must not leak into OAOO's fees.
            defFees.Rows.Add(defFee("OAOD", "RNF", 99m, "", 0m));

            Dictionary<string, decimal> fees = new FeeCalculatorImpl(rates, defFees).calculateFee(request("OAOO")).FeeMByFeeType;

            Assert.Equal(200m, fees["AOD"]);
            Assert.Equal(300m, fees["AOW"]);
            Assert.Equal(150m, fees["RNF"]);
            // OAOO carries both annual rates plus its own fixed admin fee and nothing else.
            Assert.Equal(3, fees.Count);
        }

        [Fact]
        public void CancelTransactionAddsTheCancelFee()
        {
            Rates rates = new Rates();
            rates.ByFeeType["EMT"] = 80m;
            rates.ByFeeType["CPT"] = 10m;
            FeeRequest req = request("OAMT");
            // The cancel function adds the CPT fee at its rate alongside the permit's own EMT fee.
            req.Function = "CPT";

            Dictionary<string, decimal> fees = new FeeCalculatorImpl(rates, new DefFees()).calculateFee(req).FeeMByFeeType;

            Assert.Equal(80m, fees["EMT"]);
            Assert.Equal(10m, fees["CPT"]);
        }
    }
}

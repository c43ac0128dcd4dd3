/*
 * Checks ODFeeServiceImpl.calculateFee against an in-memory RateTable instead of its database DAO.
 * Fees builds the service without running its constructor and puts the table into its private
 * FeeDao field by reflection. Each test then reads the returned fee rows and which fee types and
 * jurisdictions were asked for.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using PermitServiceLayer.Service.Impl;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitService
{
    public class PermitFeeTests
    {
        /// <summary>The admin fee table (MCS_SRVC_FEE) as rates by fee type; the rest is not read.</summary>
        private class RateTable : ODFeeDao
        {
            /// <summary>
            /// Rates are keyed by admin fee type only; the jurisdiction and date given to
            /// getFeeRate do not change the rate returned.
            /// </summary>
            public readonly Dictionary<string, double> Rates = new Dictionary<string, double>();
            /// <summary>
            /// Records each lookup as "type/jurisdiction", so a test can check which rate the
            /// service asked for.
            /// </summary>
            public readonly List<string> Asked = new List<string>();
            /// <summary>
            /// A fee type missing from Rates makes the dictionary indexer throw
            /// KeyNotFoundException.
            /// </summary>
            public double getFeeRate(string adminFeeType, string baseJur, DateTime effDate) { Asked.Add(adminFeeType + "/" + baseJur); return Rates[adminFeeType]; }
            /// <summary>
            /// This and every member below throw NotSupportedException, so any call to them fails
            /// the test.
            /// </summary>
            public List<ODFeeDto> getRecordsByFeeType(string feetype, string baseJuris) { throw new NotSupportedException(); }
            public void insert(ODFeeDto mcsSrvcFeeDto) { throw new NotSupportedException(); }
            public void delete(ODFeeDto odFeeDto) { throw new NotSupportedException(); }
            public List<ODFeeDto> getRecordsByFeeTypeForUpdate(string feetype, string baseJuris, DateTime lastUpdTs) { throw new NotSupportedException(); }
            public void update(ODFeeDto odFeeDto) { throw new NotSupportedException(); }
            public void updateSrvEffectiveDate(ODFeeDto odFeeDto, DateTime newSrvcEffDt) { throw new NotSupportedException(); }
            public void updateSrvExpiryDate(ODFeeDto odFeeDto, DateTime newSrvcExpDt) { throw new NotSupportedException(); }
            public DataSet getDSRecordsByFeeTypeForAdd(int pageindex, int pagesize, string sortexpression, SortDirection direction, string feeType, string baseJuris) { throw new NotSupportedException(); }
            public DataSet getDSRecordsByFeeTypeForUpdate(int pageindex, int pagesize, string sortexpression, SortDirection direction, string feeType, string baseJuris, string lastUpdTs) { throw new NotSupportedException(); }
            public int getDSRecordCountByFeeTypeForAdd(string feeType, string baseJuris) { throw new NotSupportedException(); }
            public int getDSRecordCountByFeeTypeForUpdate(string feeType, string baseJuris, string lastUpdTs) { throw new NotSupportedException(); }
        }

        private static ODFeeDto[] Fees(string permitCode, RateTable rates)
        {
            // Made without its constructor, which opens the SQL data layer; the rates stand in for it.
            var service = (ODFeeServiceImpl)FormatterServices.GetUninitializedObject(typeof(ODFeeServiceImpl));
            // GetField with NonPublic | Instance finds only an instance field named FeeDao
            // declared on ODFeeServiceImpl itself. If the field is renamed, GetField returns null
            // and SetValue throws NullReferenceException.
            typeof(ODFeeServiceImpl).GetField("FeeDao", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, rates);
            // Every call uses base jurisdiction ON and one fixed effective date; only the permit
            // code varies.
            return service.calculateFee(new SessionContext { PermitCd = permitCode }, "ON", new DateTime(2026, 12, 1));
        }

        [Fact]
        public void ASingleTripPermitIsChargedTheStpRateOfItsJurisdiction()
        {
            var rates = new RateTable();
            rates.Rates["STP"] = 45.5;

            // The code is given in lower case and still maps to STP. Assert.Single also requires
            // exactly one fee row.
            ODFeeDto fee = Assert.Single(Fees("osst", rates));

            Assert.Equal("STP", fee.getAdminFeeType());
            Assert.Equal(45.5, fee.getAdminFeeM());
            // Exactly one lookup was made, for STP in ON.
            Assert.Equal(new[] { "STP/ON" }, rates.Asked);
        }

        [Fact]
        public void AnAnnualOversizePermitIsChargedTheAodRateOfItsJurisdiction()
        {
            var rates = new RateTable();
            rates.Rates["AOD"] = 120.0;

            ODFeeDto fee = Assert.Single(Fees("oaod", rates));

            Assert.Equal("AOD", fee.getAdminFeeType());
            Assert.Equal(120.0, fee.getAdminFeeM());
        }

        [Fact]
        public void AnUnmappedPermitHasNoAdminFeeAndAMissingRateFailsTheCalculation()
        {
            // An unknown code gives an empty array with no exception from the empty table.
            Assert.Empty(Fees("XXXX", new RateTable()));
            // OAOD maps to AOD, but the empty table has no AOD rate. The failure must reach the
            // caller as GenUtil.BusinessException, the exact type Assert.Throws requires.
            Assert.Throws<global::GenUtil.BusinessException>(() => Fees("OAOD", new RateTable()));
        }
    }
}

/*
 * Checks what two supplement DAOs bind when they update. The fee update must choose between a
 * stored original fee and a new waiver. The letter update's placeholders and parameters must match
 * one to one. Both use the recording connection set up as in the other DAO tests, with
 * default-valued settings put into the static Constants.UtilSettings only when unset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using IRPDataLayer.Standard.Dao;
using Microsoft.Extensions.Configuration;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// The SQL and parameters of 015's supplement DAOs. No database runs here: the
    /// commands are recorded and fail on execution, and the test reads the recorded command.
    /// </summary>
    public class IrpSupplementDaoSqlTests
    {
        private class RecordingDao : DaoImplSQL
        {
            public readonly InListSqlTests.RecordingConnection Connection = new InListSqlTests.RecordingConnection();

            public RecordingDao(IUtilSettings settings) : base(new ConfigurationBuilder().Build(), settings) { }

            public override IDbConnection getDatabaseConnection() => Connection;
        }

        private readonly RecordingDao dao;

        public IrpSupplementDaoSqlTests()
        {
            IUtilSettings settings = DispatchProxy.Create<IUtilSettings, InListSqlTests.DefaultSettings>();
            if (Constants.UtilSettings == null)
            {
                Constants.UtilSettings = settings;
            }
            dao = new RecordingDao(settings);
        }

        /// <summary>
        /// Keys are the full '@' names, and a name bound twice makes ToDictionary throw.
        /// </summary>
        private static Dictionary<string, object> parameters(SqlCommand command) =>
            command.Parameters.Cast<SqlParameter>().ToDictionary(p => p.ParameterName, p => p.Value);

        [Fact]
        public void AFeeUpdateKeepsTheStoredOriginalFeeAndWaiveFlagUnlessAWaiverIsSet()
        {
            VehSupFeeDaoSql feeDao = new VehSupFeeDaoSql(dao);
            // As read back by the DAO's reader: an earlier waiver of 25.00, no new waiver now.
            VehicleSuppFeeDto kept = new VehicleSuppFeeDto { AdmFeeType = "PLT", OrigAdmFeeM = 25m, WaiveFlag = "Y" };
            // As BillingCommandService.updateVehicleSupplementFees sets a new waiver.
            VehicleSuppFeeDto waived = new VehicleSuppFeeDto { AdmFeeType = "CAB", OrigAdmFeeM = 0m, WaiveFlag = "N", WaiveF = "Y", OriFeesM = 40m };

            // Each update records one command in turn, so Commands[0] belongs to kept and
            // Commands[1] to waived.
            Assert.ThrowsAny<Exception>(() => feeDao.updateMcsIrVehSupFeeDto(kept));
            Assert.ThrowsAny<Exception>(() => feeDao.updateMcsIrVehSupFeeDto(waived));

            Dictionary<string, object> first = parameters(dao.Connection.Commands[0]);
            // With WaiveF unset, the stored OrigAdmFeeM of 25 and the WaiveFlag of Y are bound.
            Assert.Equal(25m, first["@ORI_FEES_M"]);
            Assert.Equal("Y", first["@WAIVE_F"]);
            Dictionary<string, object> second = parameters(dao.Connection.Commands[1]);
            // With WaiveF set to Y, OriFeesM of 40 is bound instead of OrigAdmFeeM of 0. @WAIVE_F
            // takes Y from WaiveF although WaiveFlag is N.
            Assert.Equal(40m, second["@ORI_FEES_M"]);
            Assert.Equal("Y", second["@WAIVE_F"]);
        }

        [Fact]
        public void ASuspensionLetterUpdateBindsEachPlaceholderOnceAndNothingElse()
        {
            // Only three fields are set; every other field of the DTO keeps its default.
            SuspensionLetterDto letter = new SuspensionLetterDto { AccountNbr = 500001, LetterType = "DELQ", LetterDt = new DateTime(2026, 3, 1) };

            Assert.ThrowsAny<Exception>(() => new SuspensionLetterDaoSql(dao).UpdateIntoSuspensionLetter(letter));

            SqlCommand command = dao.Connection.Commands.Single();
            // Distinct placeholders, sorted, are compared with the sorted bound names, which are
            // not made distinct. A name bound twice or an extra binding makes the arrays differ,
            // and the ordinal comparison also requires the names to agree in case.
            string[] placeholders = Regex.Matches(command.CommandText, @"@\w+").Select(m => m.Value).Distinct().OrderBy(n => n).ToArray();
            Assert.Equal(17, placeholders.Length);
            Assert.Equal(placeholders, command.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName).OrderBy(n => n).ToArray());
        }
    }
}

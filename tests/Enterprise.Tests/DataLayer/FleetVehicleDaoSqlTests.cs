/*
 * Checks the query text and parameters that FleetVehicleDaoSql builds, by handing it a DAO whose
 * connection only records commands. Each test makes one DAO call and expects it to throw at
 * execution. It then asserts on the single recorded command: its account filter, the tail of the
 * paging query, or the sort of its row numbering.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using IRPDataLayer.Standard.Dao;
using Microsoft.Extensions.Configuration;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// The SQL that 015's FleetVehicleDaoSql builds. No database runs here: the
    /// commands are recorded and fail on execution, and the test reads the recorded command.
    /// </summary>
    public class FleetVehicleDaoSqlTests
    {
        private class RecordingDao : DaoImplSQL
        {
            public readonly InListSqlTests.RecordingConnection Connection = new InListSqlTests.RecordingConnection();

            public RecordingDao(IUtilSettings settings) : base(new ConfigurationBuilder().Build(), settings) { }

            public override IDbConnection getDatabaseConnection() => Connection;
        }

        private readonly RecordingDao dao;

        public FleetVehicleDaoSqlTests()
        {
            // Same settings setup as the error correction tests: the process-wide value is set
            // only while it is still null.
            IUtilSettings settings = DispatchProxy.Create<IUtilSettings, InListSqlTests.DefaultSettings>();
            if (Constants.UtilSettings == null)
            {
                Constants.UtilSettings = settings;
            }
            dao = new RecordingDao(settings);
        }

        [Fact]
        public void TheVinaCheckOfOneAccountFiltersOnThatAccount()
        {
            Assert.ThrowsAny<Exception>(() => new FleetVehicleDaoSql(dao).getVINForVINAChecks(1234, 2026));

            // Single also proves the method sends exactly one command before it fails.
            SqlCommand command = dao.Connection.Commands.Single();
            Assert.Contains("AND  ACCOUNT_NBR = @ACCOUNT_NBR", command.CommandText);
            // Order matters here: the expiry year is bound first and the account second.
            Assert.Equal(new[] { "@FL_EXP_CCYY_IN", "@ACCOUNT_NBR" }, command.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName));
        }

        [Fact]
        public void ThePageOfASuspendedVehicleWithNoSearchFieldsHasNoBareWhere()
        {
            // All three search fields are empty strings, so none of them may add a condition.
            Assert.ThrowsAny<Exception>(() => new FleetVehicleDaoSql(dao).fetchDeleteVehicleDtosPageNoFOSO(
                "VIN_ID", SortDirection.ASC, 1234, 1, 2026, 6, 2, "", "", "", 20));

            SqlCommand command = dao.Connection.Commands.Single();
            // The paging query must end at the derived table's alias, with nothing after it.
            Assert.EndsWith(") result", command.CommandText.TrimEnd());
            // Searches only the text after the last closing parenthesis, where a bare WHERE with
            // no condition would otherwise appear.
            Assert.DoesNotContain("where", command.CommandText.Substring(command.CommandText.LastIndexOf(')')), StringComparison.OrdinalIgnoreCase);
            // Exactly five parameters are bound when the search fields are empty.
            Assert.Equal(5, command.Parameters.Count);
        }

        [Fact]
        public void ThePageOfAVehicleToDeleteIsCountedInTheListsSort()
        {
            Assert.ThrowsAny<Exception>(() => new FleetVehicleDaoSql(dao).fetchDeleteVehicleDtosPageNo(
                "UNIT_NBR", SortDirection.DESC, 1234, 1, 2026, 6, 2, "U7", "", "", 20, new string[0]));

            // The row numbering must sort by the requested column and direction, qualified by the
            // result alias.
            Assert.Contains("over (order by result.UNIT_NBR DESC)", dao.Connection.Commands.Single().CommandText);
        }
    }
}

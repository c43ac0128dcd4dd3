/*
 * Checks that two DAOs bind the parameters their SQL needs, using the shared recording setup. A
 * DaoImplSQL subclass returns a RecordingConnection, and settings that answer with defaults go
 * into the static Constants.UtilSettings only when it is still empty. One test counts the
 * parameters of an insert; the other checks the names and order of a query's parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using GenDataLayer.Standard.Dao.Sql;
using Microsoft.Extensions.Configuration;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// 010's DAOs bind every placeholder of their SQL. No database runs here: the
    /// commands are recorded and fail on execution, and the test reads the recorded command.
    /// </summary>
    public class GenStandardDaoSqlTests
    {
        private class RecordingDao : DaoImplSQL
        {
            public readonly InListSqlTests.RecordingConnection Connection = new InListSqlTests.RecordingConnection();

            public RecordingDao(IUtilSettings settings) : base(new ConfigurationBuilder().Build(), settings) { }

            public override IDbConnection getDatabaseConnection() => Connection;
        }

        private readonly RecordingDao dao;

        public GenStandardDaoSqlTests()
        {
            IUtilSettings settings = DispatchProxy.Create<IUtilSettings, InListSqlTests.DefaultSettings>();
            if (Constants.UtilSettings == null)
            {
                Constants.UtilSettings = settings;
            }
            dao = new RecordingDao(settings);
        }

        [Fact]
        public void ACountyInsertBindsAllSeventeenColumns()
        {
            // Only two fields are set, so the count of 17 below shows that the insert binds every
            // column whether or not its value was set.
            CdCountyDto county = new CdCountyDto { CntyName = "ALBANY", Jur = "NY" };

            Assert.ThrowsAny<Exception>(() => new CdCountyDaoSql(dao).insertCdCountyDto(county));

            SqlCommand command = dao.Connection.Commands.Single();
            Assert.Equal(17, command.Parameters.Count);
            // The name is matched exactly as the DAO spells it, since the comparison is an ordinal
            // string match.
            Assert.Contains("@VENDER_ACC", command.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName));
        }

        [Fact]
        public void TheUserListOfTheActivityTotalsBindsItsTwoDates()
        {
            Assert.ThrowsAny<Exception>(() => new ActivityLogDaoSql(dao).getTotNoOfActivities(new DateTime(2026, 3, 1), new DateTime(2026, 3, 31)));

            // Only the first recorded command is checked. It must bind exactly these two names, in
            // this order.
            SqlCommand command = dao.Connection.Commands.First();
            Assert.Equal(new[] { "@USER_TS", "@USER_TS_IN" }, command.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName));
        }
    }
}

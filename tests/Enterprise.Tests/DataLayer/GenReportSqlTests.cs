/*
 * Runs two report queries of the Gen DAOs through a DaoImplSQL subclass whose connection records
 * commands. The tests check the parameter order of one query and the T-SQL syntax of the other.
 * Setup matches the other recording tests: settings from a DispatchProxy that answers with
 * defaults, stored in the static Constants.UtilSettings only if none is set yet.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using GenDataLayer.Standard.Dao.Sql;
using Microsoft.Extensions.Configuration;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// Report queries of the Gen DAOs, run against a connection that records its commands and
    /// fails on execution.
    /// </summary>
    public class GenReportSqlTests
    {
        private class RecordingDao : DaoImplSQL
        {
            public readonly InListSqlTests.RecordingConnection Connection = new InListSqlTests.RecordingConnection();

            public RecordingDao(IUtilSettings settings) : base(new ConfigurationBuilder().Build(), settings) { }

            public override IDbConnection getDatabaseConnection() => Connection;
        }

        private readonly RecordingDao dao;

        public GenReportSqlTests()
        {
            IUtilSettings settings = DispatchProxy.Create<IUtilSettings, InListSqlTests.DefaultSettings>();
            if (Constants.UtilSettings == null)
            {
                Constants.UtilSettings = settings;
            }
            dao = new RecordingDao(settings);
        }

        [Fact]
        public void AdminOverrideReportForAllUsersFromADateAtOneOfficeBindsTheOffice()
        {
            McsEventLogDaoSql eventLogDao = new McsEventLogDaoSql(dao);

            // The user id is empty, the to-date is MinValue and the array is empty. The expected
            // list still holds both user and date parameters, and office L01 is what should add
            // @OFFICE_ID.
            Assert.ThrowsAny<Exception>(() => eventLogDao.getEventLogAdminOverrideDetails("", new DateTime(2024, 3, 1), DateTime.MinValue,
                new string[0], "L01", "ALL"));

            SqlCommand command = dao.Connection.Commands.Single();
            // The names are compared as an ordered array, so this also pins the order in which the
            // DAO adds its parameters.
            Assert.Equal(new[] { "@USER_ID", "@FROM_EVENT_TS", "@TO_EVENT_TS", "@OFFICE_ID" },
                command.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName).ToArray());
        }

        [Fact]
        public void InventoryStatisticsQueryIsValidSql()
        {
            McsInventoryDaoSql inventoryDao = new McsInventoryDaoSql(dao);
            // The method takes the total by ref; this test never reads it back.
            int totalCount = -1;

            Assert.ThrowsAny<Exception>(() => inventoryDao.getMcsInventoryDtoForStatus("", "", "", "", "", SortDirection.ASC, 25, ref totalCount, 1));

            // Only the first recorded command is parsed. TSql160Parser, with quoted identifiers
            // on, collects syntax errors into the list instead of throwing. Comparing the messages
            // to an empty list makes a failure print them.
            new TSql160Parser(true).Parse(new StringReader(dao.Connection.Commands.First().CommandText), out IList<ParseError> errors);
            Assert.Empty(errors.Select(e => e.Message));
        }
    }
}

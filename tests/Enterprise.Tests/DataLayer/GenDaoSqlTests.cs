/*
 * Checks the SQL text and parameters that two DAO queries build, without a database. Each query
 * runs through a DaoImplSQL subclass whose connection records every command it creates. The
 * constructor makes settings from a DispatchProxy that answers with defaults and stores them in
 * the static Constants.UtilSettings only while it is still null. Each test calls one DAO method,
 * expects it to throw once execution is tried, and then inspects the single recorded command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using GenDataLayer.Standard.Dao.Sql;
using Microsoft.Extensions.Configuration;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// The SQL that 010's DAOs build for plain input, read from the recorded command as in
    /// InListSqlTests: no database runs, and execution fails after the command is recorded.
    /// </summary>
    public class GenDaoSqlTests
    {
        /// <summary>
        /// Overriding getDatabaseConnection makes the DAO methods under test build their commands
        /// on the recording connection; the empty configuration supplies no connection settings at
        /// all.
        /// </summary>
        private class RecordingDao : DaoImplSQL
        {
            public readonly InListSqlTests.RecordingConnection Connection = new InListSqlTests.RecordingConnection();

            public RecordingDao(IUtilSettings settings) : base(new ConfigurationBuilder().Build(), settings) { }

            public override IDbConnection getDatabaseConnection() => Connection;
        }

        private readonly RecordingDao dao;

        public GenDaoSqlTests()
        {
            IUtilSettings settings = DispatchProxy.Create<IUtilSettings, InListSqlTests.DefaultSettings>();
            // Constants.UtilSettings is static and shared by every test class, so it is set only
            // when no earlier constructor has set it, and later instances leave the first proxy in
            // place.
            if (Constants.UtilSettings == null)
            {
                Constants.UtilSettings = settings;
            }
            dao = new RecordingDao(settings);
        }

        [Fact]
        public void CodeTablesByListOfNamesFilterOnTableNameBeforeTheOrderBy()
        {
            // Each name is written quoted into an IN list in the SQL text. The match below
            // requires the WHERE clause before ORDER BY and nothing after ORDER BY TABLE_CD except
            // whitespace.
            Assert.ThrowsAny<Exception>(() => new CodeTableDaoSql(dao).getCodeTableDtosByListOfTableName(new List<string> { "STATE", "COUNTRY" }));

            string sql = dao.Connection.Commands.Single().CommandText;
            Assert.Matches(@"WHERE\s+TABLE_NAME in \('STATE','COUNTRY'\)\s+ORDER\s+BY TABLE_CD\s*$", sql);
        }

        [Fact]
        public void DepositDateLedgerWithOnlyAToDateBindsEveryParameterItsSqlNames()
        {
            // All other dates are MinValue and the text filters are empty, so the test expects the
            // to-date alone to add a placeholder.
            Assert.ThrowsAny<Exception>(() => new LedgerSummaryDaoSql(dao).getAllsupplementforLedgerReport(
                DateTime.MinValue, new DateTime(2024, 3, 5), DateTime.MinValue, "", "", false, false, "DEPOSIT_DATE"));

            SqlCommand command = dao.Connection.Commands.Single();
            // Both arrays drop the '@' and are sorted, but only the placeholders are made
            // distinct. They are equal only when each placeholder is bound exactly once by that
            // name and no extra parameter is bound.
            string[] named = Regex.Matches(command.CommandText, @"@(\w+)").Select(m => m.Groups[1].Value).Distinct().OrderBy(n => n).ToArray();
            string[] bound = command.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName.TrimStart('@')).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "TO_DATE" }, named);
            Assert.Equal(named, bound);
        }
    }
}

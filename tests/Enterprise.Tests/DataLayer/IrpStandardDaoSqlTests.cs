/*
 * Drives several IRP DAOs through the recording connection and checks three kinds of result. These
 * are bound values and counts, the T-SQL syntax of a built query, and whether a DAO's row mapper
 * accepts a row of the columns its own query selects. Setup is the shared one: settings that
 * answer with defaults, stored in the static Constants.UtilSettings only when unset, and a
 * DaoImplSQL subclass returning the recording connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using IRPDataLayer.Standard.Dao;
using Microsoft.Extensions.Configuration;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// 015's DAOs bind their placeholders with the right values. No database runs here:
    /// the commands are recorded and fail on execution, and the test reads the recorded command.
    /// </summary>
    public class IrpStandardDaoSqlTests
    {
        private class RecordingDao : DaoImplSQL
        {
            public readonly InListSqlTests.RecordingConnection Connection = new InListSqlTests.RecordingConnection();

            public RecordingDao(IUtilSettings settings) : base(new ConfigurationBuilder().Build(), settings) { }

            public override IDbConnection getDatabaseConnection() => Connection;
        }

        private readonly RecordingDao dao;

        public IrpStandardDaoSqlTests()
        {
            IUtilSettings settings = DispatchProxy.Create<IUtilSettings, InListSqlTests.DefaultSettings>();
            if (Constants.UtilSettings == null)
            {
                Constants.UtilSettings = settings;
            }
            dao = new RecordingDao(settings);
        }

        [Fact]
        public void TheVehiclesOfAnExpiredFleetAreLookedUpByItsYearAndMonth()
        {
            // The asserts below expect 6 and 2025 bound as short. Assert.Equal on object values
            // compares type as well as value, so an int 2025 would not match.
            Assert.ThrowsAny<Exception>(() => new FleetDaoSql(dao).getAllExpiredFleetVehicles(1001, 2, 6, 2025));

            SqlCommand command = dao.Connection.Commands.Single();
            var values = command.Parameters.Cast<SqlParameter>().ToDictionary(p => p.ParameterName, p => p.Value);
            Assert.Equal((short)2025, values["@FL_EXP_CCYY_IN"]);
            Assert.Equal((short)6, values["@FL_EXP_MM_IN"]);
        }

        [Fact]
        public void AVehicleSupplementDocumentUpdateBindsAllFortyThreePlaceholders()
        {
            DocuTempDto docuTemp = new DocuTempDto();
            // Only the session id is set. The test checks that it reaches @SESSION_ID_IN and that
            // the parameter count is 43 all the same.
            docuTemp.setSessionId("S1");

            Assert.ThrowsAny<Exception>(() => new DocuTempDaoSql(dao).updateVehSuppTable(docuTemp));

            SqlCommand command = dao.Connection.Commands.Single();
            Assert.Equal(43, command.Parameters.Count);
            Assert.Equal("S1", command.Parameters.Cast<SqlParameter>().Single(p => p.ParameterName == "@SESSION_ID_IN").Value);
        }

        [Fact]
        public void FeeScheduleSearchWithoutASortColumnIsValidSql()
        {
            int totalCount = 10;

            // Every text filter is left empty except CA, and the sort column is empty, which is
            // the case named by the test.
            Assert.ThrowsAny<Exception>(() => new StagRateDaoSql(dao).getstagrateinformation("", "", -1, "", "", -1, "CA", -1, "", "",
                -1, "", SortDirection.Asc, 25, ref totalCount));

            // The last recorded command is parsed. The parser collects syntax errors into the list
            // rather than throwing.
            new TSql160Parser(true).Parse(new StringReader(dao.Connection.Commands.Last().CommandText), out IList<ParseError> errors);
            Assert.Empty(errors.Select(e => e.Message));
        }

        [Fact]
        public void TheCurrentSupplementsWeightGroupsAreFetchedWithValidSql()
        {
            // The second constructor argument is null, and only the single recorded command's SQL
            // is parsed.
            Assert.ThrowsAny<Exception>(() => new WeightGroupDaoSql(dao, null).getWeightGroupDtosForCurrentSupplement(1001, 2, 2026, 6, 1));

            new TSql160Parser(true).Parse(new StringReader(dao.Connection.Commands.Single().CommandText), out IList<ParseError> errors);
            Assert.Empty(errors.Select(e => e.Message));
        }

        [Fact]
        public void AWebProcessRecordFoundByStatusCanBeRead()
        {
            WebProcessingDaoSql webProcessing = new WebProcessingDaoSql(dao);
            Assert.ThrowsAny<Exception>(() => webProcessing.fetchWebProcessingInfoByStatus(1001, 0, 0, 0, 0, "PEN", ""));

            // An empty row of the columns the query selects.
            string text = dao.Connection.Commands.Single().CommandText;
            DataTable row = new DataTable();
            // Substring(6, ...) skips the six letters of SELECT and takes the text up to the first
            // ' FROM ' as the column list. Each comma-separated, trimmed name becomes a column,
            // which holds only while the select list has no commas inside expressions.
            foreach (string column in text.Substring(6, text.IndexOf(" FROM ", StringComparison.Ordinal) - 6).Split(','))
            {
                row.Columns.Add(column.Trim());
            }
            // Rows.Add() with no values makes one row whose fields are all DBNull, so the mapper
            // must accept DBNull in every column the query selects.
            row.Rows.Add();
            IDataReader reader = row.CreateDataReader();
            // Read moves the reader onto that single row; before it, the reader has no current
            // row.
            reader.Read();
            Assert.NotNull(webProcessing.rsToDto(reader));
        }
    }
}

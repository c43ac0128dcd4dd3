/*
 * Holds the shared fakes used by the recording tests and the IN-list tests themselves.
 * DefaultSettings answers any IUtilSettings member with the default of its return type.
 * RecordingConnection hands out SqlCommand objects and keeps them, and the other test classes in
 * this namespace reuse both. Each test here calls a cash drawer DAO with a delimited string,
 * expects a throw once execution is tried, and compares the recorded SQL text and bound values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using EntDataLayer.Standard.Dao.Sql;
using Microsoft.Extensions.Configuration;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// The IN lists that the Ent cash drawer DAOs build from a caller's list: one bound parameter
    /// per value, never the values in the SQL text. No database runs here: the connection hands
    /// out commands that are recorded and fail on execution, and the test reads the recorded
    /// command.
    /// </summary>
    public class InListSqlTests
    {
        /// <summary>Default answers for every setting, so BasicDao's schema prefixes can be built.</summary>
        public class DefaultSettings : DispatchProxy
        {
            /// <summary>
            /// Value types get a zeroed instance, so a bool setting reads false and a number reads
            /// 0. Reference types, strings included, get null. Void is excluded because
            /// Activator.CreateInstance cannot create it.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                Type type = targetMethod.ReturnType;
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }

        /// <summary>A connection that is never opened; its commands are kept for the test.</summary>
        internal class RecordingConnection : IDbConnection
        {
            /// <summary>
            /// Commands are appended in creation order, so Single, First, Last and index lookups in
            /// the tests follow the order in which the DAO created them.
            /// </summary>
            public readonly List<SqlCommand> Commands = new List<SqlCommand>();
            public string ConnectionString { get; set; } = "";
            public int ConnectionTimeout => 0;
            public string Database => "";
            /// <summary>
            /// State always reports Open, and Open and Close do nothing, so no real connection is
            /// ever made.
            /// </summary>
            public ConnectionState State => ConnectionState.Open;
            public IDbTransaction BeginTransaction() => throw new NotSupportedException();
            public IDbTransaction BeginTransaction(IsolationLevel il) => throw new NotSupportedException();
            public void ChangeDatabase(string databaseName) { }
            public void Close() { }
            public void Open() { }
            public void Dispose() { }
            /// <summary>
            /// The command is created with no Connection set, which is why executing it throws. It
            /// is recorded before being returned so the test can read its text and parameters
            /// afterwards.
            /// </summary>
            public IDbCommand CreateCommand()
            {
                SqlCommand command = new SqlCommand();
                Commands.Add(command);
                return command;
            }
        }

        private class RecordingDao : DaoImplSQL
        {
            public readonly RecordingConnection Connection = new RecordingConnection();

            public RecordingDao(IUtilSettings settings) : base(new ConfigurationBuilder().Build(), settings) { }

            public override IDbConnection getDatabaseConnection() => Connection;
        }

        private readonly RecordingDao dao;

        public InListSqlTests()
        {
            IUtilSettings settings = DispatchProxy.Create<IUtilSettings, DefaultSettings>();
            if (Constants.UtilSettings == null)
            {
                Constants.UtilSettings = settings;
            }
            dao = new RecordingDao(settings);
        }

        /// <summary>
        /// Keys are the full names with '@'. ToDictionary throws if the DAO bound the same name
        /// twice, which also fails the test.
        /// </summary>
        private static Dictionary<string, object> parameters(SqlCommand command) =>
            command.Parameters.Cast<SqlParameter>().ToDictionary(p => p.ParameterName, p => p.Value);

        [Fact]
        public void DrawerStatusesJoinedByQuoteCommaQuoteBecomeOneParameterEach()
        {
            MvCdReconDaoSql reconDao = new MvCdReconDaoSql(dao);

            // The list is passed as the text inside the outer quotes of 'O','C'. Splitting it on
            // quote-comma-quote gives O and C.
            Assert.ThrowsAny<Exception>(() => reconDao.countOpenCashDrawers("L01", "O','C"));

            SqlCommand command = dao.Connection.Commands.Single();
            // The expected text includes the space the DAO writes before the closing bracket.
            Assert.Contains("C.DR_STAT in (@DR_STAT0,@DR_STAT1 )", command.CommandText);
            Assert.DoesNotContain("'O'", command.CommandText);
            // xUnit compares dictionaries by their key/value pairs regardless of order, so this
            // pins the exact set of bound names and values.
            Assert.Equal(new Dictionary<string, object> { ["@LOC_ID"] = "L01", ["@DR_STAT0"] = "O", ["@DR_STAT1"] = "C" }, parameters(command));
        }

        [Fact]
        public void QuotedTransactionTypesKeepTheirTextAndADoubledQuoteIsOneQuote()
        {
            MvCdReconPayTypeDaoSql payTypeDao = new MvCdReconPayTypeDaoSql(dao);

            // The items are split on commas and trimmed, and surrounding single quotes are
            // removed. A doubled quote inside an item becomes one, so 'A', b ,'O''K' gives A, b
            // and O'K.
            Assert.ThrowsAny<Exception>(() => payTypeDao.getUpdCntArrayByReconIdTxnType(7, "'A', b ,'O''K'"));

            SqlCommand command = dao.Connection.Commands.Single();
            Assert.Contains("TXN_TYPE IN  ( @TXN_TYPE_0, @TXN_TYPE_1, @TXN_TYPE_2) ", command.CommandText);
            Dictionary<string, object> values = parameters(command);
            // Unlike the recon id of 0 in the next test, 7 adds a RECON_ID condition and is bound
            // as an int.
            Assert.Equal(7, values["@RECON_ID"]);
            // Strings are bound upper-cased (DaoImpl.PopulateIDbDataParameter).
            Assert.Equal("A", values["@TXN_TYPE_0"]);
            Assert.Equal("B", values["@TXN_TYPE_1"]);
            Assert.Equal("O'K", values["@TXN_TYPE_2"]);
        }

        [Fact]
        public void AnEmptyItemBetweenCommasIsBoundButATrailingCommaAddsNothing()
        {
            MvCdReconPayTypeDaoSql payTypeDao = new MvCdReconPayTypeDaoSql(dao);

            // A,,B, splits into A, an empty item, B and a trailing empty item. The middle one is
            // expected bound as an empty string and the trailing one dropped, giving parameters
            // numbered 0 to 2.
            Assert.ThrowsAny<Exception>(() => payTypeDao.getUpdCntArrayByReconIdTxnType(0, "A,,B,"));

            SqlCommand command = dao.Connection.Commands.Single();
            // A recon id of 0 adds no RECON_ID condition to the SQL.
            Assert.DoesNotContain("RECON_ID", command.CommandText);
            Assert.Equal(new Dictionary<string, object> { ["@TXN_TYPE_0"] = "A", ["@TXN_TYPE_1"] = "", ["@TXN_TYPE_2"] = "B" }, parameters(command));
        }
    }
}

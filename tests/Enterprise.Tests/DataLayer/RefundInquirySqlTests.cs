/*
 * Runs refund inquiry methods of McsRefundTransDaoSql against the recording connection and asserts
 * that the SQL they send leaves no placeholder unbound. unbound() picks the last recorded command
 * that has parameters, so each check reads the command of the latest call. xUnit builds a new
 * instance for each test, so the recorded commands start empty every time. Settings are shared as
 * in the other tests, stored in the static Constants.UtilSettings only when unset.
 */
using System;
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
using Utility.Standard.Vo.Enterprise;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// The refund inquiries of 010's McsRefundTransDaoSql: every placeholder in the SQL they send has a bound value.
    /// No database runs here: the commands are recorded and fail on execution, and the test reads the last one.
    /// </summary>
    public class RefundInquirySqlTests
    {
        private class RecordingDao : DaoImplSQL
        {
            public readonly InListSqlTests.RecordingConnection Connection = new InListSqlTests.RecordingConnection();

            public RecordingDao(IUtilSettings settings) : base(new ConfigurationBuilder().Build(), settings) { }

            public override IDbConnection getDatabaseConnection() => Connection;
        }

        private readonly RecordingDao dao;
        /// <summary>
        /// One DAO serves all calls within a test, and the second test relies on this to run two
        /// inquiries on the same instance.
        /// </summary>
        private readonly McsRefundTransDaoSql refunds;

        public RefundInquirySqlTests()
        {
            IUtilSettings settings = DispatchProxy.Create<IUtilSettings, InListSqlTests.DefaultSettings>();
            if (Constants.UtilSettings == null)
            {
                Constants.UtilSettings = settings;
            }
            dao = new RecordingDao(settings);
            refunds = new McsRefundTransDaoSql(dao);
        }

        /// <summary>The placeholders of the last command sent that have no bound parameter.</summary>
        private string[] unbound()
        {
            // Commands without parameters are skipped, so a parameterless command recorded after
            // the query does not hide it. Last throws if no command has a parameter, which fails
            // the test.
            SqlCommand command = dao.Connection.Commands.Last(c => c.Parameters.Count > 0);
            // Names are upper-cased on both sides so case alone never counts as unbound, and each
            // missing placeholder is listed once.
            var bound = command.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName.ToUpperInvariant()).ToHashSet();
            return Regex.Matches(command.CommandText, @"@\w+").Select(m => m.Value.ToUpperInvariant()).Distinct().Where(p => !bound.Contains(p)).ToArray();
        }

        [Fact]
        public void ANegativeRefundAmountIsBoundAsTheFilterItAdds()
        {
            int total = -1;
            // The amount of -25.00 is the filter under test; the other filters are left empty,
            // zero or MinValue.
            Assert.ThrowsAny<Exception>(() => refunds.getRefundDtosForInquiry("Q", -1, 0, "", DateTime.MinValue, DateTime.MinValue,
                -25.00M, 0.0M, 1, "CREATE_TS", SortDirection.Ascending, 25, ref total));

            Assert.Empty(unbound());
        }

        [Fact]
        public void AnInquiryOfTypeQAfterAPrepaymentInquiryByAccountStartsFromItsOwnQuery()
        {
            int total = -1;
            // The type E inquiry for account 1234 runs first on the same instance. The type Q
            // inquiry that follows must not carry over anything that first call built.
            Assert.ThrowsAny<Exception>(() => refunds.getRefundDetailForInquiry("E", "PEN", 1234, 0, 0M, DateTime.MinValue, 1, "CAN",
                SortDirection.Ascending, 25, ref total));
            // The ref total is set back to -1, so the second call starts as the first did.
            total = -1;
            Assert.ThrowsAny<Exception>(() => refunds.getRefundDetailForInquiry("Q", "PEN", 0, 0, 0M, DateTime.MinValue, 1, "CAN",
                SortDirection.Ascending, 25, ref total));

            Assert.Empty(unbound());
        }

        [Fact]
        public void TheDeletedVehicleRefundSearchForConfirmationSendsItsQuery()
        {
            Assert.ThrowsAny<Exception>(() => refunds.searchForRefundDeleteVehicleForConfim(1234, 0, 0, -1, "", "APP", "", 0));

            Assert.Empty(unbound());
        }
    }
}

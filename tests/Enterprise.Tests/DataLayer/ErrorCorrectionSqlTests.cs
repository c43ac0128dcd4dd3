/*
 * Checks the update and insert statements of the error correction DAOs by handing them a DAO whose
 * connection only records commands. Each test makes one DAO call and expects it to throw once
 * execution is attempted. It then reads the last command that has parameters and checks its table,
 * its parameter count, or the placeholders left unbound.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using IRPDataLayer.ErrorCorrection.Dao.Sql;
using Microsoft.Extensions.Configuration;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// Error correction updates of 015's correction DAOs: the statement is built with every placeholder bound.
    /// No database runs here: the commands are recorded and fail on execution, and the test reads the last one.
    /// </summary>
    public class ErrorCorrectionSqlTests
    {
        /// <summary>
        /// A DaoImplSQL built with an empty configuration, where only the connection is replaced.
        /// The DAOs under test still build their commands through it.
        /// </summary>
        private class RecordingDao : DaoImplSQL
        {
            public readonly InListSqlTests.RecordingConnection Connection = new InListSqlTests.RecordingConnection();

            public RecordingDao(IUtilSettings settings) : base(new ConfigurationBuilder().Build(), settings) { }

            public override IDbConnection getDatabaseConnection() => Connection;
        }

        private readonly RecordingDao dao;

        public ErrorCorrectionSqlTests()
        {
            IUtilSettings settings = DispatchProxy.Create<IUtilSettings, InListSqlTests.DefaultSettings>();
            // Constants.UtilSettings is shared by the whole process, so it is set only when no
            // earlier test has set it. The DAO always gets this instance's own settings.
            if (Constants.UtilSettings == null)
            {
                Constants.UtilSettings = settings;
            }
            dao = new RecordingDao(settings);
        }

        /// <summary>The last command sent with parameters, and its placeholders that have no bound parameter.</summary>
        private (SqlCommand command, string[] unbound) lastCommand()
        {
            // Commands without parameters are skipped, so a bare statement recorded afterwards
            // cannot hide the update. Last throws if no such command was recorded.
            SqlCommand command = dao.Connection.Commands.Last(c => c.Parameters.Count > 0);
            var bound = command.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName.ToUpperInvariant()).ToHashSet();
            // Placeholders are upper-cased on both sides and de-duplicated. For example, text with
            // @A, @B and @A where only @a is bound yields { @B }.
            string[] unbound = Regex.Matches(command.CommandText, @"@\w+").Select(m => m.Value.ToUpperInvariant()).Distinct().Where(p => !bound.Contains(p)).ToArray();
            return (command, unbound);
        }

        [Fact]
        public void UpdateRefundSendsTheRefundFlagWithTheCorrectionKey()
        {
            CorrectionDto correction = new CorrectionDto();
            correction.setAccountNbr(1234);
            correction.setCorUid(56);

            // Execution on the recording connection fails, so the call must throw, and the command
            // has already been recorded by then.
            Assert.ThrowsAny<Exception>(() => new CorrectionDaoSql(dao).updateRefund(correction));

            var (command, unbound) = lastCommand();
            Assert.Contains("AUDIT_REFUND_F", command.CommandText);
            // Exactly six parameters must be bound for the refund update.
            Assert.Equal(6, command.Parameters.Count);
            Assert.Empty(unbound);
        }

        [Fact]
        public void UpdateOfAnOriginalVehicleSupplementBindsEveryColumn()
        {
            // A default DTO is enough, because the check is that every placeholder in the
            // statement has a bound parameter, not what the values are.
            Assert.ThrowsAny<Exception>(() => new CorrectionOriginalVehicleSupplementDaoSql(dao).update(new CorrectionVehicleSupplementDto()));

            var (command, unbound) = lastCommand();
            Assert.Contains("MCS_IR_COR_ORI_VEH_SUP", command.CommandText);
            Assert.Empty(unbound);
        }

        [Fact]
        public void AnOriginalWeightIsSavedWithItsKilograms()
        {
            CorrectionWeightDto weight = new CorrectionWeightDto { WgtKgs = 11793 };
            weight.setWgtQ(26000);

            Assert.ThrowsAny<Exception>(() => new CorrectionOriginalWeightDaoSql(dao).insert(weight));

            // WgtQ holds a different number, so the parameter must carry WgtKgs itself.
            // Assert.Equal compares boxed values, so the parameter must also hold an int, not a
            // decimal or a string.
            Assert.Equal(11793, lastCommand().command.Parameters["@WGT_KGS_IN"].Value);
        }
    }
}

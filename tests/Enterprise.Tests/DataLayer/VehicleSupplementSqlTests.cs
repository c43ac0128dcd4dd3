/*
 * Runs searches, an update and the row mapper of VehicleSupplementDaoSql against the recording
 * connection. The search tests use unbound(), which takes the last recorded command with
 * parameters and lists its placeholders that have no bound parameter, ignoring case. The update
 * test reads one bound value. The last test builds a one-row reader from the columns the query
 * selects and passes it to the non-public rsToDto. The DAO is built with null as its second
 * constructor argument.
 */
using System;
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
using Utility.Standard.Vo.Enterprise;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// The reprint searches of 015's VehicleSupplementDaoSql bind every placeholder of their SQL.
    /// No database runs here: the commands are recorded and fail on execution, and the test reads the last one.
    /// </summary>
    public class VehicleSupplementSqlTests
    {
        private class RecordingDao : DaoImplSQL
        {
            public readonly InListSqlTests.RecordingConnection Connection = new InListSqlTests.RecordingConnection();

            public RecordingDao(IUtilSettings settings) : base(new ConfigurationBuilder().Build(), settings) { }

            public override IDbConnection getDatabaseConnection() => Connection;
        }

        private readonly RecordingDao dao;
        private readonly VehicleSupplementDaoSql vehicleSupplements;

        public VehicleSupplementSqlTests()
        {
            IUtilSettings settings = DispatchProxy.Create<IUtilSettings, InListSqlTests.DefaultSettings>();
            if (Constants.UtilSettings == null)
            {
                Constants.UtilSettings = settings;
            }
            dao = new RecordingDao(settings);
            vehicleSupplements = new VehicleSupplementDaoSql(dao, null);
        }

        /// <summary>The placeholders of the last command sent that have no bound parameter.</summary>
        private string[] unbound()
        {
            // Skipping commands without parameters keeps a later parameterless command from hiding
            // the query, and Last throws if none has parameters.
            SqlCommand command = dao.Connection.Commands.Last(c => c.Parameters.Count > 0);
            var bound = command.Parameters.Cast<SqlParameter>().Select(p => p.ParameterName.ToUpperInvariant()).ToHashSet();
            return Regex.Matches(command.CommandText, @"@\w+").Select(m => m.Value.ToUpperInvariant()).Distinct().Where(p => !bound.Contains(p)).ToArray();
        }

        [Fact]
        public void ACabCardReprintSearchWithABlankVinBindsEveryPlaceholder()
        {
            // The second text argument is a single space, the blank case the test name refers to.
            Assert.ThrowsAny<Exception>(() => vehicleSupplements.fetchvehiclesupplementforreprintCabcard(1, 1234, 1, 2026, 3, "ABC123", " ", ""));

            Assert.Empty(unbound());
        }

        [Fact]
        public void APreRenewalReprintSearchForAnySupplementBindsEveryPlaceholder()
        {
            Assert.ThrowsAny<Exception>(() => vehicleSupplements.fetchvehiclesupplementforreprintprerenewalTA(1, 25, "UNIT_NBR", SortDirection.ASCENDING,
                1234, 1, 2026, -1, "", "", ""));
            // Checking between the calls makes each assertion read the command of the call just
            // made.
            Assert.Empty(unbound());

            // The count method takes the same filters without the paging and sort arguments.
            Assert.ThrowsAny<Exception>(() => vehicleSupplements.fetchvehiclesupplementforreprintprerenewalTACount(1234, 1, 2026, -1, "", "", ""));
            Assert.Empty(unbound());
        }

        [Fact]
        public void AVehicleSupplementUpdateKeepsItsAdValoremFlag()
        {
            // AdmF is N and AdvalorenF is Y, so the bound flag must come from AdvalorenF.
            VehicleSupplementDto vehicle = new VehicleSupplementDto { AdmF = "N", AdvalorenF = "Y" };

            Assert.ThrowsAny<Exception>(() => vehicleSupplements.updateVehSupp(vehicle));

            // The collection is indexed by the full '@' name; the indexer throws if no such
            // parameter was bound.
            Assert.Equal("Y", dao.Connection.Commands.Single().Parameters["@ADVALOREM_F"].Value);
        }

        [Fact]
        public void APageOfVehiclesForCredentialsCanBeRead()
        {
            Assert.ThrowsAny<Exception>(() => vehicleSupplements.fetchVehicleSuppDetailsForCredentials(1234, 1, 2026, 3, 1, 1, 20));

            // An empty row of the columns the query selects; like SQL Server, DataTable refuses a column named twice.
            string text = dao.Connection.Commands.Single().CommandText;
            DataTable row = new DataTable();
            // Remove drops everything from the first ' FROM ' on. Only names written with the veh.
            // prefix in the remaining select list become columns.
            foreach (Match column in Regex.Matches(text.Remove(text.IndexOf(" FROM ", StringComparison.Ordinal)), @"veh\.(\w+)"))
            {
                row.Columns.Add(column.Groups[1].Value);
            }
            // This adds one row of DBNull values, which Read then makes current.
            row.Rows.Add();
            IDataReader reader = row.CreateDataReader();
            reader.Read();
            // rsToDto is non-public, so it is found by reflection with NonPublic | Instance.
            // Invoke wraps any exception the mapper throws in a TargetInvocationException.
            Assert.NotNull(typeof(VehicleSupplementDaoSql).GetMethod("rsToDto", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(vehicleSupplements, new object[] { reader }));
        }
    }
}

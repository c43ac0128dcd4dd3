/*
 * Calls DaoImplSQL's givePaged and givePagedCount directly with a recording connection and
 * compares the exact SQL they wrap around a query. givePaged drops the query's trailing ORDER BY
 * and numbers rows with ROW_NUMBER over the given sort. It then keeps only the rows between the
 * bounds computed from @PageIndex and @PageSize. givePagedCount drops the trailing ORDER BY and
 * wraps the rest in a count, keeping brackets balanced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Xunit;

namespace Enterprise.Tests.DataLayer
{
    /// <summary>
    /// The paging SQL that DaoImplSQL wraps around a DAO's query: the page window and the count.
    /// The connection is never opened; its commands are recorded.
    /// </summary>
    public class PagedSqlTests
    {
        /// <summary>
        /// No DAO subclass or static settings are set up here, because both methods take the
        /// connection as an argument.
        /// </summary>
        private readonly DaoImplSQL dao = new DaoImplSQL(new ConfigurationBuilder().Build(),
            DispatchProxy.Create<IUtilSettings, InListSqlTests.DefaultSettings>());

        private readonly InListSqlTests.RecordingConnection connection = new InListSqlTests.RecordingConnection();

        private static IDbDataParameter[] loc(string value) => new IDbDataParameter[] { new SqlParameter("@LOC_ID", value) };

        [Fact]
        public void AQueryOverTheClientSideLimitIsNumberedAndCutToThePageWithoutItsOwnOrderBy()
        {
            // This asks for page 3 of 25 rows sorted on A descending, with 100 as the last
            // argument. The window is rows (3 - 1) * 25 + 1 = 51 through 3 * 25 = 75.
            IDbCommand command = dao.givePaged(connection, loc("L01"), "select a, b from t where loc_id = @LOC_ID order by b", 3, 25, "A", "DESC", 100);

            // The query's own ORDER BY b is gone, leaving a space before the closing bracket. The
            // sort column and direction appear in the OVER clause, separated by two spaces.
            Assert.Equal("select RESULT.* from (select ROW_NUMBER() over (order by A  DESC) as rnum, result.* from ("
                + "select a, b from t where loc_id = @LOC_ID ) result)RESULT where RESULT.rnum between (@PageIndex - 1) * (@PageSize) + 1 and (@PageIndex) * (@PageSize)",
                command.CommandText);
            // The page number and size are bound as int parameters beside the caller's @LOC_ID.
            Assert.Equal(new Dictionary<string, object> { ["@LOC_ID"] = "L01", ["@PageIndex"] = 3, ["@PageSize"] = 25 },
                command.Parameters.Cast<IDbDataParameter>().ToDictionary(p => p.ParameterName, p => p.Value));
        }

        [Fact]
        public void AListWithoutASortFieldIsNumberedInAnyOrder()
        {
            // An empty sort field gives ORDER BY (SELECT NULL). ROW_NUMBER needs an ORDER BY in
            // its OVER clause, so rows are numbered in no set order.
            IDbCommand command = dao.givePaged(connection, loc("L01"), "select a from t where loc_id = @LOC_ID", 1, 25, "", "", 100);

            Assert.StartsWith("select RESULT.* from (select ROW_NUMBER() over (order by (select null)) as rnum, result.* from (select a from t where loc_id = @LOC_ID) result)RESULT where RESULT.rnum between",
                command.CommandText);
        }

        [Fact]
        public void TheCountWrapsTheQueryWithoutItsOrderByAndKeepsAClosingBracket()
        {
            // givePagedCount executes its command, so it throws on the recorded one. The query
            // carries its own outer brackets, and its ORDER BY sits just before the last one.
            Assert.ThrowsAny<Exception>(() => dao.givePagedCount(connection, loc("L01"), "(select a from t where loc_id = @LOC_ID order by a)"));

            IDbCommand command = connection.Commands.Single();
            // Dropping ORDER BY a also dropped the bracket after it. The count puts one back, so
            // ((...)) stays balanced.
            Assert.Equal("select count(1) as rcount from ((select a from t where loc_id = @LOC_ID ))as mytable", command.CommandText);
        }

        [Fact]
        public void ACountOfAListSortedOnAFunctionAddsNoBracket()
        {
            // Here the ORDER BY ends with the bracket of isnull(a, 0), which belongs to the
            // function, so no bracket is added back.
            Assert.ThrowsAny<Exception>(() => dao.givePagedCount(connection, loc("L01"), "select a from t where loc_id = @LOC_ID order by isnull(a, 0)"));

            Assert.Equal("select count(1) as rcount from (select a from t where loc_id = @LOC_ID )as mytable", connection.Commands.Single().CommandText);
        }

        [Fact]
        public void ACountKeepsAnOrderByInsideAWindowClause()
        {
            // The only ORDER BY sits inside OVER (...), so it is kept and the query is wrapped
            // unchanged.
            Assert.ThrowsAny<Exception>(() => dao.givePagedCount(connection, loc("L01"), "select a, row_number() over (order by a) n from t where loc_id = @LOC_ID"));

            Assert.Equal("select count(1) as rcount from (select a, row_number() over (order by a) n from t where loc_id = @LOC_ID)as mytable", connection.Commands.Single().CommandText);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using SqlServer;
using Xunit;

namespace Enterprise.Tests.SqlServerStandIn
{
    /// <summary>The SQL Server stand-in's engine: the T-SQL rules the data layers rest on.</summary>
    public class EngineTests
    {
        static ISession Open()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(dir, "s.sql"), @"CREATE TABLE dbo.J (JUR CHAR(2) NOT NULL, TS DATETIME NOT NULL, FEE DECIMAL(9,2), CONSTRAINT PK_J PRIMARY KEY (JUR, TS))
GO
CREATE SEQUENCE dbo.SEQ AS BIGINT START WITH 100 INCREMENT BY 5
GO
CREATE PROCEDURE dbo.P_ADD @JUR CHAR(2), @FEE DECIMAL(9,2) = 1, @N INT OUTPUT AS
BEGIN
  IF @FEE < 0 BEGIN RAISERROR('negative fee %s', 16, 1, @JUR); RETURN -1; END
  INSERT INTO CD_DB.dbo.J (JUR, TS, FEE) VALUES (@JUR, '2024-03-05', @FEE);
  SELECT @N = COUNT(*) FROM coo.J WITH (NOLOCK);
  RETURN @N + 10;
END");
            return Database.Open(Path.Combine(dir, "t.db"), new[] { Path.Combine(dir, "s.sql") }).OpenSession();
        }

        static Param P(string name, object v, string type) => new Param { Name = name, Value = v, Type = new SqlType(type, type == "char" ? 2 : 0, 9, 2) };

        [Fact]
        public void ProcedureOutputReturnPagingConvertSequenceAndUpdateFrom()
        {
            using var s = Open();
            var call = s.ExecuteProcedure("dbo.P_ADD", new[] { P("@JUR", "AL", "char"), P("@FEE", 2.5m, "decimal"), new Param { Name = "@N", Type = new SqlType("int"), IsOutput = true } });
            Assert.Equal(11, call.ReturnValue);
            Assert.Equal(1, call.OutputParams.Single().Value);
            var err = Assert.Throws<TSqlError>(() => s.ExecuteProcedure("P_ADD", new[] { P("@JUR", "ON", "char"), P("@FEE", -1m, "decimal"), new Param { Name = "@N", Type = new SqlType("int"), IsOutput = true } }));
            Assert.Equal("negative fee ON", err.Message);
            s.Execute("INSERT INTO dbo.J (JUR, TS, FEE) VALUES ('MX', '2024-01-02', 7), ('ON', '2023-12-31', NULL)", Array.Empty<Param>());

            var top = s.Execute("SELECT TOP (@n) JUR, CONVERT(CHAR(8), TS, 112) D, CONVERT(VARCHAR(10), TS, 101) U FROM dbo.J ORDER BY TS DESC", new[] { P("@n", 2, "int") }).Items[0].Set;
            Assert.Equal(new object[] { "AL", "20240305", "03/05/2024" }, top.Rows[0]);
            Assert.Equal(2, top.Rows.Count);

            var paged = s.Execute("select RESULT.* from (select ROW_NUMBER() over ( ORDER BY JUR) as rnum, result.* from (SELECT JUR, FEE FROM dbo.J) result) RESULT where rnum between 2 and 3", Array.Empty<Param>()).Items[0].Set;
            Assert.Equal(new object[] { 2, "MX", 7.00m }, paged.Rows[0]);
            Assert.Equal("decimal", paged.Columns[2].Type.Name);

            var seq = s.Execute("SELECT NEXT VALUE FOR dbo.SEQ AS A; SELECT NEXT VALUE FOR SEQ AS B", Array.Empty<Param>());
            Assert.Equal(new object[] { 100L, 105L }, seq.Items.Select(i => i.Set.Rows[0][0]));

            var upd = s.Execute("UPDATE A SET A.FEE = B.FEE + 1 FROM dbo.J A INNER JOIN dbo.J B ON B.JUR = 'MX' WHERE A.JUR = @j", new[] { P("@j", "on", "char") });
            Assert.Equal(1L, upd.Items[0].RowCount);
            Assert.Equal(8.00m, s.Execute("SELECT FEE FROM J WHERE JUR = 'ON'", Array.Empty<Param>()).Items[0].Set.Rows[0][0]);
        }
    }
}

using System;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The purge batch (API/ENTBatchProcess/executePurgeBatchProcess) on the batch output folder (004's output.path,
    /// pointed at a folder of the test's own; IsPurgeAllow Y, MonthRangeSafetyForPurgeReports 6): a report three years old
    /// and one of today; counted only in mode V, purged in update mode, the new one kept; a limit inside the safety range refused.
    /// </summary>
    public class PurgeBatchTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public PurgeBatchTests(CashierProgram program) { this.program = program; }

        [Fact]
        public void The_purge_batch_deletes_the_output_older_than_its_months_and_keeps_the_rest()
        {
            string folder = Directory.CreateTempSubdirectory("purge-output").FullName;
            program.Configure("outPutFiles", "output.path", folder + "/");
            program.Configure("config", "IsPurgeAllow", "Y");
            program.Configure("config", "MonthRangeSafetyForPurgeReports", "6");
            Directory.CreateDirectory(Path.Combine(folder, "Reports"));
            string old = Path.Combine(folder, "Reports", "old.pdf"), recent = Path.Combine(folder, "Reports", "recent.pdf");
            File.WriteAllText(old, "old");
            File.SetLastWriteTime(old, DateTime.Today.AddYears(-3));
            File.WriteAllText(recent, "recent");
            using var http = new HttpClient { Timeout = TimeSpan.FromMinutes(3) };
            JsonElement run(string query) => JsonDocument.Parse(http.GetStringAsync(program.Url("/API/ENTBatchProcess/executePurgeBatchProcess?" + query)).Result).RootElement;

            JsonElement counted = run("months=12&operationMode=V");
            Assert.True(counted.GetProperty("SuccessFlag").GetBoolean(), counted.ToString());
            Assert.Equal(1, counted.GetProperty("TotalRecords").GetInt32());
            Assert.True(File.Exists(old));                                                    // V only counts

            JsonElement purged = run("months=12&operationMode=U");
            Assert.True(purged.GetProperty("SuccessFlag").GetBoolean(), purged.ToString());
            Assert.Equal(1, purged.GetProperty("SuccessRecords").GetInt32());
            Assert.False(File.Exists(old));
            Assert.True(File.Exists(recent));

            JsonElement refused = run("months=1&operationMode=U");                              // inside the 6 months kept
            Assert.False(refused.GetProperty("SuccessFlag").GetBoolean());
            Assert.True(File.Exists(recent));
            Directory.Delete(folder, true);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// Issue 37: the clearing house data load (batch CLR) from 019's batch page: a clearing-house file in the clearing-house
    /// folder, picked in the page's file grid and run.
    /// </summary>
    [Collection("IRP site")]
    public class ClearingHouseLoadTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite program;

        public ClearingHouseLoadTests(IrpSite program) { this.program = program; }

        /// <summary>A record of the clearing-house file: its fields placed at their columns, the rest blank.</summary>
        private static string Record(int length, params (int at, string text)[] fields)
        {
            char[] row = new string(' ', length).ToCharArray();
            foreach ((int at, string text) in fields) text.CopyTo(0, row, at, text.Length);
            return new string(row);
        }

        [Fact]
        public void A_clearing_house_file_picked_on_the_batch_page_stores_its_carrier()
        {
            string year = DateTime.Today.Year.ToString();
            // The header (01) of the home jurisdiction OH counting one record, then the carrier (05) of an IN account.
            string header = Record(110, (0, year), (4, "OH"), (73, "01"), (91, "000000001"));
            string carrier = Record(556, (0, year), (4, "IN"), (6, "0043210"), (13, "0001"), (17, "0001"), (21, DateTime.Today.ToString("yyyyMMdd")), (73, "05"),
                (75, "HOOSIER FREIGHT LLC"), (161, "FH"), (163, "2043210"), (170, "351234567"), (179, "HOOSIER"), (249, "5 PENN ST"), (319, "INDIANAPOLIS"), (339, "IN"),
                (341, "46204"), (401, "PO BOX 7"), (471, "INDIANAPOLIS"), (491, "IN"), (493, "46206"), (505, "US"), (508, "001000000"), (535, "OR"), (545, "00000012500"));
            string name = "CH_" + Guid.NewGuid().ToString("N") + ".txt";
            Directory.CreateDirectory("/IRP/ClearingHouseReportPath");
            File.WriteAllText(Path.Combine("/IRP/ClearingHouseReportPath", name), header + "\r\n" + carrier + "\r\n");

            IrpSite.User user = program.SignIn();
            user.Menu("BATCH PROCESS");
            // The page's file grid of the clearing-house files (its script asks it so).
            JsonElement grid = JsonDocument.Parse(user.Post("/IRP/BatchProcesses/fillGridViewJquery", ("pageFrom", "BATCH PROCESS"), ("BatchProcess", "CLR"), ("btnClick", "FTP_UPLOAD_FILES"),
                ("OperationCode", ""), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"))).RootElement;
            JsonElement file = grid.GetProperty("aaData").EnumerateArray().Single(r => r[1].GetString() == name);
            user.Menu("BATCH PROCESS");
            user.Press("Proceed", ("BatchProcess", "CLR"), ("RunDate", IrpSite.Today), ("BatchFileList[0].isSelect", "true"), ("BatchFileList[0].FullName", file[2].GetString()));
            Assert.Contains(user.Messages(), m => m.Contains("The batch process has been started."));
            for (int i = 0; i < 300 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR' AND STATUS <> 'P'")) == 0; i++) System.Threading.Thread.Sleep(200);

            Assert.True("C".Equals(program.Scalar("SELECT MAX(STATUS) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CLR'")),
                "the run failed: " + program.Scalar("SELECT TOP 1 D.ACTIVITY FROM dbo.MCS_BATCH_PROCESS_DETAIL D JOIN dbo.MCS_BATCH_PROCESS P ON P.BATCH_ID = D.BATCH_ID WHERE P.BATCH_CD = 'CLR' AND D.ACTIVITY LIKE '%EXCEPTION%'"));
            Assert.Equal("HOOSIER FREIGHT LLC", program.Scalar("SELECT LEGAL_NAME FROM dbo.MCS_IR_CLR_CUST WHERE BASE_JUR = 'IN' AND CH_ACCOUNT_NBR = 43210"));
            Assert.Equal(2043210, Convert.ToInt32(program.Scalar("SELECT USDOT FROM dbo.MCS_IR_CLR_CUST WHERE BASE_JUR = 'IN' AND CH_ACCOUNT_NBR = 43210")));
            Assert.Equal("N", program.Scalar("SELECT RECORD_STATUS FROM dbo.MCS_IR_CLR_CUST WHERE BASE_JUR = 'IN' AND CH_ACCOUNT_NBR = 43210"));
            Assert.Equal("46206", program.Scalar("SELECT MA_ZIP FROM dbo.MCS_IR_CLR_CUST WHERE BASE_JUR = 'IN' AND CH_ACCOUNT_NBR = 43210"));
            File.Delete(Path.Combine("/IRP/ClearingHouseReportPath", name));
        }
    }
}

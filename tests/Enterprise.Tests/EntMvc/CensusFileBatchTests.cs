using System.IO;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The census file load (API/ENTBatchProcess/executeUploadCensusFile): the newest file of the census folder
    /// (ReportFolderPath.Enterprise.UploadCensusFilePath), one fixed-width carrier a line, loaded into MCS_IR_PRISM_CENSUS and
    /// archived; R replaces the table, U changes a carrier only by a newer record and adds a new one.
    /// </summary>
    public class CensusFileBatchTests
    {
        // The widths the load reads a line by (PrismCensusQueryService.GetPrismCensusDtosFromFile), the fields given here only.
        private static string line(string usdot, string tin, string name, string created) =>
            "CA" + usdot.PadLeft(7, '0') + "".PadRight(24) + "E" + tin + name.PadRight(55) + "".PadRight(55) + "100 MAIN ST".PadRight(30) + "COLUMBUS".PadRight(25) + "OH43215"
            + "".PadRight(8) + "6145550100" + "100 MAIN ST".PadRight(30) + "COLUMBUS".PadRight(25) + "OH43215" + "".PadRight(8) + "A" + created + created + created + "FMCSA".PadRight(8)
            + "AYNNN" + "".PadRight(21) + name.PadRight(17).Substring(0, 17);

        private static void load(EntSite site, string mode, params string[] lines)
        {
            string folder = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.UploadCensusFilePath;
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "census_" + mode + ".txt"), lines);
            site.get("API/ENTBatchProcess/executeUploadCensusFile?operationMode=" + mode);
        }

        [Fact]
        public void A_refresh_loads_the_file_and_an_update_takes_a_newer_record_and_a_new_carrier()
        {
            using var site = new EntSite();
            load(site, "R", line("654321", "612345678", "CENSUS HAULING LLC", "20261201"));
            JsonElement refresh = JsonDocument.Parse(site.Page).RootElement;
            Assert.True(refresh.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            Assert.Equal(1, refresh.GetProperty("SuccessRecords").GetInt32());
            Assert.Equal("CENSUS HAULING LLC", ((string)site.scalar("SELECT LEGAL_NAME FROM dbo.MCS_IR_PRISM_CENSUS WHERE US_DOT_NBR = 654321")).Trim());

            load(site, "U", line("654321", "612345678", "CENSUS FREIGHT LLC", "20261210"), line("654322", "612345679", "SECOND CENSUS LINES", "20261210"));
            JsonElement update = JsonDocument.Parse(site.Page).RootElement;
            Assert.True(update.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            Assert.Equal(2, update.GetProperty("SuccessRecords").GetInt32());
            Assert.Equal("CENSUS FREIGHT LLC", ((string)site.scalar("SELECT LEGAL_NAME FROM dbo.MCS_IR_PRISM_CENSUS WHERE US_DOT_NBR = 654321")).Trim());
            Assert.Equal(2, System.Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_IR_PRISM_CENSUS")));
        }
    }
}

/*
 * Writes fixed-width carrier (C) and vehicle (V) lines into the folder the file load reads, calls
 * that batch over HTTP with operationMode=R, and checks the PRISM carrier and vehicle rows, the
 * emptied folder, and a failed run once no file is left. The search tests load a carrier the same
 * way, sign in and post the census search, then read its rows from the grid's JSON; column 0 of a
 * row is the id its view link takes. vehicles() is the setup shared by the two vehicle tests and
 * hands back a site its caller must dispose.
 */
using System.IO;
using System.Text.Json;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The carrier and vehicle file load (API/ENTBatchProcess/executeUploadCarrierNVehicleFile): the newest file of
    /// its folder (ReportFolderPath.Enterprise.UploadCarrierNVehiclePath), a fixed-width line per carrier (record type C) or
    /// vehicle (V), loaded into MCS_IR_PRISM_CARRIER and MCS_IR_PRISM_VEH and archived; with no file the run fails.
    /// </summary>
    public class CarrierVehicleFileBatchTests
    {
        [Fact]
        public void A_refresh_loads_the_carrier_and_his_vehicle_and_with_no_file_the_run_fails()
        {
            using var site = new EntSite();
            // The test writes into the same configured path the batch reads, so the file is found
            // without passing its name.
            string folder = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.UploadCarrierNVehiclePath;
            // CreateDirectory does nothing when the folder already exists, so a test need not run
            // first.
            Directory.CreateDirectory(folder);
            // The columns PrismCensusQueryService.ReadFromPrismCarrierVehicle reads: carrier USDOT, names, address, MCSIP and
            // SafeStat (blank), TIN, dates and user; vehicle USDOT, VIN, plate, jurisdiction, registration dates, make, year, dates.
            File.WriteAllLines(Path.Combine(folder, "carrier.txt"), new[]
            {
                "CC0654321" + "CENSUS HAULING LLC".PadRight(55) + "".PadRight(55) + "100 MAIN ST".PadRight(30) + "COLUMBUS".PadRight(25) + "   OH" + "43215".PadRight(10)
                    + "".PadRight(21) + "E612345678" + "20261201" + "20261201" + "FMCSA".PadRight(8),
                "CV0654321" + "1FUJGLDR0CLBP8834" + "PRP1234".PadRight(10) + "OH" + "20260101" + "20261231" + "FRHT" + "2020" + "20261201" + "20261201",
            });

            site.get("API/ENTBatchProcess/executeUploadCarrierNVehicleFile?operationMode=R");
            JsonElement run = JsonDocument.Parse(site.Page).RootElement;
            Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), site.Page);
            // Two records: the one carrier line and the one vehicle line.
            Assert.Equal(2, run.GetProperty("SuccessRecords").GetInt32());
            // Trimmed because the stored name may keep the padding the line gave it.
            Assert.Equal("CENSUS HAULING LLC", ((string)site.scalar("SELECT LEGAL_NAME FROM dbo.MCS_IR_PRISM_CARRIER WHERE US_DOT_NBR = 654321")).Trim());
            Assert.Equal("PRP1234", ((string)site.scalar("SELECT PLATE_NBR FROM dbo.MCS_IR_PRISM_VEH WHERE US_DOT_NBR = 654321 AND VIN = '1FUJGLDR0CLBP8834'")).Trim());
            // The load moves the file out, which leaves the folder empty for the second call.
            Assert.Empty(Directory.GetFiles(folder));   // archived

            site.get("API/ENTBatchProcess/executeUploadCarrierNVehicleFile?operationMode=R");
            // An empty folder makes the run report failure rather than success with zero records.
            Assert.False(JsonDocument.Parse(site.Page).RootElement.GetProperty("SuccessFlag").GetBoolean(), site.Page);
        }

        [Fact]
        public void A_loaded_carrier_is_found_by_the_carrier_search_and_its_link_opens_his_view()
        {
            using var site = new EntSite();
            string folder = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.UploadCarrierNVehiclePath;
            Directory.CreateDirectory(folder);
            File.WriteAllLines(Path.Combine(folder, "carrier.txt"), new[]
            {
                "CC0570701" + "RIDGELINE CARRIERS LLC".PadRight(55) + "".PadRight(55) + "7 HILL RD".PadRight(30) + "DAYTON".PadRight(25) + "   OH" + "45402".PadRight(10)
                    + "".PadRight(21) + "E570700701" + "20261201" + "20261201" + "FMCSA".PadRight(8),
            });
            // The load's answer is not checked here; if it failed, the search below would find no
            // row.
            site.get("API/ENTBatchProcess/executeUploadCarrierNVehicleFile?operationMode=R");

            site.signIn("ADMIN", "Admin#2000");
            site.menu("CARRIER_SEARCH");
            site.post("Census/ProcessRequest/CARRIER_SEARCH", ("form_button_Name", "CLK_PROCEED"), ("USDOTNo", "570701"));
            // The proceed post only opens the result page; the rows come from the grid endpoint,
            // filtered by USDOT with every other filter blank.
            string grid = site.grid("Census/getCarrierList", ("sColumns", "US_DOT_NBR"), ("USDOT", "570701"), ("TIN", ""), ("DbaName", ""), ("Id", ""), ("Zip", ""));
            JsonElement row = JsonDocument.Parse(grid).RootElement.GetProperty("aaData")[0];
            // The line carried 0570701 after its record type; the grid shows the USDOT zero-padded
            // to nine digits.
            Assert.Equal("000570701", row[1].GetString());
            // The row's link: the carrier on his target day (the load stamps its run, the table keeps the day).
            site.get("Census/ProcessRequest/CARRIERSEARCH_VIEW?id=" + row[0].GetString());

            Assert.Contains("RIDGELINE CARRIERS LLC", site.Text);
            // The digits of the line's E570700701 field, shown on the view.
            Assert.Contains("570700701", site.Text);
            Assert.Contains(" TARGET ", site.Text);
        }

        /// <summary>A carrier and his two vehicles loaded by the file load (R), then the vehicle search from the menu.</summary>
        private static EntSite vehicles()
        {
            var site = new EntSite();
            string folder = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.UploadCarrierNVehiclePath;
            Directory.CreateDirectory(folder);
            // Two vehicles under the same USDOT 530301, differing in VIN, plate and make; KW is
            // padded to the four-character make column.
            File.WriteAllLines(Path.Combine(folder, "carrier.txt"), new[]
            {
                "CC0530301" + "CANAL CARRIERS LLC".PadRight(55) + "".PadRight(55) + "5 RIVER RD".PadRight(30) + "TOLEDO".PadRight(25) + "   OH" + "43604".PadRight(10)
                    + "".PadRight(21) + "E530300301" + "20261201" + "20261201" + "FMCSA".PadRight(8),
                "CV0530301" + "1FUJGLDR0CLBP5303" + "PRK5303".PadRight(10) + "OH" + "20260101" + "20261231" + "FRHT" + "2020" + "20261201" + "20261201",
                "CV0530301" + "1XKAD49X0CJ530302" + "PRK5304".PadRight(10) + "OH" + "20260101" + "20261231" + "KW  " + "2019" + "20261201" + "20261201",
            });
            site.get("API/ENTBatchProcess/executeUploadCarrierNVehicleFile?operationMode=R");
            site.signIn("ADMIN", "Admin#2000");
            site.menu("VEHICLE_SEARCH");
            // Returned without disposing; each caller wraps it in using.
            return site;
        }

        [Fact]
        public void A_loaded_vehicle_is_found_by_the_vehicle_search_and_its_link_opens_its_view()
        {
            using var site = vehicles();
            site.post("Census/ProcessRequest/VEHICLE_SEARCH", ("form_button_Name", "CLK_PROCEED"), ("USDOTNo", "530301"));
            JsonElement rows = JsonDocument.Parse(site.grid("Census/getVehicleList", ("sColumns", "VIN"), ("USDOTNo", "530301"), ("VIN", ""), ("PlateNo", ""), ("Id", ""), ("Jurisdiction", ""))).RootElement.GetProperty("aaData");
            Assert.Equal(2, rows.GetArrayLength());
            // The test takes row 1 to be the second vehicle: by VIN, 1FUJ… sorts ahead of 1XKA….
            Assert.Equal("1XKAD49X0CJ530302", rows[1][1].GetString());
            site.get("Census/ProcessRequest/VEHICLE_VIEW?id=" + rows[1][0].GetString());

            Assert.Contains("value=\"PRK5304\"", site.Page);
            Assert.Contains("value=\"KW-KENWORTH\"", site.Page);       // the make with its VEHMAKE text
            Assert.Contains("value=\"OH-OHIO\"", site.Page);
            Assert.Contains("value=\"12/31/2026\"", site.Page);         // the registration's expiry
        }

        [Fact]
        public void The_vehicle_search_refuses_no_criteria_and_US_DOT_zero()
        {
            using var site = vehicles();
            // Every criterion is posted blank, which the search refuses before running.
            site.post("Census/ProcessRequest/VEHICLE_SEARCH", ("form_button_Name", "CLK_PROCEED"), ("USDOTNo", ""), ("RegJur", ""), ("TargetHistIndId", ""));
            Assert.Contains("Enter at least one search criterion.", site.Text);
            // Zero lies below the lowest USDOT the search accepts.
            site.post("Census/ProcessRequest/VEHICLE_SEARCH", ("form_button_Name", "CLK_PROCEED"), ("USDOTNo", "0"));
            Assert.Contains("US DOT # must be between 1 and 999999999.", site.Text);
        }
    }
}

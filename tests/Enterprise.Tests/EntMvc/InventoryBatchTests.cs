using System;
using System.IO;
using System.Text.Json;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The inventory batch (API/ENTBatchProcess/executeInventoryBatchProcess): the stock order file the settings name
    /// (IrpSettings.InventoryBatchFile, one fixed-width range a line) loaded: a cab card range 1000001A-1000005A stored as five
    /// issued credentials (type C) and its line marked done; a line whose first and last numbers differ in suffix marked a
    /// validation problem, nothing stored for it.
    /// </summary>
    public class InventoryBatchTests
    {
        [Fact]
        public void The_order_file_range_is_stored_credential_by_credential_and_a_bad_line_is_marked()
        {
            using var site = new EntSite();
            string file = Constants.IrpSettings.InventoryBatchFile;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            //                      order date, order nbr, first, last, type, logo, legends, format (blanks: the 7-digit layout)
            File.WriteAllLines(file, new[]
            {
                "12/14/2026" + "000123" + "1000001A" + "1000005A" + "CCD" + "  " + "   " + "        ",
                "12/14/2026" + "000124" + "2000001A" + "2000009B" + "TRL" + "  " + "   " + "        ",
            });
            try
            {
                site.get("API/ENTBatchProcess/executeInventoryBatchProcess?officeId=HQ");
                JsonElement run = JsonDocument.Parse(site.Page).RootElement;
                Assert.True(run.GetProperty("SuccessFlag").GetBoolean(), site.Page);
                Assert.Equal(5, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_INVENTORY WHERE PROD_TYPE = 'C' AND PROD_STATUS_IND = 'IST' AND PROD_CNTL_NBR BETWEEN '1000001A' AND '1000005A'")));
                Assert.Equal(5, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_INVENTORY")));
                Assert.Equal("S", site.scalar("SELECT INV_STATUS FROM dbo.MCS_INVENTORY_BATCH WHERE ORDER_NUMBER = '000123'"));
                Assert.Equal("V", site.scalar("SELECT INV_STATUS FROM dbo.MCS_INVENTORY_BATCH WHERE ORDER_NUMBER = '000124'"));
                Assert.Equal("C", site.scalar("SELECT MAX(STATUS) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'INVENTORY_BATCH_PROCESS'"));   // the run recorded completed
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

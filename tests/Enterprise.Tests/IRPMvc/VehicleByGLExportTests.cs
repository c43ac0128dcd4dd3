using System;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// 004's vehicle-by-GL export of the drawer that took an IRP supplement's cash payment (the transaction
    /// inquiry's vehicle detail page, its Excel button): the drawer's vehicle fees per GL code.
    /// </summary>
    [Collection("IRP site")]
    public class VehicleByGLExportTests : IClassFixture<VehicleByGLExportTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public VehicleByGLExportTests(Counter counter) { program = counter.Site; }

        [Fact]
        public void The_drawer_that_took_a_supplements_cash_exports_its_vehicle_fees_by_GL_code()
        {
            PaymentTests.PaidInCash(program, out int invoice);
            int drawer = Convert.ToInt32(program.Scalar("SELECT F.CASH_DR_ID FROM dbo.MV_FIN_PAY F JOIN dbo.MV_INVOICE_PAY P ON P.PAY_REF_ID = F.PAY_REF_ID WHERE P.INV_ID = " + invoice));

            var user = new IrpSite.User(program);   // 004 signed in again (its session ended on the hand back to IRP)
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Get("/Enterprise/CashDrawer/ProcessRequest/CashDrawerViewVehicleDetail?Arguments=" + drawer);
            user.Press("btnExcel");
            Assert.Contains("[I] The View Vehicles by GL Account is shown.", user.Text);

            // ExcelFileUtility writes the workbook in the older binary form (under an .xlsx name)
            IWorkbook book = new HSSFWorkbook(new MemoryStream(user.Download("/Enterprise/General/ProcessRequest/FileReportDownload")));
            ISheet sheet = book.GetSheetAt(0);
            Assert.Equal("FEE_GL_CD", sheet.GetRow(0).GetCell(0).ToString());
            Assert.Equal("4100", sheet.GetRow(1).GetCell(0).ToString());   // BMV, the administration fee's GL code
            Assert.Equal("1", sheet.GetRow(1).GetCell(3).ToString());   // one vehicle
        }
    }
}

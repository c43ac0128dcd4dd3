/*
 * Runs generateSupplementKeyedByUSer with Excel delivery over a single day, then opens the
 * workbook it writes and checks that the one permit row from the DAO shows its permit number and
 * user. Settings come from DemoSettings. The DAO result is a DataTable built by hand with the ten
 * columns set up below. A fake getReportFileName makes the output file name unique for each run.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Util;
using NPOI.SS.UserModel;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The supplements keyed by user workbook (GenerateReport.generateSupplementKeyedByUSer, Excel
    /// delivery): every keyed record is listed under its user.
    /// </summary>
    public class GenerateReportSupplementKeyedTests
    {
        public GenerateReportSupplementKeyedTests()
        {
            // xUnit builds a new instance for each test, so each test starts from the demo
            // settings.
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, GenerateReportLedgerTests.DemoSettings>();
        }

        [Fact]
        public void A_single_permit_keyed_in_the_range_is_listed_in_the_workbook()
        {
            IrpFakes fakes = new IrpFakes();
            string root = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "Enterprise.sln"))) root = Path.GetDirectoryName(root);
            fakes.Of<IAppUtil>().Returns["getServerMapPathForAsync"] = a => Path.Combine(root, "019_IRPMvc/src/IRPMvc/Core/Reports/CrystalReport.xsd");
            // The name is the first argument, then _ and a 32 hex digit GUID, then the second
            // argument. For example, "Keyed" and ".xlsx" give "Keyed_<guid>.xlsx", so repeated
            // runs never write to the same file.
            fakes.Of<IAppUtil>().Returns["getReportFileName"] = a => (string)a[0] + "_" + Guid.NewGuid().ToString("N") + (string)a[1];
            DataTable keyed = new DataTable();
            foreach (string column in new[] { "CREATE_USERID", "CAN", "PERMIT_CCYY", "PERMIT_NBR", "PERMIT_TYPE", "BUS_NAME", "DBA_NAME", "SUP_TYPE_IND", "CREATE_TS", "FINANCIAL_TRANS" })
            {
                keyed.Columns.Add(column);
            }
            // The values are given in the same order as the columns added above.
            keyed.Rows.Add("CLERK1", "100", "2026", "TP4711", "TRIP", "ACME HAULING", "ACME", "NPMT", "2026-03-02 10:15:00", "900");
            DataSet result = new DataSet();
            result.Tables.Add(keyed);
            // Every call returns the same one-row DataSet, whatever its arguments.
            fakes.Of<SupplementDao>().Returns["generateSupplementKeyedByUSer_Permit"] = a => result;
            GenerateReport report = fakes.Build<GenerateReport>();

            bool isDataFound = false;
            // The returned string is the path of the written workbook, which is opened below.
            string path = report.generateSupplementKeyedByUSer(new DateTime(2026, 3, 2), new DateTime(2026, 3, 2), "P", "X", ref isDataFound, new SessionContext());

            using (FileStream file = File.OpenRead(path))
            {
                ISheet sheet = WorkbookFactory.Create(file).GetSheetAt(0);
                // LastRowNum is zero-based, hence the +1. GetRow returns null for rows never
                // created, so those are dropped before the cells are collected as text.
                string[] cells = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null)
                    .SelectMany(r => r.Cells).Select(c => c.ToString()).ToArray();
                Assert.Contains("TP4711", cells);
                Assert.Contains("CLERK1", cells);
            }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// 019's CVIEW daily batch (CDL) from the batch page, its modes in the order a user runs them: the initialize
    /// fills the CVIEW driver tables (T0020 account, T0021 fleet, T0022 vehicle) from the day's IRP changes, then the IDR run
    /// writes the IDR files from them (the site's GenerateIDRFiles on); the baseline's initialize (CBL) moves the driver
    /// rows to history and reloads them. The fleet is paid as CredentialTests pays it (a tractor keeping the fleet's plate,
    /// its invoice paid in cash at 004's cart), for a customer of its own.
    /// </summary>
    [Collection("IRP site")]
    public class CviewDailyTests : IClassFixture<CviewDailyTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true, irpSettings: "<add key=\"GenerateIDRFiles\" value=\"Y\" />");
            internal IrpSite.User Initialized;
            internal string Status, Deleted;
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;
        private readonly Counter counter;

        public CviewDailyTests(Counter counter) { program = counter.Site; this.counter = counter; }

        /// <summary>CVIEW DAILY with the operation given, from the batch page, waited for; the run's status.</summary>
        private string daily(IrpSite.User user, string operation)
        {
            int before = Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CDL'"));
            user.Menu("BATCH PROCESS");
            user.Press("Proceed", ("BatchProcess", "CDL"), ("OperationCode", operation), ("FrmDate", IrpSite.Today), ("ToDate", IrpSite.Today));
            for (int i = 0; i < 600 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CDL' AND STATUS <> 'P'")) == before; i++) System.Threading.Thread.Sleep(200);
            return Convert.ToString(program.Scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_ID = (SELECT MAX(BATCH_ID) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CDL')"));
        }

        /// <summary>Once per site: 540001's fleet paid today and 540461's tractor deleted on its paid fleet, then the daily initialize (operation 1) run on them.</summary>
        private IrpSite.User initialized()
        {
            lock (counter)
            {
                if (counter.Initialized == null)
                {
                    VehicleTests.Customer(program, 540001, "CVIEW CARRIERS");
                    program.Execute("INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, PLATE_NBR) VALUES (990401, 990401, 540001, 1, " + (DateTime.Today.Year - 1) + ", 12, '5401PA')");
                    counter.Initialized = PaymentTests.PaidInCash(program, out _, 540001, "CVIEW CARRIERS", "1FUJGLDR0CLBP5401", null, ("IsUseExistingPlate", "true"), ("ExistingPlate", "5401PA"), ("VehDtlUnitNo", "5401"));   // its own unit: of two accounts' tractors of unit 101 the daily initialize sent one
                    PaidFleetVehicleTests.PlatesAssigned(program, "461", "461");   // a tractor paid with a plate, then deleted on its paid fleet
                    string[] row = PaidFleetVehicleTests.ToBeDeleted(program, 540461, "1XKAD49X0CJ540461", out IrpSite.User user);
                    PaidFleetVehicleTests.Deleted(user, row);
                    PaidFleetVehicleTests.billedAndPaidInCash(program, user, 540461, "ORBIT CARRIERS", 1);
                    counter.Status = daily(counter.Initialized, "1");
                    counter.Deleted = program.Scalar("SELECT IRP_STATUS_CODE FROM dbo.MCS_CVIEW_DRIVER_22 WHERE IRP_ACCOUNT_NUMBER = 540461 AND VIN = '1XKAD49X0CJ540461'") + " "
                        + program.Scalar("SELECT FLEET_STATUS_CODE FROM dbo.MCS_CVIEW_DRIVER_21 WHERE IRP_ACCOUNT_NUMBER = 540461");   // before the baseline reloads them
                }
                return counter.Initialized;
            }
        }

        [Fact]
        public void The_daily_initialize_puts_the_days_paid_account_fleet_and_vehicle_in_the_driver_tables()
        {
            initialized();

            Assert.Equal("C", counter.Status);
            Assert.Equal(1540001, Convert.ToInt32(program.Scalar("SELECT IRP_CARRIER_ID_NUMBER FROM dbo.MCS_CVIEW_DRIVER_20 WHERE IRP_ACCOUNT_NUMBER = 540001")));   // the customer's USDOT number
            Assert.Equal("4 ELM ST", program.Scalar("SELECT PHY_STREET_LINE_1 FROM dbo.MCS_CVIEW_DRIVER_20 WHERE IRP_ACCOUNT_NUMBER = 540001"));
            DateTime expires = Convert.ToDateTime(program.Scalar("SELECT FLEET_EXPIRE_DATE FROM dbo.MCS_CVIEW_DRIVER_21 WHERE IRP_ACCOUNT_NUMBER = 540001 AND FLEET_NUMBER = 1"));
            Assert.Equal(program.Scalar("SELECT FL_EXP_CCYY * 100 + FL_EXP_MM FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 540001").ToString(), (expires.Year * 100 + expires.Month).ToString());
            Assert.Equal(1, expires.AddDays(1).Day);   // the fleet's last day
            Assert.Equal("5401PA", program.Scalar("SELECT LICENSE_PLATE_NUMBER FROM dbo.MCS_CVIEW_DRIVER_22 WHERE IRP_ACCOUNT_NUMBER = 540001 AND VIN = '1FUJGLDR0CLBP5401'"));
            Assert.Equal("100", program.Scalar("SELECT IRP_STATUS_CODE FROM dbo.MCS_CVIEW_DRIVER_22 WHERE IRP_ACCOUNT_NUMBER = 540001"));   // active
        }
    
        [Fact]
        public void The_IDR_run_after_the_initialize_writes_the_account_and_fleet_files()
        {
            IrpSite.User user = initialized();
            DateTime started = DateTime.Now.AddSeconds(-1);

            Assert.Equal("C", daily(user, "10"));

            // The files of the run, in 019's output folder (the code's '\\' separators are part of their names here).
            string file(string type) => Directory.GetFiles("/tmp/enterprise-output/", "*" + type + "_OH_*.xml").Where(f => File.GetLastWriteTime(f) >= started)
                .Single(f => File.ReadAllText(f).Contains("<IRP_ACCOUNT_NUMBER>540001</IRP_ACCOUNT_NUMBER>"));
            string account = File.ReadAllText(file("IDR1")), fleet = File.ReadAllText(file("IDR2"));
            Assert.Contains("<IRP_CARRIER_ID_NUMBER>1540001</IRP_CARRIER_ID_NUMBER>", account);
            Assert.Contains("<IRP_BASE_COUNTRY>US</IRP_BASE_COUNTRY>", account);
            Assert.Contains("<NAME>CVIEW CARRIERS</NAME>", account);
            DateTime expires = Convert.ToDateTime(program.Scalar("SELECT FLEET_EXPIRE_DATE FROM dbo.MCS_CVIEW_DRIVER_21 WHERE IRP_ACCOUNT_NUMBER = 540001"));
            Assert.Contains("<FLEET_EXPIRE_DATE>" + expires.ToString("yyyy-MM-dd") + "</FLEET_EXPIRE_DATE>", fleet);
            // The driver rows written are marked sent to the IDR files.
            Assert.NotEqual(DBNull.Value, program.Scalar("SELECT IDR_XML_GEN_TS FROM dbo.MCS_CVIEW_DRIVER_20 WHERE IRP_ACCOUNT_NUMBER = 540001"));
            Assert.NotEqual(DBNull.Value, program.Scalar("SELECT IDR_XML_GEN_TS FROM dbo.MCS_CVIEW_DRIVER_21 WHERE IRP_ACCOUNT_NUMBER = 540001"));
        }
    
        [Fact]
        public void The_baseline_initialize_moves_the_driver_rows_to_history_and_reloads_the_fleets_in_force()
        {
            IrpSite.User user = initialized();
            user.Menu("BATCH PROCESS");
            user.Press("Proceed", ("BatchProcess", "CBL"), ("OperationCode", "2"));   // INITIALIZE DATA of the baseline's list
            for (int i = 0; i < 600 && Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CBL' AND STATUS <> 'P'")) == 0; i++) System.Threading.Thread.Sleep(200);

            Assert.Equal("C", program.Scalar("SELECT STATUS FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CBL'"));
            foreach (string table in new[] { "20", "21", "22" })
            {
                Assert.True(Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_CVIEW_DRIVER_" + table + "_HIST WHERE IRP_ACCOUNT_NUMBER = 540001 AND HIST_TS IS NOT NULL")) > 0, "T00" + table + " not in history");
                Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_CVIEW_DRIVER_" + table + " WHERE IRP_ACCOUNT_NUMBER = 540001")));
            }
            Assert.Equal("5401PA", program.Scalar("SELECT LICENSE_PLATE_NUMBER FROM dbo.MCS_CVIEW_DRIVER_22 WHERE IRP_ACCOUNT_NUMBER = 540001"));
        }
    
        /// <summary>A tractor deleted on its paid fleet's DEV supplement, the deletion paid: the daily initialize sends the vehicle as
        /// deleted (900), its fleet still active (100).</summary>
        [Fact]
        public void The_daily_initialize_sends_a_vehicle_deleted_on_a_paid_supplement_as_deleted()
        {
            initialized();
            Assert.Equal("D", program.Scalar("SELECT VEH_STATUS_IND FROM dbo.MCS_IR_FL_VEH WHERE ACCOUNT_NBR = 540461"));
            Assert.Equal("900 100", counter.Deleted);   // the vehicle deleted, its fleet still active
        }

        [Fact]
        public void A_daily_run_from_a_date_after_its_to_date_is_refused_on_the_page()
        {
            IrpSite.User user = program.SignIn();
            int runs = Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CDL'"));
            user.Menu("BATCH PROCESS");
            user.Press("Proceed", ("BatchProcess", "CDL"), ("OperationCode", "1"), ("FrmDate", DateTime.Today.AddDays(3).ToString("MM/dd/yyyy")), ("ToDate", IrpSite.Today));

            Assert.Contains(user.Messages(), m => m.Contains("From Date cannot be later than today."));
            Assert.Contains(user.Messages(), m => m.Contains("From Date cannot be later than To Date."));
            Assert.Equal(runs, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_BATCH_PROCESS WHERE BATCH_CD = 'CDL'")));   // no run started
        }

        [Fact]
        public void A_sales_tax_run_to_a_date_before_its_from_date_is_refused_on_the_page()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("BATCH PROCESS");
            user.Press("Proceed", ("BatchProcess", "Sales_Tax"), ("FrmDate", IrpSite.Today), ("ToDate", DateTime.Today.AddDays(-3).ToString("MM/dd/yyyy")));
            Assert.Equal(new[] { "The To Date cannot be before the From Date." }, user.Messages());   // IRPBATCH21 (was a 500: no text)
        }
    }
}

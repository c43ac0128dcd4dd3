/*
 * Checks that copying a vehicle into the daily T0022 table also writes one T0020 account row and
 * one T0021 fleet row. The vehicle DAO yields one vehicle of account 100, fleet 3, expiring 30
 * June 2026. The fleet and account fakes answer only for those keys, so the extra rows can only
 * come from lookups keyed by that vehicle. The test then counts the insert calls recorded on the
 * T0020 and T0021 DAOs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Xunit;

namespace Enterprise.Tests.IRPServiceLayer
{
    /// <summary>
    /// The daily CVIEW driver tables: a vehicle copied into T0022 brings its account (T0020) and
    /// fleet (T0021) rows along.
    /// </summary>
    public class CviewDriverDailyTests
    {
        public CviewDriverDailyTests()
        {
            IrpTestSettings.Install();
        }

        [Fact]
        public void AVehicleWithADifferentPlateAndUsdotBringsItsAccountAndFleetRows()
        {
            IrpFakes fakes = new IrpFakes();
            fakes.Of<McsCviewDriver22Dao>().Returns["getVehiclesForDiffPlateAndUSDOTForT0022"] = a => new List<McsCviewDriver22Dto>
            {
                new McsCviewDriver22Dto { IrpAccountNumber = 100, FleetNumber = 3, FleetExpireDate = new DateTime(2026, 6, 30), Vin = "VIN1" }
            };
            // The fleet is found only for account 100, fleet 3, year 2026 and month 6, the parts
            // of FleetExpireDate; the casts require an int and three shorts.
            fakes.Of<FleetDao>().Returns["fetchFleet"] = a =>
                (int)a[0] == 100 && (short)a[1] == 3 && (short)a[2] == 2026 && (short)a[3] == 6 ? new FleetDto { AccountNbr = 100 } : null;
            // The account lookup receives the account number as a long, unlike the int the fleet
            // lookup gets.
            fakes.Of<AccountDao>().Returns["fetchAccount"] = a => (long)a[0] == 100 ? new AccountDto { AccountNbr = 100 } : null;
            CviewDriverDailyCommandService service = fakes.Build<CviewDriverDailyCommandService>();

            service.executeT0022DriverProcess(DateTime.Today, DateTime.Today, new OnlineBatchProcessDto(), new StringBuilder());

            // Single, not just any: one vehicle must yield exactly one account row and one fleet
            // row.
            Assert.Single(fakes.Of<McsCviewDriver20Dao>().Calls.Where(c => c.Method == "insertMcsCviewDriver20Dto"));
            Assert.Single(fakes.Of<McsCviewDriver21Dao>().Calls.Where(c => c.Method == "insertMcsCviewDriver21Dto"));
        }
    }
}

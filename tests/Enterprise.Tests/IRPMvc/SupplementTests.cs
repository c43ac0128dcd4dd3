using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// Opening a supplement on a fleet (IRP menu, ADD VEHICLE): the account's fleets listed for the pick. The customer, IRP account and fleet are the rows the customer,
    /// account and fleet steps leave.
    /// </summary>
    public class SupplementTests : IClassFixture<IrpProgram>
    {
        private readonly IrpProgram program;

        public SupplementTests(IrpProgram program)
        {
            this.program = program;
            if (Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500001")) > 0) return;
            program.Execute(
                "INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 1, 'F', 123456789, 'A', 'B', 'IRP', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 1, 'ACME TRUCKING', 'ACME', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_IR_CLIENT (CAN, ACCOUNT_NBR, AC_STAT_IND, AC_STAT_EFF_DT, NO_SUSP_F, NO_LOCK_F, AC_LOCK_F, CASH_ONLY_F, NSF_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 500001, 'A', '2026-01-01', 'N', 'N', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_IR_FL (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_STATUS_IND, FL_EFF_DT, FL_CARRIER_TYPE_IND, CMV_FL_TYPE, REGISTRANT_NAME, FL_EXP_DAY, COMMODITY_CLASS_IND, WY_INTRA_ST_F, FL_VEH_COUNT, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 1, " + (DateTime.Today.Year + 1) + ", 12, 'A', '" + DateTime.Today.ToString("yyyy-MM-dd") + "', 'P', 'R', 'ACME TRUCKING', 31, 'G', 'N', 0, '2026-01-01', 'TEST');");
        }

        [Fact]
        public void Add_vehicle_lists_the_fleets_of_the_account_given()
        {
            // The pick of a fleet, which opens the supplement, reads the fleet's vehicles (MCS_IR_FL_VEH), a table of the
            // vehicle step that no script creates yet: tried with it made by hand, the pick opens supplement AVE (open)
            // and hands on to the vehicle page (VEHICLE_DETAILS; PaidFleetVehicleTests adds a tractor there).
            IrpProgram.User user = program.SignIn();
            user.Menu("ADD VEHICLE");
            Assert.EndsWith("/IRP/Supplement/ProcessRequest/SupplementSearch", user.Address);

            user.Post("/IRP/Supplement/ProcessRequest/SupplementSearch", ("AccountNo", "500001"), ("form_button_Name", "Proceed"));
            Assert.Contains("id=\"SupplementSearchGrid\"", user.Page);
            JObject fleets = JObject.Parse(user.Grid("/IRP/Supplement/getFeetList",
                ("sColumns", "Fl_EXP_CCYY,ACCOUNT_NBR,FL_NBR,FL_EXP_MM,FL_EXP_CCYY,CMV_FL_TYPE,"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("AccountNo", "500001"), ("FleetNbr", "0"), ("FltExpYear", "0"), ("FltExpMonth", "0")));
            string[] fleet = fleets["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "500001", "001", "12", (DateTime.Today.Year + 1).ToString() }, fleet.Skip(1).Take(4));
        }
    }
}

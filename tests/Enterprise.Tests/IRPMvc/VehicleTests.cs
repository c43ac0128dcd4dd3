/*
 * Drives the IRP vehicle screens through IrpSite's simulated user and checks the pages, the grids'
 * JSON and the database. onVehicles takes a new fleet from its weight groups to the vehicle page.
 * billedFleet goes further: it seeds a customer, saves tractors 401 and 402, resolves the
 * vehicle-count refusal through the Distance tab, and bills the supplement. The tests start from
 * one of these states and cover the vehicle list, the inquiries, the TA inquiry, the review page's
 * Back, cancelling, and the VIN checks. The class shares one IrpSite, and its rows persist, so
 * each test in this class uses its own account number.
 */
using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>The fleet's vehicles, the step after the weight groups (IrpSite).</summary>
    [Collection("IRP site")]
    public class VehicleTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite program;

        /// <summary>
        /// xUnit creates the IrpSite once for the class and hands the same instance to each test.
        /// </summary>
        public VehicleTests(IrpSite program) { this.program = program; }

        /// <summary>A new fleet's distance saved, weight group 1 (80000) added, Done: on the vehicle page.</summary>
        private IrpSite.User onVehicles(int can)
        {
            // Leaves the user on the weight group page of a new fleet for account can.
            IrpSite.User user = WeightGroupTests.OnWeightGroups(program, can);
            // WeightGroupTests.comment supplies the group's other fields. The three weights set
            // the maximum gross and both rows to 80000, the same weight tractor's
            // VehDtlMaxDesiredWeight asks for in group 1.
            var fields = new System.Collections.Generic.List<(string, string)>(WeightGroupTests.comment)
                { ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "80000") };
            // Apply saves the group, Proceed confirms it, and Done leaves the group list.
            user.Press("APPLY_BUTTON", fields.ToArray());
            user.Press("BTNPROCEED");
            user.Press("BTN_DONE");   // the fleet's groups listed
            // Fails the calling test here if the steps above did not land on the vehicle details
            // page.
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);
            return user;
        }

        /// <summary>A tractor as the vehicle page takes it.</summary>
        internal static (string, string)[] tractor(string vin, string unit) => new[]
        {
            ("VehDtlVin", vin), ("VehDtlUnitNo", unit), ("VehDtlYear", "2012"), ("VehDtlMake", "FRHT"), ("VehDtlModel", "CASCADIA"),
            ("VehDtlBodyStyle", "TT"), ("VehDtlFuleType", "D"), ("VehDtlColor", "WH"), ("VehDtlAxles", "3"), ("VehDtlCombinedAxles", "5"), ("VehDtlSeats", "2"),
            ("VehDtlUnladenWeight", "18000"), ("VehDtlWeightGroupNo", "1"), ("VehDtlMaxDesiredWeight", "80000"),
            ("VehDtlTitleJurisdiction", "OH"), ("VehDtlTitleNo", "T" + unit), ("PurchasePrice", "95000"),
            ("PurchaseDate", DateTime.Today.AddYears(-1).ToString("MM/dd/yyyy")), ("FactoryPrice", "120000"), ("OwnerDtlName", "ACME TRUCKING"),
        };

        [Fact]
        public void A_vehicle_is_added_confirmed_and_listed_on_the_fleet()
        {
            // Only this test in the class uses account 500001, so the single-value queries below
            // see only its rows.
            IrpSite.User user = onVehicles(500001);

            // Proceed only shows the review page: there are no messages, and the VIN and factory
            // price are echoed back. The second PROCEED saves the vehicle.
            user.Press("Proceed", tractor("1FUJGLDR0CLBP8834", "101"));
            Assert.Empty(user.Messages());
            Assert.Contains("1FUJGLDR0CLBP8834", user.Text);
            Assert.Contains("120000", user.Text);
            user.Press("PROCEED");

            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);   // the vehicle page again, for the next
            Assert.Contains("[I] The vehicle is added.", user.Messages());
            // The unit number lives on the registration row and the VIN on the vehicle row;
            // MCS_IR_VEH_SUP links both to the account.
            Assert.Equal("101", program.Scalar("SELECT R.UNIT_NBR FROM dbo.MCS_IR_VEH_SUP VS JOIN dbo.MCS_IR_REG R ON R.REG_ID = VS.REG_ID JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = VS.VEH_ID WHERE VS.ACCOUNT_NBR = 500001 AND V.VIN_ID = '1FUJGLDR0CLBP8834'"));
            // FACTORY_M holds FactoryPrice 120000, not PurchasePrice 95000; only one vehicle
            // exists yet, so the query has one row.
            Assert.Equal(120000m, Convert.ToDecimal(program.Scalar("SELECT R.FACTORY_M FROM dbo.MCS_IR_REG R JOIN dbo.MCS_IR_VEH_SUP VS ON VS.REG_ID = R.REG_ID WHERE VS.ACCOUNT_NBR = 500001")));
            // Grid posts the request and returns its JSON. The row starts with an empty column,
            // then the unit and the VIN.
            Assert.Contains("[\"\",\"101\",\"1FUJGLDR0CLBP8834\",", user.Grid("/IRP/VEHICLE/GetVehicleList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "UNIT_NBR,VIN_ID,TITLE_NBR,PHX_VEH_ID,SRVC_TYPE_IND,CC_PERMANENT_F"), ("iSortCol_0", "0"), ("sSortDir_0", "asc")));

            user.Press("Proceed", tractor("3AKJGLDR5HSHX1234", "102"));
            Assert.Empty(user.Messages());
            user.Press("PROCEED");
            // Post keeps the response in Page. iTotalRecords 2 proves the second vehicle was saved
            // beside the first rather than replacing it.
            user.Post("/IRP/VEHICLE/GetVehicleList", ("sEcho", "2"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "UNIT_NBR,VIN_ID,TITLE_NBR,PHX_VEH_ID,SRVC_TYPE_IND,CC_PERMANENT_F"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"));
            Assert.Contains("\"iTotalRecords\":2", user.Page);
            Assert.Contains("[\"\",\"102\",\"3AKJGLDR5HSHX1234\",", user.Page);

            // The supplement's vehicle list page: Find takes one criterion.
            user.Get("/IRP/VEHICLE/ProcessRequest/VEHICLE_SELECTION");
            // No field gives the first message and VIN plus unit the second. VIN with an empty
            // unit passes, so an empty field does not count as a criterion.
            user.Press("FIND");
            Assert.Contains("Enter at least one search criterion.", user.Messages());
            user.Press("FIND", ("CopyVIN", "3AKJGLDR5HSHX1234"), ("CopyUnitNo", "102"));
            Assert.Contains("Enter only one search criterion.", user.Messages());
            user.Press("FIND", ("CopyVIN", "3AKJGLDR5HSHX1234"), ("CopyUnitNo", ""));
            Assert.Empty(user.Messages());

            // A vehicle picked in the list (its grid's Select) opens on its details.
            user.Post("/IRP/VEHICLE/GetVehicleList", ("sEcho", "3"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "UNIT_NBR,VIN_ID,TITLE_NBR,PHX_VEH_ID,SRVC_TYPE_IND,CC_PERMANENT_F"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"));
            // Under the ascending sort on column 0, the first row is expected to be unit 101.
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"][0].ToObject<string[]>();
            Assert.Equal("101", row[1]);
            user.Get("/IRP/VEHICLE/ProcessRequest/VEHICLE_SELECTION");
            // row[9] is the value the grid's Select posts as grid_argument; with the gvVehicleList
            // target it opens that vehicle.
            user.Press("GRIDVIEW_COMMAND", ("grid_target", "gvVehicleList"), ("grid_argument", row[9]));
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);
            // The details page shows the stored values in its inputs' value attributes.
            Assert.Contains("value=\"1FUJGLDR0CLBP8834\"", user.Page);
            Assert.Contains("value=\"101\"", user.Page);
        }

        /// <summary>A customer of the agency as 004's customer pages leave it (as IrpSite seeds its two).</summary>
        internal static void Customer(IrpSite program, int can, string name)
        {
            // Inserts the client, its business row and two addresses (P and M) for can, in one
            // batch. The other numbers are derived from can so that each account gets its own: the
            // TIN is 444555000 plus the last three digits, the USDOT number is can + 1000000 and
            // PARENT_RIN is can − 495000. The address UID1 values are 2·(can % 1000) − 3 and − 2.
            // For 500004 that gives TIN 444555004, USDOT 1500004, RIN 5004 and UIDs 5 and 6.
            program.Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, USDOT_NBR, PARENT_RIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, REG_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (" + can + ", 1, 'F', " + (444555000 + can % 1000) + ", " + (can + 1000000) + ", " + (can - 495000) + ", 'A', 'B', 'ENT', 'B', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (" + can + ", 1, '" + name + "', 'ORBIT', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES (" + can + ", " + (2 * (can % 1000) - 3) + ", 'P', '4 ELM ST', 'DAYTON', 'OH', '45402', 'US', '2026-01-01', 'TEST'), (" + can + ", " + (2 * (can % 1000) - 2) + ", 'M', 'PO BOX 40', 'DAYTON', 'OH', '45402', 'US', '2026-01-01', 'TEST');");
        }

        /// <summary>A new customer's fleet with tractors 401 and 402 saved and its supplement billed (its vehicles become the fleet's, MCS_IR_FL_VEH).</summary>
        private IrpSite.User billedFleet(int can, string vin401, string vin402)
        {
            // The customer rows must exist before the fleet is started for can.
            Customer(program, can, "ORBIT CARRIERS");
            IrpSite.User user = onVehicles(can);
            user.Press("Proceed", tractor(vin401, "401"));
            user.Press("PROCEED");
            user.Press("Proceed", tractor(vin402, "402"));
            user.Press("PROCEED");
            // Done refuses two vehicles on a fleet whose distance counted one power unit; its message's link clicks the Distance tab
            // (MileageBtn): the distance as saved, its power units counted again, Proceed and Next back to the vehicles, Done to billing.
            user.Press("Done");
            // The distance saved by onVehicles counted one power unit, so Done refuses the second
            // vehicle.
            Assert.Contains("2 vehicles are on the supplement but its vehicle count is 1. To change the count: Click here!", user.Messages());
            // The link's target is taken from the MileageBtn element's inline location.href and
            // HTML-decoded, because the page encodes characters such as & inside the attribute.
            user.Get(System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(user.Page, "id=\"MileageBtn\"[^>]*location.href='([^']+)'").Groups[1].Value));
            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MileageDetail", user.Address);
            // AGR saves the distance again, counting the power units anew, and btnNext returns to
            // the vehicles.
            user.Press("AGR");
            user.Press("btnNext");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);   // the vehicle page after a tab reads its kept screen (MCS_IR_TEMP_FORM_DATA)
            user.Press("Done");
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/Billing", user.Address);
            // Saving the distance twice still leaves two MLG rows for the account, not extra
            // copies.
            Assert.Equal(2, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_MLG WHERE ACCOUNT_NBR = " + can)));   // the distance saved again keeps its rows
            // All four form statuses "C" are posted with Continue; afterwards supplement 0's
            // SUP_STAT_IND must read "I".
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            Assert.Equal("I", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0"));
            return user;
        }

        [Fact]
        public void A_saved_vehicle_is_found_by_its_VIN_and_by_its_unit()
        {
            // Both VINs are used by no other test in this class, so each search below finds
            // exactly one row.
            IrpSite.User user = billedFleet(500004, "1XKAD49X0CJ301234", "1XOIF66A2OD032919");

            // The vehicle search (VEHICLE_INQUIRY): Search by account and VIN, then its grid's rows by VIN and by unit.
            user.Menu("VEHICLE INQUIRY");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_INQUIRY", user.Address, StringComparison.OrdinalIgnoreCase);
            // Proceed checks the criteria and shows the page with the grid; the grid's rows are
            // fetched by the posts below.
            user.Press("Proceed", ("AccountNo", "500004"), ("CopyVIN", "1XOIF66A2OD032919"));
            Assert.Empty(user.Messages());
            Assert.Contains("VehInquiryGrid", user.Page);
            (string, string)[] grid(string vin, string unit) => new[] { ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,VIN_ID,PLATE_NBR,UNIT_NBR,PHX_VEH_ID,VEH_STATUS_IND,FUEL_TYPE_IND,FL_CARRIER_TYPE_IND"),
                ("AccountNo", "500004"), ("FleetNo", ""), ("FleetExpYear", ""), ("VIN", vin), ("PlateNo", ""), ("UnitNo", unit), ("FuelType", ""), ("MCSIP", ""), ("VehicleStatus", ""), ("Title", ""), ("CMVFleetType", "") };
            // grid leaves every field blank except the account, the VIN and the unit, so each post
            // filters by the account and one of the two.
            user.Post("/IRP/VEHICLE/getVehicleListForInq", grid("1XOIF66A2OD032919", ""));
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"].Single().ToObject<string[]>();
            // The checked positions are 1 for the account, 4 for the VIN and 5 for the unit.
            Assert.Equal(new[] { "500004", "1XOIF66A2OD032919", "402" }, new[] { row[1], row[4], row[5] });
            // row[12] carries the id that the row's View link opens.
            user.Get("/IRP/VEHICLE/ProcessRequest/VehicleView?id=" + row[12]);   // the row's View link
            Assert.Contains("1XOIF66A2OD032919", user.Text);
            Assert.Contains("402", user.Text);
            // A unit-only search must return just tractor 401.
            user.Post("/IRP/VEHICLE/getVehicleListForInq", grid("", "401"));
            row = Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "1XKAD49X0CJ301234", "401" }, new[] { row[4], row[5] });

            // The search page's Clear gives it blank, its Back the menu (each a 500 before: no case took the names the page posts).
            user.Menu("VEHICLE INQUIRY");
            // Clear ignores the posted account 500004 and shows an empty field.
            user.Press("btnClear", ("AccountNo", "500004"));
            Assert.Contains("name=\"AccountNo\" type=\"text\" value=\"\"", user.Page);
            user.Press("btnBack");
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
        }

        [Fact]
        public void A_vehicle_found_alone_opens_its_accounts_tree()
        {
            // The fleet is billed, so its vehicles belong to the fleet and the tree can reach
            // them.
            IrpSite.User user = billedFleet(500008, "1XKAD49X0CJ308401", "1XKTB83C1CP485055");
            user.Menu("VEHICLE INQUIRY");
            // One row found: the vehicle, vehicle transaction and vehicle maintenance inquiries' scripts ask its tree (showTreeView(data.ValueForTree)).
            foreach (string call in new[] { "getVehicleListForInq", "getVehicleTransactionInquiryListForGrid", "getVehicleListForMaintenance" })
            {
                // One superset of fields serves all three calls; each reads what it needs, and the
                // VIN narrows the result to one vehicle, so ValueForTree is returned at the JSON
                // root.
                var rows = Newtonsoft.Json.Linq.JObject.Parse(user.Grid("/IRP/VEHICLE/" + call, ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"), ("sColumns", ",ACCOUNT_NBR"),
                    ("AccountNo", "500008"), ("FleetNo", ""), ("FleetExpYear", ""), ("SupplementNo", ""), ("VIN", "1XKTB83C1CP485055"), ("SystemVIN", ""), ("PlateNo", ""), ("UnitNo", ""), ("WgtGroupNo", ""),
                    ("FuelType", ""), ("MCSIP", ""), ("VehicleStatus", ""), ("Title", ""), ("CMVFleetType", ""), ("SupplementType", ""), ("USDOT", ""), ("PermitNo", "")));
                Assert.Single(rows["aaData"]);
                // The tree comes back as a JSON string; parsing and ToString unwrap it into its
                // markup.
                string tree = Newtonsoft.Json.Linq.JToken.Parse(user.Post("/IRP/PVTreeView/getTreeView", ("args", (string)rows["ValueForTree"]))).ToString();
                Assert.Contains(">Account No - 500008</a>", tree);
                // A node ending in "-402" shows the tree reaches down to the unit.
                Assert.Contains("-402</a>", tree);   // down to the vehicle
            }
            user.Menu("VEHICLE MAINTENANCE");   // its page (view vehicleMaintenanceView) and its Search (VehMaintSearch): no page and a 500 before
            // Search with no field gives the message; with the account it passes and the page
            // carries the maintenance grid.
            user.Press("VehMaintSearch");
            Assert.Contains("Enter at least one search value.", user.Messages());
            user.Press("VehMaintSearch", ("AccountNo", "500008"));
            Assert.Empty(user.Messages());
            Assert.Contains("id=\"VehMaintenanceGrid\"", user.Page);
        }

        [Fact]
        public void A_vehicle_with_a_temporary_authority_is_found_by_the_TA_inquiry()
        {
            IrpSite.User user = billedFleet(500005, "2HSCNAPR57C401234", "2HOEWYNK15D188655");
            // The temporary authority as the payment issues it (PaymentCommandService: the vehicle's TMP_AUTH_F, the registration's
            // TVR number and expiry); a payment of a supplement with vehicles is not reached yet (the bill branch's work).
            program.Execute("UPDATE VS SET TMP_AUTH_F = 'Y' FROM dbo.MCS_IR_VEH_SUP VS JOIN dbo.MCS_IR_REG R ON R.REG_ID = VS.REG_ID WHERE VS.ACCOUNT_NBR = 500005 AND R.UNIT_NBR = '402';"
                + "UPDATE dbo.MCS_IR_REG SET TMP_AUTH_NBR = 'T500005402', TMP_AUTH_EXP_DT = DATEADD(day, 30, GETDATE()) WHERE UNIT_NBR = '402' AND REG_ID IN (SELECT REG_ID FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 500005);");

            // The SQL above sets the flag only on unit 402's vehicle supplement, so the TA inquiry
            // must find that vehicle alone.
            user.Menu("TA INQUIRY");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/TA_INQUIRY", user.Address, StringComparison.OrdinalIgnoreCase);
            user.Press("Proceed");
            Assert.Contains("Enter at least one search value.", user.Messages());   // no criterion (GEN1001)
            user.Press("Proceed", ("AccountNbr", "500005"));
            Assert.Empty(user.Messages());
            // The account alone filters the grid. Positions 1, 6, 7 and 9 are checked for the
            // account, the VIN, the unit and the TA number.
            user.Post("/IRP/VEHICLE/FillTAInqGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",ACCOUNT_NBR,FL_NBR,Fl_EXP_CCYY,FL_CARRIER_TYPE_IND,SUP_NBR,VIN_ID,UNIT_NBR,PLATE_NBR,TMP_AUTH_NBR"),
                ("AccountNo", "500005"), ("FleetNo", ""), ("FleetExpYear", ""), ("FleetExpMonth", ""), ("SupplementNo", ""), ("VIN", ""), ("UnitNo", ""), ("PlateNo", ""), ("TearNo", ""));
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "500005", "2HOEWYNK15D188655", "402", "T500005402" }, new[] { row[1], row[6], row[7], row[9] });
        }

        [Fact]
        public void The_review_pages_Back_returns_to_the_vehicle_page_as_entered()
        {
            // A fresh customer and account, so this test's rows stand apart from the others'.
            Customer(program, 530061, "KAPPA FREIGHT");
            IrpSite.User user = onVehicles(530061);
            user.Press("Proceed", tractor("1FUJGLDR0CLBP", "611"));   // a short VIN is only warned (IRPVEH073 is no error): on to the review page
            Assert.Contains("The VIN must have 17 characters.", user.Messages());

            user.Press("BACK");   // was a 500: its page (VEHICLE_TYPE_GROUP_WGT_DETAILS) existed nowhere
            // Back shows the vehicle page with the short VIN still in its input, beside the
            // vehicle list.
            Assert.Contains("value=\"1FUJGLDR0CLBP\"", user.Page);
            Assert.Contains("id=\"VehicleList\"", user.Page);
        }

        [Fact]
        public void A_supplement_with_a_vehicle_is_cancelled_once_its_vehicle_is_cancelled_from_the_vehicle_list()
        {
            Customer(program, 530062, "KAPPA FREIGHT");
            IrpSite.User user = onVehicles(530062);
            // The tractor is saved with the confirming PROCEED, so the supplement now has a
            // vehicle.
            user.Press("Proceed", tractor("1XKAD49X0CJ530621", "621"));
            user.Press("PROCEED");
            user.Get("/IRP/MILEAGE/ProcessRequest/MileageDetail");
            // BAN cancels the supplement only once it has no vehicles; here it refuses.
            user.Press("BAN");
            Assert.Contains("The supplement has vehicles: cancel each of its vehicles before the supplement.", user.Messages());   // GEN1064 (was a 500: no text)

            user.Post("/IRP/VEHICLE/GetVehicleList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", "UNIT_NBR,VIN_ID,TITLE_NBR,PHX_VEH_ID,SRVC_TYPE_IND,CC_PERMANENT_F"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"));
            // The account's only vehicle is the first row; its row[9] key opens it, as Select
            // does.
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"][0].ToObject<string[]>();
            user.Get("/IRP/VEHICLE/ProcessRequest/VEHICLE_SELECTION");
            user.Press("GRIDVIEW_COMMAND", ("grid_target", "gvVehicleList"), ("grid_argument", row[9]));
            user.Press("Cancel");   // the vehicle backed out, on to the vehicle list (was a 500: nothing answered VehicleList)
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VehicleList", user.Address);
            Assert.Contains("id=\"FIND\"", user.Page);
            // Cancel removed the vehicle's MCS_IR_VEH_SUP row, which is what the supplement's
            // cancel checks for.
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 530062")));

            user.Get("/IRP/MILEAGE/ProcessRequest/MileageDetail");
            user.Press("BAN");
            // With no vehicles left, BAN removes the supplement row itself.
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 530062")));
        }

        [Fact]
        public void A_vehicle_whose_VIN_is_short_or_not_letters_and_digits_is_refused()
        {
            IrpSite.User user = onVehicles(500002);

            // The hyphen fails the letters-and-digits check; only the end of the message is
            // matched.
            user.Press("Proceed", tractor("1FUJ-LDR0CLBP8834", "201"));
            Assert.Contains(user.Messages(), m => m.EndsWith("may hold only letters and digits."));

            // The short VIN is only a warning, as the review page test shows. No row exists
            // because the confirming PROCEED is never pressed.
            user.Press("Proceed", tractor("1FUJGLDR0CLBP", "201"));
            Assert.Contains("The VIN must have 17 characters.", user.Messages());
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 500002")));
        }
    }
}

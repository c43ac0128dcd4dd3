using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The supplements on a paid fleet's vehicles (ADD VEHICLE, DELETE VEHICLE, REPLACE TAG) and its renewal (RENEWAL). The fleet is paid as PaymentTests
    /// pays it (a tractor billed, its invoice paid in cash at 004's cart), for a customer of its own.
    /// </summary>
    [Collection("IRP site")]
    public class PaidFleetVehicleTests : IClassFixture<PaidFleetVehicleTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;

        public PaidFleetVehicleTests(Counter counter) { program = counter.Site; }

        /// <summary>The customer's fleet paid in cash, then the supplement menu item picked and the fleet picked in its grid.</summary>
        internal static IrpSite.User onPaidFleet(IrpSite program, int can, string vin, string item, Action paid = null)
        {
            VehicleTests.Customer(program, can, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, can);   // an active fleet (the new fleet page's own status)
            PaymentTests.PaidInCash(program, out _, can, "ORBIT CARRIERS", vin, user);
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0"));
            paid?.Invoke();
            return onSupplement(program, user, can, item);
        }

        /// <summary>The supplement item picked on the customer's paid fleet (its only one, picked in the supplement's fleet list), effective today.</summary>
        internal static IrpSite.User onSupplement(IrpSite program, IrpSite.User user, int can, string item)
        {
            user.Menu(item);
            user.Press("Proceed", ("AccountNo", can.ToString()), ("suppEffectiveDate", IrpSite.Today));
            Assert.Empty(user.Messages());
            string fleets = user.Post("/IRP/Supplement/getFeetList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                ("sColumns", "Fl_EXP_CCYY,ACCOUNT_NBR,FL_NBR,FL_EXP_MM,FL_EXP_CCYY,CMV_FL_TYPE,"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("AccountNo", can.ToString()), ("FleetNbr", "0"), ("FltExpYear", "0"), ("FltExpMonth", "0"));
            string[] fleet = JObject.Parse(fleets)["aaData"].Single().ToObject<string[]>();
            Assert.Equal("A - ACTIVE", fleet[6]);   // the new fleet's status (FLTSTS)
            user.Get("/IRP/Supplement/ProcessRequest/SupplementSearch");
            user.Press("Search", ("grid_argument", fleet[1] + "#" + fleet[2] + "#" + fleet[4] + "#" + fleet[3]), ("suppEffectiveDate", IrpSite.Today));
            return user;
        }

        /// <summary>The open supplement billed (its documents satisfied, its fee notice), its invoice put in a cart and paid in cash at 004's cart, as PaymentTests pays the fleet's first; the invoice's number (of the fleet given, or the account's only one).</summary>
        internal static int billedAndPaidInCash(IrpSite program, IrpSite.User user, int can, string name, int sup, string year = null, int fleet = 0)
        {
            if (!user.Address.EndsWith("/IRP/BILLING/ProcessRequest/Billing")) user.Get("/IRP/BILLING/ProcessRequest/BILLING");   // the Billing tab, unless the vehicle page's Done went on to it
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            user.Press("Continue");   // the TA box disabled on the invoice's page: only its hidden false posted
            Assert.EndsWith("/IRP/PAYMENT/ProcessRequest/InitPayment", user.Address);
            user.Press("InitPaymentProceed");   // the receipt date as the page draws it
            user.Press("InitpaymentConfirmProceed");
            Assert.EndsWith("/Enterprise/PaymentCollection/ProcessRequest/Payment_Collection", user.Address);   // pay now: the invoice put in the user's open cart, the cart page takes it on to the payment collection
            int invoice = Convert.ToInt32(program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = " + sup + (year == null ? "" : " AND FL_EXP_CCYY = " + year) + (fleet == 0 ? "" : " AND FL_NBR = " + fleet)));
            string due = Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)).ToString("0.00");
            user.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", due), ("netAmountPaid", due), ("totalAmount", due), ("outPutModelSelect", "D"));
            user.Press("PAYMENT_CONFIRM");
            return invoice;
        }

        /// <summary>DELETE VEHICLE on the customer's paid fleet: its tractor found by VIN; the vehicle's grid row (unit, VIN, plate, vehicle id, sequence).</summary>
        internal static string[] ToBeDeleted(IrpSite program, int can, string vin, out IrpSite.User user)
        {
            user = onPaidFleet(program, can, vin, "DELETE VEHICLE");
            Assert.Equal("DEV", program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 1"));   // the supplement opened
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/DELETE_VEHICLE", user.Address);
            user.Press("Find", ("VIN", vin));
            Assert.Empty(user.Messages());
            string grid = user.Post("/IRP/VEHICLE/LoadVehiclesGrd", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NBR,VIN_ID,PLATE_NBR,VEH_ID,SEQ_NBR"), ("UnitNo", ""), ("VIN", vin), ("PlateNo", ""));
            string[] row = JObject.Parse(grid)["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "101", vin }, row.Skip(1).Take(2));
            return row;
        }

        /// <summary>The grid row ticked with today's deletion date (the grid's hidden fields).</summary>
        private static (string, string)[] ticked(string[] row) => new[] { ("DeletedVehicleVMList[0].SelectFlag", "true"), ("DeletedVehicleVMList[0].UnitNbr", row[1]), ("DeletedVehicleVMList[0].VIN", row[2]),
            ("DeletedVehicleVMList[0].PlateNbr", row[3]), ("DeletedVehicleVMList[0].vehId", row[4]), ("DeletedVehicleVMList[0].seqNbr", row[5]), ("DeletedVehicleVMList[0].DeleteDate", IrpSite.Today) };

        /// <summary>The ticked vehicle deleted (plate returned, status OTH with its comment) and saved on the supplement.</summary>
        internal static void Deleted(IrpSite.User user, string[] row)
        {
            user.Get("/IRP/VEHICLE/ProcessRequest/DELETE_VEHICLE");
            user.Press("Proceed", ticked(row).Concat(new[] { ("DeletedVehicleVMList[0].PlateReturnFlag", "Y"), ("DeletedVehicleVMList[0].PlateStatusFlag", "OTH"), ("DeletedVehicleVMList[0].Comment", "SCRAPPED") }).ToArray());
            Assert.Empty(user.Messages());
            Assert.Contains(row[2], user.Text);
            user.Press("Proceed");
            Assert.Contains("The vehicles are deleted on the supplement.", user.Text);
        }

        [Fact]
        public void A_paid_fleets_vehicle_is_deleted_on_its_supplement_billed_and_paid()
        {
            string[] row = ToBeDeleted(program, 500021, "1XKAD49X0CJ302101", out IrpSite.User user);

            // The row ticked with its deletion date, Proceed: its plate return and status are asked for.
            user.Get("/IRP/VEHICLE/ProcessRequest/DELETE_VEHICLE");
            user.Press("Proceed", ticked(row));
            Assert.Contains("Plate return is required for unit 101, VIN 1XKAD49X0CJ302101.", user.Text);
            Assert.Contains("Plate Status is required for unit 101, VIN 1XKAD49X0CJ302101.", user.Text);

            // Given (plate returned, status OTH with its comment): the deletion's review page; its Proceed saves the vehicle's DEV row on the supplement.
            Deleted(user, row);
            Assert.Equal("OTH Y", program.Scalar("SELECT DEL_REASON_IND + ' ' + PLATE_RETURN_F FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 500021 AND SUP_NBR = 1 AND VEH_ID = " + row[4]));
            // Its Done (DeleteVehicle_Done; the page drew none): refused while a vehicle is ticked and not proceeded, else on to the supplement's billing.
            Assert.Contains("id=\"Done\"", user.Page);
            user.Press("Done", ticked(row));
            Assert.Equal(new[] { "Delete the selected vehicles or clear their selection before you press Done." }, user.Messages());
            user.Press("Done", ("DeletedVehicleVMList[0].SelectFlag", "false"));   // its tick cleared
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/BILLING", user.Address);

            // The deletion billed (no fee: 0.00) and its invoice paid in cash at the cart: the supplement is completed (no credentials for a deletion).
            int invoice = billedAndPaidInCash(program, user, 500021, "ORBIT CARRIERS", 1);
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(0m, program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
            Assert.Equal(new[] { "[I] The supplement is completed." }, user.Messages());
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500021 AND SUP_NBR = 1"));
            Assert.Equal(DateTime.Today, program.Scalar("SELECT DELETE_DT FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 500021 AND SUP_NBR = 1 AND VEH_ID = " + row[4]));   // the vehicle's row: deleted today

            // REPRINT DELETED VEHICLE: the deleted tractor listed (its grid's call), its row ticked as the grid posts it: its letter reprinted.
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500021 AND SUP_NBR = 1").ToString();
            user.Menu("REPRINT DELETED VEHICLE");
            user.Press("SEARCH", ("AccountNo", "500021"), ("FleetNbr", "1"), ("FltExpYear", year));
            string[] listed = JObject.Parse(user.Grid("/IRP/Reprint/FillDeleteVehicleGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("sColumns", "UNIT_NBR"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"),
                ("AccountNo", "500021"), ("FleetNo", "1"), ("FleetExpYear", year), ("FleetExpMonth", ""), ("SupNbr", ""), ("VinNbr", ""), ("plateNbr", ""), ("unitNbr", "")))["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "101", "1XKAD49X0CJ302101", "1" }, new[] { listed[1], listed[2], listed[5] });
            user.Press("GENERATE", ("SelectedElectronicDelieveryType", "D"), ("ReprintDeleteVehicleVMList[0].isSelected", "true"), ("ReprintDeleteVehicleVMList[0].VIN", listed[2]), ("ReprintDeleteVehicleVMList[0].SupNo", listed[5]));
            Assert.Contains("[I] The Delete Vehicle Letter is shown.", user.Messages());
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(user.Download("/IRP/General/ProcessRequest/FileReportDownload"), 0, 4));
        }

        [Fact]
        public void A_vehicles_deletion_is_cancelled_from_the_supplements_deleted_vehicle_list()
        {
            string[] row = ToBeDeleted(program, 560781, "1XKAD49X0CJ360781", out IrpSite.User user);
            Deleted(user, row);

            // DELETE VEHICLE's Vehicle List: the supplement's deleted vehicles, the tractor among them; its Select opens its cancel page.
            user.Get("/IRP/VEHICLE/ProcessRequest/DELETE_VEHICLE");
            user.Press("VehicleList");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/DeletedVehicleList", user.Address);
            // The list's Update (its rows as its script copies them): the deletions checked again, their review page.
            user.Press("Update", ticked(row).Concat(new[] { ("DeletedVehicleVMList[0].PlateReturnFlag", "Y"), ("DeletedVehicleVMList[0].PlateStatusFlag", "OTH"), ("DeletedVehicleVMList[0].Comment", "SCRAPPED") }).ToArray());
            Assert.Empty(user.Messages());
            Assert.Contains("101 1XKAD49X0CJ360781 YES OTH - OTHER", user.Text);
            string grid = user.Post("/IRP/VEHICLE/LoadDeletedVehiclesGrd", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NBR,VIN_ID,PLATE_NBR,VEH_ID,SEQ_NBR"), ("UnitNo", ""), ("VIN", ""), ("PlateNo", ""));
            Assert.Equal(row.Skip(1).Take(4), JObject.Parse(grid)["aaData"].Single().ToObject<string[]>().Skip(1).Take(4));
            user.Get("/IRP/VEHICLE/DeleteVehicle_Select?VehID=" + row[4] + "&SeqNbr" + row[5]);
            Assert.Contains("1XKAD49X0CJ360781", user.Text);

            // Yes (the page's confirm of the cancel): the deletion is backed out, the list shown again without it; the tractor stays on the fleet, active.
            user.Press("Yes");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/DELETED_VEHICLE_CANCEL", user.Address);
            grid = user.Post("/IRP/VEHICLE/LoadDeletedVehiclesGrd", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NBR,VIN_ID,PLATE_NBR,VEH_ID,SEQ_NBR"), ("UnitNo", ""), ("VIN", ""), ("PlateNo", ""));
            Assert.Empty(JObject.Parse(grid)["aaData"]);
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 560781 AND SUP_NBR = 1 AND SRVC_TYPE_IND = 'DEV'")));
            Assert.Equal("A", program.Scalar("SELECT VEH_STATUS_IND FROM dbo.MCS_IR_FL_VEH WHERE ACCOUNT_NBR = 560781 AND VEH_ID = " + row[4]));
            user.Get("/IRP/VEHICLE/ProcessRequest/DELETE_VEHICLE");
            user.Press("VehicleList");
            user.Press("Quit");   // the list's Quit: the IRP main menu
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
        }

        [Fact]
        public void A_deletion_entered_before_the_production_live_date_is_not_cancelled()
        {
            string[] row = ToBeDeleted(program, 560782, "1XKAD49X0CJ360782", out IrpSite.User user);
            Deleted(user, row);
            program.Execute("UPDATE dbo.MCS_IR_VEH_SUP SET CREATE_TS = '2000-01-01' WHERE ACCOUNT_NBR = 560782 AND SUP_NBR = 1");   // the deletion dated on the live date (ProductionLiveDate 01/01/2000)

            user.Get("/IRP/VEHICLE/DeleteVehicle_Select?VehID=" + row[4] + "&SeqNbr" + row[5]);
            user.Press("Yes");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/DELETED_VEHICLE_CANCEL", user.Address);   // back on the deleted vehicle list, with the refusal (GEN6040)
            Assert.Contains("The vehicle was entered before the production live date and cannot be cancelled.", user.Text);
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 560782 AND SUP_NBR = 1 AND SRVC_TYPE_IND = 'DEV'")));   // the deletion kept
        }

        [Fact]
        public void The_completed_deletions_letter_is_reprinted()
        {
            string[] row = ToBeDeleted(program, 500203, "1XKAD49X0CJ302203", out IrpSite.User user);
            Deleted(user, row);
            billedAndPaidInCash(program, user, 500203, "ORBIT CARRIERS", 1);
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500203 AND SUP_NBR = 1"));
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500203 AND SUP_NBR = 1").ToString();
            Assert.Equal("D", program.Scalar("SELECT VEH_STATUS_IND FROM dbo.MCS_IR_FL_VEH WHERE ACCOUNT_NBR = 500203 AND VEH_ID = " + row[4]));   // the tractor deleted from the fleet

            // REPRINT DELETED VEHICLE: all vehicles of the completed deletion (supplement 1) shown as the delete vehicle letter.
            user.Menu("REPRINT DELETED VEHICLE");
            user.Press("GENERATE", ("AccountNo", "500203"), ("FleetNbr", "1"), ("FltExpYear", year), ("SupNo", "1"), ("ReprintAllVehicle", "true"), ("SelectedElectronicDelieveryType", "D"));
            Assert.Contains("The Delete Vehicle Letter is shown.", user.Text);
            byte[] letter = user.Download("/IRP/General/ProcessRequest/FileReportDownload");
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(letter, 0, 4));
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_EVENT_LOG WHERE EVENT_TYPE = 'REPRINT_DELETE_VEHICLE_LETTER' AND ACCOUNT_NBR = 500203")));
        }

        [Fact]
        public void A_deleted_vehicle_reprint_of_all_vehicles_without_its_month_and_supplement_is_refused()
        {
            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT DELETED VEHICLE");
            user.Press("SEARCH", ("AccountNo", "500204"), ("FleetNbr", "1"), ("FltExpYear", DateTime.Today.Year.ToString()), ("ReprintAllVehicle", "true"));
            Assert.Equal(new[] { "Enter a valid Fleet Expiration Month.", "Enter a valid Supplement No." }, user.Messages());
        }

        [Fact]
        public void A_paid_fleets_tractor_gets_a_new_plate_on_its_replace_plate_supplement_billed_and_paid()
        {
            PlatesAssigned(program, "722", "722");   // the plate the fleet's tractor is paid with
            IrpSite.User user = onPaidFleet(program, 500022, "1XKAD49X0CJ302122", "REPLACE PLATE");
            Assert.Equal("RTG", program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500022 AND SUP_NBR = 1"));   // the supplement opened
            Assert.Empty(user.Messages());
            string vehId = program.Scalar("SELECT VEH_ID FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 500022 AND SUP_NBR = 0").ToString();
            // Go to Billing with no vehicle on the supplement: its (empty) vehicles page, whose Back shows the replace plate page again (it posted the state it came from, Main: a 500).
            user.Press("GoToBilling");
            user.Press("Back");
            Assert.Contains("id=\"GoToBilling\"", user.Page);

            // The page's grid of the fleet's plated vehicles (its data call), the tractor ticked, Proceed: its entry (the view ReplaceTag, none before: a 500).
            string grid = user.Post("/IRP/Vehicle/loadGridForReplaceTag", ("UnitNo", ""), ("VIN", ""), ("PlateNo", ""), ("sColumns", ",UNIT_NBR,VIN_ID,PLATE_NBR,"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"));
            Assert.Equal(new[] { "101", "1XKAD49X0CJ302122", "PU722" }, JObject.Parse(grid)["aaData"].Single().ToObject<string[]>().Skip(1).Take(3));
            user.Get("/IRP/VEHICLE/ProcessRequest/REPLACE_TAG_VIEW");
            user.Press("Proceed", ("ReplaceTagVMList.Index", "g0"), ("ReplaceTagVMList[g0].Vin", "1XKAD49X0CJ302122"));
            Assert.Contains("name=\"ReplaceTagVMList[0].Reason\"", user.Page);

            // Without its reason: refused on the vehicle entry (ReplaceTagEntry, a 500 for want of it).
            user.Press("Proceed", ("ViewType", "SelectVehicle"), ("ReplaceTagVMList[0].SelectFlag", "true"), ("ReplaceTagVMList[0].UnitNbr", "101"),
                ("ReplaceTagVMList[0].Vin", "1XKAD49X0CJ302122"), ("ReplaceTagVMList[0].VehId", vehId), ("ReplaceTagVMList[0].Plate", "true"), ("ReplaceTagVMList[0].UseExistingPlate", "N"), ("ReplaceTagVMList[0].Reason", ""));
            Assert.Equal(new[] { "Select the reason for vehicle 1XKAD49X0CJ302122." }, user.Messages());
            // A vanity plate (its check read the fleet the entry did not post, then SQL with its filter after ORDER BY: 500s) beside an
            // existing plate of no plate's form: refused for the existing plate alone.
            user.Press("Proceed", ("ViewType", "SelectVehicle"), ("ReplaceTagVMList[0].SelectFlag", "true"), ("ReplaceTagVMList[0].UnitNbr", "101"), ("ReplaceTagVMList[0].Vin", "1XKAD49X0CJ302122"),
                ("ReplaceTagVMList[0].VehId", vehId), ("ReplaceTagVMList[0].Plate", "true"), ("ReplaceTagVMList[0].Reason", "LILW"), ("ReplaceTagVMList[0].VanityPlateNbr", "ORBIT1"),
                ("ReplaceTagVMList[0].UseExistingPlate", "Y"), ("ReplaceTagVMList[0].ExistingPlate", "ZZ"));
            Assert.Equal(new[] { "The Plate No is not valid for vehicle 1XKAD49X0CJ302122." }, user.Messages());
            // The tractor's row on the entry with its reason, Proceed: it is taken onto the supplement for a new plate.
            user.Press("Proceed", ("ViewType", "SelectVehicle"), ("ReplaceTagVMList[0].SelectFlag", "true"), ("ReplaceTagVMList[0].UnitNbr", "101"),
                ("ReplaceTagVMList[0].Vin", "1XKAD49X0CJ302122"), ("ReplaceTagVMList[0].VehId", vehId), ("ReplaceTagVMList[0].Plate", "true"),
                ("ReplaceTagVMList[0].UseExistingPlate", "N"), ("ReplaceTagVMList[0].Reason", "LILW"), ("ReplaceTagVMList[0].ExistingPlate", ""), ("ReplaceTagVMList[0].VanityPlateNbr", ""));
            Assert.Equal(new[] { "[I] The vehicles are added to the supplement." }, user.Messages());
            user.Press("ShowSupplementData");   // its plates checked with the licensing system (the view REPLACE_TAG, none before)
            Assert.Equal(new[] { "[I] The plates match the licensing system." }, user.Messages());
            Assert.Equal("RTG Y LILW", program.Scalar("SELECT SRVC_TYPE_IND + ' ' + NEW_PLATE_F + ' ' + DEL_REASON_IND FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 500022 AND SUP_NBR = 1 AND VEH_ID = " + vehId));   // a new plate, for reason LILW
            // Its reason changed on the supplement's vehicles: ticked, Save, its confirmation (ReplaceTagPlates: none before, a 500), Proceed (REPLACE_TAG).
            user.Press("ViewVehicles");
            user.Press("Save", ("ReplaceTagVMList[0].SelectFlag", "true"), ("ReplaceTagVMList[0].Reason", "RTND"));
            user.Press("Proceed");
            Assert.Equal(new[] { "[I] The vehicles are updated on the supplement." }, user.Messages());
            Assert.Equal("RTND", program.Scalar("SELECT DEL_REASON_IND FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 500022 AND SUP_NBR = 1 AND VEH_ID = " + vehId));
            user.Press("GoToBilling");   // the supplement's vehicles counted (VehiclesProcessed, which the pages did not post: its vehicles' page again)
            Assert.EndsWith("/IRP/BILLING/ProcessRequest/BILLING", user.Address);

            // The replacement billed (the administration fee, 11.00) and its invoice paid in cash at the cart: the supplement is completed, the tractor's
            // registration on it issued today; its credential is not assigned (a new plate: nothing hands out plates in this version).
            int invoice = billedAndPaidInCash(program, user, 500022, "ORBIT CARRIERS", 1);
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(11m, program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 0 assigned, 1 not assigned.", user.Messages());
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500022 AND SUP_NBR = 1"));
            const string registration = " FROM dbo.MCS_IR_REG R JOIN dbo.MCS_IR_VEH_SUP VS ON VS.REG_ID = R.REG_ID WHERE VS.ACCOUNT_NBR = 500022 AND VS.SUP_NBR = 1";
            Assert.Equal("ACT", program.Scalar("SELECT R.REG_STATUS_CD" + registration));
            Assert.Equal(DateTime.Today, program.Scalar("SELECT R.REG_ISSUE_DT" + registration));
        }

        /// <summary>REPLACE PLATE on the customer's paid fleet: its tractor taken onto the supplement for a new plate, then the entry's View Vehicles (the supplement's vehicles); the tractor's vehicle id.</summary>
        private string replacedOnTheSupplement(int can, string vin, out IrpSite.User user)
        {
            user = onPaidFleet(program, can, vin, "REPLACE PLATE");
            string vehId = program.Scalar("SELECT VEH_ID FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0").ToString();
            user.Press("Proceed", ("ReplaceTagVMList.Index", "g0"), ("ReplaceTagVMList[g0].Vin", vin));   // its grid's row ticked
            user.Press("Proceed", ("ReplaceTagVMList[0].Reason", "LILW"));   // the entry as drawn, its reason picked (its existing plate N: posted empty, a 500)
            Assert.Equal(new[] { "[I] The vehicles are added to the supplement." }, user.Messages());
            user.Press("ViewVehicles");
            Assert.Contains(vin, user.Text);
            return vehId;
        }

        [Fact]
        public void A_replaced_plates_vehicle_is_cancelled_off_its_supplement()
        {
            string vehId = replacedOnTheSupplement(560783, "1XKAD49X0CJ360783", out IrpSite.User user);

            // The tractor's row picked, Cancel: its cancel page; Cancel Vehicle backs its replacement out, back on the replace plate page.
            string row = System.Text.RegularExpressions.Regex.Match(user.Page, "name=\"grid_argument\" value=\"([^\"]*)\"").Groups[1].Value;
            user.Press("Cancel", ("grid_argument", System.Net.WebUtility.HtmlDecode(row)));
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/REPLACE_TAG_CANCEL", user.Address);
            Assert.Contains("1XKAD49X0CJ360783", user.Text);
            user.Press("Back");
            Assert.EndsWith("/ProcessRequest/REPLACE_TAG_VIEW", user.Address);   // Back: the replace plate page, the tractor still on it; its Back and View Vehicles open the cancel again
            Assert.Contains("1XKAD49X0CJ360783", user.Text);
            Assert.DoesNotContain("id=\"ViewVehicles\"", user.Page);   // its rows' state answers Proceed, Details, Back and Quit only
            user.Press("Back");
            user.Press("ViewVehicles");
            user.Press("Cancel", ("grid_argument", System.Net.WebUtility.HtmlDecode(row)));
            user.Press("CancelReplcedVehicle");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/BasicRegistrationPage", user.Address);   // back on the replace plate page
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 560783 AND SUP_NBR = 1 AND VEH_ID = " + vehId)));
        }

        [Fact]
        public void A_replaced_vehicle_with_a_temporary_authority_is_cancelled_only_once_confirmed()
        {
            string vehId = replacedOnTheSupplement(560784, "1XKAD49X0CJ360784", out IrpSite.User user);
            user.Press("Cancel", ("grid_argument", System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Match(user.Page, "name=\"grid_argument\" value=\"([^\"]*)\"").Groups[1].Value)));
            program.Execute("UPDATE dbo.MCS_IR_REG SET TMP_AUTH_NBR = 'TA560784' WHERE REG_ID = (SELECT REG_ID FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 560784 AND SUP_NBR = 1)");   // its registration under a temporary authority

            // The first Cancel Vehicle only tells of the temporary authority (the vehicle stays); the second, confirming, cancels it.
            user.Press("CancelReplcedVehicle");
            Assert.Equal(new[] { "Vehicle cannot be canceled because there is/are an incomplete Temporary Authority transaction(s) by the same customer." }, user.Messages());
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 560784 AND SUP_NBR = 1 AND VEH_ID = " + vehId)));
            user.Press("CancelReplcedVehicle");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/BasicRegistrationPage", user.Address);
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 560784 AND SUP_NBR = 1 AND VEH_ID = " + vehId)));
        }

        [Fact]
        public void A_tractor_is_added_to_a_paid_fleet_on_its_add_vehicle_supplement_billed_and_paid()
        {
            IrpSite.User user = onPaidFleet(program, 500250, "1XKAD49X0CJ302250", "ADD VEHICLE");
            Assert.Equal("AVE", program.Scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500250 AND SUP_NBR = 1"));   // the supplement opened
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);   // the vehicle page, as the fleet's first supplement adds its tractor
            user.Press("VinOverride", ("hfVINValidated", "O"));   // VIN Override, its confirm accepted (it marks the VIN to keep)
            Assert.Equal(new[] { "[I] The VIN is overridden." }, user.Messages());
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ302251", "102"));
            Assert.Empty(user.Messages());
            user.Press("PROCEED");
            Assert.Equal("AVE Y", program.Scalar("SELECT VS.SRVC_TYPE_IND + ' ' + VS.VIN_OVERRIDE_F FROM dbo.MCS_IR_VEH_SUP VS JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = VS.VEH_ID WHERE VS.ACCOUNT_NBR = 500250 AND VS.SUP_NBR = 1 AND V.VIN_ID = '1XKAD49X0CJ302251'"));   // added, its VIN kept by the override

            int invoice = billedAndPaidInCash(program, user, 500250, "ORBIT CARRIERS", 1);
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(1519.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // the new 80,000 lb tractor's full year: OH and IN by distance (1508.00) and the administration fee (11.00)
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 0 assigned, 1 not assigned.", user.Messages());
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500250 AND SUP_NBR = 1"));
        }

        /// <summary>
        /// Double plates (those of a TT tractor) received and assigned to the clerk at 004's inventory are handed out when the ADD VEHICLE
        /// supplement is paid: the new tractor's registration carries one (the fleet's first, paid after, the other), the plates allocated.
        /// </summary>
        [Fact]
        public void A_plate_received_at_the_agency_is_assigned_to_the_added_tractor_when_its_supplement_is_paid()
        {
            PlatesAssigned(program, "741", "742");

            IrpSite.User user = onPaidFleet(program, 563741, "1XKAD49X0CJ363741", "ADD VEHICLE");
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ363742", "102"));
            user.Press("PROCEED");
            billedAndPaidInCash(program, user, 563741, "ORBIT CARRIERS", 1);
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 1 assigned, 0 not assigned.", user.Messages());
            Assert.Contains("[I] The payment receipt and the credentials are shown.", user.Messages());   // the cab card with the receipt
            Assert.Equal("PU742", program.Scalar("SELECT R.PLATE_NBR FROM dbo.MCS_IR_REG R JOIN dbo.MCS_IR_VEH_SUP VS ON VS.REG_ID = R.REG_ID JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = VS.VEH_ID AND V.SEQ_NBR = VS.SEQ_NBR WHERE VS.ACCOUNT_NBR = 563741 AND VS.SUP_NBR = 1 AND V.VIN_ID = '1XKAD49X0CJ363742'"));
            Assert.Equal("ALO ALO", program.Scalar("SELECT STRING_AGG(PROD_STATUS_IND, ' ') FROM dbo.MCS_INVENTORY WHERE PROD_CNTL_NBR LIKE 'PU74%'"));   // the fleet's first tractor, paid after, took PU741

            // By use, its cab card and its shipping document reprinted (they listed nothing without a plate).
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 563741 AND SUP_NBR = 1").ToString();
            string month = program.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 563741 AND SUP_NBR = 1").ToString();
            user = program.SignIn();
            user.Menu("REPRINT CAB CARD");
            user.Press("ReprintCabCard_Generate", ("AccountNo", "563741"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMM", month), ("SupNbr", "1"),
                ("PlateNbr", "PU742"), ("ReprintAllVehicle", "true"));
            Assert.Contains("The Cab Card is shown.", user.Text);
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(user.Download("/IRP/General/ProcessRequest/FileReportDownload"), 0, 4));
            user.Menu("REPRINT SHIPPING");
            user.Press("FormProceed", ("AccountNo", "563741"), ("FleetNbr", "1"), ("FltExpYear", year), ("SupNbr", "1"), ("SelectedElectronicDelieveryType", "D"));
            Assert.Contains("The Shipping Document is shown.", user.Text);
        }

        /// <summary>Double plates PU{from} to PU{to} received at 004's inventory and assigned to the clerk (NEW INVENTORY, ASSIGN INVENTORY): the next payments hand them out.</summary>
        internal static void PlatesAssigned(IrpSite program, string from, string to)
        {
            IrpSite.User user = new IrpSite.User(program);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=NEW%20INVENTORY&tabId=11");
            user.Press("Proceed_OnClick", ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "DOUBLE_PLATES"), ("PreFix", "PU"), ("FromNbr", from), ("ToNbr", to));
            user.Press("Proceed_OnClick");
            Assert.Contains("[I] Inventory received.", user.Text);
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=ASSIGN%20INVENTORY&tabId=11");
            user.Press("Proceed_OnClick", ("SelectedInventoryType", "DOUBLE_PLATES"), ("PreFix", "PU"), ("FromNbr", from), ("ToNbr", to), ("UserId", "ADMIN"));
            user.Press("Proceed_OnClick");
            Assert.Contains("[I] Inventory assigned.", user.Text);
        }

        /// <summary>DELETE VEHICLE of the tractor an earlier ADD VEHICLE supplement added: the deletion billed and paid, the tractor deleted from the fleet.</summary>
        [Fact]
        public void An_added_tractor_is_deleted_on_a_later_supplement_billed_and_paid()
        {
            IrpSite.User user = onPaidFleet(program, 563751, "1XKAD49X0CJ363751", "ADD VEHICLE");
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ363752", "102"));
            user.Press("PROCEED");
            billedAndPaidInCash(program, user, 563751, "ORBIT CARRIERS", 1);

            user.Menu("DELETE VEHICLE");
            user.Press("Proceed", ("AccountNo", "563751"), ("suppEffectiveDate", IrpSite.Today));
            string fleets = user.Post("/IRP/Supplement/getFeetList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                ("sColumns", "Fl_EXP_CCYY,ACCOUNT_NBR,FL_NBR,FL_EXP_MM,FL_EXP_CCYY,CMV_FL_TYPE,"), ("iSortCol_0", "1"), ("sSortDir_0", "desc"),
                ("AccountNo", "563751"), ("FleetNbr", "0"), ("FltExpYear", "0"), ("FltExpMonth", "0"));
            string[] fleet = JObject.Parse(fleets)["aaData"].Single().ToObject<string[]>();
            user.Get("/IRP/Supplement/ProcessRequest/SupplementSearch");
            user.Press("Search", ("grid_argument", fleet[1] + "#" + fleet[2] + "#" + fleet[4] + "#" + fleet[3]), ("suppEffectiveDate", IrpSite.Today));
            user.Press("Find", ("VIN", "1XKAD49X0CJ363752"));
            string grid = user.Post("/IRP/VEHICLE/LoadVehiclesGrd", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NBR,VIN_ID,PLATE_NBR,VEH_ID,SEQ_NBR"), ("UnitNo", ""), ("VIN", "1XKAD49X0CJ363752"), ("PlateNo", ""));
            string[] row = JObject.Parse(grid)["aaData"].Single().ToObject<string[]>();
            Deleted(user, row);
            billedAndPaidInCash(program, user, 563751, "ORBIT CARRIERS", 2);   // Its payment was reported to end in a 500 (the delete vehicle letter's vehicle read as null)
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 563751 AND SUP_NBR = 2"));
            Assert.Equal("D", program.Scalar("SELECT VEH_STATUS_IND FROM dbo.MCS_IR_FL_VEH WHERE ACCOUNT_NBR = 563751 AND VEH_ID = " + row[4]));
        }

        /// <summary>
        /// The vehicle search by plate (api/VehicleSearchByPlate, the outside callers' service): a paid fleet's tractor
        /// found by its plate with its fleet and mailing address; a plate no active vehicle carries refused (EXTSRVC002).
        /// </summary>
        [Fact]
        public void A_paid_fleets_tractor_is_found_by_its_plate()
        {
            VehicleTests.Customer(program, 530091, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, 530091, "A");
            program.Execute("INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, PLATE_NBR) VALUES (993091, 993091, 530091, 1, "
                + (DateTime.Today.Year - 1) + ", 12, '5309PA')");   // last year's registration of the fleet carried the plate (as CredentialTests keeps one)
            PaymentTests.PaidInCash(program, out _, 530091, "ORBIT CARRIERS", "1XKAD49X0CJ530911", user, ("IsUseExistingPlate", "true"), ("ExistingPlate", "5309PA"));

            using var client = new System.Net.Http.HttpClient();
            JObject ask(string number) => JObject.Parse(client.SendAsync(new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, "http://localhost:" + program.IrpPort + "/IRP/api/VehicleSearchByPlate/GetVehicleDetailsByPlate")
                { Content = new System.Net.Http.StringContent("{\"PLATE_NBR\":\"" + number + "\"}", System.Text.Encoding.UTF8, "application/json") }).Result.Content.ReadAsStringAsync().Result);
            JObject found = ask("5309PA");
            Assert.Equal(new[] { "0", "1XKAD49X0CJ530911", "ORBIT CARRIERS", "PO BOX 40" },
                new[] { (string)found["STATUS"], (string)found["VIN"], (string)found["LEGAL_NAME"], (string)found["MAILING_ADDRESS"]["STREET"] });
            JObject refused = ask("ZZ9999");
            Assert.Equal(new[] { "1", "No active vehicle is found for the plate." }, new[] { (string)refused["STATUS"], (string)refused["ERRORS"]["ERR_MESSAGE"] });
        }

        /// <summary>
        /// Document tracking (IRP menu, DOCUMENT TRACKING) of a paid fleet whose ADD VEHICLE supplement is open: searched by account, fleet
        /// and year, both supplements are listed; the grid's Select of the new one (no vehicle on it yet) is refused, of the paid one opens
        /// its tracking page with the tractor's documents; a fleet the account does not have finds none; a search by VIN needs the
        /// supplement's number.
        /// </summary>
        [Fact]
        public void A_paid_fleets_two_supplements_are_found_by_document_tracking_and_one_picked()
        {
            IrpSite.User user = onPaidFleet(program, 550501, "1XKAD49X0CJ550501", "ADD VEHICLE");
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 550501").ToString();
            (string, string)[] search = { ("AccountNo", "550501"), ("FleetNo", "1"), ("FltExpYear", year), ("OutstandingF", "false") };
            user.Menu("DOCUMENT TRACKING");
            user.Press("SearchButton", search);
            string grid = user.Post("/IRP/Document/DocumentTrackingSearchFetchRecords", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", ",ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,SUP_TYPE_IND,SUP_STAT_IND"),
                ("iSortCol_0", "1"), ("sSortDir_0", "desc"), ("AccountNo", "550501"), ("FleetNo", "1"), ("FleetExpYear", year), ("OutstandingF", "N"), ("StartRecordNo", "0"));
            string[][] rows = JObject.Parse(grid)["aaData"].Select(r => r.ToObject<string[]>()).ToArray();
            Assert.Equal(new[] { "0 AAC C - COMPLETED", "1 AVE O - OPEN" }, rows.Select(r => r[5] + " " + r[6] + " " + r[7]));

            // The grid's Select (its link posts the row's key as the page's script does).
            user.Get("/IRP/Document/ProcessRequest/DocumentTrackingSearch");
            user.Press("SearchButton", search);
            user.Press("ViewURLButton", ("grid_target", "gvDocTrackSearch"), ("grid_index", "0"), ("grid_argument", rows[1][0]));
            Assert.Contains("The supplement has no vehicle whose documents can be tracked.", user.Text);
            user.Press("ViewURLButton", ("grid_target", "gvDocTrackSearch"), ("grid_index", "0"), ("grid_argument", rows[0][0]));
            Assert.EndsWith("/IRP/Document/ProcessRequest/IRPDocTSRCHCollection", user.Address);
            Assert.Contains("name=\"SupplementNo\" type=\"text\" value=\"000\"", user.Page);
            string documents = user.Post("/IRP/Document/DocumentTrackingFetchRecords", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", ",PLATE_NBR,VIN_ID"), ("iSortCol_0", "2"), ("sSortDir_0", "asc"),
                ("AccountNo", "550501"), ("FleetNo", "1"), ("FleetExpYear", year), ("FleetExpMonth", rows[0][4]), ("SupplementNo", "0"), ("VehicleId", "0"), ("StartRecordNo", "0"));
            Assert.Equal("1XKAD49X0CJ550501#0", JObject.Parse(documents)["aaData"].Single()[2]);

            user.Menu("DOCUMENT TRACKING");
            user.Press("SearchButton", ("AccountNo", "550501"), ("FleetNo", "2"), ("FltExpYear", year), ("OutstandingF", "false"));
            Assert.Contains("No record was found.", user.Text);

            // By the tractor's VIN: only with the supplement's number, then straight to its tracking page.
            user.Menu("DOCUMENT TRACKING");
            user.Press("SearchButton", search.Append(("Vin", "1XKAD49X0CJ550501")).ToArray());
            Assert.Contains("Enter the supplement number to search by unit number, VIN or plate.", user.Text);
            user.Press("SearchButton", search.Append(("Vin", "1XKAD49X0CJ550501")).Append(("SupplementNo", "0")).ToArray());
            Assert.EndsWith("/IRP/Document/ProcessRequest/IRPDocTSRCHCollection", user.Address);
        }

        [Fact]
        public void A_fleet_not_near_its_expiry_is_refused_its_renewal()
        {
            IrpSite.User user = onPaidFleet(program, 500023, "1XKAD49X0CJ302133", "RENEWAL");   // the fleet paid today, expiring in about a year
            Assert.Contains("A fleet may be renewed only within 60 days of its expiry.", user.Text);
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500023 AND SUP_NBR > 0")));   // no renewal supplement opened
        }

        /// <summary>The account's fleet moved to expire at the end of this month (its expiry year, month and day in every row keyed by them), inside the renewal window.</summary>
        private void expiringThisMonth(int can)
        {
            DateTime expiry = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month));
            foreach (string table in new[] { "MCS_IR_FL", "MCS_FL_ADDR", "MCS_IR_SUP", "MCS_IR_VEH_SUP", "MCS_IR_REG", "MCS_IR_MLG", "MCS_IR_WGT", "MCS_IR_WGT_GROUP", "MCS_IR_SUP_FEE",
                "MCS_IR_SUP_FEE_USD", "MCS_IR_VEH_FEES", "MCS_IR_VEH_SUP_FEE", "MCS_IR_BASE_VEH_FEES", "MCS_IR_FL_VEH", "MCS_DOCUMENT_REL_IRP", "MCS_COMMENT_REL_IRP", "MCS_IR_CRED_ASSIGN",
                "MCS_IR_VEH_SPECIAL_FEES", "MCS_IR_VEH_CREDIT" })
                program.Execute("UPDATE dbo." + table + " SET FL_EXP_CCYY = " + expiry.Year + ", FL_EXP_MM = " + expiry.Month + (table == "MCS_IR_FL" ? ", FL_EXP_DAY = " + expiry.Day : "") + " WHERE ACCOUNT_NBR = " + can);
        }

        [Fact]
        public void A_fleet_expiring_this_month_is_renewed_on_its_supplement_billed_and_paid()
        {
            IrpSite.User user = onPaidFleet(program, 500024, "1XKAD49X0CJ302144", "RENEWAL", () => expiringThisMonth(500024));
            Assert.Empty(user.Messages());
            Assert.EndsWith("/IRP/IRPAccount/ProcessRequest/AccountDetail", user.Address);   // the renewal (RWC) goes on to the account page
            user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED");
            Assert.Empty(user.Messages());
            user.Press("BUTTON_PROCEED");
            Assert.EndsWith("/IRP/Fleet/ProcessRequest/IRP112_FLEET", user.Address);   // then the fleet page, its fields as loaded
            user.Press("Proceed");
            Assert.Empty(user.Messages());
            user.Press("Button_Proceed");   // the fleet saved for the next registration year (its licensing data sent, E18): on to the renewal's distance page
            Assert.EndsWith("/IRP/MILEAGE/ProcessRequest/MileageDetail", user.Address);
            Assert.Equal(new[] { "[I] The fleet is saved for its new registration year." }, user.Messages());
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500024 AND SUP_TYPE_IND = 'RWC'").ToString();
            Assert.Equal((DateTime.Today.Year + 1).ToString(), year);   // the renewal's supplement (RWC, 0 of the next registration year), open, the tractor on it
            Assert.Equal("O", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500024 AND SUP_NBR = 0 AND FL_EXP_CCYY = " + year));
            Assert.Equal("RWC", program.Scalar("SELECT SRVC_TYPE_IND FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 500024 AND SUP_NBR = 0 AND FL_EXP_CCYY = " + year));

            // Its distance given (as billing's first supplement gives it), on to its weight groups (the last year's group 1 stands), billed and paid in
            // cash at 004's cart: the renewal is completed, the tractor's credential requested.
            var distance = new System.Collections.Generic.List<(string, string)> { ("DistanceType", "A") };
            string[][] rows = { new[] { "OH", "60000" }, new[] { "IN", "40000" } };
            for (int i = 0; i < rows.Length; i++)
                distance.AddRange(new[] { ("MileageDataVMList[" + i + "].JurCode", rows[i][0]), ("MileageDataVMList[" + i + "].Mileage", rows[i][1]), ("MileageDataVMList[" + i + "].MileageTypeString", "A"), ("MileageDataVMList[" + i + "].Percent", "0") });
            user.Press("AGR", distance.ToArray());
            user.Press("btnNext");
            Assert.Equal(60000L, Convert.ToInt64(program.Scalar("SELECT MLG FROM dbo.MCS_IR_MLG WHERE ACCOUNT_NBR = 500024 AND JUR = 'OH' AND FL_EXP_CCYY = " + year)));   // stored for the new year
            Assert.EndsWith("/IRP/WeightGroup/ProcessRequest/WeightGroupDetails", user.Address);
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");   // the weight groups done: on to the renewal's vehicles
            user.Press("BTN_DONE");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/vehfleetedit_s", user.Address);
            Assert.Contains("BillNoButton", user.Page);
            int invoice = billedAndPaidInCash(program, user, 500024, "ORBIT CARRIERS", 0, year);
            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal(1519.00m, Convert.ToDecimal(program.Scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)));   // billed by the distance given at 80,000 lb: OH 1020.00 + IN 488.00 + the administration fee 11.00
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
            Assert.Contains("[I] Credentials requested for 1 vehicle(s): 0 assigned, 1 not assigned.", user.Messages());
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500024 AND SUP_NBR = 0 AND FL_EXP_CCYY = " + year));
        }

        /// <summary>VIN CORRECTION on the customer's paid fleet: the account searched, its paid supplement 000 picked (the grid's row as its select posts it), its vehicles listed and the tractor picked: on its new VIN's page.</summary>
        private IrpSite.User onTheTractorsVinCorrection(int can, string vin) => onTheTractorsVinCorrection(can, vin, out _);

        private IrpSite.User onTheTractorsVinCorrection(int can, string vin, out string pick)
        {
            VehicleTests.Customer(program, can, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.atTheCounter(program);
            program.AccountWithFleet(user, can, "A");
            PaymentTests.PaidInCash(program, out _, can, "ORBIT CARRIERS", vin, user);
            user.Menu("VIN CORRECTION");
            user.Press("search", ("AccountNo", can.ToString()));
            Assert.Empty(user.Messages());
            string grid = user.Post("/IRP/VEHICLE/getSuppListForVinCorrection", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", "ACCOUNT_NBR,ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,SUP_TYPE_IND,SUP_STAT_IND,CMV_FL_TYPE"), ("AccountNbr", can.ToString()), ("FleetNo", ""), ("FleetExpYear", ""), ("SuppNo", ""));
            string[] sup = JObject.Parse(grid)["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { can.ToString(), "001", "000" }, new[] { sup[1], sup[2], sup[5] });   // the paid supplement 000 of fleet 1
            user.Get("/IRP/VEHICLE/ProcessRequest/VIN_CORRECTION_SUPP_SEARCH");
            pick = sup[1] + "#" + sup[2] + "#" + sup[3] + "#" + sup[5] + "#" + sup[8] + "#" + sup[4];
            user.Press("vicselected", ("grid_argument", pick));
            Assert.Empty(user.Messages());
            Assert.Equal("VCV O", program.Scalar("SELECT SUP_TYPE_IND + ' ' + SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 1"));   // the correction's supplement opened
            user.Press("btnProceed");
            string vehicles = user.Post("/IRP/VEHICLE/bindVinCorrectionVehSelectionGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NO,VIN,PLATE_NO,,"), ("UnitNbr", ""), ("Vin", ""), ("PlateNbr", ""));
            string[] row = JObject.Parse(vehicles)["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "101", vin }, row.Skip(1).Take(2));
            user.Get("/IRP/VEHICLE/ProcessRequest/VIN_CORRECTION_VEH_SELECTION");
            user.Press("BtnGrididclicked", ("grid_target", "VinCorrectionVehGrid"), ("grid_argument", row[4] + "#" + row[5] + "#" + vin));
            Assert.Contains(vin, user.Text);
            return user;
        }

        [Fact]
        public void A_paid_tractors_vin_is_corrected_on_its_vin_correction_supplement()
        {
            IrpSite.User user = onTheTractorsVinCorrection(562061, "1XKAD49X0CJ562061");

            // The new VIN typed, Update (the licensing system's record of it: model year 2012), Proceed (its review), Proceed: saved.
            user.Press("VinCorrectionVehDetails_Update", ("NewVIN", "1XKAD49X0CJ562071"));
            Assert.Empty(user.Messages());
            Assert.Contains("2012", user.Text);
            user.Press("btnVINCorrVehicleDetails_VINOverride", ("hfVINValidated", "O"));   // VIN Override, its confirm accepted: the new VIN kept as entered
            Assert.Equal(new[] { "[I] The VIN is overridden." }, user.Messages());
            user.Press("VINCorrVehDetails_PROCEED");
            Assert.Contains("1XKAD49X0CJ562071", user.Text);
            user.Press("VINCorrVehDetails_PROCEED");
            Assert.Equal(new[] { "[I] The vehicle's VIN is corrected on the supplement." }, user.Messages());   // back on the supplement's vehicles
            const string onSupplement = " FROM dbo.MCS_IR_VEH_SUP S JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = S.VEH_ID AND V.SEQ_NBR = S.SEQ_NBR WHERE S.ACCOUNT_NBR = 562061 AND S.SUP_NBR = 1 AND S.SRVC_TYPE_IND = ";
            Assert.Equal("1XKAD49X0CJ562061", program.Scalar("SELECT V.VIN_ID" + onSupplement + "'VCF'"));   // the old VIN out, the new one in
            Assert.Equal("1XKAD49X0CJ562071 Y", program.Scalar("SELECT V.VIN_ID + ' ' + S.VIN_OVERRIDE_F" + onSupplement + "'VCT'"));

            user.Press("btnDone");
            billedAndPaidInCash(program, user, 562061, "ORBIT CARRIERS", 1);
            Assert.Equal("C", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 562061 AND SUP_NBR = 1"));
            const string onFleet = "SELECT FV.VEH_STATUS_IND FROM dbo.MCS_IR_FL_VEH FV JOIN dbo.MCS_IR_VEH V ON V.VEH_ID = FV.VEH_ID WHERE FV.ACCOUNT_NBR = 562061 AND V.VIN_ID = ";
            Assert.Equal("A", program.Scalar(onFleet + "'1XKAD49X0CJ562071'"));   // the fleet's tractor under its new VIN, the old VIN's no longer active
            Assert.NotEqual("A", program.Scalar(onFleet + "'1XKAD49X0CJ562061'"));
        }

        /// <summary>A corrected vehicle cancelled from the VIN correction's cancel grid: its page (the new VIN), Cancel backs its correction out of the supplement.</summary>
        [Fact]
        public void A_corrected_vehicle_is_cancelled_from_the_vin_corrections_cancel_grid()
        {
            IrpSite.User user = onTheTractorsVinCorrection(562064, "1XKAD49X0CJ562064");
            user.Press("VinCorrectionVehDetails_Update", ("NewVIN", "1XKAD49X0CJ562074"));
            user.Press("VINCorrVehDetails_PROCEED");
            user.Press("VINCorrVehDetails_PROCEED");
            Assert.Equal(new[] { "[I] The vehicle's VIN is corrected on the supplement." }, user.Messages());

            user.Press("btnCancelVehicle");
            string grid = user.Post("/IRP/VEHICLE/bindVinCorrectionCancelVehicleGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NO,VIN,PLATE_NO,VIN,,"), ("UnitNbr", ""), ("Vin", ""), ("PlateNbr", ""));
            string[] row = JObject.Parse(grid)["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "101", "1XKAD49X0CJ562074", "1XKAD49X0CJ562064" }, new[] { row[1], row[2], row[4] });   // unit, new VIN, old VIN
            user.Get("/IRP/VEHICLE/ProcessRequest/VIN_CORRECTION_VEH_SELECTION");
            user.Press("BtnGrididclicked", ("grid_target", "CancelVehicleGrid"), ("grid_argument", row[5] + "#" + row[6]));
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VinCorrectionCancelVehicle", user.Address);
            Assert.Contains("1XKAD49X0CJ562074", user.Text);

            user.Press("Cancel");
            Assert.Equal(new[] { "[I] The vehicle's VIN correction is cancelled." }, user.Messages());   // back on the supplement's vehicles
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 562064 AND SUP_NBR = 1")));   // its VCF and VCT rows backed out
        }

        /// <summary>The paid supplement picked again while its VIN correction (VCV) is open: GEN1349 told (its text was missing: the vehicle page threw).</summary>
        [Fact]
        public void The_supplement_picked_again_while_its_vin_correction_is_open_is_told_so()
        {
            onTheTractorsVinCorrection(562063, "1XKAD49X0CJ562063", out string pick);
            IrpSite.User user = program.SignIn();
            user.Menu("VIN CORRECTION");
            user.Press("search", ("AccountNo", "562063"));
            user.Press("vicselected", ("grid_argument", pick));
            Assert.Equal(new[] { "The fleet already has a supplement of this type open or in progress." }, user.Messages());
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VinCorrectionVehSelection", user.Address);   // the code's rule: a message, the pick goes on (another VCV opened)
            Assert.Equal(2, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 562063 AND SUP_TYPE_IND = 'VCV'")));
        }

        /// <summary>A suspended customer's paid supplement picked for its VIN correction: refused with the status check's message, the search shown again (VinCorrectionVehSearch: none before, a 500).</summary>
        [Fact]
        public void A_suspended_customers_supplement_is_refused_its_vin_correction()
        {
            VehicleTests.Customer(program, 562065, "ORBIT CARRIERS");
            IrpSite.User user = PaymentTests.PaidInCash(program, out _, 562065, "ORBIT CARRIERS", "1XKAD49X0CJ562065", PaymentTests.atTheCounter(program));
            program.Execute("UPDATE dbo.MCS_CLIENT SET CLIENT_STATUS = 'S' WHERE CAN = 562065");   // the customer suspended (004's customer page)
            user.Menu("VIN CORRECTION");
            user.Press("search", ("AccountNo", "562065"));
            user.Press("vicselected", ("grid_argument", "562065#001#" + program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 562065 AND SUP_NBR = 0") + "#000#FOR#"
                + program.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 562065 AND SUP_NBR = 0")));
            Assert.Equal(new[] { "The Customer status does not allow this transaction (Customer: SUSPENDED)." }, user.Messages());
            Assert.Contains("id=\"search\"", user.Page);
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 562065 AND SUP_TYPE_IND = 'VCV'")));   // no correction opened
        }

        [Fact]
        public void A_new_vin_of_other_than_letters_and_digits_is_refused()
        {
            IrpSite.User user = onTheTractorsVinCorrection(562062, "1XKAD49X0CJ562062");
            user.Press("VinCorrectionVehDetails_Update", ("NewVIN", "1XKAD49X0CJ56207-"));
            Assert.Equal(new[] { "The VIN may contain only letters and digits." }, user.Messages());
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 562062 AND SUP_NBR = 1")));   // nothing put on the supplement
        }
    }
}

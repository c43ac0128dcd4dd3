using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// Credentials of a paid supplement. A tractor that keeps a plate the fleet already holds on the licensing
    /// system: 016's vehicle check asks the licensing system (VELLENO's vehicle/plate/registrant enquiry E10, stubs/VELLENO)
    /// who holds the plate; the supplement billed and paid in cash at 004's cart (PaymentTests' steps), the credential
    /// assignment gives the vehicle that plate.
    /// </summary>
    [Collection("IRP site")]
    public class CredentialTests : IClassFixture<CredentialTests.Counter>
    {
        public sealed class Counter : IDisposable
        {
            public readonly IrpSite Site = new IrpSite(permitService: true);
            internal IrpSite.User Paid;
            internal int Invoice;
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite program;
        private readonly Counter counter;

        public CredentialTests(Counter counter) { program = counter.Site; this.counter = counter; }

        /// <summary>Once per site: 500001's tractor keeping plate 1234PA (last year's registration of the fleet carried it, so the
        /// licensing system holds it under the fleet's RIN), billed and paid in cash at the cart.</summary>
        private IrpSite.User keptPlatePaid(out bool first)
        {
            lock (counter)
            {
                first = counter.Paid == null;
                if (first)
                {
                    program.Execute("INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, PLATE_NBR) VALUES (990001, 990001, 500001, 1, "
                        + (DateTime.Today.Year - 1) + ", 12, '1234PA')");
                    counter.Paid = PaymentTests.PaidInCash(program, out counter.Invoice, vehicle: new[] { ("IsUseExistingPlate", "true"), ("ExistingPlate", "1234PA") });
                }
                return counter.Paid;
            }
        }

        [Fact]
        public void A_tractor_keeping_the_fleets_plate_is_paid_and_given_that_plate()
        {
            IrpSite.User user = keptPlatePaid(out bool first);

            Assert.Equal("P", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + counter.Invoice));
            if (first)
            {
                Assert.Contains("Credentials requested for 1 vehicle(s): 1 assigned, 0 not assigned.", user.Text);
                Assert.Contains("The payment receipt and the credentials are shown.", user.Text);
            }
            const string registration = " FROM dbo.MCS_IR_REG R JOIN dbo.MCS_IR_VEH_SUP VS ON VS.REG_ID = R.REG_ID WHERE VS.ACCOUNT_NBR = 500001";
            Assert.Equal("1234PA", program.Scalar("SELECT R.PLATE_NBR" + registration));   // the plate it kept
            Assert.Equal(DateTime.Today, Convert.ToDateTime(program.Scalar("SELECT R.CAB_CARD_ISSUE_DT" + registration)));   // its cab card printed today
            Assert.NotEqual(DBNull.Value, program.Scalar("SELECT R.CAB_CARD_NBR" + registration));
            // the credentials merged under 019's merge folder (Config.xml currentDirectory + mergeFilePath), not in its output folder
            Assert.NotEmpty(System.IO.Directory.GetFiles("/tmp/enterprise-output/MergedFiles", "CredenetialReport_500001.*.pdf"));
        }

        [Fact]
        public void The_paid_vehicles_cab_card_is_reprinted()
        {
            keptPlatePaid(out _);
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 0").ToString();
            string month = program.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 0").ToString();

            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT CAB CARD");
            user.Press("ReprintCabCard_Search", ("AccountNo", "500001"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMM", month));
            Assert.Empty(user.Messages());
            user.Post("/IRP/Reprint/FillCabcardGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NBR,VIN_ID,PLATE_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR"), ("AccountNo", "500001"), ("FleetNo", "1"),
                ("FleetExpYear", year), ("FleetExpMonth", month), ("SupNbr", ""), ("VinNbr", ""), ("plateNbr", ""), ("unitNbr", ""));   // the fleet's vehicles, as the page's grid asks
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "101", "1FUJGLDR0CLBP8834", "1234PA", "0" }, new[] { row[1], row[2], row[3], row[5] });
            user.Menu("REPRINT CAB CARD");
            user.Press("ReprintCabCard_Generate", ("AccountNo", "500001"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMM", month),
                ("reprintcabcardVM[0].isSelected", "true"), ("reprintcabcardVM[0].VIN", row[2]), ("reprintcabcardVM[0].SupNbr", row[5]));   // its row ticked

            Assert.Contains("The Cab Card is shown.", user.Text);
            byte[] card = user.Download("/IRP/General/ProcessRequest/FileReportDownload");
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(card, 0, 4));
        }

        [Fact]
        public void The_paid_supplements_shipping_document_is_reprinted()
        {
            VehicleTests.Customer(program, 500051, "ORBIT CARRIERS");   // its tractor keeps the fleet's plate 5051PA (as keptPlatePaid)
            program.Execute("INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, PLATE_NBR) VALUES (990051, 990051, 500051, 1, "
                + (DateTime.Today.Year - 1) + ", 12, '5051PA')");
            PaymentTests.PaidInCash(program, out _, 500051, "ORBIT CARRIERS", "1XKAD49X0CJ302511", vehicle: new[] { ("IsUseExistingPlate", "true"), ("ExistingPlate", "5051PA") });
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500051 AND SUP_NBR = 0").ToString();

            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT SHIPPING");
            user.Press("FormProceed", ("AccountNo", "500051"), ("FleetNbr", "1"), ("FltExpYear", year), ("SelectedElectronicDelieveryType", "D"));
            user.Post("/IRP/Reprint/FillShippingGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"),
                ("sColumns", "SUP_NBR"), ("AccountNo", "500051"), ("FleetNo", "1"), ("FleetExpYear", year), ("SupplementNo", ""), ("FleetExpMonth", ""));   // the fleet's supplements, as the page's grid asks
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "500051", "001", "000", "AAC" }, new[] { row[1], row[2], row[5], row[6] });
            user.Menu("REPRINT SHIPPING");
            user.Press("GridEdit", ("grid_argument", Uri.UnescapeDataString(row[0])), ("SelectedElectronicDelieveryType", "D"));   // its Select (the fleet's month in its key)

            Assert.Contains("The Shipping Document is shown.", user.Text);
            byte[] document = user.Download("/IRP/General/ProcessRequest/FileReportDownload");
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(document, 0, 4));
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_EVENT_LOG WHERE EVENT_TYPE = 'REPRINT_SHIPPING_DOCUMENT' AND ACCOUNT_NBR = 500051 AND SUP_NBR = 0")));
        }

        [Fact]
        public void The_paid_vehicles_MV1_is_found_for_its_reprint()
        {
            VehicleTests.Customer(program, 500061, "KESTREL HAULING");   // its tractor keeps the fleet's plate 5061PA (as keptPlatePaid)
            program.Execute("INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, PLATE_NBR) VALUES (990061, 990061, 500061, 1, "
                + (DateTime.Today.Year - 1) + ", 12, '5061PA')");
            PaymentTests.PaidInCash(program, out _, 500061, "KESTREL HAULING", "1XKAD49X0CJ306101", vehicle: new[] { ("IsUseExistingPlate", "true"), ("ExistingPlate", "5061PA") });
            // Its sales tax exemption and MV1 number, as the credential assignment writes them when the clerk gives an MV1 (InsertSalesTaxDetails).
            program.Execute("UPDATE dbo.MCS_IR_VEH_SUP SET HST_EXEMPTION_CD = '20' WHERE ACCOUNT_NBR = 500061; UPDATE dbo.MCS_IR_REG SET MV1 = 'A1000061' WHERE ACCOUNT_NBR = 500061 AND REG_ID <> 990061;"
                + "INSERT INTO dbo.MCS_IR_SALES_TAX_DETAIL (UID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, VEH_ID, MV_NBR, MV_TYPE, REC_STAT_IND) SELECT 990061, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, VEH_ID, 'A1000061', 'MV1', 'O' FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 500061");
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500061 AND SUP_NBR = 0").ToString();

            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT MV1 MV2");
            user.Press("SEARCH", ("AccountNo", "500061"), ("FleetNbr", "1"), ("FltExpYear", year));
            Assert.Empty(user.Messages());
            user.Post("/IRP/Reprint/FillMv1Mv2Grid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NBR,VIN_ID,PLATE_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR"), ("AccountNo", "500061"), ("FleetNo", "1"), ("FleetExpYear", year), ("FleetExpMonth", ""),
                ("SupNbr", ""), ("VinNbr", ""), ("plateNbr", ""), ("unitNbr", ""));
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "101", "1XKAD49X0CJ306101", "5061PA", "0", "A1000061" }, row.Skip(1).Take(5));   // the vehicle with its MV1 number
        }

        [Fact]
        public void A_vehicle_permit_reprint_with_no_vehicle_ticked_is_refused()
        {
            keptPlatePaid(out _);
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 0").ToString();

            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT VEHICLE PERMIT");
            user.Press("REPRINT_VPERMIT_GENERATE", ("AccountNo", "500001"), ("FleetNbr", "1"), ("FltExpYear", year), ("PermitNo", "V0000001"), ("SelectedPrintSide", "B"));

            Assert.Contains("Select at least one vehicle.", user.Messages());
            Assert.EndsWith("/IRP/Reprint/ProcessRequest/REPRINT_VEHICLE_PERMIT", user.Address);
        }

        /// <summary>The plate side of the paid vehicle's permit, the vehicle ticked in the search's grid: the licensing system's
        /// plate enquiry (E10) and permit reissue (E11), the permit number kept, the PDF.</summary>
        [Fact]
        public void The_paid_vehicles_plate_permit_is_reprinted()
        {
            keptPlatePaid(out _);
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 0").ToString();

            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT VEHICLE PERMIT");
            user.Post("/IRP/Reprint/FillReprintVehiclePermitGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",UNIT_NBR,VIN_ID,PLATE_NBR,SUP_NBR"), ("AccountNo", "500001"), ("FleetNo", "1"),
                ("FleetExpYear", year), ("FleetExpMonth", ""), ("SupNbr", ""), ("VinNbr", ""), ("plateNbr", ""), ("unitNbr", ""));
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "101", "1FUJGLDR0CLBP8834", "1234PA", "0" }, row.Skip(1));
            user.Menu("REPRINT VEHICLE PERMIT");
            user.Press("REPRINT_VPERMIT_GENERATE", ("AccountNo", "500001"), ("FleetNbr", "1"), ("FltExpYear", year), ("PermitNo", "V0000001"), ("SelectedPrintSide", "P"),
                ("reprintvehiclepermitVM[0].isSelected", "true"), ("reprintvehiclepermitVM[0].VIN", row[2]), ("reprintvehiclepermitVM[0].SupNbr", row[4]));

            Assert.Empty(user.Messages());
            Assert.Equal("V0000001", program.Scalar("SELECT R.TITLE_NBR FROM dbo.MCS_IR_REG R JOIN dbo.MCS_IR_VEH_SUP VS ON VS.REG_ID = R.REG_ID WHERE VS.ACCOUNT_NBR = 500001"));
            byte[] permit = user.Download("/IRP/General/ProcessRequest/FileReportDownload");
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(permit, 0, 4));
            Assert.Contains("action=\"/IRP/Reprint/ProcessRequest/REPRINT_VEHICLE_PERMIT_VIEW\"", user.Page);   // the view page of the permit reprinted
            user.Press("REPRINT_VPERMIT_PROCEED");   // printed by its delivery type (Print)
            Assert.Equal(1, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_EVENT_LOG WHERE EVENT_TYPE = 'REPRINT_VEHICLE_PERMIT' AND ACCOUNT_NBR = 500001")));
            Assert.Contains("action=\"/IRP/Reprint/ProcessRequest/REPRINT_VEHICLE_PERMIT\"", user.Page);   // back on the search, its vehicles listed again
        }

        /// <summary>A permit number with a character before its letter and seven digits is refused, not reprinted and kept.</summary>
        [Fact]
        public void A_vehicle_permit_reprint_with_a_longer_permit_number_is_refused()
        {
            keptPlatePaid(out _);
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 0").ToString();

            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT VEHICLE PERMIT");
            user.Press("REPRINT_VPERMIT_GENERATE", ("AccountNo", "500001"), ("FleetNbr", "1"), ("FltExpYear", year), ("PermitNo", "XV0000001"), ("SelectedPrintSide", "P"),
                ("reprintvehiclepermitVM[0].isSelected", "true"), ("reprintvehiclepermitVM[0].VIN", "1FUJGLDR0CLBP8834"), ("reprintvehiclepermitVM[0].SupNbr", "0"));

            Assert.Contains("Permit No must have 10 digits.", user.Messages());
            Assert.NotEqual("XV0000001", program.Scalar("SELECT R.TITLE_NBR FROM dbo.MCS_IR_REG R JOIN dbo.MCS_IR_VEH_SUP VS ON VS.REG_ID = R.REG_ID WHERE VS.ACCOUNT_NBR = 500001")?.ToString());
        }

        [Fact]
        public void A_paid_IRP_permits_confirmation_for_a_customer_without_an_IRP_account_ends_on_the_IRP_home()
        {
            VehicleTests.Customer(program, 500071, "SIGMA CARRIERS");   // a customer of the agency with no IRP account
            IrpSite.User user = PaymentTests.atTheCounter(program);
            user.Get("/IRP/PVMenu/ProcessRequest/HANDLE_ENT_MENU_ITEM?item=ENTERPRISE&tabId=11&appType=ENT");   // 019's side bar back to 004
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRPUNLADENWGTPERMIT&tabId=11");
            user.Press("PROCEED", ("AccountNo", "500071"));
            user.Press("Permit_Proceed", ("EffDate", IrpSite.Today), ("VIN", "5NPE24AF8FH000071"), ("UnitNbr", "U1"), ("Plate", "SIG071"), ("Make", "FORD"), ("modelYear", "2021"),
                ("BodyType", "TK"), ("PermittingPerson", "JOHN DOE"), ("IDViewed", "true"), ("IdentificationDetails", "DL 71"), ("FeeDetailRows[0].FeeDescription", "UNLADEN PERMIT"),
                ("FeeDetailRows[0].FeeCode", "4100"), ("FeeDetailRows[0].SrvFeeType", "UWT"), ("FeeDetailRows[0].FeeAmount", "20.00"), ("FeeDetailRows[0].OriginalFeeAmount", "20.00"), ("TotalAmtDue", "20.00"));
            Assert.Contains("is not registered in IRP", user.Text);
            user.Press("Permit_VINOverride");
            user.Press("Permit_Proceed");
            user.Press("cmdProceed");   // the permit view: its invoice to the cart and on to the payment collection
            user.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "20.00"), ("netAmountPaid", "20.00"), ("totalAmount", "20.00"), ("outPutModelSelect", "D"));
            user.Press("PAYMENT_CONFIRM");   // handed on to 019's credential assignment, which finds no supplement for the permit's invoice

            Assert.Equal("P", program.Scalar("SELECT I.INVOICE_STATUS FROM dbo.MCS_INVOICE I JOIN dbo.MCS_PMT_SUP S ON S.INVOICE_NBR = I.INVOICE_NBR WHERE S.CAN = 500071"));
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
            Assert.Contains("The Credentials is shown.", user.Text);   // the payment receipt and the permit, made at 004
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(user.Download("/IRP/General/ProcessRequest/FileReportDownload"), 0, 4));
        }

        [Fact]
        public void A_plate_the_licensing_system_does_not_hold_is_refused_on_the_vehicle_page()
        {
            IrpSite.User user = BillingTests.OnBilling(program, 500002, PaymentTests.atTheCounter(program));
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1FUJGLDR0CLBP9999", "201").Concat(new[] { ("IsUseExistingPlate", "true"), ("ExistingPlate", "9999PZ") }).ToArray());

            Assert.Contains("Plate 9999PZ is not found on the licensing system.", user.Messages());
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);
        }

        /// <summary>A Proceed on the credential entry page whose registrant is not found (no registrant id posted) is refused
        /// on the entry page.</summary>
        [Fact]
        public void A_credential_proceed_for_a_registrant_not_found_is_refused_on_the_entry_page()
        {
            IrpSite.User user = program.SignIn();
            user.Post("/IRP/CredentialAssignment/ProcessRequest/CREDENTIAL_ASSIGNMENT_CONTROLLERCONST",
                ("form_button_Name", "CREDENTIAL_ASSIGNMENT_PROCEED_BTN_CONST"), ("hfRegId", ""));

            Assert.Equal(new[] { "No vehicle of the fleet matches" }, user.Messages());   // IRPVEH000, as the vehicle pages report a registrant not found
            Assert.EndsWith("/IRP/CredentialAssignment/ProcessRequest/CREDENTIAL_ASSIGNMENT_CONTROLLERCONST", user.Address);
        }
    }
}

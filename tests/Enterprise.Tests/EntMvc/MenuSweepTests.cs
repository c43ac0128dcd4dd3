using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004's menu swept as ADMIN: each page's main button pressed with empty or plain input shows the code's message as text
    /// (texts written from the callers' names: GEN1228, GEN02, GEN4223, GEN6009, ENTPERMIT00 and the field labels they name; a search
    /// with no criterion and no field names to give GEN01 shows GEN6028); a button the page names otherwise than its handler.
    /// </summary>
    [Collection("EntMvc host")]
    public class MenuSweepTests
    {
        [Fact]
        public void Searches_without_a_criterion_name_what_is_missing()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");

            site.menu("CANCEL_PAYMENT");
            site.post("CancelPayment/ProcessRequest/CancelPaymentDisplay", ("form_button_Name", "Search"));
            Assert.Contains("Enter at least one search criterion.", site.Text);
            Assert.DoesNotContain("<span> is required.", site.Page);

            site.menu("IRPUNLADENWGTPERMIT");
            site.post("IRPPermit/ProcessRequest/PERMITSEARCH", ("form_button_Name", "PROCEED"));
            Assert.Contains("Account No is required.", site.Text);           // ENTPERMIT00
            Assert.DoesNotContain("ENTPERMIT00", site.Text);

            site.menu("ADD_LOCATION");
            site.post("Location/ProcessRequest/LOCATION", ("form_button_Name", "NEXT"));
            Assert.Contains("Location Id is required.", site.Text);
            Assert.Contains("Location Name is required.", site.Text);
        }

        /// <summary>INVENTORY INQUIRY's Submit (the page posts btnSubmit, its handler answered only Proceed_OnClick: every press ended 500).</summary>
        [Fact]
        public void The_inventory_inquiry_lists_a_plate_issued_to_a_vehicle()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("NEW INVENTORY");
            site.post("Inventory/ProcessRequest/Inventory", ("form_button_Name", "Proceed_OnClick"), ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "PLT"), ("PreFix", "SW"), ("FromNbr", "572001"), ("ToNbr", "572002"));
            Assert.Contains("From No must be between 1 and 99999.", site.Text);   // GEN6009: the plate type's range
            site.menu("NEW INVENTORY");
            site.post("Inventory/ProcessRequest/Inventory", ("form_button_Name", "Proceed_OnClick"), ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "PLT"), ("PreFix", "SW"), ("FromNbr", "572"), ("ToNbr", "573"));
            site.post("Inventory/ProcessRequest/InventoryView", ("form_button_Name", "Proceed_OnClick"));   // the confirmation
            Assert.Contains("[I] Inventory received.", site.Text);
            site.scalar("UPDATE dbo.MCS_INVENTORY SET PROD_STATUS_IND = 'ISS', ACCOUNT_NBR = 572901, FL_NBR = 1, FL_EXP_CCYY = 2027, FL_EXP_MM = 6, SUP_NBR = 1, VEH_ID = 572902 WHERE PROD_CNTL_NBR = 'SW572';"
                + "INSERT INTO dbo.MCS_IR_VEH (VEH_ID, VIN_ID, MODEL_CCYY, MODEL_MAKE_IND, BODY_STYLE_IND, SEQ_NBR) VALUES (572902, '1XKAD49X0CJ572902', '2020', 'KW', 'TR', 1);"
                + "INSERT INTO dbo.MCS_IR_VEH_SUP (VEH_ID, SEQ_NBR, REG_ID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR) VALUES (572902, 1, 572902, 572901, 1, 2027, 6, 1)");   // as IRP issues a plate

            site.menu("INVENTORY INQUIRY");
            site.post("Inventory/ProcessRequest/InventoryInquiry?page=INVENTORY_INQUIRY", ("form_button_Name", "btnSubmit"), ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "PLT"), ("AccountNbr", "572901"));
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.Contains("id=\"InventoryInquiryGrid\"", site.Page);
            string rows = site.grid("Inventory/FillInventoryInquiryGrid", ("AccountNbr", "572901"), ("FleetNbr", ""), ("FleetExpYear", ""), ("SupNbr", ""), ("Vin", ""),
                ("SelectedInvetoryType", "PLT"), ("ProdCntrlNbr", ""), ("FleetExpMonth", ""), ("AppType", "IRP"), ("UserId", ""));
            Assert.Contains("SW572", rows);
            Assert.Contains("1XKAD49X0CJ572902", rows);
            Assert.DoesNotContain("SW573", rows);                          // in stock: on no vehicle
        }

        /// <summary>The deposit and user activity reports' page quits on EXIT (its handler's name; it offered QUIT, which ended 500).</summary>
        [Fact]
        public void The_deposit_report_page_quits_to_the_menu()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("Bank Deposit Control");
            Assert.Contains("f.value=&#x27;EXIT&#x27;", site.Page);
            site.post("AdminReport/ProcessRequest/ReportsFTAFuelTaxReports", ("form_button_Name", "EXIT"));
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.EndsWith("/General/ProcessRequest/DashBoardTab", site.Location);
        }

        /// <summary>ENT_LEDGER's combined report (type A, the list's first): its title had no text, and every Proceed ended 500.</summary>
        [Fact]
        public void The_combined_ledger_report_of_a_day_without_payments_answers()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ENT_LEDGER");
            string today = System.DateTime.Today.ToString("MM/dd/yyyy");
            site.post("AdminReport/ProcessRequest/GeneralLedgerSummaryUpdate", ("form_button_Name", "PROCEED_BUTTON"), ("ReportType", "A"), ("FromDate", today), ("ToDate", today));
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.Contains("No data found for the given criteria.", site.Text);
        }

        [Fact]
        public void A_date_out_of_format_or_range_is_refused_in_words()
        {
            using var site = new EntSite();
            site.signIn("ADMIN", "Admin#2000");

            site.menu("HandWrittenPermitReport");
            site.post("IRPPermit/ProcessRequest/HANDWRITTENPERMITREPORT", ("form_button_Name", "ButtonProceed"), ("IssuedFromDate", "15/12/2026"), ("IssuedToDate", "12/16/2026"));
            Assert.Contains("Issued From Date is not a valid date.", site.Text);   // GEN02: the page's dates are MM/dd/yyyy
            site.post("IRPPermit/ProcessRequest/HANDWRITTENPERMITREPORT", ("form_button_Name", "ButtonProceed"), ("IssuedFromDate", "12/15/2026"), ("IssuedToDate", ""));
            Assert.Contains("Issued To Date is required.", site.Text);             // GEN4223

            site.menu("UPDATE_BUSINESS_DAY");
            site.post("BusinessDay/ProcessRequest/BusinessDay", ("form_button_Name", "Update"));
            Assert.Contains("Business Date must be a date between the years 1900 and 2100.", site.Text);   // GEN1228: no date posts as 01/01/0001
        }
    }
}

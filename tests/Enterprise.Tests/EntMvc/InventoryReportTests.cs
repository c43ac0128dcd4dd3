/*
 * Drives a signed-in cashier through the inventory menu pages and checks the reports and inquiry
 * grid built from that stock. Each test first receives a plate range on NEW INVENTORY, where a
 * second Proceed_OnClick confirms the entry. It then changes part of the range through ASSIGN or
 * UPDATE INVENTORY, opens a report and reads its downloaded text or its grid rows. The three tests
 * share one CashierProgram through the class fixture, so each works on its own prefix (DU, IS, SQ)
 * to keep its plates out of the others' results.
 */
using System;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// A program of its own: plates received at HQ, assigned to ADMIN and two of them marked damaged or allocated on
    /// UPDATE INVENTORY; the daily usage report of the day lists the damaged ones (issued or written off: not ready, not in
    /// stock), of the day before none; the issued inventory report lists the allocated ones.
    /// </summary>
    public class InventoryReportTests : IClassFixture<CashierProgram>
    {
        /// <summary>
        /// The single CashierProgram that xUnit builds for this class and hands to every test, so
        /// all three tests write to the same program.
        /// </summary>
        private readonly CashierProgram program;

        public InventoryReportTests(CashierProgram program) { this.program = program; }

        [Fact]
        public void The_daily_usage_report_lists_the_days_damaged_plates()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("NEW INVENTORY");
            // Receives DU580 to DU589, ten plates; the next press confirms the received range.
            cashier.Press("Proceed_OnClick", ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "PLT"), ("PreFix", "DU"), ("FromNbr", "580"), ("ToNbr", "589"));
            cashier.Press("Proceed_OnClick");
            cashier.Menu("ASSIGN INVENTORY");
            // Assigns DU580 to DU584 to ADMIN; DU585 to DU589 stay unassigned.
            cashier.Press("Proceed_OnClick", ("SelectedInventoryType", "PLT"), ("PreFix", "DU"), ("FromNbr", "580"), ("ToNbr", "584"), ("UserId", "ADMIN"));
            cashier.Press("Proceed_OnClick");
            cashier.Menu("UPDATE INVENTORY");
            // Marks DU580 and DU581 damaged, which leaves DU582 to DU584 assigned but undamaged,
            // so only the first two belong on today's usage report.
            cashier.Press("Proceed_OnClick", ("SelectedInventoryType", "PLT"), ("SelectedInventoryStatus", "DAM"), ("PreFix", "DU"), ("FromNbr", "580"), ("ToNbr", "581"));
            cashier.Press("Proceed_OnClick");
            Assert.Contains("[I] Inventory updated.", cashier.Messages());

            cashier.Menu("DAILY_USAGE_REPORT");
            // Asks for yesterday, before any of these changes were made, so the report has nothing
            // to list.
            cashier.Press("Proceed_OnClick", ("InventoryDate", DateTime.Today.AddDays(-1).ToString("MM/dd/yyyy")), ("ElecDevType", "D"));
            Assert.Contains("[I] No data found for the given criteria.", cashier.Messages());
            cashier.Menu("DAILY_USAGE_REPORT");
            cashier.Press("Proceed_OnClick", ("ElecDevType", "D"));                     // today, at the user's office
            Assert.Contains("[I] The Home - Reports - DailyUsage is shown.", cashier.Messages());
            string text = DepositReportTests.Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            Assert.Contains("DU580", text);
            Assert.Contains("DU581", text);
            // DU582 was assigned but not damaged, so its absence shows the report keeps to the
            // damaged plates.
            Assert.DoesNotContain("DU582", text);
        }

        [Fact]
        public void The_issued_inventory_report_lists_the_days_allocated_plates_and_asks_for_dates_or_a_type()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("NEW INVENTORY");
            // Receives IS580 to IS584; the update below allocates IS582 and IS583, leaving IS580,
            // IS581 and IS584 in stock.
            cashier.Press("Proceed_OnClick", ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "PLT"), ("PreFix", "IS"), ("FromNbr", "580"), ("ToNbr", "584"));
            cashier.Press("Proceed_OnClick");
            cashier.Menu("UPDATE INVENTORY");
            cashier.Press("Proceed_OnClick", ("SelectedInventoryType", "PLT"), ("SelectedInventoryStatus", "ALO"), ("PreFix", "IS"), ("FromNbr", "582"), ("ToNbr", "583"));
            cashier.Press("Proceed_OnClick");

            cashier.Menu("ISSUED_INVENTORY_REPORT");
            // A From Date with neither a To Date nor an inventory type fails the page's check,
            // which wants both dates or a type.
            cashier.Press("Proceed_OnClick", ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", ""), ("FromDate", CashierProgram.Today), ("ToDate", ""), ("ElecDevType", "D"));
            Assert.Contains("Enter the From Date and the To Date, or an Inventory Type.", cashier.Messages());
            cashier.Press("Proceed_OnClick", ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "PLT"), ("FromDate", CashierProgram.Today), ("ToDate", CashierProgram.Today), ("ElecDevType", "D"));
            Assert.Contains("[I] The Inventory Issued Inquiry is shown.", cashier.Messages());
            string text = DepositReportTests.Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            // The report text runs the status straight into the control number, so ALLOCATEDIS583
            // matches the allocated plate's line.
            Assert.Contains("ALLOCATEDIS583", text);
            // IS580 was never allocated, so the issued report must leave it out.
            Assert.DoesNotContain("IS580", text);
        }

        [Fact]
        public void The_status_inquiry_lists_the_plates_received_one_row_a_range()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("NEW INVENTORY");
            // Receives SQ580 to SQ589 as one range and leaves all ten plates in stock.
            cashier.Press("Proceed_OnClick", ("SelectedApplicationType", "IRP"), ("SelectedInventoryType", "PLT"), ("PreFix", "SQ"), ("FromNbr", "580"), ("ToNbr", "589"));
            cashier.Press("Proceed_OnClick");

            cashier.Menu("STATUS INQUIRY");
            cashier.Press("Proceed_OnClick", ("SelectedInventoryType", "PLT"));
            Assert.Contains("Inventory/FillStatusInquiryGrid", cashier.Page);   // the page asks its plates once Proceed found no error
            // Posts the grid request the page makes itself, with the filters plus the DataTables
            // paging and sorting fields (sEcho, display start and length, sort column and
            // direction).
            string rows = cashier.Post("/Inventory/FillStatusInquiryGrid", ("appType", "IRP"), ("inventoryType", "PLT"), ("inventoryStatus", ""), ("issueLocation", "HQ"),
                ("UserId", ""), ("invYear", ""), ("groupID", ""), ("sColumns", "CAN"), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "100"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"));
            // The whole received range comes back as one row: first SQ580, last SQ589, type PLT,
            // IN STOCK at HQ, with 10 for the ten plates.
            Assert.Contains("\"SQ580\",\"SQ589\",\"PLT\",\"\",\"\",\"IN STOCK\",\"HQ - HEAD OFFICE\",\"0\",\"10\",\"IRP\"", rows);
        }
    }
}

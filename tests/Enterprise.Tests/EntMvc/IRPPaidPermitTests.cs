/*
 * Exercises the IRP permit counter through the web site the way a clerk would. Each test creates
 * its own account, issues a permit through IRPPermitTests' helpers, and either pays it or saves it
 * to a cart. It then follows the paid permit into reprint, receipt reprint, amendment, renewal,
 * bulk renewal, the post payment search or payment cancellation. Every step posts a form or a grid
 * request through the one EntSite that the Counter fixture prepared before any test ran, and
 * checks the outcome both in the returned page and in database rows read with scalar queries.
 * Because press reads the form action from whatever page the previous call left, the steps within
 * a test must stay in their order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// An IRP permit paid at the counter, and what is done with a paid permit. One 004 for the class, as
    /// EntSite starts it with 019 and 026's WCF services (the payment asks 026 for each invoice's program area), the
    /// business day opened and ADMIN's cash drawer initialized once; each test its own account.
    /// </summary>
    [Collection("EntMvc host")]
    public class IRPPaidPermitTests : IClassFixture<IRPPaidPermitTests.Counter>
    {
        /// <summary>The counter: the site, the day opened, the clerk's drawer initialized.</summary>
        public sealed class Counter : IDisposable
        {
            /// <summary>
            /// Created once for the class and shared by every test through the fixture, so state
            /// the site holds (signed-in user, open day, drawer) carries from one test to the next.
            /// </summary>
            public readonly EntSite Site = new EntSite(irp: true, permitService: true);

            /// <summary>
            /// Each press posts the form of the page that the preceding menu or press left in
            /// Site.Page, so these menu and press pairs cannot be reordered or split apart.
            /// </summary>
            public Counter()
            {
                Site.signIn("ADMIN", "Admin#2000");
                Site.menu("OPEN_BUSINESS_DAY");
                // The business day is set to Today, the same value the cart test later puts into
                // its expected grid row, so both use one date format.
                press(Site, "Update", ("BusDt", Today), ("UsBusFlAmt", "200.00"));
                // A second post with no extra fields, made on the page that the Update returned.
                press(Site, "Proceed");
                Site.menu("CASH_DRAWER_INITIALIZE");
                press(Site, "Btn_Proceed", ("Cash", "150.00"));
                press(Site, "Btn_Proceed");
            }

            /// <summary>
            /// Runs once, after the last test of the class, and disposes the shared site.
            /// </summary>
            public void Dispose() => Site.Dispose();
        }

        /// <summary>
        /// The same EntSite instance as the fixture's, so a test sees the page the previous test
        /// left until it opens a menu of its own.
        /// </summary>
        private readonly EntSite site;
        /// <summary>
        /// Month/day/year, the form the site's date fields and grid rows use; read from the local
        /// clock each time it is used.
        /// </summary>
        private static string Today => DateTime.Today.ToString("MM/dd/yyyy");

        /// <summary>
        /// xUnit passes the one Counter instance to every test instance of the class.
        /// </summary>
        public IRPPaidPermitTests(Counter counter) => site = counter.Site;

        /// <summary>The page's form posted as its button would post it, these fields changed.</summary>
        private static void press(EntSite site, string button, params (string, string)[] fields)
        {
            // Takes the action of the first form tag on the current page; HtmlDecode turns
            // entities such as &amp; in the attribute back into characters, so the URL is posted
            // as the browser would post it.
            string action = System.Net.WebUtility.HtmlDecode(Regex.Match(site.Page, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
            // The button name goes in as the last pair, under form_button_Name, so the posted
            // request says which button was pressed.
            site.post(action, fields.Append(("form_button_Name", button)).ToArray());
        }

        /// <summary>
        /// The per-test overload, bound to this instance's site.
        /// </summary>
        private void press(string button, params (string, string)[] fields) => press(site, button, fields);

        /// <summary>
        /// A permit for <paramref name="vin"/> issued to a new account <paramref name="can"/> and paid in cash: the permit
        /// view's Proceed puts its invoice in a cart and the cart page takes that cart to the payment collection with the
        /// permit's amount due, cash taken and confirmed.
        /// </summary>
        /// <returns>The permit's invoice.</returns>
        private int pay(int can, string vin, bool registered = false)
        {
            // The account must exist before the permit is issued to it.
            IRPPermitTests.customer(site, can);
            // cmdProceed goes to payment at once; the cart test uses cmdAddtoEnt instead to save
            // the invoice for later.
            IRPPermitTests.issue(site, vin, "cmdProceed", can, registered);
            // Checked before any query, so a failed issue stops the test here and not at a missing
            // invoice row.
            Assert.EndsWith("/CartPayment/ProcessRequest/CART_PAYMENT", site.Location);
            // Supplement 0 is the issuing supplement; the amendment and renewal tests look for
            // their own supplement at SUP_NBR = 1.
            int invoice = Convert.ToInt32(site.scalar("SELECT INVOICE_NBR FROM dbo.MCS_PMT_SUP WHERE CAN = " + can + " AND SUP_NBR = 0"));
            // Formatted with two decimals so that, for example, a due of 20 becomes "20.00", the
            // text the page's hidden field holds and the text posted back below.
            string due = Convert.ToDecimal(site.scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)).ToString("0.00");
            // Confirms the cart page shows the invoice's full due as its total, so the cash taken
            // below exactly covers it.
            Assert.Contains("value=\"" + due + "\"", Regex.Match(site.Page, "<input[^>]*name=\"hftxtTotalAmountDueFooter\"[^>]*>").Value);

            // The same due amount goes into the payment line, the net paid and the total, so
            // nothing is left owing and nothing is over-tendered.
            press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", due), ("netAmountPaid", due), ("totalAmount", due), ("outPutModelSelect", "D"));
            Assert.Contains("PAYMENT_COLLECTION_VIEW", Regex.Match(site.Page, "<form[^>]*>").Value);   // the payment to confirm
            // Posted from the confirmation page that the previous assert checked; the invoice
            // number returned was read before payment, and it stays the same afterward.
            press("PAYMENT_CONFIRM");
            return invoice;
        }

        /// <summary>
        /// Saves a permit to a cart without paying it, then lists and removes it through the cart
        /// payment grid.
        /// </summary>
        [Fact]
        public void A_permit_put_in_the_cart_is_listed_and_removed()
        {
            IRPPermitTests.customer(site, 500103);
            IRPPermitTests.issue(site, "3GNEK13T12G123456", "cmdAddtoEnt", 500103);   // Add to Ent: paid later, from the cart
            // The issuing supplement's invoice, read the same way pay reads it.
            int invoice = Convert.ToInt32(site.scalar("SELECT INVOICE_NBR FROM dbo.MCS_PMT_SUP WHERE CAN = 500103 AND SUP_NBR = 0"));
            // An unpaid invoice's cart is read from MV_CART_INVOICE_PAY; the paid-permit tests
            // read theirs from MV_INVOICE_PAY.
            string cart = Convert.ToString(site.scalar("SELECT CART_ID FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + invoice));
            Assert.Contains("The invoice is saved in cart " + cart + " to be paid later.", site.Text);   // IRPPAY53

            site.menu("CART_PAYMENT");
            // The search must run before the grid request, since the grid is loaded for the page
            // that the search returns.
            press("Search", ("AccountNo", "500103"));
            // PageLoadAddRemove "P" asks for the cart's rows as the page first loads them.
            string listed = site.grid("CartPayment/bindGVAddToCart", ("iDisplayLength", "10"), ("AccountNo", "500103"), ("AllTransaction", "false"), ("sColumns", "InvoiceNo,InvoiceDt"),
                ("PageLoadAddRemove", "P"), ("InvoiceNbrs", ""), ("PrvslySelectedRecords", ""));   // the cart's items as the page loads them
            // Quoted, so it matches a whole JSON cell and not part of a longer number.
            Assert.Contains("\"" + invoice + "\"", listed);
            string due = Convert.ToDecimal(site.scalar("SELECT INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice)).ToString("0.00");
            // The grid's row key: fields joined by '%', the account repeated before '^', then
            // name, invoice, date, a description, two zero amounts, the due twice, an empty field
            // and the cart. With invoice 7001 and a due of 20.00 it reads "500103^500103%ACME
            // TRUCKING%7001%<today>%AC#:500103;PERMIT%0%0.00%20.00%20.00%%<cart>".
            string row = "500103^500103%ACME TRUCKING%" + invoice + "%" + Today + "%AC#:500103;PERMIT%0%0.00%" + due + "%" + due + "%%" + cart;
            // "R" removes the rows that are named; the response is not checked, because the
            // database count below is what shows the removal.
            site.grid("CartPayment/bindGVAddToCart", ("iDisplayLength", "10"), ("AccountNo", "500103"), ("AllTransaction", "false"), ("sColumns", "InvoiceNo,InvoiceDt"),
                ("PageLoadAddRemove", "R"), ("RemovedInvoiceNbrs", row), ("PrvslySelectedRecords", row));

            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + invoice)));
        }

        /// <summary>
        /// Saves a permit to a cart, then reopens it from the work-in-progress list and proceeds to
        /// payment.
        /// </summary>
        [Fact]
        public void A_permit_saved_to_be_paid_later_is_paid_from_its_cart_when_proceeded_from_work_in_progress()
        {
            IRPPermitTests.customer(site, 500115);
            IRPPermitTests.issue(site, "1FTEW1EP5JFA12345", "cmdAddtoEnt", 500115);
            int invoice = Convert.ToInt32(site.scalar("SELECT INVOICE_NBR FROM dbo.MCS_PMT_SUP WHERE CAN = 500115 AND SUP_NBR = 0"));
            site.menu("PERMIT_WIP");
            // Lists the account's unfinished permits; the reply is JSON with rows as arrays.
            string wip = site.grid("IRPPermit/getGvWIPList", ("AccountNo", "500115"), ("PermitType", ""), ("PermitNo", ""), ("PreviousPermitNo", ""), ("PermitYear", ""), ("LegalName", ""));
            // The pattern takes the quoted cell just before "]]", which is the last cell of the
            // last row; with this account's single row, that is the key of its permit.
            site.post("IRPPermit/ProcessRequest/WORKINPROGRESS", ("form_button_Name", "gridSelect"), ("grid_target", "PermitWIPGrid"), ("grid_argument", Regex.Match(wip, "\"([^\"]+)\"\\]\\]").Groups[1].Value));
            // Posted straight to the permit view's action: the grid select has left that view as
            // the current step.
            site.post("IRPPermit/ProcessRequest/PERMITVIEW", ("form_button_Name", "cmdProceed"));

            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MV_CART_INVOICE_PAY WHERE INV_ID = " + invoice)));   // the cart it was saved in, not a second one
            Assert.Contains("value=\"20.00\"", Regex.Match(site.Page, "<input[^>]*name=\"hftxtTotalAmountDueFooter\"[^>]*>").Value);   // its amount due once
        }

        [Fact]
        public void A_permit_paid_in_cash_is_closed_and_its_permit_printed()
        {
            // The whole issue-and-pay flow, through the shared helper.
            int invoice = pay(500101, "1HGCM82633A004352");

            // "P" is the status a paid invoice carries here; the cancellation tests later look for
            // "I" once a payment is undone.
            Assert.Equal("P", site.scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
            Assert.Equal("C", site.scalar("SELECT SUP_STAT_IND FROM dbo.MCS_PMT_SUP WHERE CAN = 500101 AND SUP_NBR = 0"));   // the post payment's close
            // Each account in these tests has a single permit, so the scalar reads that one row.
            string permit = Convert.ToString(site.scalar("SELECT PERMIT_NBR FROM dbo.MCS_PMT_PERMIT WHERE CAN = 500101"));
            // The file name is the permit number, then the account, then a varying part matched by
            // the wildcard.
            Assert.NotEmpty(Directory.GetFiles("/Enterprise/UnladenWeightReportpdfFilePath", permit + "_500101_*.pdf"));   // the permit's report (005's ReportFolderPath)
        }

        [Fact]
        public void A_paid_permit_is_found_for_reprint_and_printed_again()
        {
            // The invoice is not needed here; the permit is found through its account.
            pay(500102, "2FTRX18W1XCA01234");
            string permit = Convert.ToString(site.scalar("SELECT PERMIT_NBR FROM dbo.MCS_PMT_PERMIT WHERE CAN = 500102"));
            // A function rather than a value, so the directory can be counted again after the
            // reprint.
            Func<int> printed = () => Directory.GetFiles("/Enterprise/UnladenWeightReportpdfFilePath", permit + "_500102_*.pdf").Length;
            // Taken after the first print, so the final assert counts only the file the reprint
            // writes.
            int before = printed();

            site.menu("PermitReprint");
            // Searches the account's permits for reprint with delivery type "D", the same code pay
            // posts as outPutModelSelect.
            site.post("IRPPermit/ProcessRequest/PERMITREPRINTSEARCH", ("form_button_Name", "BTN_PROCEED"), ("AccountNo", "500102"), ("SelectedElectronicDelieveryType", "D"));
            Assert.Contains("PermitReprintGrid", site.Page);
            // The grid's rows are requested separately from the page that hosts them.
            string found = site.grid("IRPPermit/FillReprintPermitGrid", ("AccountNo", "500102"), ("PermitNo", ""), ("LegalName", ""), ("PermitYear", ""), ("PermitType", ""), ("PreviousPermitNo", ""));
            Assert.Contains(permit, found);
            // Selecting the row reprints; its argument is the permit number itself.
            site.post("IRPPermit/ProcessRequest/PERMITREPRINTSEARCH", ("form_button_Name", "grid_SELECT"), ("grid_argument", permit), ("AccountNo", "500102"), ("SelectedElectronicDelieveryType", "D"));

            // Exactly one new file, so the reprint has to write a file name different from the
            // first print's.
            Assert.Equal(before + 1, printed());
        }

        [Fact]
        public void A_paid_permits_payment_receipt_is_reprinted_from_its_cart()
        {
            // After payment the cart is read from MV_INVOICE_PAY, not from the unpaid-cart table.
            int invoice = pay(500104, "4T1BF1FK5CU123456");
            string cart = Convert.ToString(site.scalar("SELECT CART_ID FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice));

            site.menu("REPRINT_PAYMENT_RECEIPT");
            // Searches by cart id, so the grid lists that cart.
            press("reprintPaymentReceipt_Proceed", ("cartId", cart));
            // The grid argument is the cart id followed by '#'.
            press("grid_select", ("grid_argument", cart + "#"));

            Assert.DoesNotContain("No payment receipt can be made for this cart.", site.Text);   // made for IRP invoices
            // Exactly one event row for this account, which holds because no other test uses
            // account 500104.
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_EVENT_LOG WHERE EVENT_TYPE = 'REPRINT_PAYMENT_RECEIPT' AND ACCOUNT_NBR = 500104")));
        }

        [Fact]
        public void A_paid_permit_is_found_for_amendment_and_opened_to_amend()
        {
            // Pays first, since only a paid permit is offered for amendment.
            pay(500105, "5YJSA1E26HF123456");
            string permit = Convert.ToString(site.scalar("SELECT PERMIT_NBR FROM dbo.MCS_PMT_PERMIT WHERE CAN = 500105"));

            site.menu("IRPUPDATEPERMIT");
            // The search page's button; the results themselves arrive through the separate grid
            // call below.
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "FormSearchButtonId"), ("AccountNo", "500105"));
            string found = site.grid("IRPPermit/getPermitListForAmendment", ("AccountNo", "500105"), ("PermitNo", ""), ("LegalName", ""), ("PermitYear", ""), ("PermitType", ""), ("PreviousPermitNo", ""));
            // Quoted, to match the whole permit number cell.
            Assert.Contains("\"" + permit + "\"", found);
            // Regex.Unescape undoes the backslash escapes that the JSON reply puts into the key.
            string key = Regex.Unescape(Regex.Match(found, "\\[\\[\"([^\"]*)\"").Groups[1].Value);   // the row's first cell: the permit's key
            // grid_target names the menu, the same search action serving both amendment and
            // renewal.
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "GridSelectButtonId"), ("grid_target", "IRPUPDATEPERMIT"), ("grid_argument", key));

            Assert.EndsWith("/IRPPermit/ProcessRequest/PERMITAMENDSEARCHSINGLE", site.Location);
            // Formatted as the page shows dates, so it can be compared as text inside the ExpDate
            // input.
            string expires = Convert.ToDateTime(site.scalar("SELECT PERMIT_EXP_DT FROM dbo.MCS_PMT_PERMIT WHERE CAN = 500105")).ToString("MM/dd/yyyy");
            Assert.Matches("name=\"Can\"[^>]*value=\"500105\"", site.Page);              // the permit's details to amend: its account,
            Assert.Matches("name=\"ExpDate\"[^>]*value=\"" + expires, site.Page);       // its term
            Assert.Matches("<option selected=\"selected\" value=\"UWT\"", site.Page);   // and type
            Assert.Matches("name=\"VIN\"[^>]*value=\"5YJSA1E26HF123456\"", site.Page);    // and its power unit, its VIN overridden at issue
        }

        [Fact]
        public void A_paid_permits_cart_is_not_offered_again_by_the_post_payment_search()
        {
            // Pays at the counter first, so the search has nothing left to offer for this account.
            int invoice = pay(500106, "1FTFW1ET5DFC10312");
            string cart = Convert.ToString(site.scalar("SELECT CART_ID FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice));

            site.menu("POST_PAYMENT_SEARCH");
            press("Search", ("AccountNo", "500106"));
            Assert.Contains("PostPaymentSearchGrid", site.Page);
            // Every filter except the account is left empty.
            string found = site.grid("Payment/bindGVPostPaymentSearch", ("CartId", ""), ("AccountNo", "500106"), ("CustomerName", ""), ("DbaName", ""), ("InvoiceNo", ""), ("PaymentDate", ""));

            Assert.Contains("\"aaData\":[]", found);   // its post payment done at the counter (the supplement closed), nothing left to post
            // Checked as well as the empty list, by its quoted id, so the assertion does not hinge
            // on the grid's empty format alone.
            Assert.DoesNotContain("\"" + cart + "\"", found);
        }

        [Fact]
        public void A_paid_permits_payment_is_cancelled_once_its_cart_is_sent_to_RMS()
        {
            // Cancellation works on a paid permit, so it pays first.
            int invoice = pay(500107, "1G1ZT53826F109149");
            string cart = Convert.ToString(site.scalar("SELECT CART_ID FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice));
            // The permit's year; the search, the grid and the select all need it with the account.
            string year = Convert.ToString(site.scalar("SELECT PERMIT_CCYY FROM dbo.MCS_PMT_PERMIT WHERE CAN = 500107"));

            site.menu("CANCEL_PERMIT_PAYMENT");
            press("Proceed", ("AccountNo", "500107"), ("PermitYear", year));
            // The page hosting the grid; its rows come from the grid call that follows.
            Assert.Contains("SupplementGrid", site.Page);
            string found = site.grid("IRPPermit/getSupplementList", ("AccountNo", "500107"), ("PermitYear", year), ("SupplementNo", ""));
            string key = Uri.UnescapeDataString(Regex.Unescape(Regex.Match(found, "\"([^\"]*)\"\\]\\]").Groups[1].Value));   // the row's last cell: the supplement's key (URL-encoded in the grid: a '+' comes as %2b)
            // Kept as an action so the very same select can be posted again once the batch row
            // exists.
            Action select = () => site.post("IRPPermit/ProcessRequest/CANCELPAYMENT", ("form_button_Name", "grid_SelectButton"), ("grid_target", "CancelSelect"), ("grid_argument", key),
                ("AccountNo", "500107"), ("PermitYear", year));
            // The first select, before any batch row, is refused with the message below.
            select();
            Assert.Contains("This payment was made today and is not yet sent to RMS", site.Text);   // IRPPAY55: its cart not yet sent

            // The cart id goes into CMCS_ID; the row is inserted directly, not through the
            // application.
            site.scalar("INSERT INTO dbo.MCS_RMS_BATCH (CMCS_ID, FIN_PAY_DT, REQUEST_TYPE, RECORD_COUNT, SCAN_NBR, STATUS) VALUES (" + cart + ", GETDATE(), 'SUPPLEMENT', 1, 1, 'S')");   // as RMS's batch sends it
            // The same select now passes the not-yet-sent check and opens the permit for
            // cancellation.
            select();
            Assert.Matches("name=\"Can\"[^>]*value=\"500107\"", site.Page);   // the paid permit shown to cancel,
            Assert.Contains("name=\"Remove\"", site.Page);                       // its Remove posting to the cancellation
            // Posted on the page whose Remove was just asserted.
            site.post("IRPPermit/ProcessRequest/CANCELPAYMENT", ("form_button_Name", "Remove"));

            Assert.Equal("I", site.scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));   // the invoice's payment undone
        }

        /// <summary>
        /// A permit payment cancellation 019 refuses (the payment's transaction log rows all marked backed out, 'B':
        /// nothing to back out, GEN1112) leads to the motor carrier record update, the invoice not cancelled; its Remove,
        /// the log as the payment left it, cancels.
        /// </summary>
        [Fact]
        public void A_refused_permit_payment_cancellation_leads_to_the_motor_carrier_record_update()
        {
            int invoice = pay(500114, "1GCHK23U36F100001");
            string cart = Convert.ToString(site.scalar("SELECT CART_ID FROM dbo.MV_INVOICE_PAY WHERE INV_ID = " + invoice));
            string year = Convert.ToString(site.scalar("SELECT PERMIT_CCYY FROM dbo.MCS_PMT_PERMIT WHERE CAN = 500114"));
            // A format template: {0} becomes the flag written to every transaction log row of the
            // invoice's session, so string.Format(log, "B") marks them all "B" and
            // string.Format(log, " ") sets each to a single space.
            string log = "UPDATE dbo.MCS_TRANS_LOG SET CONTROL_RECORD_F = '{0}' WHERE SRVC_TRANS_ID IN (SELECT SRVC_TRANS_ID FROM dbo.MCS_SRVC_TRANS WHERE SESSION_NBR = "
                + site.scalar("SELECT SESSION_NBR FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice) + ")";
            // Inserted before the select, so the first select opens the cancel page directly and
            // is not stopped by the not-yet-sent message.
            site.scalar("INSERT INTO dbo.MCS_RMS_BATCH (CMCS_ID, FIN_PAY_DT, REQUEST_TYPE, RECORD_COUNT, SCAN_NBR, STATUS) VALUES (" + cart + ", GETDATE(), 'SUPPLEMENT', 1, 1, 'S')");
            site.menu("CANCEL_PERMIT_PAYMENT");
            press("Proceed", ("AccountNo", "500114"), ("PermitYear", year));
            string found = site.grid("IRPPermit/getSupplementList", ("AccountNo", "500114"), ("PermitYear", year), ("SupplementNo", ""));
            string key = Uri.UnescapeDataString(Regex.Unescape(Regex.Match(found, "\"([^\"]*)\"\\]\\]").Groups[1].Value));
            site.post("IRPPermit/ProcessRequest/CANCELPAYMENT", ("form_button_Name", "grid_SelectButton"), ("grid_target", "CancelSelect"), ("grid_argument", key), ("AccountNo", "500114"), ("PermitYear", year));
            // The log is changed after the permit is opened and before Remove, so the refusal
            // happens at the cancellation itself and not at the select.
            site.scalar(string.Format(log, "B"));
            site.post("IRPPermit/ProcessRequest/CANCELPAYMENT", ("form_button_Name", "Remove"));

            // The page stays on the cancellation form, so Remove can be posted again without
            // selecting the row anew.
            Assert.Contains("CANCELPAYMENT", Regex.Match(site.Page, "<form[^>]*>").Value);   // the motor carrier record update, not "cancelled"
            Assert.Contains("name=\"Remove\"", site.Page);
            Assert.Equal("E", site.scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));   // 019 marked it E to cancel it and, refused, left it so (not I)

            // Resets the rows from "B" to a single space before the second attempt.
            site.scalar(string.Format(log, " "));
            // The same Remove is posted on the page left open by the refused attempt.
            site.post("IRPPermit/ProcessRequest/CANCELPAYMENT", ("form_button_Name", "Remove"));
            // The retry moves the invoice from "E" to "I", so a refused cancellation can be tried
            // again.
            Assert.Equal("I", site.scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + invoice));
        }

        [Fact]
        public void An_amendment_of_a_paid_permit_with_a_comment_is_saved()
        {
            // The vehicle, registration and vehicle-supplement rows share the id 900109, which
            // links them; each renewal test uses an id of its own so the inserts don't collide.
            site.scalar("INSERT INTO dbo.MCS_IR_VEH (VEH_ID, VIN_ID, MODEL_CCYY, MODEL_MAKE_IND, BODY_STYLE_IND, SEQ_NBR) VALUES (900109, '1FDUF5GT0BEA12345', '2020', 'FORD', 'TK', 1);"
                + "INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, PLATE_NBR, UNIT_NBR) VALUES (900109, 900109, 'ABC123', 'U1');"
                + "INSERT INTO dbo.MCS_IR_VEH_SUP (VEH_ID, SEQ_NBR, REG_ID) VALUES (900109, 1, 900109)");   // a truck registered in IRP
            // registered: true goes to IRPPermitTests.issue along with the VIN of the truck
            // inserted above.
            pay(500109, "1FDUF5GT0BEA12345", registered: true);                 // its body type chosen on the details page (TK)

            site.menu("IRPUPDATEPERMIT");
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "FormSearchButtonId"), ("AccountNo", "500109"));
            // Same search and key extraction as the amendment lookup test.
            string found = site.grid("IRPPermit/getPermitListForAmendment", ("AccountNo", "500109"), ("PermitNo", ""), ("LegalName", ""), ("PermitYear", ""), ("PermitType", ""), ("PreviousPermitNo", ""));
            string key = Regex.Unescape(Regex.Match(found, "\\[\\[\"([^\"]*)\"").Groups[1].Value);
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "GridSelectButtonId"), ("grid_target", "IRPUPDATEPERMIT"), ("grid_argument", key));
            Assert.Matches("name=\"VIN\"[^>]*value=\"1FDUF5GT0BEA12345\"", site.Page);   // the power unit, the row with its body type
            // Posts the new plate, the ID check and one comment; the comment fields follow the
            // CommentsVM1.CommentList[0] naming that the model binder reads.
            site.post("IRPPermit/ProcessRequest/PERMITDETAILS", ("form_button_Name", "Permit_Proceed"), ("Plate", "XYZ789"), ("IDViewed", "true"), ("IdentificationDetails", "DL 12345"),
                ("CommentsVM1.CommentList[0].CommentTxt", "PLATE REPLACED"), ("CommentsVM1.CommentList[0].AccessLevel", "I"), ("CommentsVM1.CommentList[0].CommentNbr", "-1"));
            Assert.Contains("XYZ789", site.Text);                                         // the permit view of the amendment
            // Saves the amendment to a cart rather than paying it; the supplement rows checked
            // next exist without payment.
            site.post("IRPPermit/ProcessRequest/PERMITVIEW", ("form_button_Name", "cmdAddtoEnt"));

            Assert.Equal("UPMT", site.scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_PMT_SUP WHERE CAN = 500109 AND SUP_NBR = 1"));      // the amending supplement
            Assert.Equal("XYZ789", site.scalar("SELECT PLATE_NBR FROM dbo.MCS_PMT_VEH_SUP WHERE ACCOUNT_NBR = 500109 AND SUP_NBR = 1"));   // with the new plate
        }

        [Fact]
        public void A_renewal_of_a_paid_permit_is_saved()
        {
            site.scalar("INSERT INTO dbo.MCS_IR_VEH (VEH_ID, VIN_ID, MODEL_CCYY, MODEL_MAKE_IND, BODY_STYLE_IND, SEQ_NBR) VALUES (900110, '1FDUF5GT0BEA54321', '2020', 'FORD', 'TK', 1);"
                + "INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, PLATE_NBR, UNIT_NBR) VALUES (900110, 900110, 'ABC123', 'U1');"
                + "INSERT INTO dbo.MCS_IR_VEH_SUP (VEH_ID, SEQ_NBR, REG_ID) VALUES (900110, 1, 900110)");   // a truck registered in IRP
            // Pays for the original permit so that it can be renewed.
            pay(500110, "1FDUF5GT0BEA54321", registered: true);
            site.scalar("UPDATE dbo.MCS_PMT_PERMIT SET PERMIT_EFF_DT = DATEADD(day, -10, CAST(GETDATE() AS date)), PERMIT_EXP_DT = DATEADD(day, -1, CAST(GETDATE() AS date)) WHERE CAN = 500110");   // its term ended yesterday: renewed from today

            // The renewal menu reuses the amendment search action; only the grid_target differs.
            site.menu("IRPRENEWALPERMIT");
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "FormSearchButtonId"), ("AccountNo", "500110"));
            string found = site.grid("IRPPermit/getPermitListForAmendment", ("AccountNo", "500110"), ("PermitNo", ""), ("LegalName", ""), ("PermitYear", ""), ("PermitType", ""), ("PreviousPermitNo", ""));
            string key = Regex.Unescape(Regex.Match(found, "\\[\\[\"([^\"]*)\"").Groups[1].Value);
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "GridSelectButtonId"), ("grid_target", "IRPRENEWALPERMIT"), ("grid_argument", key));
            Assert.Matches("name=\"VIN\"[^>]*value=\"1FDUF5GT0BEA54321\"", site.Page);
            // Same post as the amendment's, minus the plate: a renewal changes no vehicle field
            // here.
            site.post("IRPPermit/ProcessRequest/PERMITDETAILS", ("form_button_Name", "Permit_Proceed"), ("IDViewed", "true"), ("IdentificationDetails", "DL 12345"),
                ("CommentsVM1.CommentList[0].CommentTxt", "RENEWED"), ("CommentsVM1.CommentList[0].AccessLevel", "I"), ("CommentsVM1.CommentList[0].CommentNbr", "-1"));
            Assert.Contains("UNLADEN PERMIT RENEWAL 20.00", site.Text);                   // the permit view of the renewal, its fee (UWT_R)
            // Saved to a cart, as the amendment was.
            site.post("IRPPermit/ProcessRequest/PERMITVIEW", ("form_button_Name", "cmdAddtoEnt"));

            Assert.Equal("RPMT", site.scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_PMT_SUP WHERE CAN = 500110 AND SUP_NBR = 1"));      // the renewing supplement
            Assert.Equal("TK", site.scalar("SELECT BODY_TYPE FROM dbo.MCS_PMT_VEH_SUP WHERE ACCOUNT_NBR = 500110 AND SUP_NBR = 1"));      // its power unit kept
        }

        [Fact]
        public void A_renewal_before_the_permits_expiry_is_saved_from_the_day_after_it()
        {
            // A separate vehicle and account from the other renewal tests, so their rows and
            // permits don't meet.
            site.scalar("INSERT INTO dbo.MCS_IR_VEH (VEH_ID, VIN_ID, MODEL_CCYY, MODEL_MAKE_IND, BODY_STYLE_IND, SEQ_NBR) VALUES (900111, '1FDUF5GT0BEA54322', '2020', 'FORD', 'TK', 1);"
                + "INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, PLATE_NBR, UNIT_NBR) VALUES (900111, 900111, 'ABC124', 'U1');"
                + "INSERT INTO dbo.MCS_IR_VEH_SUP (VEH_ID, SEQ_NBR, REG_ID) VALUES (900111, 1, 900111)");
            pay(500111, "1FDUF5GT0BEA54322", registered: true);
            // With expiry at today + 5, the renewal takes effect the day after, today + 6.
            site.scalar("UPDATE dbo.MCS_PMT_PERMIT SET PERMIT_EFF_DT = DATEADD(day, -4, CAST(GETDATE() AS date)), PERMIT_EXP_DT = DATEADD(day, 5, CAST(GETDATE() AS date)) WHERE CAN = 500111");   // five days still to run

            site.menu("IRPRENEWALPERMIT");
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "FormSearchButtonId"), ("AccountNo", "500111"));
            string found = site.grid("IRPPermit/getPermitListForAmendment", ("AccountNo", "500111"), ("PermitNo", ""), ("LegalName", ""), ("PermitYear", ""), ("PermitType", ""), ("PreviousPermitNo", ""));
            string key = Regex.Unescape(Regex.Match(found, "\\[\\[\"([^\"]*)\"").Groups[1].Value);
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "GridSelectButtonId"), ("grid_target", "IRPRENEWALPERMIT"), ("grid_argument", key));
            // Same details post as the plain renewal test; only the permit's dates differ.
            site.post("IRPPermit/ProcessRequest/PERMITDETAILS", ("form_button_Name", "Permit_Proceed"), ("IDViewed", "true"), ("IdentificationDetails", "DL 12345"),
                ("CommentsVM1.CommentList[0].CommentTxt", "RENEWED"), ("CommentsVM1.CommentList[0].AccessLevel", "I"), ("CommentsVM1.CommentList[0].CommentNbr", "-1"));
            Assert.Contains("UNLADEN PERMIT RENEWAL 20.00", site.Text);                   // not refused (PERMIT18): 6 days ahead, within the configured 30
            site.post("IRPPermit/ProcessRequest/PERMITVIEW", ("form_button_Name", "cmdAddtoEnt"));

            // The renewing supplement is written even though the old term has not ended.
            Assert.Equal("RPMT", site.scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_PMT_SUP WHERE CAN = 500111 AND SUP_NBR = 1"));
        }

        [Fact]
        public void A_renewal_further_ahead_than_the_configured_days_is_refused()
        {
            // The same setup pattern under a fresh vehicle and account id.
            site.scalar("INSERT INTO dbo.MCS_IR_VEH (VEH_ID, VIN_ID, MODEL_CCYY, MODEL_MAKE_IND, BODY_STYLE_IND, SEQ_NBR) VALUES (900112, '1FDUF5GT0BEA54323', '2020', 'FORD', 'TK', 1);"
                + "INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, PLATE_NBR, UNIT_NBR) VALUES (900112, 900112, 'ABC125', 'U1');"
                + "INSERT INTO dbo.MCS_IR_VEH_SUP (VEH_ID, SEQ_NBR, REG_ID) VALUES (900112, 1, 900112)");
            pay(500112, "1FDUF5GT0BEA54323", registered: true);
            // Expiry at today + 60 puts the renewal's effective date at today + 61.
            site.scalar("UPDATE dbo.MCS_PMT_PERMIT SET PERMIT_EFF_DT = DATEADD(day, -4, CAST(GETDATE() AS date)), PERMIT_EXP_DT = DATEADD(day, 60, CAST(GETDATE() AS date)) WHERE CAN = 500112");   // sixty days still to run

            site.menu("IRPRENEWALPERMIT");
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "FormSearchButtonId"), ("AccountNo", "500112"));
            string found = site.grid("IRPPermit/getPermitListForAmendment", ("AccountNo", "500112"), ("PermitNo", ""), ("LegalName", ""), ("PermitYear", ""), ("PermitType", ""), ("PreviousPermitNo", ""));
            string key = Regex.Unescape(Regex.Match(found, "\\[\\[\"([^\"]*)\"").Groups[1].Value);
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "GridSelectButtonId"), ("grid_target", "IRPRENEWALPERMIT"), ("grid_argument", key));
            // Identical to the accepted renewal's post, so only the dates decide the outcome.
            site.post("IRPPermit/ProcessRequest/PERMITDETAILS", ("form_button_Name", "Permit_Proceed"), ("IDViewed", "true"), ("IdentificationDetails", "DL 12345"),
                ("CommentsVM1.CommentList[0].CommentTxt", "RENEWED"), ("CommentsVM1.CommentList[0].AccessLevel", "I"), ("CommentsVM1.CommentList[0].CommentNbr", "-1"));

            Assert.Contains("The effective date can be at most 30 day(s) after today.", site.Text);   // PERMIT18: 61 days ahead, beyond the configured 30
            // No supplement 1 was written, so the refusal stopped before anything was saved.
            Assert.Null(site.scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_PMT_SUP WHERE CAN = 500112 AND SUP_NBR = 1"));
        }

        [Fact]
        public void An_accounts_permits_are_renewed_together_by_the_bulk_renewal()
        {
            site.scalar("INSERT INTO dbo.MCS_IR_VEH (VEH_ID, VIN_ID, MODEL_CCYY, MODEL_MAKE_IND, BODY_STYLE_IND, SEQ_NBR) VALUES (900113, '1FDUF5GT0BEA54324', '2020', 'FORD', 'TK', 1);"
                + "INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, PLATE_NBR, UNIT_NBR) VALUES (900113, 900113, 'ABC126', 'U1');"
                + "INSERT INTO dbo.MCS_IR_VEH_SUP (VEH_ID, SEQ_NBR, REG_ID) VALUES (900113, 1, 900113)");
            pay(500113, "1FDUF5GT0BEA54324", registered: true);
            // Same dates as the single renewal test: expired yesterday.
            site.scalar("UPDATE dbo.MCS_PMT_PERMIT SET PERMIT_EFF_DT = DATEADD(day, -10, CAST(GETDATE() AS date)), PERMIT_EXP_DT = DATEADD(day, -1, CAST(GETDATE() AS date)) WHERE CAN = 500113");
            string permit = Convert.ToString(site.scalar("SELECT PERMIT_NBR FROM dbo.MCS_PMT_PERMIT WHERE CAN = 500113"));
            // Only the expiry year is kept, as the bulk grid filters on it; if today is January 1,
            // an expiry of yesterday gives the previous year.
            string expires = Convert.ToDateTime(site.scalar("SELECT PERMIT_EXP_DT FROM dbo.MCS_PMT_PERMIT WHERE CAN = 500113")).Year.ToString();

            site.menu("IRPBULKRENEWALPERMIT");
            // Searches by account; the grid call then lists accounts with permits to renew.
            site.post("IRPPermit/ProcessRequest/PERMITBULKRENEWALSEARCH", ("form_button_Name", "PROCEED"), ("AccountNo", "500113"));
            Assert.Contains("BulkRenewalGrid", site.Page);
            string found = site.grid("IRPPermit/getDataForBulkRenewalPermit", ("AccountNo", "500113"), ("LegalName", ""), ("PermitYear", ""), ("PermitType", ""), ("PermitExpYear", ""));
            string key = Regex.Unescape(Regex.Match(found, "\"([^\"]*)\"\\]\\]").Groups[1].Value);   // the row's last cell: the account's key
            // Selecting the account opens its permit list for renewal.
            site.post("IRPPermit/ProcessRequest/PERMITBULKRENEWALSEARCH", ("form_button_Name", "GRID_SELECT"), ("grid_argument", key));
            Assert.Contains("BulkRenewalPermitGrid", site.Page);                        // the account's permits to renew
            // Filtered by the permit type and expiry year, the values that the proceed post below
            // also sends.
            string listed = site.grid("IRPPermit/getDataForBulkRenewalPermitDetails", ("sColumns", "PERMIT_NBR"), ("AccountNo", "500113"), ("LegalName", ""), ("PermitYear", ""), ("PermitType", "UWT"), ("PermitExpYear", expires));
            Assert.Contains("1FDUF5GT0BEA54324", listed);

            // Row 0 is selected by its flag, carrying the permit number and VIN read from the
            // database.
            site.post("IRPPermit/ProcessRequest/BULKRENEWALPERMITDETAILS", ("form_button_Name", "cmdProceed"), ("AccountNo", "500113"), ("PermitType", "UWT"), ("PermitExpYr", expires),
                ("RenewalListVMList[0].SelectFlag", "true"), ("RenewalListVMList[0].PermitNo", permit), ("RenewalListVMList[0].VIN", "1FDUF5GT0BEA54324"));
            Assert.Contains("BULKRENEWALPERMITVIEW", Regex.Match(site.Page, "<form[^>]*>").Value);   // the renewals to confirm
            // press posts to whatever action the confirm form carries.
            press("cmdAddtoEnt");

            Assert.Equal("RPMT", site.scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_PMT_SUP WHERE CAN = 500113 AND SUP_NBR = 1"));      // the renewing supplement
            // The supplement holds the VIN of the permit that was selected in row 0.
            Assert.Equal("1FDUF5GT0BEA54324", site.scalar("SELECT VIN_ID FROM dbo.MCS_PMT_VEH_SUP WHERE ACCOUNT_NBR = 500113 AND SUP_NBR = 1"));   // of the permit chosen
        }

        [Fact]
        public void An_amendment_without_a_comment_is_refused()
        {
            // A plain paid permit; amending it needs no IRP registration rows.
            pay(500108, "1FMCU0GX3DUC12345");

            site.menu("IRPUPDATEPERMIT");
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "FormSearchButtonId"), ("AccountNo", "500108"));
            string found = site.grid("IRPPermit/getPermitListForAmendment", ("AccountNo", "500108"), ("PermitNo", ""), ("LegalName", ""), ("PermitYear", ""), ("PermitType", ""), ("PreviousPermitNo", ""));
            string key = Regex.Unescape(Regex.Match(found, "\\[\\[\"([^\"]*)\"").Groups[1].Value);
            site.post("IRPPermit/ProcessRequest/PERMITAMENDMENTSEARCH", ("form_button_Name", "GridSelectButtonId"), ("grid_target", "IRPUPDATEPERMIT"), ("grid_argument", key));
            // Posts a plate change with no comment fields and no ID fields.
            site.post("IRPPermit/ProcessRequest/PERMITDETAILS", ("form_button_Name", "Permit_Proceed"), ("Plate", "XYZ789"));

            Assert.Contains("Enter a comment.", site.Text);   // IRPACC24: an amendment says why
            // Nothing was saved when the amendment was refused.
            Assert.Null(site.scalar("SELECT SUP_TYPE_IND FROM dbo.MCS_PMT_SUP WHERE CAN = 500108 AND SUP_NBR = 1"));
        }
    }
}

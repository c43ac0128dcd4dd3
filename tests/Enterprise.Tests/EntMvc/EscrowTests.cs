/*
 * Drives the app's customer, bond, escrow and refund pages over HTTP as a clerk would, then reads
 * the rows they leave straight from the database. In EscrowTests, xUnit builds a fresh instance,
 * and so a fresh EntSite with its own database and host, for each fact. Each fact starts with
 * customer(), which signs in and enters account 1; it then goes through bond() or deposit() before
 * its own steps. EscrowRefundTests starts a CashierProgram with the permit services in each fact
 * and works on account 500001. Its deposit() enters an escrow that stays pending, escrow() pays it
 * so it becomes available, and refund() picks it in the refund grid; EscrowReportTests reuses
 * escrow() and refund().
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004's escrow and bonds as a clerk enters them (EntSite: the stand-in and the app's own start): a customer entered
    /// through the customer pages (escrow allowed), with the IRP account 019's account job gives him; a new bond; an escrow deposit.
    /// </summary>
    [Collection("EntMvc host")]
    public class EscrowTests : IDisposable
    {
        /// <summary>
        /// Created once per fact because xUnit builds the class anew for each one. The shared
        /// collection keeps these facts from running in parallel with the other classes in it,
        /// whose hosts share the process-wide Constants settings.
        /// </summary>
        private readonly EntSite site = new EntSite();

        /// <summary>
        /// Stops the host and the database and puts back the Constants settings EntSite kept when
        /// it was built, so the next fact starts clean.
        /// </summary>
        public void Dispose() => site.Dispose();

        /// <summary>ACME TRUCKING entered through New Client (account 1), an IRP account.</summary>
        private void customer()
        {
            // Every fact begins here, so each one has its own signed-in session on its own
            // database.
            site.signIn("ADMIN", "Admin#2000");
            site.menu("New Client");
            // post sends the inputs of the page last shown and overrides only the named fields, so
            // this search returns the details page that the next post fills in.
            site.post("Customer/ProcessRequest/CustomerSearch", ("form_button_Name", "Proceed"), ("TIN", "123456789"), ("LegalName", "ACME TRUCKING"), ("ChkExempCode", "true"));
            // The second address carries a country because the details page refuses a mailing
            // address without one. The comment row is sent the way the comment panel appends it,
            // and it is the customer's comment that the bond fact later counts.
            site.post("Customer/ProcessRequest/PGKSP", ("form_button_Name", "cmdSubmit"), ("TIN", "123456789"), ("BN", "123456789"), ("LegalName", "ACME TRUCKING"), ("EmailID", "acme@example.com"),
                ("CredLangPref", "E"), ("McsStatusID", "A"), ("EscrowAllowed", "true"), ("PrimaryContactName", "JOHN DOE"), ("BusinessPhone", "6145551234"),
                ("Addressess[0].AddrLine1", "100 MAIN ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"),
                ("Addressess[1].AddrLine1", "PO BOX 9"), ("Addressess[1].City", "COLUMBUS"), ("Addressess[1].Jur", "OH"), ("Addressess[1].Zip", "43216"), ("Addressess[1].Country", "US"),
                ("commentsVM1.CommentList[0].CommentTxt", "NEW CUSTOMER"), ("commentsVM1.CommentList[0].CommentNbr", "-1"),
                ("commentsVM1.CommentList[0].commentType", "CLIENT"), ("commentsVM1.CommentList[0].LastUpdTs", "12/01/2026"));   // as the comment panel's Add appends it
            Assert.Contains("id=\"Proceed\"", site.Page);                // the confirmation (the details page refuses a mailing address without country)
            site.post("Customer/ProcessRequest/CustomerView", ("form_button_Name", "Proceed"));
            // The account number 1 assumed throughout holds only because each fact has an empty
            // database. This row makes account 1 an IRP account, and ExecuteScalar on an INSERT
            // simply returns null.
            site.scalar("INSERT INTO dbo.MCS_IR_CLIENT (ACCOUNT_NBR) VALUES (1)");
        }

        /// <summary>New Bond: the account searched, picked in the grid, the bond's details entered (its comment added unless
        /// <paramref name="comment"/> is false); the details page's answer.</summary>
        private void bond(string license, string amount, bool comment = true)
        {
            // Every call restarts from the menu, so the refusal fact can call it three times in a
            // row on the same session.
            site.menu("NEW_BOND");
            site.post("BondMgmt/ProcessRequest/BondMgmt", ("form_button_Name", "Proceed"), ("AccountNo", "1"));
            // grid posts the DataTables paging defaults plus these search fields, so an empty TIN,
            // DBA or name does not narrow the search.
            string grid = site.grid("BondMgmt/getCustomerList", ("AccountNo", "1"), ("TIN", ""), ("DbaName", ""), ("CustomerName", ""));
            Assert.Contains("\"1\",\"123456789\"", grid);
            // The pattern takes the last quoted value before the closing brackets, which is the
            // last column of the last row. With the single customer here, that is the token that
            // the Select post hands back as grid_argument.
            string row = Regex.Match(grid, "\"([^\"]+)\"\\]\\]").Groups[1].Value;        // the row's token, its last column
            site.post("BondMgmt/ProcessRequest/BondMgmt", ("form_button_Name", "Select"), ("grid_target", "NewBondGrid"), ("grid_argument", row));
            Assert.Contains("ACME TRUCKING", site.Text);
            // BondNbr SB-1001 and the comment text SURETY BOND are what the update and inquiry
            // grids are later matched on.
            var fields = new[] { ("form_button_Name", "Proceed"), ("LicenseType", license), ("BondType", "SRT"), ("BondReason", "IRP"),
                ("BondAmount", amount), ("BondEffDate", "12/01/2026"), ("BondExpDate", "11/30/2027"), ("BondNbr", "SB-1001"), ("BankName", "FIRST BANK") };
            // With comment false the form carries only the page's own inputs, which hold no
            // comment row, and this is the case that fact expects to be refused.
            site.post("BondMgmt/ProcessRequest/BondDetails", comment ? fields.Concat(new[] { ("commentsVM1.CommentList[0].CommentTxt", "SURETY BOND"), ("commentsVM1.CommentList[0].CommentNbr", "-1"),
                ("commentsVM1.CommentList[0].commentType", "Bond"), ("commentsVM1.CommentList[0].LastUpdTs", "12/01/2026") }).ToArray() : fields);
        }

        [Fact]
        public void A_new_bond_entered_for_a_customer_is_saved_with_its_comment()
        {
            customer();
            bond("IRP", "5000.00");
            Assert.Contains("SURETY BOND", site.Text);                                // the confirmation
            site.post("BondMgmt/ProcessRequest/BondView", ("form_button_Name", "Proceed"));

            // send follows a redirect and then resets Location to the first hop's target. After
            // the view's Proceed, that first hop is the main menu, even if further redirects
            // followed.
            Assert.EndsWith("/General/ProcessRequest/MainMenu", site.Location);
            Assert.Contains("The bond is added; its id is 1.", site.Text);
            // UID1 1 and CAN 1 are the first bond and the first account of the fresh database,
            // saved with status PST.
            Assert.Equal(5000.00m, site.scalar("SELECT BOND_AMOUNT FROM dbo.MCS_BOND WHERE UID1 = 1 AND CAN = 1 AND LICENSE_TYPE = 'IRP' AND BOND_STATUS = 'PST'"));
            // Two rows are expected: the customer's comment from customer() and the bond's comment
            // from bond().
            Assert.Equal(2, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_COMMENT")));   // the customer's and the bond's
        }

        [Fact]
        public void A_bond_picked_in_the_update_search_is_deleted_with_a_comment_and_its_former_state_kept()
        {
            customer();
            bond("IRP", "5000.00");
            site.post("BondMgmt/ProcessRequest/BondView", ("form_button_Name", "Proceed"));
            site.menu("UPDATE_BOND");
            site.post("BondMgmt/ProcessRequest/BondMgmt", ("form_button_Name", "Proceed"), ("AccountNo", "1"));
            // sColumns UID1 overrides the CAN that grid sends by default.
            string grid = site.grid("BondMgmt/getUpdateBondSearchGrid", ("AccountNo", "1"), ("TIN", ""), ("USDOT", ""), ("BondType", ""), ("LicenseType", ""), ("LegalName", ""), ("DBA", ""), ("Id", ""), ("sColumns", "UID1"));
            Assert.Contains("\"1\",\"SB-1001\",\"1\",\"123456789\",\"\",\"ACME TRUCKING\",\"IRP\",\"SURETY BOND\"", grid);
            // The first column of the first row is URL-decoded before it is posted, because post
            // URL-encodes the form again.
            string row = WebUtility.UrlDecode(Regex.Match(grid, "\\[\\[\"([^\"]+)\"").Groups[1].Value);
            site.post("BondMgmt/ProcessRequest/BondMgmt", ("form_button_Name", "Select"), ("grid_target", "UpdateBondGrid"), ("grid_argument", row));
            Assert.EndsWith("/BondMgmt/ProcessRequest/BondDetails", site.Location);
            // Changing the status to DEL without adding a comment must be refused.
            site.post("BondMgmt/ProcessRequest/BondDetails", ("form_button_Name", "Proceed"), ("BondStatus", "DEL"));
            Assert.Contains("A comment is required when the bond status changes.", site.Text);
            // The new comment goes at index 1. post replaces only fields whose names match
            // exactly, so any comment row the page already posts at index 0 stays as it is.
            site.post("BondMgmt/ProcessRequest/BondDetails", ("form_button_Name", "Proceed"), ("BondStatus", "DEL"),
                ("commentsVM1.CommentList[1].CommentTxt", "BOND RELEASED"), ("commentsVM1.CommentList[1].CommentNbr", "-1"),
                ("commentsVM1.CommentList[1].commentType", "Bond"), ("commentsVM1.CommentList[1].LastUpdTs", "12/02/2026"));
            site.post("BondMgmt/ProcessRequest/BondView", ("form_button_Name", "Proceed"));

            Assert.Contains("The bond is updated.", site.Text);
            Assert.Equal("DEL", site.scalar("SELECT BOND_STATUS FROM dbo.MCS_BOND WHERE UID1 = 1 AND LICENSE_TYPE = 'IRP' AND BOND_TYPE = 'SRT'"));
            // The history row keeps the bond's state from before the update, so it still reads
            // PST.
            Assert.Equal("PST", site.scalar("SELECT BOND_STATUS FROM dbo.MCS_BOND_HISTORY WHERE BOND_UID = 1"));
        }

        [Fact]
        public void The_bond_inquiry_finds_the_bonds_of_an_account()
        {
            customer();
            bond("IRP", "5000.00");
            site.post("BondMgmt/ProcessRequest/BondView", ("form_button_Name", "Proceed"));
            site.menu("BOND_INQUIRY");
            // A search with no criteria must be refused before the account is entered.
            site.post("BondMgmt/ProcessRequest/BondInquiry", ("form_button_Name", "Proceed"));
            Assert.Contains("Enter at least one search criterion.", site.Text);
            site.post("BondMgmt/ProcessRequest/BondInquiry", ("form_button_Name", "Proceed"), ("AccountNo", "1"));
            (string, string)[] search(string account) => new[] { ("AccountNo", account), ("TIN", ""), ("USDOT", ""), ("BondType", ""), ("LicenseType", ""), ("LegalName", ""), ("DBA", ""), ("Id", ""), ("sColumns", "UID1") };
            string grid = site.grid("BondMgmt/getBondInquiryGrid", search("1"));
            Assert.Contains("SB-1001", grid);
            // Account 2 does not exist in this database, so its search must not return the bond.
            Assert.DoesNotContain("SB-1001", site.grid("BondMgmt/getBondInquiryGrid", search("2")));
            // Unlike the post at 431, the token is left URL-encoded here because it goes into a
            // query string.
            site.get("BondMgmt/getTreeView?args=" + Regex.Match(grid, "\\[\\[\"([^\"]+)\"").Groups[1].Value);     // the row's link: the bond's tree
            Assert.Contains("BondView?id=", site.Page);
            Assert.Contains("Account No. - 1", site.Page);
        }

        [Fact]
        public void A_bond_for_a_licence_the_account_does_not_hold_or_without_amount_is_refused()
        {
            customer();
            // Account 1 is only an IRP account, so a bond for the O/O licence is refused.
            bond("O/O", "5000.00");                                                  // no permit account
            Assert.Contains("The account is not a OO account.", site.Text);
            // Same account and licence, but with a zero amount.
            bond("IRP", "0");
            Assert.Contains("The bond amount must be greater than zero.", site.Text);
            bond("IRP", "5000.00", comment: false);                                 // The page posts no comment row
            Assert.Contains("Comment is required.", site.Text);
            // None of the three refused entries may have saved a bond.
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_BOND")));
        }

        [Fact]
        public void A_cash_bond_is_deposited_as_escrow_of_its_bond_pay_type_and_goes_to_the_cart()
        {
            customer();
            // The cash bond is written directly, taking its UID1 from the table's sequence. On
            // this fresh database that is 1, which is the value the grid and the invoice query
            // below assume.
            site.scalar("INSERT INTO dbo.MCS_BOND (UID1, CAN, BOND_NBR, BOND_TYPE, BOND_AMOUNT, BOND_STATUS, LICENSE_TYPE) VALUES (NEXT VALUE FOR dbo.SEQ_MCS_BOND__UID1, 1, 'CB-7', 'CSH', 1200.00, 'PST', 'O/O')");   // a permit bond as NEW BOND saves it
            site.menu("BOND_DEPOSIT");
            site.post("Payment/ProcessRequest/BondDeposit", ("form_button_Name", "PROCEED_BUTTON"), ("AccountNo", "1"), ("EscrowType", "UIBNDPMT"));
            Assert.Contains("ACME TRUCKING", site.Text);
            // Filtering on the permit pay type lists the O/O cash bond with its amount of 1200.00.
            string grid = site.grid("Payment/getBondDepositGrid", ("AccountNo", "1"), ("LicenseType", "UIBNDPMT"), ("sColumns", "UID1"));
            Assert.Contains("\"1\",\"1\",\"OVERSIZE/OVERWEIGHT\",\"CASH BOND\",\"POSTED\",\"1200.00\"", grid);
            // The other pay type lists no bond for this account.
            Assert.Contains("\"aaData\":[]", site.grid("Payment/getBondDepositGrid", ("AccountNo", "1"), ("LicenseType", "UIBNDCNG"), ("sColumns", "UID1")));
            string row = WebUtility.UrlDecode(Regex.Match(grid, "\\[\\[\"([^\"]+)\"").Groups[1].Value);
            // The decoded token of the grid's first row selects the bond.
            site.post("Payment/ProcessRequest/BondDeposit", ("form_button_Name", "SELECT_BUTTON"), ("grid_argument", row));
            Assert.Contains("UIBNDPMT - PERMIT BOND", site.Text);
            site.post("Payment/ProcessRequest/BondDepositView", ("form_button_Name", "PROCEED_BUTTON"));

            // After the view's Proceed the deposit goes to the cart. The cart page states that no
            // cash drawer is open because this site never opens one.
            Assert.EndsWith("/CartPayment/ProcessRequest/CartPaymentView", site.Location);
            Assert.Contains("You have no open cash drawer", site.Text);                 // the cart page (it answered none before)
            // The escrow is stored as pending, with the bond's pay type and the O/O application
            // type.
            Assert.Equal(1200.00m, site.scalar("SELECT CR_AMT_CUR FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = 1 AND ESCROW_PAY_TYPE = 'UIBNDPMT' AND ESCROW_STAT_IND = 'PND' AND APP_TYPE = 'O/O'"));
            // The bond row records the invoice made for the deposit, and that invoice is due the
            // full bond amount.
            Assert.Equal(1200.00m, site.scalar("SELECT I.INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE I JOIN dbo.MCS_BOND B ON B.INV_ID = I.INVOICE_NBR WHERE B.UID1 = 1"));
        }

        /// <summary>Escrow Deposit: an IRP escrow of 250.00 USD for account 1, confirmed.</summary>
        private void deposit()
        {
            site.menu("ESCROW_DEPOSIT");
            // The deposit and its USD amount are posted equal at 250.00, and no CAD amount is
            // entered.
            site.post("Payment/ProcessRequest/Escrow", ("form_button_Name", "CONTINUE"), ("AccountNo", "1"), ("ApplicationType", "IRP"), ("EscrowType", "UIESCIRP"),
                ("EscrowDepAmt", "250.00"), ("USDDepositAmt", "250.00"));
            Assert.Contains("ACME TRUCKING", site.Text);
            Assert.Contains("Please review the deposit", site.Text);
            site.post("Payment/ProcessRequest/EscrowView", ("form_button_Name", "Proceed"));
        }

        [Fact]
        public void An_escrow_deposit_makes_its_invoice_and_pending_escrow_and_goes_to_the_cart()
        {
            customer();
            deposit();

            // An IRP escrow deposit goes to the IRP pre-paid cart page rather than the general
            // cart view.
            Assert.EndsWith("/CartPayment/ProcessRequest/IRPEscrowPrepaidARPayment", site.Location);
            // The posted escrow type was UIESCIRP, yet the pending row is expected under pay type
            // UIIPR.
            Assert.Equal(250.00m, site.scalar("SELECT CR_AMT_CUR FROM dbo.MV_CUST_CR_ESCROW WHERE CAN = 1 AND ESCROW_PAY_TYPE = 'UIIPR' AND ESCROW_STAT_IND = 'PND' AND APP_TYPE = 'IRP'"));
            // The join holds because the escrow row records its invoice number, and only one
            // deposit exists.
            Assert.Equal("AC#:1;IRP ESCROW PRE-PAID", site.scalar("SELECT I.PROGRAM_TXN_DATA FROM dbo.MCS_INVOICE I JOIN dbo.MV_CUST_CR_ESCROW E ON E.INV_ID = I.INVOICE_NBR"));
        }

        [Fact]
        public void An_escrow_deposit_without_amount_is_refused()
        {
            customer();
            site.menu("ESCROW_DEPOSIT");
            // All three amount fields are blanked so that the amount check, not a page default,
            // decides the outcome.
            site.post("Payment/ProcessRequest/Escrow", ("form_button_Name", "CONTINUE"), ("AccountNo", "1"), ("ApplicationType", "IRP"), ("EscrowType", "UIESCIRP"),
                ("EscrowDepAmt", ""), ("USDDepositAmt", ""), ("CADDepositAmt", ""));
            Assert.Contains("Enter CAD Deposit Amount or USD Deposit Amount.", site.Text);
            // A zero USD amount passes the amount-entered check but fails the greater-than-zero
            // check.
            site.post("Payment/ProcessRequest/Escrow", ("form_button_Name", "CONTINUE"), ("AccountNo", "1"), ("ApplicationType", "IRP"), ("EscrowType", "UIESCIRP"),
                ("EscrowDepAmt", "0"), ("USDDepositAmt", "0"), ("CADDepositAmt", ""));
            Assert.Contains("Prepaid Amount (USD) must be more than zero.", site.Text);   // read through IrpSettings.ErrorMessages (the bare PREPAID05 before)
            // Neither refused attempt may leave an escrow row.
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MV_CUST_CR_ESCROW")));
        }

        [Fact]
        public void An_escrow_deposit_without_application_type_is_refused()
        {
            customer();
            site.menu("ESCROW_DEPOSIT");
            // Every other field is valid, so the empty application type alone causes the refusal.
            site.post("Payment/ProcessRequest/Escrow", ("form_button_Name", "CONTINUE"), ("AccountNo", "1"), ("ApplicationType", ""), ("EscrowType", "UIESCIRP"),
                ("EscrowDepAmt", "250.00"), ("USDDepositAmt", "250.00"));
            Assert.Contains("Application Type is required.", site.Text);
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MV_CUST_CR_ESCROW")));
        }

        [Fact]
        public void The_account_credit_inquiry_lists_the_available_escrow_of_the_account()
        {
            customer();
            deposit();
            // Setting every escrow row to AVL is enough because deposit() made exactly one.
            site.scalar("UPDATE dbo.MV_CUST_CR_ESCROW SET ESCROW_STAT_IND = 'AVL'");   // paid at the cart (the payment jobs)
            site.menu("ACCOUNT_CREDIT_INQUIRY");
            site.post("Payment/ProcessRequest/EscrowInquiry", ("form_button_Name", "Proceed"), ("AccountNo", "1"));
            (string, string)[] search(string account) => new[] { ("AccountNo", account), ("CVOR", ""), ("BN", ""), ("LegalName", ""), ("ParentRin", ""), ("NscNumber", "") };
            // The inquiry row shows the account, its name, its TIN, the UIIPR pay type and the
            // 250.00 balance.
            Assert.Contains("\"1\",\"ACME TRUCKING\",\"\",\"123456789\",\"\",\"UIIPR - IRP PRE-PAYMENT\",\"250.00\"", site.grid("Payment/getEscrowListForEnq", search("1")));
            // Account 2 has no escrow, so its inquiry must come back empty.
            Assert.Contains("\"aaData\":[]", site.grid("Payment/getEscrowListForEnq", search("2")));
        }
    }

    /// <summary>
    /// Escrow to refund, with 019 beside 004 (the refund page asks 019 for the escrow's supplement): CashierProgram's
    /// processes and its account 500001, which allows pre-payment and holds an IRP account.
    /// </summary>
    public class EscrowRefundTests
    {
        /// <summary>An IRP escrow of 250.00 USD for account 500001 (allowed pre-payment, an IRP account), paid at the cart.</summary>
        internal static CashierProgram.Cashier escrow(CashierProgram program)
        {
            // The pending deposit is paid in full, 250.00 in cash, displayed at the counter; its
            // escrow must then be available.
            CashierProgram.Cashier clerk = deposit(program);
            clerk.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "250.00"), ("netAmountPaid", "250.00"), ("totalAmount", "250.00"), ("outPutModelSelect", "D"));
            clerk.Press("PAYMENT_CONFIRM");                                                        // the deposit paid at the counter: its escrow available
            // The query has no WHERE clause and relies on the single escrow row the deposit made.
            Assert.Equal("AVL", program.Scalar("SELECT ESCROW_STAT_IND FROM dbo.MV_CUST_CR_ESCROW"));
            return clerk;
        }

        /// <summary>The escrow deposit entered, on to its payment at the cart; its escrow pending.</summary>
        private static CashierProgram.Cashier deposit(CashierProgram program)
        {
            // The flag allows pre-payment for account 500001, and the row makes it an IRP account.
            // Without both, the deposit below would not go through.
            program.Execute("UPDATE dbo.MCS_CLIENT SET PRE_PAID_F = 'Y' WHERE CAN = 500001; INSERT INTO dbo.MCS_IR_CLIENT (ACCOUNT_NBR) VALUES (500001);");
            // The payment that escrow() takes needs the open day and drawer before the clerk signs
            // in.
            program.OpenDayAndDrawer();
            CashierProgram.Cashier clerk = program.SignIn();
            clerk.Menu("ESCROW_DEPOSIT");
            clerk.Press("CONTINUE", ("AccountNo", "500001"), ("ApplicationType", "IRP"), ("EscrowType", "UIESCIRP"), ("EscrowDepAmt", "250.00"), ("USDDepositAmt", "250.00"));
            clerk.Press("Proceed");
            // Entering the deposit alone leaves its escrow pending; only the payment makes it
            // available.
            Assert.Equal("PND", program.Scalar("SELECT ESCROW_STAT_IND FROM dbo.MV_CUST_CR_ESCROW"));
            return clerk;
        }

        [Fact]
        public void An_escrow_deposit_paid_by_check_is_refused_for_its_pay_type()
        {
            using var program = new CashierProgram(permitService: true);
            CashierProgram.Cashier clerk = deposit(program);
            // The payment is by check, number 5235, for the full 250.00, a pay type a pre-payment
            // refuses.
            clerk.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICHK"), ("paymentVos[0].PaymentNo", "5235"), ("paymentVos[0].PaymentAmount", "250.00"), ("netAmountPaid", "250.00"), ("totalAmount", "250.00"), ("outPutModelSelect", "D"));
            Assert.Contains("A pre-payment cannot be paid by Check (USD): pay it by cash, cheque, card or EFT.", clerk.Messages());   // ENTPAY60
            // The refused payment leaves the escrow pending.
            Assert.Equal("PND", program.Scalar("SELECT ESCROW_STAT_IND FROM dbo.MV_CUST_CR_ESCROW"));
        }

        [Fact]
        public void A_fee_of_a_customer_with_IRP_pre_paid_credit_is_refused_in_cash()
        {
            using var program = new CashierProgram(permitService: true);
            CashierProgram.Cashier clerk = escrow(program);                          // the deposit paid: IRP pre-paid credit available
            // A new fee invoice is collected after the escrow is available, so the customer now
            // holds IRP pre-paid credit.
            int fee = program.InvoiceFee(clerk);
            program.ToPaymentCollection(clerk, fee);
            clerk.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            Assert.Contains("The customer has IRP pre-paid credit: pay with IRP PRE-PAYMENT.", clerk.Messages());   // ENTPAY147
            // The refused cash payment leaves the fee invoice at status I.
            Assert.Equal("I", program.Scalar("SELECT INVOICE_STATUS FROM dbo.MCS_INVOICE WHERE INVOICE_NBR = " + fee));
        }

        /// <summary>Escrow To Refund: the account's available escrow picked in the grid, the refund's amount proceeded.</summary>
        internal static void refund(CashierProgram.Cashier clerk, string amount)
        {
            clerk.Menu("ESCROW_REFUND");
            // The refund page must offer the UIIPR escrow type.
            Assert.Contains("<option value=\"UIIPR\">IRP PRE-PAYMENT-USD</option>", clerk.Page);   // the escrow types to pick
            (string, string)[] search(string type) => new[] { ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("AccountNo", "500001"), ("AppType", type),
                ("sColumns", "CAN"), ("iSortCol_0", "0"), ("sSortDir_0", "asc") };
            // An escrow of another type must not be listed for refund.
            Assert.Contains("\"aaData\":[]", clerk.Post("/Payment/getEscrowListForRefund", search("UIESCENT")));   // another type's: none
            string grid = clerk.Post("/Payment/getEscrowListForRefund", search("UIIPR"));
            Assert.Contains("\"500001\",\"ACME TRUCKING\",\"IRP PRE-PAYMENT\"", grid);
            // The row's key is decoded as the page's grid posts it, then passed as grid_argument
            // when Submit is pressed.
            string row = System.Net.WebUtility.UrlDecode(Regex.Match(grid, "\\[\\[\"([^\"]+)\"").Groups[1].Value);   // the row's key, URL-decoded as the page's grid posts it
            // The refund page is opened again so that Submit is pressed from it with the account
            // and the chosen row.
            clerk.Menu("ESCROW_REFUND");
            clerk.Press("Submit", ("AccountNo", "500001"), ("grid_argument", row));
            clerk.Press("Proceed", ("RefundAmt", amount));
        }

        [Fact]
        public void A_refund_of_escrow_above_its_balance_is_refused_and_one_within_it_goes_for_approval()
        {
            using var program = new CashierProgram(permitService: true);
            CashierProgram.Cashier clerk = escrow(program);
            // 300.00 exceeds the 250.00 available, so the refund is refused and the page stays on
            // the amount entry.
            refund(clerk, "300.00");
            Assert.Equal("250.00", clerk.Field("CreditAvailable"));
            Assert.Contains("Refund Amt is more than the credit available.", clerk.Messages());
            // The same page then takes 100.00, which is within the balance.
            clerk.Press("Proceed", ("RefundAmt", "100.00"));
            Assert.Contains(clerk.Messages(), m => m.EndsWith("The refund is sent for approval."));
            // The pending pre-paid refund holds the 100.00 asked for.
            Assert.Equal(100.00m, program.Scalar("SELECT REFUND_M_USD FROM dbo.MCS_REFUND_TRANS WHERE REFUND_STATUS_IND = 'PEN' AND TRANS_TYPE_IND = 'PP'"));
            // The available escrow is reduced at request time: 250.00 minus 100.00 leaves 150.00,
            // held in a row whose reason is REFUND.
            Assert.Equal(150.00m, program.Scalar("SELECT CR_AMT_CUR FROM dbo.MV_CUST_CR_ESCROW WHERE ESCROW_STAT_IND = 'AVL' AND ESCROW_REASON = 'REFUND'"));
        }

        [Fact]
        public void Of_two_pending_refunds_one_is_approved_and_one_denied_with_its_reason()
        {
            using var program = new CashierProgram(permitService: true);
            CashierProgram.Cashier clerk = escrow(program);
            refund(clerk, "100.00");
            // The second refund works from the 150.00 the first one left.
            refund(clerk, "50.00");
            // Both refunds are pending before the approval page is used.
            Assert.Equal(2, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_REFUND_TRANS WHERE REFUND_STATUS_IND = 'PEN'")));

            string grid = clerk.Post("/Refund/RefundApprovalFetchRecords", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "25"), ("StartRecordNo", "0"), ("AppType", "I"),
                ("RefStuts", "PEN"), ("AccountNo", "500001"), ("InvoiceNbrs", ""), ("InvoiceDate", ""), ("CaseNbr", ""), ("sColumns", "CAN"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"));
            string[][] rows = System.Text.Json.JsonDocument.Parse(grid).RootElement.GetProperty("aaData").EnumerateArray()
                .Select(r => r.EnumerateArray().Select(c => c.GetString()).ToArray()).ToArray();
            Assert.Equal(2, rows.Length);
            // Columns 0, 2 and 5 are the account, the description and the status. Each of the two
            // rows must show 500001, PRE-PAID TO REFUND and PEN.
            Assert.All(rows, r => Assert.Equal(("500001", "PRE-PAID TO REFUND", "PEN"), (r[0], r[2], r[5])));
            // Column 4 holds the formatted amount and column 12 the refund transaction number;
            // each refund is told apart by its amount.
            string approved = rows.Single(r => r[4] == "$100.00")[12], denied = rows.Single(r => r[4] == "$50.00")[12];

            clerk.Menu("REFUND_APPROVAL");
            clerk.Press("PROCEED", ("ApplicationType", "I"), ("RefundStatus", "PEN"), ("AccountNo", "500001"));
            // Status N is the grid's unselected "----------" option, so this update selects
            // nothing and is refused.
            clerk.Press("REFUNDUPDATE", ("RefundGridRows[0].AccountNo", "500001"), ("RefundGridRows[0].RefundTransNo", approved), ("RefundGridRows[0].RefundStatus", "N"));   // the grid's "----------"
            Assert.Contains("Select a status for at least one refund.", clerk.Messages());
            // The approval carries a reason code and the denial a denied-reason code, so each goes
            // to a different column.
            clerk.Press("REFUNDUPDATE", ("RefundGridRows[0].AccountNo", "500001"), ("RefundGridRows[0].RefundTransNo", approved), ("RefundGridRows[0].RefundStatus", "APP"), ("RefundGridRows[0].ReasonCode", "PREPAID"),
                ("RefundGridRows[1].AccountNo", "500001"), ("RefundGridRows[1].RefundTransNo", denied), ("RefundGridRows[1].RefundStatus", "DEN"), ("RefundGridRows[1].DeniedReasonCode", "OWED"));
            // The first item of Form must name the confirmation page before it is proceeded.
            Assert.Contains("RefundApprovalView", clerk.Form().Item1);                   // the update to confirm
            clerk.Press("PROCEED");

            Assert.Contains(clerk.Messages(), m => m.EndsWith("The refunds are updated."));
            Assert.Equal("APP", program.Scalar("SELECT REFUND_STATUS_IND FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + approved));
            Assert.Equal("PREPAID", program.Scalar("SELECT REASON_CD FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + approved));
            Assert.Equal("DEN", program.Scalar("SELECT REFUND_STATUS_IND FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + denied));
            Assert.Equal("OWED", program.Scalar("SELECT DEN_REASON_CD FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + denied));
            // The denial records its approver, expected to be the signed-in ADMIN.
            Assert.Equal("ADMIN", program.Scalar("SELECT REFUND_APPV_USERID FROM dbo.MCS_REFUND_TRANS WHERE REFUND_TRANS = " + denied));
            // the escrow stays as the two refunds left it (250.00 - 100.00 - 50.00): neither the approval nor the denial moves it
            Assert.Equal(100.00m, program.Scalar("SELECT CR_AMT_CUR FROM dbo.MV_CUST_CR_ESCROW WHERE ESCROW_STAT_IND = 'AVL'"));
        }
    }
}

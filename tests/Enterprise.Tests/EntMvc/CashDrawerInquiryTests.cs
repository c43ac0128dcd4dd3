/*
 * Drives the cashier screens end to end through the shared CashierProgram fixture. Each test
 * borrows a CashDrawerCloseTests instance to bring a drawer to a given state. It then presses the
 * menus and buttons a user would and checks both the rendered fields and the database rows. Recon
 * reads a drawer's newest reconciliation id, which the inquiry and adjustment grids take as their
 * selection argument. One program serves every test of the class, so drawers, reconciliations and
 * deposits pile up between tests, and the queries pick the newest row by MAX.
 */
using System;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Programs of their own (they reconcile, deposit and discard drawers the close tests count): the cash drawer
    /// inquiry's reconciliation and check details, the reconcile adjustment, the deposit search, a deposit adjusted and discarded.
    /// Each test first brings a drawer that took a 10.00 fee in cash (float 150.00) to held or reconciled.
    /// </summary>
    public class CashDrawerInquiryTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;
        /// <summary>
        /// A close test built on the same fixture, used here only for its Hold and Reconcile steps,
        /// so each test starts from a drawer in that state.
        /// </summary>
        private readonly CashDrawerCloseTests close;

        public CashDrawerInquiryTests(CashierProgram program) { this.program = program; close = new CashDrawerCloseTests(program); }

        /// <summary>
        /// MAX picks the newest reconciliation of the drawer, so a drawer reconciled twice yields
        /// the later id; the drawer id is concatenated unquoted, so it is compared as a number.
        /// </summary>
        private string Recon(string drawer) => program.Scalar("SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer).ToString();

        [Fact]
        public void The_cash_drawer_inquiry_opens_a_closed_drawers_reconciliation_and_its_check_details()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            string drawer = close.Reconcile(cashier);
            cashier.Menu("CASH_DR_INQUIRY");
            // The range covers today only, so drawers of earlier tests of the same day can be
            // listed too, which is why the row is then chosen by id.
            cashier.Press("Btn_Search", ("CashDrawerUserId", "ADMIN"), ("BusDtFrom", CashierProgram.Today), ("BusDtTo", CashierProgram.Today));
            // The first select opens the drawer and the second picks its reconciliation, through
            // the same button with a different grid argument.
            cashier.Press("btnSelect", ("grid_argument", drawer));
            cashier.Press("btnSelect", ("grid_argument", Recon(drawer)));
            Assert.EndsWith("/ReconcileInquiryView", cashier.Form().Item1);
            // 160.00 is the 150.00 float plus the 10.00 cash fee; with user and system totals
            // equal, the reconciliation carries no difference.
            Assert.Equal(("UICSH", "160.00", "160.00"), (cashier.Field("ReconcileCashDrVoList[0].PayType"), cashier.Field("ReconcileCashDrVoList[0].SystemTotal"),
                cashier.Field("ReconcileCashDrVoList[0].UserTotal")));                                  // the system's total and the count
            cashier.Press("btnCheckDetails");
            Assert.Contains("[I] No data found for the given criteria.", cashier.Messages());          // the drawer took no cheque
        }

        [Fact]
        public void A_reconciled_drawers_count_is_corrected_under_the_reconcile_adjustment()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            // The reconciliation id is read right away because the reconcile grid's argument joins
            // drawer and reconciliation with a #.
            string drawer = close.Hold(cashier), recon = Recon(drawer);
            cashier.Menu("RECONCILE");
            cashier.Press("btnSelect", ("grid_argument", drawer + "#" + recon));
            // The first Proceed submits a count equal to the 160.00 system total; the second, with
            // no fields, goes on from the page the first left.
            cashier.Press("Btn_Proceed", ("ReconcileCashDrVoList[0].UserTotal", "160.00"));
            cashier.Press("Btn_Proceed");
            Assert.Equal("R", program.Scalar("SELECT DR_STAT FROM dbo.MV_CASH_DR WHERE CASH_DR_ID = " + drawer)); // reconciled, not closed

            cashier.Menu("RECONCILE_ADJUSTMENT");
            Assert.Contains("<td>" + drawer + "</td><td>" + recon + "</td>", cashier.Page);
            cashier.Press("btnSelect", ("grid_argument", drawer + "#" + recon));
            // A correct total of 155.00 against the system's 160.00 makes a 5.00 difference, sent
            // with a reason code; the screen first answers with a warning.
            cashier.Press("Btn_Proceed", ("ReconcileCashDrVoList[0].CorrectTotal", "155.00"), ("ReconcileCashDrVoList[0].ReasonCode", "SHORT"));
            Assert.Contains("The Correct Total (USD) differs from the System Total (USD) for Cash.", cashier.Messages());
            // Pressing Proceed again past the warning saves the adjustment.
            cashier.Press("Btn_Proceed");
            Assert.Contains("[I] The cash drawer reconciliation is adjusted.", cashier.Messages());
            // The row is found by its corrected amount of 155, and ADJ_AMT holds the 5.00 gap,
            // 160.00 minus 155.00.
            Assert.Equal(5.00m, program.Scalar("SELECT ADJ_AMT FROM dbo.MV_CD_RECON_PAY_TYPE WHERE RECON_ID = " + recon + " AND PAY_TYPE = 'UICSH' AND TXN_TYPE = 'R' AND AMT = 155"));
        }

        [Fact]
        public void The_deposit_search_finds_the_business_day_and_opens_its_deposit()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            string drawer = close.Reconcile(cashier);
            cashier.Menu("DEPOSIT_SEARCH");
            // No user filter is given, only the business day range.
            cashier.Press("Btn_Search", ("BusDtFrom", CashierProgram.Today), ("BusDtTo", CashierProgram.Today));
            Assert.Contains("HEAD OFFICE</td>", cashier.Page);
            // The deposit grid is keyed by the business day itself, so today's date is the
            // selection argument.
            cashier.Press("btnSelect", ("grid_argument", CashierProgram.Today));
            Assert.EndsWith("/CashDrawerDeposit", cashier.Form().Item1);
            // Only one of the indexed drawer fields, at any index, must carry this drawer's id,
            // since the same day holds drawers of other tests.
            Assert.Contains(cashier.Form().Item2, f => f.Item1.StartsWith("ReconcileCashDrawerVOList[") && f.Item1.EndsWith("].CashDrId") && f.Item2 == drawer);
        }

        [Fact]
        public void A_deposit_is_adjusted_and_then_discarded_and_its_drawers_wait_for_a_deposit_again()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            string drawer = close.Reconcile(cashier);
            cashier.Menu("CASH_DR_DEPOSIT");
            // Two Proceed presses make the deposit: the first submits the deposit page, the second
            // goes on from the page it returns.
            cashier.Press("Btn_Proceed");
            cashier.Press("Btn_Proceed");
            // MAX takes the newest deposit of the whole table, which is the one just made only
            // while no other deposit is written in between.
            string deposit = program.Scalar("SELECT MAX(DEP_ID) FROM dbo.MV_DEPOSIT").ToString();
            cashier.Menu("ADJUST_DISCARD_DEPOSIT");
            // The grid answers its rows as JSON arrays; the check looks for a row that opens with
            // the deposit id and then today's date.
            Assert.Contains("[\"" + deposit + "\",\"" + CashierProgram.Today + "\"", cashier.Post("/CashDrawer/bindGridForAdjustDiscardDeposit", ("sEcho", "1"), ("LocationId", "HQ")));
            cashier.Menu("ADJUST_DISCARD_DEPOSIT");
            cashier.Press("Select", ("grid_argument", deposit + "#" + CashierProgram.Today));
            // 150.00 replaces the deposit's cash total and is read back below from this deposit's
            // cash pay type row.
            cashier.Press("cmdSave", ("ActualDepositByPaymentTypeUs[0].TotalAmt", "150.00"));
            Assert.Contains("[I] The deposit is adjusted.", cashier.Messages());
            Assert.Equal(150.00m, program.Scalar("SELECT TOTAL_DEPOSIT_AMT_USD FROM dbo.MV_DEPOSIT_PAY_TYPE WHERE PAY_TYPE = 'UICSH' AND DEP_ID = " + deposit));
            cashier.Menu("ADJUST_DISCARD_DEPOSIT");
            cashier.Press("Select", ("grid_argument", deposit + "#" + CashierProgram.Today));
            cashier.Press("cmdDiscard");
            Assert.Contains("[I] The deposit is discarded.", cashier.Messages());
            Assert.Equal("D", program.Scalar("SELECT DEP_STAT_IND FROM dbo.MV_DEPOSIT WHERE DEP_ID = " + deposit));
            // MAX over the drawer's reconciliation rows gives DBNull only when every DEP_ID is
            // null, so no row still points at the discarded deposit.
            Assert.Equal(("R", DBNull.Value), (program.Scalar("SELECT MAX(CD_STAT_IND) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer), program.Scalar("SELECT MAX(DEP_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer)));
        }
    }
}

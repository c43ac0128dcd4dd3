using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Issues 26/30 on a program of its own: a fee paid in certified funds (UICEF, described 'Certified Funds' as the deposit
    /// reports compare it) into ADMIN's drawer (float 150.00), held, reconciled and deposited; the drawer's check details list
    /// the payment and the bank deposit control sums it with the cash.
    /// </summary>
    public class PayTypeReportTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;
        private static readonly object depositLock = new object();

        public PayTypeReportTests(CashierProgram program) { this.program = program; }

        private string Index(CashierProgram.Cashier cashier, string list, string payType) =>
            cashier.Form().Item2.First(f => f.Item1.StartsWith(list + "[") && f.Item1.EndsWith("].PayType") && f.Item2 == payType).Item1.Replace(".PayType", "");

        /// <summary>The day's drawer with its certified funds payment, deposited once for the class; the drawer's id.</summary>
        private string Deposited(CashierProgram.Cashier cashier)
        {
            lock (depositLock)
            {
                if (program.Scalar("SELECT MAX(CASH_DR_ID) FROM dbo.MV_CASH_DR WHERE DR_STAT = 'C'") is int closed) return closed.ToString();
                program.OpenDayAndDrawer();
                program.ToPaymentCollection(cashier, program.InvoiceFee(cashier));
                cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICEF"), ("paymentVos[0].PaymentNo", "CF58001"), ("paymentVos[0].PaymentAmount", "10.00"),
                    ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
                cashier.Press("PAYMENT_CONFIRM");
                string drawer = program.Scalar("SELECT MAX(CASH_DR_ID) FROM dbo.MV_CASH_DR WHERE DR_STAT = 'O'").ToString();
                cashier.Menu("CASH_DRAWER_HOLD");
                cashier.Press("Btn_Proceed", (Index(cashier, "MvCdReconPayTypeVMList", "UICSH") + ".Total", "150.00"), (Index(cashier, "MvCdReconPayTypeVMList", "UICEF") + ".Total", "10.00"));
                cashier.Press("Btn_Proceed");
                cashier.Menu("RECONCILE");
                cashier.Press("btnSelect", ("grid_argument", drawer + "#" + program.Scalar("SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer)));
                string cash = Index(cashier, "ReconcileCashDrVoList", "UICSH"), funds = Index(cashier, "ReconcileCashDrVoList", "UICEF");
                cashier.Press("Btn_Proceed", (cash + ".UserTotal", "150.00"), (funds + ".UserTotal", "10.00"), ("CloseCashDrawerFlag", "true"), ("ClosingFloat", "150.00"));
                cashier.Press("Btn_Proceed");
                cashier.Menu("CASH_DR_DEPOSIT");
                cashier.Press("Btn_Proceed");
                cashier.Press("Btn_Proceed");
                Assert.Contains("[I] The deposit is saved.", cashier.Messages());
                return drawer;
            }
        }

        [Fact]
        public void The_drawers_check_details_list_the_certified_funds_payment()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            string drawer = Deposited(cashier);
            cashier.Menu("CASH_DR_INQUIRY");
            cashier.Press("Btn_Search", ("CashDrawerUserId", "ADMIN"), ("BusDtFrom", CashierProgram.Today), ("BusDtTo", CashierProgram.Today));
            cashier.Press("btnSelect", ("grid_argument", drawer));
            cashier.Press("btnSelect", ("grid_argument", program.Scalar("SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer).ToString()));
            cashier.Press("btnCheckDetails");
            Assert.DoesNotContain("[I] No data found for the given criteria.", cashier.Messages());
            string text = DepositReportTests.Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            Assert.Contains("CertifiedFundsACMETRUCKING10.00" + CashierProgram.Today + "USDChequeDetailsCF58001", text);
        }

        [Fact]
        public void The_bank_deposit_control_sums_the_days_cash_and_certified_funds()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            Deposited(cashier);
            cashier.Menu("Bank Deposit Control");
            cashier.Press("PROCEED", ("Month", DateTime.Today.Month.ToString()), ("Year", DateTime.Today.Year.ToString()), ("ServiceLocation", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("[I] The Bank Deposit Control is shown.", cashier.Messages());
            string text = DepositReportTests.Text(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            Assert.Contains("HQ,HEADOFFICE0.000.000.000.00150.0010.00", text);   // the day's USD cash and cheques/drafts
        }
    }
}

using System;
using System.Net.Http;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The pay-receipt financial interface batch (API/ENTBatchProcess/executePayReceiptFinancialInterfaceBatchProcess):
    /// a drawer that took a miscellaneous fee in cash held, reconciled and deposited; the batch for the deposit's date finds the
    /// deposit, its drawer at a financial office, and stamps the deposit with its batch id.
    /// </summary>
    public class PayReceiptBatchTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public PayReceiptBatchTests(CashierProgram program) { this.program = program; }

        [Fact]
        public void The_batch_for_the_deposit_date_takes_the_deposit()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            program.OpenDayAndDrawer();
            program.ToPaymentCollection(cashier, program.InvoiceFee(cashier));
            cashier.Press("TAKEPAYMENT", ("paymentVos[0].PayType", "UICSH"), ("paymentVos[0].PaymentAmount", "10.00"), ("netAmountPaid", "10.00"), ("totalAmount", "10.00"), ("outPutModelSelect", "D"));
            cashier.Press("PAYMENT_CONFIRM");
            string drawer = program.Scalar("SELECT MAX(CASH_DR_ID) FROM dbo.MV_CASH_DR WHERE DR_STAT = 'O'").ToString();
            cashier.Menu("CASH_DRAWER_HOLD");
            cashier.Press("Btn_Proceed", ("MvCdReconPayTypeVMList[0].Total", "160.00"));
            cashier.Press("Btn_Proceed");
            object recon = program.Scalar("SELECT MAX(RECON_ID) FROM dbo.MV_CD_RECON WHERE CASH_DR_ID = " + drawer);
            cashier.Menu("RECONCILE");
            cashier.Press("btnSelect", ("grid_argument", drawer + "#" + recon));
            cashier.Press("Btn_Proceed", ("ReconcileCashDrVoList[0].UserTotal", cashier.Field("ReconcileCashDrVoList[0].SystemTotal")), ("CloseCashDrawerFlag", "true"), ("ClosingFloat", "150.00"));
            cashier.Press("Btn_Proceed");
            cashier.Menu("CASH_DR_DEPOSIT");
            cashier.Press("Btn_Proceed");
            cashier.Press("Btn_Proceed");
            Assert.Contains("[I] The deposit is saved.", cashier.Messages());
            object deposit = program.Scalar("SELECT DEP_ID FROM dbo.MV_CD_RECON WHERE RECON_ID = " + recon);

            using var http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
            string answer = http.GetStringAsync(program.Url("/API/ENTBatchProcess/executePayReceiptFinancialInterfaceBatchProcess?depositDate=" + DateTime.Today.ToString("yyyy-MM-dd"))).Result;
            Assert.Contains("\"SuccessFlag\":true,\"TotalRecords\":1,\"SuccessRecords\":1", answer);   // the date's one deposit, taken
            Assert.NotEqual(DBNull.Value, program.Scalar("SELECT EVREVAN_BATCH_ID FROM dbo.MV_DEPOSIT WHERE DEP_ID = " + deposit));   // stamped with the batch
        }
    }
}

using System;
using System.Net.Http;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The PeopleSoft batch (API/ENTBatchProcess/executePeopleSoftBatchProcess): a drawer that took a miscellaneous
    /// fee in cash held, reconciled and deposited; the batch for the deposit's date writes the date's payments file with the
    /// deposit's payment and stamps the deposit with its batch id; run again, the stamped deposit is not sent twice.
    /// </summary>
    public class PeopleSoftBatchTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public PeopleSoftBatchTests(CashierProgram program) { this.program = program; }

        [Fact]
        public void The_batch_for_the_deposit_date_writes_its_payments_file_once()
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

            DateTime started = DateTime.Now;
            using var http = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
            string run = program.Url("/API/ENTBatchProcess/executePeopleSoftBatchProcess?depositDate=" + DateTime.Today.ToString("yyyy-MM-dd"));
            string answer = http.GetStringAsync(run).Result;
            Assert.Contains("\"SuccessFlag\":true,\"TotalRecords\":1,\"SuccessRecords\":1", answer);   // the date's one deposit, taken
            object batch = program.Scalar("SELECT EVREVAN_BATCH_ID FROM dbo.MV_DEPOSIT WHERE DEP_ID = " + deposit);
            Assert.NotEqual(DBNull.Value, batch);   // stamped with the batch
            string file = "mvsdepositpmts_" + DateTime.Today.ToString("MM.dd.yyyy") + "_" + batch + ".txt";   // the payments file of the date and the batch
            Assert.Contains(System.IO.Directory.GetFiles("/tmp/enterprise-output/PeopleSoftBatch", "*" + file, System.IO.SearchOption.AllDirectories), f => System.IO.File.GetLastWriteTime(f) >= started.AddSeconds(-1));

            Assert.Contains("\"TotalRecords\":0", http.GetStringAsync(run).Result);   // sent once
        }
    }
}

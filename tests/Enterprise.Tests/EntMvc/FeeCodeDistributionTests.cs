using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using iTextSharp.text.pdf;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The fee code distribution report (AdminReport FeeCodesDistributionAR2724Dispersement): a drawer that took a
    /// miscellaneous fee in cash held, reconciled and deposited; the report asked for from the menu by the deposit's date, the
    /// deposit picked from the date's list and its summary fetched as a PDF (its title, office and date, the fee's row); asked
    /// for with no date, refused. The fee has a later version saved through ADMINISTRATIVE FEES, under the type
    /// its first one has (the report takes each type's latest version: under another, the fee's row was counted twice).
    /// </summary>
    public class FeeCodeDistributionTests : IClassFixture<CashierProgram>
    {
        private readonly CashierProgram program;

        public FeeCodeDistributionTests(CashierProgram program) { this.program = program; }

        [Fact]
        public void The_fee_code_summary_of_a_deposit_lists_its_fees()
        {
            CashierProgram.Cashier cashier = program.SignIn();
            cashier.Menu("ADMINISTRATIVE_FEES");
            cashier.Press("ADD", ("AdminFeeType", "DUPRC"), ("FeeAmt", "7.50"), ("ServiceEffectiveDate", DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")),
                ("ServiceExpirationDate", "12/31/9999"), ("GlCode", "4100"));
            cashier.Press("PROCEED");
            Assert.Equal(new[] { "[I] Record added successfully." }, cashier.Messages());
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

            cashier.Menu("FEE_CODE_DISTRIBUTION");
            cashier.Press("Proceed", ("DepositDate", CashierProgram.Today), ("ReportType", "S"), ("ElecDevType", "D"));
            Assert.Contains("AdminReport/getDepositListFromDepositDate", cashier.Page);   // the page draws the date's deposits, each with its Select
            string deposits = cashier.Grid("/AdminReport/getDepositListFromDepositDate", ("DepositDate", CashierProgram.Today), ("sColumns", "DEP_ID"), ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "100"));
            string argument = System.Net.WebUtility.UrlDecode(System.Text.Json.JsonDocument.Parse(deposits).RootElement.GetProperty("aaData")[0][5].GetString()); // the row's select argument, URL-encoded in the grid
            cashier.Press("Select", ("grid_argument", argument));
            Assert.Contains("General/ProcessRequest/FileReportDownload", cashier.Page);
            using var pdf = new PdfReader(cashier.Download("/General/ProcessRequest/FileReportDownload"));
            string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                .SelectMany(p => Regex.Matches(Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
            Assert.Contains("ENTERPRISE-FEECODEDISTRIBUTIONSUMMARY", text);   // the summary of the deposit picked: its office and date
            Assert.Contains("HEADOFFICE", text);
            Assert.Contains(CashierProgram.Today, text);
            Assert.Contains("4100-DUPLICATERECEIPT10.00", text);                // the fee's row: its GL code, fee type and amount

            cashier.Menu("FEE_CODE_DISTRIBUTION");
            cashier.Press("Proceed", ("DepositDate", ""), ("ElecDevType", "D"));
            Assert.True(cashier.Messages().Any(m => m.Contains("Date")), string.Join("; ", cashier.Messages()));
        }
    }
}

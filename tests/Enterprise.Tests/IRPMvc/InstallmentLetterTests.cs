using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The suspension batch's installment letters (016 INSTPRO1 warning, INSTPRO2 lock) run from the BATCH PROCESS
    /// page for a supplement whose first installment was paid and whose second is late. The installments' due dates are moved
    /// to 2016 (as time passing would leave them), and the runs are dated then, so no other test's installments are due.
    /// </summary>
    [Collection("IRP site")]
    public class InstallmentLetterTests : IClassFixture<PaymentTests.Counter>
    {
        private readonly IrpSite program;

        public InstallmentLetterTests(PaymentTests.Counter counter) { program = counter.Site; }

        /// <summary>The customer's first installment paid; its other three fall due at the ends of the months given of 2016.</summary>
        private void secondInstallmentDue(int can, string name, int month)
        {
            InstallmentPaymentTests.paidFirstInstallment(program, can, name);
            program.Execute("UPDATE dbo.MCS_IR_PAYMENT_PLAN SET PAY_DUE_DT = EOMONTH(DATEFROMPARTS(2016, " + month + " + 3 * (PLAN_NBR - 2), 1)) WHERE ACCOUNT_NBR = " + can + " AND PLAN_NBR > 1");
        }

        private object letter(int can, string column) => program.Scalar("SELECT " + column + " FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = " + can);

        [Fact]
        public void A_late_second_installment_gets_the_installment_warning_then_the_lock_letter_and_their_reprints()
        {
            secondInstallmentDue(523501, "LATE QUARTER LINES", 3);
            SuspensionLetterTests.fromThePage(program, "INSTPRO1", new DateTime(2016, 3, 30), "U");   // not yet due: no letter
            Assert.Equal(0, Convert.ToInt32(letter(523501, "COUNT(*)")));
            SuspensionLetterTests.fromThePage(program, "INSTPRO1", new DateTime(2016, 4, 4));
            Assert.Equal("INSTP1Q2 WRNG 2", program.Scalar("SELECT LETTER_TYPE + ' ' + LETTER_VARIABLE1 + ' ' + LETTER_VARIABLE2 FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 523501"));   // the second quarter's
            Assert.Equal(program.Scalar("SELECT AMOUNT_DUE FROM dbo.MCS_IR_PAYMENT_PLAN WHERE ACCOUNT_NBR = 523501 AND PLAN_NBR = 2"), letter(523501, "MAX(TOTAL_AMT_DUE)"));
            reprinted(523501, "WRNG", "INSTP1Q2");

            SuspensionLetterTests.fromThePage(program, "INSTPRO2", new DateTime(2016, 4, 11));
            Assert.Equal("LOCK", program.Scalar("SELECT LETTER_VARIABLE1 FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 523501 AND LETTER_TYPE = 'INSTP2Q2'"));
            Assert.Equal("P", program.Scalar("SELECT MAX(AC_STAT_IND) FROM dbo.MCS_IR_CLIENT WHERE ACCOUNT_NBR = 523501"));   // a carrier with a USDOT number: suspended for payment
            reprinted(523501, "LOCK", "INSTP2Q2");
        }

        [Fact]
        public void The_installment_warning_in_report_mode_writes_no_letter()
        {
            secondInstallmentDue(523502, "REPORTED QUARTER LINES", 6);
            SuspensionLetterTests.fromThePage(program, "INSTPRO1", new DateTime(2016, 7, 4), "R");
            Assert.Equal(0, Convert.ToInt32(letter(523502, "COUNT(*)")));
        }

        [Fact]
        public void REPRINT_SUSPENSION_lists_an_installment_letter_by_its_type_and_reprints_it_from_its_row()
        {
            secondInstallmentDue(563301, "LISTED QUARTER LINES", 3);
            SuspensionLetterTests.fromThePage(program, "INSTPRO1", new DateTime(2016, 4, 4));
            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT SUSPENSION");
            var rows = System.Text.Json.JsonDocument.Parse(user.Post("/IRP/Reprint/FillSuspensionGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                ("iSortCol_0", "0"), ("sSortDir_0", "asc"), ("sColumns", "ACCOUNT_NBR"), ("AccountNo", "563301"))).RootElement.GetProperty("aaData").EnumerateArray();
            var warning = rows.Single(r => r[8].GetString() == "INSTALLMENT WARNING NOTICE - QUARTER 2");   // INSTP1Q2, the second installment's warning
            Assert.Equal("WRNG", warning[7].GetString());
            user.Menu("REPRINT SUSPENSION");   // the page the grid is on
            user.Press("ACTION_JQDT_ReprintSuspensionSelect", ("grid_argument", Uri.UnescapeDataString(warning[0].GetString())));   // the row's key, URL-encoded for a link
            Assert.Contains("The Suspension is shown.", user.Text);
        }

        /// <summary>REPRINT SUSPENSION for the customer's supplement 0: the letter shown again, a PDF.</summary>
        private void reprinted(int can, string letterType, string type)
        {
            string key = " FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 0";
            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT SUSPENSION");
            user.Press("CMD_PROCEED_REPRINT_SUSPENSION", ("AccountNo", can.ToString()), ("FleetNbr", "1"), ("FltExpMonth", program.Scalar("SELECT FL_EXP_MM" + key).ToString()),
                ("FltExpYear", program.Scalar("SELECT FL_EXP_CCYY" + key).ToString()), ("SupNo", "0"), ("InvoiceNo", program.Scalar("SELECT INVOICE_NBR" + key).ToString()),
                ("LetterType", letterType), ("SuspensionProcessType", type), ("ElecDelType", "D"));
            Assert.Contains("The Suspension is shown.", user.Text);
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(user.Download("/IRP/General/ProcessRequest/FileReportDownload"), 0, 4));
        }
    }
}

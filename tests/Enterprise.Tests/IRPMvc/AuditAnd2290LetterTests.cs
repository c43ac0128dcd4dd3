using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The suspension batch's audit letters (016 AUDPRO1, AUDPRO2) and 2290 warning (2290PRO1) run from the
    /// BATCH PROCESS page. The runs' dates lie in 2011-2019 and only this class's accounts hold audit approvals or vehicles bought
    /// then (every other test's vehicle is bought a year before today), so no other test's account is warned or locked.
    /// </summary>
    [Collection("IRP site")]
    public class AuditAnd2290LetterTests : IClassFixture<PaidFleetVehicleTests.Counter>
    {
        private readonly IrpSite program;

        public AuditAnd2290LetterTests(PaidFleetVehicleTests.Counter counter) { program = counter.Site; }

        /// <summary>The customer's unpaid fleet supplement made an audit's (AUD), its correction approved by the administrator on the day given, as an audit leaves them.</summary>
        private void audited(int can, string approved)
        {
            SuspensionLetterTests.unpaid(program, can);
            string key = "ACCOUNT_NBR = " + can + " AND SUP_NBR = 0";
            program.Execute("DECLARE @u int = NEXT VALUE FOR dbo.SEQ_MCS_IR_CORRECTION__COR_UID; UPDATE dbo.MCS_IR_SUP SET SUP_TYPE_IND = 'AUD', UID1 = @u WHERE " + key + ";"
                + "INSERT INTO dbo.MCS_IR_CORRECTION (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, COR_UID, SUP_NBR, COR_SUP_NBR, COR_TYPE_IND, COR_DT, OPERATION_TYPE, ADMIN_APPROVAL_DT) "
                + "SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, @u, 0, 0, 'A', '" + approved + "', 'AUDIT', '" + approved + "' FROM dbo.MCS_IR_SUP WHERE " + key + ";");
        }

        /// <summary>A tractor bought on the day given added to the customer's paid fleet on its ADD VEHICLE supplement (1), billed and paid; its heavy vehicle use tax form (HVUT) asked for in the state given (N not received).</summary>
        private void added(int can, string bought, string hvut = "N")
        {
            IrpSite.User user = PaidFleetVehicleTests.onPaidFleet(program, can, "1XKAD49X0CJ" + can, "ADD VEHICLE");
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X1CJ" + can, "102").Select(f => f.Item1 == "PurchaseDate" ? (f.Item1, bought) : f).ToArray());
            Assert.Empty(user.Messages());
            user.Press("PROCEED");
            PaidFleetVehicleTests.billedAndPaidInCash(program, user, can, "ORBIT CARRIERS", 1);
            program.Execute("DECLARE @d int = NEXT VALUE FOR dbo.SEQ_MCS_DOCUMENT__DOC_NBR;"
                + "INSERT INTO dbo.MCS_DOCUMENT (DOC_NBR, ACCOUNT_NBR, APPLICATION_TYPE, DOC_STAT_IND, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@d, " + can + ", 'IRP', '" + hvut + "', GETDATE(), 'TEST');"
                + "INSERT INTO dbo.MCS_DOCUMENT_REL_IRP (DOC_NBR, ACCOUNT_NBR, DOC_TYPE, MODULE_NAME, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, VEH_ID, LAST_UPD_TS, LAST_UPD_USERID) "
                + "SELECT @d, ACCOUNT_NBR, 'HVUT', 'VEH', FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, VEH_ID, GETDATE(), 'TEST' FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = 1;");
        }

        /// <summary>REPRINT SUSPENSION for the customer's supplement given: the letter shown again, a PDF.</summary>
        private void reprinted(int can, int sup, string letterType, string type)
        {
            string key = " FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = " + can + " AND SUP_NBR = " + sup;
            IrpSite.User user = program.SignIn();
            user.Menu("REPRINT SUSPENSION");
            user.Press("CMD_PROCEED_REPRINT_SUSPENSION", ("AccountNo", can.ToString()), ("FleetNbr", "1"), ("FltExpMonth", program.Scalar("SELECT FL_EXP_MM" + key).ToString()),
                ("FltExpYear", program.Scalar("SELECT FL_EXP_CCYY" + key).ToString()), ("SupNo", sup.ToString()), ("InvoiceNo", program.Scalar("SELECT INVOICE_NBR" + key).ToString()),
                ("LetterType", letterType), ("SuspensionProcessType", type), ("ElecDelType", "D"));
            Assert.Contains("The Suspension is shown.", user.Text);
            Assert.Equal("%PDF", System.Text.Encoding.ASCII.GetString(user.Download("/IRP/General/ProcessRequest/FileReportDownload"), 0, 4));
        }

        private object letter(int can, string type) => program.Scalar("SELECT MAX(LETTER_VARIABLE1) FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = " + can + " AND LETTER_TYPE = '" + type + "'");

        [Fact]
        public void An_audits_unpaid_supplement_gets_the_audit_warning_letter_and_its_reprint()
        {
            audited(577791, "2011-01-10");
            SuspensionLetterTests.fromThePage(program, "AUDPRO1", new DateTime(2011, 1, 20));
            Assert.Equal("WRNG", letter(577791, "AUDPRO1"));
            string invoice = program.Scalar("SELECT INVOICE_NBR FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 577791 AND SUP_NBR = 0").ToString();
            Assert.Equal(1508m, program.Scalar("SELECT TOTAL_AMT_DUE FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 577791 AND INVOICE_NBR = " + invoice));

            reprinted(577791, 0, "WRNG", "AUDPRO1");
        }

        [Fact]
        public void The_audit_lock_letter_suspends_a_carrier_with_a_usdot_number_and_audit_locks_one_without()
        {
            audited(577792, "2012-01-10");
            audited(577793, "2012-01-10");
            program.Execute("UPDATE dbo.MCS_CLIENT SET USDOT_NBR = NULL WHERE CAN = 577793");
            SuspensionLetterTests.fromThePage(program, "AUDPRO2", new DateTime(2012, 1, 20));   // no warning yet: no lock letter
            Assert.Null(letter(577792, "AUDPRO2") as string);
            SuspensionLetterTests.fromThePage(program, "AUDPRO1", new DateTime(2012, 1, 20));
            SuspensionLetterTests.fromThePage(program, "AUDPRO2", new DateTime(2012, 2, 20));
            Assert.Equal("LOCK", letter(577792, "AUDPRO2"));
            Assert.Equal("LOCK", letter(577793, "AUDPRO2"));
            Assert.Equal("P", program.Scalar("SELECT MAX(AC_STAT_IND) FROM dbo.MCS_IR_CLIENT WHERE ACCOUNT_NBR = 577792"));   // suspended for payment
            Assert.Equal("Y Y", program.Scalar("SELECT MAX(AC_AUDIT_LOCK_F) + ' ' + MAX(AC_LOCK_F) FROM dbo.MCS_IR_CLIENT WHERE ACCOUNT_NBR = 577793"));
            reprinted(577793, 0, "LOCK", "AUDPRO2");
        }

        [Fact]
        public void The_audit_warning_in_report_mode_writes_no_letter()
        {
            audited(577794, "2019-01-10");
            SuspensionLetterTests.fromThePage(program, "AUDPRO1", new DateTime(2019, 1, 20), "R");
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 577794")));
        }

        [Fact]
        public void A_vehicle_without_its_2290_gets_the_2290_warning_letter()
        {
            added(577891, "06/01/2013");
            SuspensionLetterTests.fromThePage(program, "2290PRO1", new DateTime(2013, 7, 1));
            Assert.Equal("WRNG", letter(577891, "2290PRO1"));
            Assert.Equal("'" + program.Scalar("SELECT REG_ID FROM dbo.MCS_IR_VEH_SUP WHERE ACCOUNT_NBR = 577891 AND SUP_NBR = 1") + "'",
                program.Scalar("SELECT LETTER_VARIABLE2 FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 577891 AND LETTER_TYPE = '2290PRO1'"));   // the registration without its 2290
            reprinted(577891, 1, "WRNG", "2290PRO1");
        }

        [Fact]
        public void A_vehicle_whose_2290_is_satisfied_gets_no_2290_letter()
        {
            added(577893, "06/01/2015", "C");
            SuspensionLetterTests.fromThePage(program, "2290PRO1", new DateTime(2015, 7, 1));
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR = 577893")));
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>The supplement's billing, the step after the distance and weight groups (IrpSite).</summary>
    [Collection("IRP site")]
    public class BillingTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite program;

        public BillingTests(IrpSite program) { this.program = program; }

        /// <summary>A new fleet's distance (OH 60,000, IN 40,000) and a weight group of 80,000 lb: on the billing page.</summary>
        private IrpSite.User onBilling(int can) => OnBilling(program, can);

        /// <summary>The same, on the site given, by the user given or ADMIN newly signed in (the payment's tests start from the billing page), the group at the weight given.</summary>
        internal static IrpSite.User OnBilling(IrpSite program, int can, IrpSite.User user = null, string weight = "80000")
        {
            user ??= program.SignIn();
            program.AccountWithFleet(user, can);
            user.Get("/IRP/MILEAGE/ProcessRequest/MileageDetail");
            WeightGroupTests.Distance(user, ("OH", "60000"), ("IN", "40000"));
            user.Press("btnNext");
            user.Press("APPLY_BUTTON", ("MaxGrossWeight", weight), ("WeightList[0].WeightQ", weight), ("WeightList[1].WeightQ", weight),
                ("commentsVM1.CommentList[0].CommentTxt", "ALL UNITS AT " + weight), ("commentsVM1.CommentList[0].AccessLevel", "I"),
                ("commentsVM1.CommentList[0].commentType", "WGT"), ("commentsVM1.CommentList[0].CommentNbr", "0"),
                ("commentsVM1.CommentList[0].DelAllowed", "false"), ("commentsVM1.CommentList[0].CmntDeleted", "false"),
                ("commentsVM1.CommentList[0].officeId", "HQ"), ("commentsVM1.CommentList[0].LastUpdUserid", "ADMIN"));
            user.Press("BTNPROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            Assert.Contains("name=\"Form1Status\"", user.Page);
            return user;
        }

        [Fact]
        public void Continue_with_the_documents_satisfied_goes_on_to_the_fees()
        {
            IrpSite.User user = onBilling(500001);
            Assert.DoesNotContain("Plate Transfer Fee", user.Text);
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");   // the weight groups done, a tractor added as VehicleTests adds it
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1FUJGLDR0CLBP8834", "101"));
            user.Press("PROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");

            // An internal user marks the four forms (the page's Form1Status..Form4Status lists, the DOCSTAT codes) and continues.
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));

            Assert.DoesNotContain("is outstanding", user.Text);
            Assert.Contains("Plate Transfer Fee", user.Text);   // the fee calculation's rows
            Assert.Contains("Denial Fees", user.Text);
            Assert.Equal("I", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 0"));   // invoiced
            // the tractor's fees (OH and IN by distance, IN's improvement fee) on the invoice
            Assert.True(Convert.ToDecimal(program.Scalar("SELECT I.INVOICE_AMT_DUE_ROUNDED_USD FROM dbo.MCS_INVOICE I JOIN dbo.MCS_IR_SUP S ON S.INVOICE_NBR = I.INVOICE_NBR WHERE S.ACCOUNT_NBR = 500001 AND S.SUP_NBR = 0")) > 0m);
        }

        [Fact]
        public void Continue_with_a_form_outstanding_is_refused()
        {
            IrpSite.User user = onBilling(500002);
            user.Press("Continue", ("Form1Status", "O"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));

            Assert.Contains("is outstanding.", user.Text);   // IRPFLT90, the form's label (lblForm1) is not among the texts
            Assert.DoesNotContain("Plate Transfer Fee", user.Text);

            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"), ("ManualAdjBaseJur", "10"));
            Assert.Contains("Enter a comment for the manual adjustment.", user.Messages());   // IRPBILL09 (was the bare key): an adjustment without its comment
            Assert.DoesNotContain("Plate Transfer Fee", user.Text);
        }
        [Fact]
        public void The_billing_of_an_account_marked_NSF_US_says_so()
        {
            VehicleTests.Customer(program, 510452, "NSF CARRIERS");
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, 510452);
            IrpSite.User clerk = program.SignIn();   // another clerk ticks the account's NSF US box (NSF_US_FLAG Y)
            clerk.Menu("UPDATE ACCOUNT");
            clerk.Press("BTN_NX_NEXT", ("AccountNo", "510452"));
            clerk.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("NsfUS", "true"));
            clerk.Press("BUTTON_PROCEED");
            Assert.Contains("Account 510452 has been updated.", clerk.Text);

            OnBilling(program, 510452, user);
            Assert.Contains("The account has an NSF (returned) payment on record.", user.Messages());   // IRPACC34
            Assert.Matches("name=\"NsfUsFlag\"[^>]*value=\"True\"", user.Page);
        }

        [Fact]
        public void A_tractor_in_a_54000_lb_weight_group_is_billed_at_its_groups_bracket()
        {
            VehicleTests.Customer(program, 510451, "ORBIT CARRIERS");
            IrpSite.User user = OnBilling(program, 510451, weight: "54000");
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ310451", "101").Select(f => f.Item1 == "VehDtlMaxDesiredWeight" ? (f.Item1, "54000") : f).ToArray());
            user.Press("PROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));

            // The 54,000 lb bracket on the invoice as billed: OH 1340 x 60% (804.00), IN 840 x 40% and its ownership tax 120 x 40% (384.00).
            Assert.Equal(804.00m, Convert.ToDecimal(program.Scalar("SELECT IRP_FEE_M FROM dbo.MCS_IR_VEH_FEES WHERE ACCOUNT_NBR = 510451 AND SUP_NBR = 0 AND JUR = 'OH'")));
            Assert.Equal(1188.00m, Convert.ToDecimal(program.Scalar("SELECT I.INVOICE_AMT_DUE_USD FROM dbo.MCS_INVOICE I JOIN dbo.MCS_IR_SUP S ON S.INVOICE_NBR = I.INVOICE_NBR WHERE S.ACCOUNT_NBR = 510451 AND S.SUP_NBR = 0")));
        }

        private static readonly object billed = new object();

        /// <summary>Customer 500031's new fleet (OH 60,000, IN 40,000) with a tractor, billed (the invoiced supplement), once.</summary>
        private IrpSite.User billedTractor()
        {
            lock (billed)
            {
                if (Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_CLIENT WHERE CAN = 500031")) > 0) return program.SignIn();
                program.Execute("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, USDOT_NBR, PARENT_RIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, REG_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) "
                    + "VALUES (500031, 1, 'F', 123500031, 1500031, 5031, 'A', 'B', 'ENT', 'B', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                    + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500031, 1, 'CARRIER 500031', 'C500031', '2026-01-01', 'TEST');"
                    + "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, UID1, ADDR_TYPE, ADDR_LINE1, CITY, JUR, ZIP, COUNTRY, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                    + "(500031, 311, 'P', '1 MAIN ST', 'COLUMBUS', 'OH', '43215', 'US', '2026-01-01', 'TEST'), (500031, 312, 'M', 'PO BOX 10', 'COLUMBUS', 'OH', '43215', 'US', '2026-01-01', 'TEST');");
                IrpSite.User user = onBilling(500031);
                user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
                user.Press("BTN_DONE");
                user.Press("Proceed", VehicleTests.tractor("2HSCNAPR57C405678", "101"));
                user.Press("PROCEED");
                user.Get("/IRP/BILLING/ProcessRequest/BILLING");
                user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
                return user;
            }
        }

        [Fact]
        public void The_jurisdiction_fee_inquiry_shows_the_billed_tractors_fees_by_jurisdiction()
        {
            IrpSite.User user = billedTractor();
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500031 AND SUP_NBR = 0").ToString();

            user.Menu("JURISDICTION FEE INQUIRY");
            user.Press("Search", ("AccountNo", "500031"), ("FleetNo", "1"), ("FleetExpYear", year), ("SupplementNo", "0"));
            Assert.Contains("OH $1,020.00 $0.00 $1,020.00 $0.00 IN $488.00 $0.00 $488.00 $0.00 Total US Amount $1,508.00", user.Text);   // by distance (60/40) of the 80,000 lb tractor's rates
            Assert.Contains("$11.00", user.Text);                                                                  // the supplement's administration fee

            user.Press("Search", ("AccountNo", "500031"), ("FleetNo", "2"), ("FleetExpYear", year), ("SupplementNo", "0"));   // a fleet it has not
            Assert.Contains("No vehicle fees are found for the search values given.", user.Text);
        }

        [Fact]
        public void The_hand_calculation_shows_the_fee_engines_log_of_the_billed_tractor()
        {
            IrpSite.User user = billedTractor();
            string year = program.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500031 AND SUP_NBR = 0").ToString();
            string month = program.Scalar("SELECT FL_EXP_MM FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500031 AND SUP_NBR = 0").ToString();

            user.Menu("HAND CALCULATION");
            user.Press("OnClickBtnProceed", ("AccountNo", "500031"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMonth", month), ("SupplementNo", "0"));
            Assert.Contains(">2HSCNAPR57C405678</option>", user.Page);                   // the billed vehicle to pick

            user.Press("OnClickBtnProceed");                                                  // the vehicle picked: its calculation by jurisdiction
            Assert.EndsWith("/IRP/HandCalc/ProcessRequest/HandCalcNew", user.Address);
            Assert.Contains("Vin # 2HSCNAPR57C405678", user.Text);
            Assert.Contains("NEW_FEE_COMPUTE 440+48=488", user.Text);                            // IN at 80,000 lb: 1100 x 40% and the ownership tax 120 x 40%
            Assert.Contains("NEW_FEE_COMPUTE 1700*(60/100) NEW_FEE_BEFORE_ROUND 1020", user.Text);  // OH at 80,000 lb: 1700 x 60%

            user.Press("OnClickBtnExportToExcel");   // the hand log's workbook, its report window's link downloads it
            Assert.Contains("General/ProcessRequest/FileReportDownload", user.Page);
            byte[] book = user.Download("/IRP/General/ProcessRequest/DISPLAY_PAGE?getFile=Y");
            Assert.Equal(new byte[] { 0xD0, 0xCF, 0x11, 0xE0 }, book.Take(4));   // an .xls workbook
            Assert.Contains("2HSCNAPR57C405678", System.Text.Encoding.ASCII.GetString(book));
            user.Press("OnClCkBtnHandCalcNewBack");
            Assert.Contains(">2HSCNAPR57C405678</option>", user.Page);   // back to the vehicles to pick

            user.Post("/IRP/HandCalc/ProcessRequest/HandCalcNew", ("AccountNo", "500031"), ("FleetNbr", "1"), ("FltExpYear", year), ("FltExpMonth", month),
                ("SupplementNo", "0"), ("SelectedVehicle", ""), ("form_button_Name", "OnClickBtnProceed"));   // no vehicle picked
            Assert.Contains("Vehicle is required.", user.Text);
        }

        /// <summary>
        /// COMMENT INQUIRY (supplement card): the account's fleet found, its row's view (the page's script opens its link) with the
        /// fleet's comments; a billed fleet's view (was a 500: the quarterly-payment query's names were ambiguous) and one without comments.
        /// </summary>
        [Fact]
        public void The_comment_inquiry_shows_a_fleet_with_its_comments()
        {
            VehicleTests.Customer(program, 511021, "KESTREL LINES");
            VehicleTests.Customer(program, 511022, "ORIOLE FREIGHT");
            IrpSite.User user = onBilling(511021);
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            Assert.Equal("I", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 511021"));
            program.AccountWithFleet(user, 511022);
            program.Execute("INSERT INTO dbo.MCS_COMMENT (COMMENT_NBR, APPLICATION_TYPE, ACCESS_LEVEL, COMMENT_TXT, DEL_ALLOWED, LOG_DEL, LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID) VALUES (511021, 'IRP', 'I', 'CARRIER CALLED ABOUT ITS CAB CARDS', 'N', 'N', '2026-12-01', 'ADMIN', 'HQ');"
                + "INSERT INTO dbo.MCS_COMMENT_REL_IRP (ACCOUNT_NBR, COMMENT_NBR, COMMENT_TYPE, APPLICATION_TYPE, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, LAST_UPD_TS, LAST_UPD_USERID) "
                + "SELECT ACCOUNT_NBR, 511021, 'FLT', 'IRP', FL_NBR, FL_EXP_CCYY, FL_EXP_MM, 0, '2026-12-01', 'ADMIN' FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 511021;");

            foreach ((string can, string name) in new[] { ("511021", "KESTREL LINES"), ("511022", "ORIOLE FREIGHT") })
            {
                user.Menu("COMMENT INQUIRY");
                user.Press("Proceed", ("AccountNO", can));
                string rows = user.Post("/IRP/Supplement/getCommentInqDS", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                    ("sColumns", ",ACCOUNT_NBR"), ("AccountNo", can), ("FleetNo", ""), ("FleetExpYear", ""), ("CVOR", ""), ("TIN", ""), ("LegalName", ""));
                string[] row = Newtonsoft.Json.Linq.JObject.Parse(rows)["aaData"].Single().ToObject<string[]>();
                Assert.Equal(new[] { can, "001", name }, new[] { row[1], row[2], row[5] });
                string tree = Newtonsoft.Json.Linq.JToken.Parse(user.Post("/IRP/PVTreeView/getTreeView", ("args", (string)Newtonsoft.Json.Linq.JObject.Parse(rows)["ValueForTree"]))).ToString();
                Assert.Contains(">Account No - " + can + "</a>", tree);   // one row: the page's script asks its tree

                user.Get("/IRP/Supplement/ProcessRequest/CommentInquiryView?id=" + row[9]);
                Assert.Contains("name=\"LegalName\" type=\"text\" value=\"" + name + "\"", user.Page);   // was empty: the link carried another page's name
                Assert.Equal(can == "511021", user.Text.Contains("FLT CARRIER CALLED ABOUT ITS CAB CARDS ADMIN"));
            }
        }
        /// <summary>
        /// The billed page of a tractor (OH base, its fees in the invoice's USD amount) shows what the invoice owes by
        /// jurisdiction and in total; its Cancel Bill is refused while the supplement has vehicles and backs a billing without them out.
        /// </summary>
        [Fact]
        public void The_billed_page_shows_the_invoices_total_and_its_cancel_bill_backs_it_out()
        {
            VehicleTests.Customer(program, 563731, "LARKSPUR HAULING");
            IrpSite.User user = onBilling(563731);
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ363731", "101"));
            user.Press("PROCEED");
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            Assert.Contains("Registration Fee 1020.00", user.Text);                                   // OH, the base (was 0.00: the fees are USD)
            Assert.Contains("Foreign Jurisdiction Fee 488.00", user.Text);                            // IN
            Assert.Contains("Administration Fees 11.00", user.Text);                                  // the OH fee calculator's administration fee, BMV (was 0.00: on no row)
            Assert.Contains("Total Due 1519.00 Blank Heading Net Amount Due 1519.00", user.Text);    // the invoice's USD and CAD amounts (was the CAD 11.00 alone)
            user.Press("CancelBill");
            Assert.Contains("The supplement has vehicles: cancel each of its vehicles before the supplement.", user.Text);   // the back-out's refusal (the press went on to payment)
            Assert.Equal("I", program.Scalar("SELECT SUP_STAT_IND FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 563731 AND SUP_NBR = 0"));

            VehicleTests.Customer(program, 563732, "MAPLEWOOD CARTAGE");
            user = onBilling(563732);
            user.Press("Continue", ("Form1Status", "C"), ("Form2Status", "C"), ("Form3Status", "C"), ("Form4Status", "C"));
            user.Get("/IRP/BILLING/ProcessRequest/BILLING");
            user.Press("CancelBill");
            Assert.EndsWith("/IRP/General/ProcessRequest/Home", user.Address);                        // without vehicles the billing is backed out
            Assert.Equal(new[] { "[I] The transaction is cancelled." }, user.Messages());
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 563732 AND SUP_STAT_IND = 'I'")));
        }

        /// <summary>
        /// BATCH BILLING lists the supplements queued for batch billing (the billing page queues one for a fleet above
        /// VehCntUpperLimit4BatchBillingWarning's vehicles; queued here as it leaves it) in its grid, and Proceed takes the ticked ones
        /// in their priority order to the confirmation, whose Back sends them to batch billing.
        /// </summary>
        [Fact]
        public void Batch_billing_takes_the_ticked_queued_supplements()
        {
            VehicleTests.Customer(program, 530031, "BATCH LINES");
            IrpSite.User user = onBilling(530031);
            program.Execute("INSERT INTO dbo.MCS_BATCH (BATCH_ID, BATCH_ACTION_IND, STATUS, SUBMITTED_DT, DESCRIPTION, SUBMITTED_BY, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, OFFICE_ID, RESTARTABLE) "
                + "SELECT 530031, 'BB', 'N', '2026-01-01', 'Billing Batch Process', 'ADMIN', ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, 'HQ', 'N' FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 530031");

            user.Menu("BATCH BILLING");
            user.Press("SEARCH", ("AccountNo", "530031"));
            Assert.Contains("bindAccountRecordsDisplayGrid", user.Page);
            string[] row = Newtonsoft.Json.Linq.JObject.Parse(user.Post("/IRP/BatchBillingCredential/bindAccountRecordsDisplayGrid", ("sEcho", "1"), ("iDisplayStart", "0"),
                ("AccountNo", "530031"), ("FleetNo", ""), ("FleetExpYear", ""), ("SupplementNo", ""), ("AppType", "A"), ("SupplementStatus", "A")))["aaData"].Single().ToObject<string[]>();
            Assert.Equal(new[] { "530031", "001", "OPEN" }, new[] { row[1], row[2], row[8] });
            user.Menu("BATCH BILLING");
            user.Press("SEARCH", ("AccountNo", "530031"));
            (string, string)[] ticked = { ("BatchBillCredGridRows[0].allCheckBox", "true"), ("BatchBillCredGridRows[0].UniqueKey", row[1] + row[2] + row[3] + row[4] + row[5]), ("BatchBillCredGridRows[0].BatchId", row[11]) };
            user.Press("PROCEED", ticked);
            Assert.Contains("Enter a priority for each selected batch.", user.Messages());
            user.Press("PROCEED", ticked.Append(("BatchBillCredGridRows[0].Priority", "1")).ToArray());
            Assert.Contains("action=\"/IRP/BatchBillingCredential/ProcessRequest/BatchBillingView\"", user.Page);
            Assert.Contains("530031 1 " + row[3], user.Text);   // the ticked supplement on the confirmation
            user.Press("BACK");
            Assert.Contains("[I] The supplements are sent to batch billing.", user.Messages());
        }
    }
}

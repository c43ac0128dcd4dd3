using System;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>The fleet's weight groups, the step after the distance (IrpSite).</summary>
    [Collection("IRP site")]
    public class WeightGroupTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite program;

        public WeightGroupTests(IrpSite program) { this.program = program; }

        private IrpSite.User onWeightGroups(int can) => OnWeightGroups(program, can);

        /// <summary>A new fleet's distance entered in OH and IN and saved: on the weight group page.</summary>
        internal static IrpSite.User OnWeightGroups(IrpSite program, int can)
        {
            IrpSite.User user = program.SignIn();
            program.AccountWithFleet(user, can);
            user.Get("/IRP/MILEAGE/ProcessRequest/MileageDetail");
            Distance(user, ("OH", "60000"), ("IN", "40000"));
            user.Press("btnNext");
            Assert.EndsWith("/IRP/WeightGroup/ProcessRequest/WeightGroupDetails", user.Address);
            return user;
        }

        /// <summary>
        /// The distance page's rows as a clerk enters them: the page draws one blank row, so each jurisdiction is typed in it
        /// (its type the page's A) and proceeded; one row alone is refused and the page drawn again with a blank row for the next.
        /// </summary>
        internal static void Distance(IrpSite.User user, params (string, string)[] rows)
        {
            for (int i = 0; i < rows.Length; i++)
                user.Press("AGR", ("MileageDataVMList[" + i + "].JurCode", rows[i].Item1), ("MileageDataVMList[" + i + "].Mileage", rows[i].Item2));
            Assert.Contains("id=\"btnNext\"", user.Page);   // the distance's confirmation
        }

        /// <summary>The comment the comment panel's script adds to the form (a new row: CommentNbr -1, as _CommentView's addCommentToList sets it).</summary>
        internal static readonly (string, string)[] comment =
        {
            ("commentsVM1.CommentList[0].CommentTxt", "ALL UNITS AT 80000"), ("commentsVM1.CommentList[0].AccessLevel", "I"),
            ("commentsVM1.CommentList[0].commentType", "WGT"), ("commentsVM1.CommentList[0].CommentNbr", "-1"),
            ("commentsVM1.CommentList[0].DelAllowed", "false"), ("commentsVM1.CommentList[0].CmntDeleted", "false"),
            ("commentsVM1.CommentList[0].officeId", "HQ"), ("commentsVM1.CommentList[0].LastUpdUserid", "ADMIN"),
        };

        [Fact]
        public void A_weight_group_is_added_listed_and_the_step_goes_on()
        {
            IrpSite.User user = onWeightGroups(500001);

            Assert.Contains("name=\"WgtGroupNo\" type=\"text\" value=\"1\"", user.Page);   // the fleet's next group offered, the type (drawn disabled, not posted) taken as a power unit's
            var fields = new System.Collections.Generic.List<(string, string)>(comment)
                { ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "80000") };
            user.Press("APPLY_BUTTON", fields.ToArray());
            Assert.EndsWith("/WeightGroupDetailsConfirm", new Uri(new Uri("http://h"), System.Text.RegularExpressions.Regex.Match(user.Page, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value).AbsolutePath);
            user.Press("BTNPROCEED");

            Assert.EndsWith("/WeightGroupDetailsSuccess", user.Address);
            Assert.Equal(80000, Convert.ToInt32(program.Scalar("SELECT MAX_GROSS_WGT_LBS FROM dbo.MCS_IR_WGT_GROUP WHERE ACCOUNT_NBR = 500001 AND WGT_GROUP_NBR = 1")));
            Assert.Equal("P", program.Scalar("SELECT WGT_GROUP_TYPE_IND FROM dbo.MCS_IR_WGT_GROUP WHERE ACCOUNT_NBR = 500001 AND WGT_GROUP_NBR = 1"));
            user.Get("/IRP/WeightGroup/getWgtGrpList?sEcho=1&iDisplayStart=0&iDisplayLength=10");
            Assert.Contains("[\"\",\"1\",\"P - POWER UNIT\",\"80000\",\"80000\"", user.Page);

            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_ADDWEIGHTGROUP");
            Assert.Contains("name=\"WgtGroupNo\" type=\"text\" value=\"2\"", user.Page);

            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            Assert.EndsWith("/IRP/VEHICLE/ProcessRequest/VEHICLE_DETAILS", user.Address);
            Assert.Contains("name=\"VehDtlVin\"", user.Page);
            user.Menu("COMMENT INQUIRY");   // the weight group's comment saved (fleet 1, supplement 1) and shown on the fleet's row
            user.Press("Proceed", ("AccountNO", "500001"));
            string found = user.Post("/IRP/Supplement/getCommentInqDS", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("sColumns", ",ACCOUNT_NBR"), ("AccountNo", "500001"), ("FleetNo", ""), ("FleetExpYear", ""), ("CVOR", ""), ("TIN", ""), ("LegalName", ""));
            user.Get("/IRP/Supplement/ProcessRequest/CommentInquiryView?id=" + Newtonsoft.Json.Linq.JObject.Parse(found)["aaData"].Single()[9]);
            Assert.Contains("ALL UNITS AT 80000", user.Text);
        }

        [Fact]
        public void The_weight_group_inquiry_lists_the_fleets_two_weight_groups()
        {
            VehicleTests.Customer(program, 530011, "KAPPA FREIGHT");
            IrpSite.User user = onWeightGroups(530011);
            foreach ((string group, string weight) in new[] { ("1", "80000"), ("2", "60000") })
            {
                if (group == "2") { user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection"); user.Press("BTN_ADDWEIGHTGROUP"); }
                var fields = new System.Collections.Generic.List<(string, string)>(comment)
                    { ("WgtGroupNo", group), ("MaxGrossWeight", weight), ("WeightList[0].WeightQ", weight), ("WeightList[1].WeightQ", weight) };
                user.Press("APPLY_BUTTON", fields.ToArray());
                user.Press("BTNPROCEED");
            }

            user.Menu("WEIGHT GROUP INQUIRY");
            user.Press("Continue");
            Assert.Contains("Enter at least one search value.", user.Messages());   // no criterion (GEN1001)
            user.Press("Continue", ("AccountNo", "530011"));
            Assert.Contains("WgtGroupInquiryGrid", user.Page);
            string link = pick(user.Page);
            user.Post("/IRP/WeightGroup/getWeightGroupList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", ",ACCOUNT_NBR,FL_NBR,FL_EXP_MM,FL_EXP_CCYY,WGT_GROUP_NBR,MAX_GROSS_WGT_LBS,OLD_MAX_GROSS_WGT_KGS,OLD_MAX_GROSS_WGT_LBS,NO_OF_VEH"),
                ("iSortCol_0", "1"), ("sSortDir_0", "asc"), ("AccountNo", "530011"), ("FleetNo", ""), ("FleetExpMonth", ""), ("FleetExpYear", ""), ("WgtGroupNo", ""), ("CVOR", ""), ("BN", ""));   // as the page's grid asks
            string[][] rows = Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"].ToObject<string[][]>();
            Assert.Equal(new[] { "1 80000", "2 60000" }, rows.Select(r => r[5] + " " + r[7]).OrderBy(r => r));   // each group with its maximum gross weight
            Assert.All(rows, r => Assert.Equal("530011", r[1]));

            user.Get(link + rows.Single(r => r[5] == "2")[^1]);   // a row's Select opens its group (its key named a page nothing answered)
            Assert.Contains("Weight Group # 2 Max Gross Weight 60000", user.Text);
        }

        /// <summary>The address a grid row's Select link opens, as the inquiry page's script writes it before the row's key.</summary>
        private static string pick(string page) => System.Text.RegularExpressions.Regex.Match(page, "<a href=\"([^\"]*)' \\+ full\\[full.length - 1\\]").Groups[1].Value;

        [Fact]
        public void The_weight_group_supplement_inquiry_lists_the_groups_of_the_supplements_vehicles()
        {
            VehicleTests.Customer(program, 530012, "KAPPA FREIGHT");
            IrpSite.User user = onWeightGroups(530012);
            user.Press("APPLY_BUTTON", new System.Collections.Generic.List<(string, string)>(comment)
                { ("WgtGroupNo", "1"), ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "80000") }.ToArray());
            user.Press("BTNPROCEED");
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", VehicleTests.tractor("1XKAD49X0CJ530121", "501"));   // a tractor of group 1 on the new fleet's supplement 0
            user.Press("PROCEED");

            user.Menu("WEIGHT GROUP SUPPLEMENT INQUIRY");
            user.Press("Proceed", ("AccountNo", "530012"));
            Assert.Empty(user.Messages());
            Assert.Contains("WgtGroupSupBaseInquiryGrid", user.Page);
            string link = pick(user.Page);
            string[][] rows(string group)
            {
                user.Post("/IRP/WeightGroup/getWeightGroupSupplementBaseListForGrid", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                    ("sColumns", ",ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,SUP_NBR,WGT_GROUP_NBR"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"), ("AccountNo", "530012"), ("FleetNo", ""), ("FleetExpMonth", ""), ("FleetExpYear", ""), ("SupplementNo", ""), ("WgtGroupNo", group));
                return Newtonsoft.Json.Linq.JObject.Parse(user.Page)["aaData"].ToObject<string[][]>();
            }
            string[] row = rows("").Single();
            Assert.Equal(new[] { "530012", "001", "000", "1" }, new[] { row[1], row[2], row[4], row[5] });   // the supplement and the group its vehicle is registered in
            Assert.Empty(rows("2"));                                                                        // no vehicle of group 2

            user.Get(link + row[^1]);   // the row's Select opens its group as of the supplement
            Assert.Contains("Supplement No 000 Legal Name KAPPA FREIGHT", user.Text);
            Assert.Contains("Weight Group # 1 Max Gross Weight 80000", user.Text);
        }

        [Fact]
        public void Weights_far_from_the_base_jurisdictions_without_a_comment_are_refused()
        {
            IrpSite.User user = onWeightGroups(500002);

            user.Press("APPLY_BUTTON", ("WgtGroupNo", "1"), ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "60000"));

            Assert.Contains(user.Messages(), m => m.StartsWith("The weight differs from the base jurisdiction's weight by more than ten percent") && m.Contains("( IN)"));   // OH's 80000 is the base
            Assert.Contains("jurisdictions<Br>( IN)", user.Page);   // its line break as the message writes it (was shown as a literal &lt;Br&gt;)
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_WGT_GROUP WHERE ACCOUNT_NBR = 500002")));
        }

        [Fact]
        public void Equal_weights_need_no_comment()
        {
            VehicleTests.Customer(program, 530014, "KAPPA FREIGHT");
            IrpSite.User user = onWeightGroups(530014);

            user.Press("APPLY_BUTTON", ("WgtGroupNo", "1"), ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "80000"));

            Assert.DoesNotContain(user.Messages(), m => m.Contains("ten percent"));
            user.Press("BTNPROCEED");
            Assert.EndsWith("/WeightGroupDetailsSuccess", user.Address);
        }

        /// <summary>The confirmation's Back returns to the group's details (ViewWeightGroupDetails was no view), whose Apply confirms and saves it.</summary>
        [Fact]
        public void The_confirmations_Back_returns_to_the_details_which_apply_again()
        {
            VehicleTests.Customer(program, 530015, "KAPPA FREIGHT");
            IrpSite.User user = onWeightGroups(530015);
            user.Press("APPLY_BUTTON", new System.Collections.Generic.List<(string, string)>(comment)
                { ("WgtGroupNo", "1"), ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "80000") }.ToArray());

            user.Press("BTNBACK");
            Assert.Contains("action=\"/IRP/WeightGroup/ProcessRequest/WeightGroupDetails\"", user.Page);   // the details, posting to their handler
            Assert.Matches("name=\"WeightList\\[1\\]\\.WeightQ\"[^>]*value=\"80000\"", user.Page);
            user.Press("APPLY_BUTTON");
            user.Press("BTNPROCEED");
            Assert.Equal(80000, Convert.ToInt32(program.Scalar("SELECT MAX_GROSS_WGT_LBS FROM dbo.MCS_IR_WGT_GROUP WHERE ACCOUNT_NBR = 530015 AND WGT_GROUP_NBR = 1")));
        }

        /// <summary>The selection page lists the fleet's groups (its grid's call); the group picked there opens its details (it opened group 0: the pick went as grid_arguement, the details read WeightGroupNo).</summary>
        [Fact]
        public void A_group_picked_on_the_selection_page_opens_its_details()
        {
            VehicleTests.Customer(program, 530017, "KAPPA FREIGHT");
            IrpSite.User user = onWeightGroups(530017);
            foreach ((string group, string weight) in new[] { ("1", "80000"), ("2", "60000") })
            {
                if (group == "2") { user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection"); user.Press("BTN_ADDWEIGHTGROUP"); }
                user.Press("APPLY_BUTTON", ("WgtGroupNo", group), ("MaxGrossWeight", weight), ("WeightList[0].WeightQ", weight), ("WeightList[1].WeightQ", weight));
                user.Press("BTNPROCEED");
            }

            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            Assert.Contains("WeightGroup/getWgtGrpList", user.Page);   // the page draws its grid from the call
            string[][] rows = Newtonsoft.Json.Linq.JObject.Parse(user.Grid("/IRP/WeightGroup/getWgtGrpList", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "100")))["aaData"].ToObject<string[][]>();
            string[] second = rows.Single(r => r[1] == "2");
            user.Press("BTN_GRID_SELECT", ("grid_argument", Uri.UnescapeDataString(second[^1])));
            Assert.Contains("name=\"WgtGroupNo\" type=\"text\" value=\"2\"", user.Page);
            Assert.Matches("name=\"WeightList\\[1\\]\\.WeightQ\"[^>]*value=\"60000\"", user.Page);   // group 2's weights
        }

        /// <summary>
        /// On the details page a new group copies its weights from a saved one (Copy From) and is saved; a saved
        /// group's number typed again is refused, and Delete deletes that group.
        /// </summary>
        [Fact]
        public void A_group_is_copied_from_another_and_a_saved_group_deleted_from_the_details()
        {
            VehicleTests.Customer(program, 530016, "KAPPA FREIGHT");
            IrpSite.User user = onWeightGroups(530016);
            user.Press("APPLY_BUTTON", new System.Collections.Generic.List<(string, string)>(comment)
                { ("WgtGroupNo", "1"), ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "80000") }.ToArray());
            user.Press("BTNPROCEED");

            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_ADDWEIGHTGROUP");
            user.Press("APPLY_BUTTON", new System.Collections.Generic.List<(string, string)>(comment)
                { ("WgtGroupNo", "2"), ("MaxGrossWeight", "12000"), ("WeightList[0].WeightQ", "12000"), ("WeightList[1].WeightQ", "12000") }.ToArray());
            user.Press("BTNBACK");
            user.Press("COPY_BUTTON", ("WgtGroupNoOld", "1"));
            Assert.Matches("name=\"WeightList\\[1\\]\\.WeightQ\"[^>]*value=\"80000\"", user.Page);   // group 1's weights
            user.Press("APPLY_BUTTON", ("WeightList[1].WeightQ", "60000"));
            user.Press("BTNPROCEED");
            Assert.Equal(80000, Convert.ToInt32(program.Scalar("SELECT MAX_GROSS_WGT_LBS FROM dbo.MCS_IR_WGT_GROUP WHERE ACCOUNT_NBR = 530016 AND WGT_GROUP_NBR = 2")));   // group 1's, not the 12000 first given
            Assert.Equal(60000, Convert.ToInt32(program.Scalar("SELECT WGT_LBS FROM dbo.MCS_IR_WGT WHERE ACCOUNT_NBR = 530016 AND WGT_GROUP_NBR = 2 AND JUR = 'IN'")));   // the weight changed after the copy

            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_ADDWEIGHTGROUP");
            user.Press("APPLY_BUTTON", new System.Collections.Generic.List<(string, string)>(comment)
                { ("WgtGroupNo", "2"), ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "60000") }.ToArray());
            Assert.Contains("The weight group number is in use: the next free number is offered.", user.Messages());
            user.Press("DELETE_BUTTON");
            Assert.Contains("[I] The weight group is deleted.", user.Messages());
            Assert.Equal(0, Convert.ToInt32(program.Scalar("SELECT COUNT(*) FROM dbo.MCS_IR_WGT_GROUP WHERE ACCOUNT_NBR = 530016 AND WGT_GROUP_NBR = 2")));
        }
    }
}

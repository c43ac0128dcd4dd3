using System;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The error-correction inquiry (IRP menu, ERROR CORRECTION INQUIRY): an account's search with its fleet expiration year
    /// opens the list of its corrections; an account number of more than nine digits is refused.
    /// </summary>
    public class ErrorCorrectionTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite site;

        public ErrorCorrectionTests(IrpSite site) { this.site = site; }

        [Fact]
        public void The_inquiry_of_an_accounts_corrections_opens_their_list()
        {
            IrpSite.User user = site.SignIn();
            user.Menu("ERROR CORRECTION INQUIRY");
            Assert.EndsWith("/IRP/ErrorCorrection/ProcessRequest/ERRORCORRVEHICLEINQUIRY", user.Address);
            user.Press("PROCEED", ("AccountNo", "500001"), ("FleetNo", "1"), ("FleetExpirationMonth", "2027"));
            Assert.Empty(user.Messages());
            Assert.Contains("id=\"gvErrCorrList\"", user.Page);
        }

        /// <summary>
        /// The grid's data call (the Vehicle controller's getErrCorrListForInq, with the fields the page's grid script sends) lists the account's correction: its correction supplement and the fleet as the correction holds it. The
        /// correction's rows are put in here as a vehicle correction leaves them (initialisedAudit's correction row on the
        /// fleet's supplement, the fleet copied for it): the correction transaction itself does not run yet.
        /// </summary>
        [Fact]
        public void The_inquirys_grid_lists_the_accounts_correction()
        {
            IrpSite.User user = site.SignIn();
            site.AccountWithFleet(user, 500002);
            string key = "ACCOUNT_NBR = 500002 AND SUP_NBR = 0";
            int uid = Convert.ToInt32(site.Scalar("SELECT UID1 FROM dbo.MCS_IR_SUP WHERE " + key));
            string year = site.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE " + key).ToString();
            site.Execute("INSERT INTO dbo.MCS_IR_CORRECTION (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, COR_UID, SUP_NBR, COR_SUP_NBR, COR_TYPE_IND, COR_DT, OPERATION_TYPE, CASE_NBR) "
                + "SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, UID1, 0, 0, 'E', '2026-12-01', 'VEHICLE', 'IRP Fix' FROM dbo.MCS_IR_SUP WHERE " + key + ";"
                + "INSERT INTO dbo.MCS_IR_COR_FL (COR_UID, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_CARRIER_TYPE_IND, CMV_FL_TYPE) "
                + "SELECT " + uid + ", ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_CARRIER_TYPE_IND, CMV_FL_TYPE FROM dbo.MCS_IR_FL WHERE ACCOUNT_NBR = 500002;");

            user.Menu("ERROR CORRECTION INQUIRY");
            user.Press("PROCEED", ("AccountNo", "500002"), ("FleetNo", "1"), ("FleetExpirationMonth", year));
            Assert.Contains("'/IRP/Vehicle/getErrCorrListForInq'", user.Page);   // the grid's script asks the Vehicle controller's call
            user.Post("/IRP/Vehicle/getErrCorrListForInq", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"),
                ("sColumns", ",ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,COR_SUP_NBR,OPERATION_TYPE,SUP_TYPE_IND,SUP_STAT_IND,FL_CARRIER_TYPE_IND,PAYMENT_DT,PAYMENT_DT"), ("iSortCol_0", "1"), ("sSortDir_0", "asc"),
                ("AccountNo", "500002"), ("FleetNo", "1"), ("FleetExpYear", year), ("FleetExpMonth", ""), ("paymentDtFrom", ""), ("paymentDtTo", ""), ("CorUID", ""));

            Assert.Contains("\"iTotalRecords\":1", user.Page);
            Assert.Contains("\"500002\",\"001\"", user.Page);
            Assert.Contains("\"000\",\"VEHICLE\"", user.Page);
        }

        /// <summary>An empty Proceed asks for the account (it ended 500); an account and its fleet alone, no year, open the list.</summary>
        [Fact]
        public void An_empty_inquiry_asks_for_the_account_and_an_account_with_its_fleet_opens_the_list()
        {
            IrpSite.User user = site.SignIn();
            site.AccountWithFleet(user, 500002);
            user.Menu("ERROR CORRECTION INQUIRY");
            user.Press("PROCEED");
            Assert.Equal(new[] { "Enter a valid Account No." }, user.Messages());
            Assert.DoesNotContain("id=\"gvErrCorrList\"", user.Page);
            user.Press("PROCEED", ("AccountNo", "500002"), ("FleetNo", "1"));
            Assert.Empty(user.Messages());
            Assert.Contains("id=\"gvErrCorrList\"", user.Page);
        }

        [Fact]
        public void An_inquiry_of_an_account_number_of_ten_digits_is_refused()
        {
            IrpSite.User user = site.SignIn();
            user.Menu("ERROR CORRECTION INQUIRY");
            user.Press("PROCEED", ("AccountNo", "1234567890"), ("FleetNo", "1"), ("FleetExpirationMonth", "2027"));
            Assert.Equal(new[] { "Account No must be between 1 and 999999999." }, user.Messages());
            Assert.DoesNotContain("id=\"gvErrCorrList\"", user.Page);
        }
    }
}

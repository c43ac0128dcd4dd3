using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>019's side bar's profile menu (ENT's SIDEBAR_TABS): its items handed on to 004 as a user picks them in 019.</summary>
    [Collection("IRP site")]
    public class ProfileMenuTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite program;

        public ProfileMenuTests(IrpSite program) { this.program = program; }

        [Fact]
        public void A_user_in_019_changes_his_location_and_signs_off_from_the_side_bars_profile_menu()
        {
            IrpSite.User user = program.SignIn();
            program.Execute("INSERT INTO dbo.MV_USER_ROLE (USER_ID, ROLE_ID, LOC_ID, CD_EFF_DT) VALUES ('ADMIN', 1, 'WEB', '2000-01-01')");   // a second office to change to
            string changeLocation = "/IRP/PVMenu/ProcessRequest/HANDLE_ENT_MENU_ITEM?item=CHANGE_LOCATION&tabId=31&appType=ENT";
            Assert.Contains("href=\"" + changeLocation.Replace("&", "&amp;") + "\"", user.Page);   // the side bar's link

            user.Get(changeLocation);
            Assert.EndsWith("/Enterprise/UserManagement/ProcessRequest/ChangeLocation", user.Address);
            user.Press("CHANGE_LOCATION_PROCEED", ("SrvcLocation", "WEB"));
            Assert.Contains("The location is changed.", user.Text);
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=IRP&tabId=12");
            Assert.Contains("ADMIN WEB", user.Text);                  // 019's header: the office now worked at

            user.Get("/IRP/PVMenu/ProcessRequest/HANDLE_ENT_MENU_ITEM?item=SIGN%20OFF&tabId=32&appType=ENT");
            Assert.Equal("/Enterprise/", user.Address);
            Assert.Contains("name=\"UserName\"", user.Page);          // the sign-in page
            user.Menu("UPDATE FLEET");
            Assert.Contains("Your session has timeout", user.Text);   // signed out of 019 too
        }

        [Fact]
        public void A_user_in_019_opens_the_side_bars_support_items_on_004()
        {
            IrpSite.User user = program.SignIn();
            string contactInfo = "/IRP/PVMenu/ProcessRequest/HANDLE_ENT_MENU_ITEM?item=CONTACT_INFO&tabId=21&appType=ENT";
            Assert.Contains("href=\"" + contactInfo.Replace("&", "&amp;") + "\"", user.Page);   // the side bar's link: an ENT function
            user.Get(contactInfo);
            Assert.EndsWith("/Enterprise/Support/ProcessRequest/ContactInfo", user.Address);
        }
    }
}

/*
 * Drives the enterprise web app's user and role pages through an EntSite, posting forms as a
 * browser would. Results are read from the page text, the redirect location and SQL against the
 * MV_ tables. xUnit builds a new instance per test, so each test gets its own site, released by
 * Dispose. The helpers chain: create posts the user form with one HQ role row and the temporary
 * password Temp#1234, and firstSignIn then signs in with that password and completes the forced
 * reset. Mail tests copy the shipped XSLT template under the configured template folder and start
 * an SMTP process that writes each received mail to a temp folder, which the test reads before
 * killing that process.
 */
using System;
using System.Net;
using System.Linq;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004's user management as the administrator and the users meet it: users created with a role at an office and
    /// updated, roles made of menu functions, the password changed at the first sign-in and reset when forgotten, the
    /// user report (EntSite: the stand-in and the app's own start).
    /// </summary>
    [Collection("EntMvc host")]
    public class UserManagementTests : IDisposable
    {
        /// <summary>
        /// Not readonly, because one test disposes it and replaces it with an IRP-enabled site.
        /// Dispose releases whichever instance is current at the end.
        /// </summary>
        private EntSite site = new EntSite();

        public void Dispose() => site.Dispose();

        /// <summary>Create User: the form with one role row (ticked to add), then the confirmation's Proceed.</summary>
        private void create(string userId, string name, string roleId, string roleName, bool confirm = true)
        {
            site.menu("CREATE_USER");
            // The +RoleList.index field names row 0 as ticked to add, and the row's fields carry
            // the same index 0. The e-mail is the id plus @example.com, and the mainframe id is MF
            // plus the id.
            site.post("UserManagement/ProcessRequest/CreateUser", ("form_button_Name", "ALL1099_PROCEED"), ("UserId", userId), ("UserName", name),
                ("UserType", "I"), ("Status", "A"), ("EmailAddress", userId + "@example.com"), ("Password", "Temp#1234"), ("ConfirmPassword", "Temp#1234"),
                ("UserLanguagePref", "E"), ("DefaultLocationId", "HQ"), ("MainframeUserId", "MF" + userId),
                ("+RoleList.index", "0"), ("RoleList[0].RoleId", roleId), ("RoleList[0].RoleName", roleName), ("RoleList[0].LocationId", "HQ"), ("RoleList[0].Location", "HQ-HEAD OFFICE"));
            // With confirm false the test stays on the confirmation or refusal page, so it can
            // check that page before posting Proceed itself.
            if (confirm) site.post("UserManagement/ProcessRequest/DisplayPage148", ("form_button_Name", "PROCEED"));
        }

        /// <summary>The first sign-in: the reset page asks for a new password and a secret question.</summary>
        private void firstSignIn(string userId, string password)
        {
            // Depends on create: Temp#1234 is the password create sets, and a user signing in with
            // it is sent to the reset page.
            site.signIn(userId, "Temp#1234");
            Assert.Contains("/UserManagement/ProcessRequest/RenderResetPasswordPage", site.Location);
            // The answer DAYTON set here is the one the forgotten-password test gives back later.
            site.post("UserManagement/ProcessRequest/DisplayPage168", ("form_button_Name", "PROCEED"), ("SecretQuestion", "IN WHAT CITY WERE YOU BORN?"),
                ("SecretAnwer", "DAYTON"), ("Password", password), ("ConfirmPassword", password));
            Assert.Contains("The password of " + userId + " is changed.", site.Text);
        }

        [Fact]
        public void A_user_is_created_with_a_role_updated_and_listed_in_the_user_report()
        {
            site.signIn("ADMIN", "Admin#2000");
            // confirm is false so the confirmation page can be checked before its Proceed is
            // posted by hand.
            create("CLERK1", "FIRST CLERK", "1", "ADMINISTRATOR", confirm: false);
            Assert.Contains("FIRST CLERK", site.Text);               // the confirmation
            site.post("UserManagement/ProcessRequest/DisplayPage148", ("form_button_Name", "PROCEED"));
            Assert.Contains("User CLERK1 is created.", site.Text);   // on the home page
            // Role 1 at HQ shows that the role row from the form was saved with the user.
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT ROLE_ID FROM dbo.MV_USER_ROLE WHERE USER_ID = 'CLERK1' AND LOC_ID = 'HQ'")));

            site.menu("UPDATE_USER");
            // The grid filters by the partial id CLERK, so a prefix match is enough to list
            // CLERK1.
            Assert.Contains("CLERK1", site.grid("UserManagement/BindUpdateUserGrid", ("sColumns", "USER_ID"), ("UserID", "CLERK"), ("UserName", ""),
                ("AccountNo", ""), ("Status", ""), ("Role", ""), ("UserType", ""), ("SrvcLocation", "")));
            // Selecting the row loads CLERK1 into the same CreateUser form. Only the changed name
            // is posted next, and the other fields come from the loaded user.
            site.post("UserManagement/ProcessRequest/DisplayPage164", ("form_button_Name", "SELECT"), ("grid_argument", "CLERK1"));
            site.post("UserManagement/ProcessRequest/CreateUser", ("form_button_Name", "ALL1099_PROCEED"), ("UserName", "FIRST CLERK RENAMED"));
            site.post("UserManagement/ProcessRequest/DisplayPage148", ("form_button_Name", "PROCEED"));
            Assert.Equal("FIRST CLERK RENAMED", site.scalar("SELECT USER_NAME FROM dbo.MV_USER WHERE USER_ID = 'CLERK1'"));
            // Still one role row, so the update neither added nor duplicated the role.
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MV_USER_ROLE WHERE USER_ID = 'CLERK1'")));

            site.menu("USER_REPORT");
            // ALL for id, status and role takes every internal (I) user, and D shows the report.
            site.post("UserManagement/ProcessRequest/DisplayPage350", ("form_button_Name", "UserReport_Proceed"), ("UserType", "I"), ("UserId", "ALL"),
                ("Status", "ALL"), ("RoleId", "ALL"), ("ElecDevType", "D"));
            Assert.Contains("The User's Report is shown", site.Text);
        }

        [Fact]
        public void A_web_user_of_a_customer_typed_Web_by_the_change_button_gets_the_web_office_and_signs_in_to_his_menu()
        {
            // The default site is released before it is replaced, so only one site is live for
            // this test.
            site.Dispose();
            site = new EntSite(irp: true);                                          // the check of his customer's accounts asks 019
            site.signIn("ADMIN", "Admin#2000");
            // CustomerTests.enter creates the customer, and its CAN is read back because the web
            // user is tied to that account below.
            CustomerTests.enter(site, "K9 WEB HAULERS", "555000901", "ops@k9.example");
            string can = site.scalar("SELECT CAN FROM dbo.MCS_BUS_CLIENT WHERE BUS_NAME = 'K9 WEB HAULERS'").ToString();
            site.menu("CREATE_USER");
            // The change button with UserType W only redraws the form for a web user, swapping the
            // office list. No user is saved yet.
            site.post("UserManagement/ProcessRequest/CreateUser", ("form_button_Name", "ENT_USERTYPEMASTER_CHANGE"), ("UserId", "K9WEB01"), ("UserType", "W"));
            Assert.Contains("<option value=\"WEB\">WEB-WEB</option>", site.Page);   // the web office offered (Config.xml ExternalLocation)
            // The redrawn form numbers its empty add row, so that row's index is read from its
            // checkbox. Every role field below must use the same index.
            string add = System.Text.RegularExpressions.Regex.Match(site.Page, "type=\"checkbox\" name=\"RoleList.index\" value=\"([^\"]*)\"").Groups[1].Value;
            site.post("UserManagement/ProcessRequest/CreateUser", ("form_button_Name", "ALL1099_PROCEED"), ("+RoleList.index", add), ("RoleList[" + add + "].RoleId", "2"),
                ("RoleList[" + add + "].RoleName", "WEB USER"), ("RoleList[" + add + "].LocationId", "WEB"), ("RoleList[" + add + "].Location", "WEB-WEB"));   // the add-row ticked
            // The first Proceed carries only the role row, so the required-name check answers. The
            // second post fills in the rest of the user, and the query below shows the role row
            // was kept.
            Assert.Contains("User Name is required.", site.Text);
            site.post("UserManagement/ProcessRequest/CreateUser", ("form_button_Name", "ALL1099_PROCEED"), ("UserName", "K9 DISPATCH"), ("Status", "A"),
                ("EmailAddress", "k9web01@example.com"), ("Password", "Temp#1234"), ("ConfirmPassword", "Temp#1234"), ("UserLanguagePref", "E"), ("AccountNbr", can),
                ("DefaultLocationId", "WEB"), ("Addressess[0].AddrLine1", "100 MAIN ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"),
                ("Addressess[0].Zip", "43215"), ("Addressess[0].Country", "US"));
            site.post("UserManagement/ProcessRequest/DisplayPage148", ("form_button_Name", "PROCEED"));
            Assert.Contains("User K9WEB01 is created.", site.Text);
            // ROLE_ID and LOC_ID are joined with a bar, so one string checks role 2 at the WEB
            // office.
            Assert.Equal("2|WEB", site.scalar("SELECT CAST(ROLE_ID AS VARCHAR) + '|' + LOC_ID FROM dbo.MV_USER_ROLE WHERE USER_ID = 'K9WEB01'"));

            firstSignIn("K9WEB01", "Haul#5678x");
            // The new password now signs in, and a web user must agree to the disclaimer before
            // the menu shows.
            site.signIn("K9WEB01", "Haul#5678x");
            site.post("General/ProcessRequest/Disclaimer", ("form_button_Name", "Agree"));

            Assert.Contains("CART PAYMENT", site.Text);                             // the web user's menu
        }

        [Fact]
        public void The_update_ends_a_user_s_role_and_gives_him_another()
        {
            site.signIn("ADMIN", "Admin#2000");
            create("CLERK2", "SECOND CLERK", "1", "ADMINISTRATOR");
            site.menu("UPDATE_USER");
            site.post("UserManagement/ProcessRequest/DisplayPage164", ("form_button_Name", "SELECT"), ("grid_argument", "CLERK2"));
            // Shows that the loaded role row's status list offers Deleted before the test posts
            // it.
            Assert.Contains("<option value=\"Deleted\">Deleted</option>", site.Page);   // the role row can be ended
            // In one post, row 0 (the existing administrator role) is set Deleted and a new row 1
            // adds role 60 at HQ.
            site.post("UserManagement/ProcessRequest/CreateUser", ("form_button_Name", "ALL1099_PROCEED"), ("RoleList[0].Status", "Deleted"),
                ("+RoleList.index", "1"), ("RoleList[1].RoleId", "60"), ("RoleList[1].RoleName", "ISSUER"), ("RoleList[1].LocationId", "HQ"), ("RoleList[1].Location", "HQ-HEAD OFFICE"));
            site.post("UserManagement/ProcessRequest/DisplayPage148", ("form_button_Name", "PROCEED"));
            // The role read back for CLERK2 is 60, the one the update gave.
            Assert.Equal(60, Convert.ToInt32(site.scalar("SELECT ROLE_ID FROM dbo.MV_USER_ROLE WHERE USER_ID = 'CLERK2'")));
        }

        [Fact]
        public void The_user_report_with_e_mail_delivery_is_mailed_as_a_PDF()
        {
            site.signIn("ADMIN", "Admin#2000");
            // The path is the configured EmailTemplate folder plus the version file, which the
            // report's mail needs when it is sent.
            string template = Utility.Standard.Util.Constants.UtilSettings.EmailTemplate + "TemplateVersion/TemplateVersion_1.xslt";
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(template));   // the shipped template where TemplateParentFolder names it
            // The source climbs five folders from the test's output folder to reach the
            // repository's template. Overwrite is true so reruns replace the copy.
            System.IO.File.Copy(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../../004_EntMvc/src/EntMvc/Core/Templates/EmailTemplate/TemplateVersion/TemplateVersion_1.xslt"), template, true);
            string mails = System.IO.Directory.CreateTempSubdirectory("mails").FullName;      // the mail server stand-in on Config.xml's MailPort
            // The SMTP program takes the site's mail port and the folder it writes each received
            // mail into.
            var mailServer = CashierProgram.Start(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/Smtp/bin/Debug/net10.0"), "Smtp.dll " + site.MailPort + " " + mails);
            // Waits until the port accepts connections, so the report's mail is not sent before
            // the server listens.
            CashierProgram.Wait(site.MailPort);
            try
            {
                site.menu("USER_REPORT");
                site.post("UserManagement/ProcessRequest/DisplayPage350", ("form_button_Name", "UserReport_Proceed"), ("UserType", "I"), ("UserId", "ALL"),
                    ("Status", "ALL"), ("RoleId", "ALL"), ("ElecDevType", "E"), ("EmailId", "reports@example.com"));
                Assert.Contains("The Email is sent to reports@example.com.", site.Text);
                // Assert.Single requires exactly one mail file, the one for this report.
                string mail = System.IO.File.ReadAllText(Assert.Single(System.IO.Directory.GetFiles(mails)));
                Assert.Contains("To: reports@example.com", mail);
                Assert.Contains("Content-Type: application/pdf", mail);                   // the report attached
            }
            finally
            {
                // Kills the whole process tree whether or not the asserts pass, freeing the mail
                // port for the other mail tests.
                mailServer.Kill(true);
            }
        }

        [Fact]
        public void A_user_set_inactive_by_the_update_can_no_longer_sign_in()
        {
            site.signIn("ADMIN", "Admin#2000");
            create("CLERK53", "CLERK K3", "1", "ADMINISTRATOR");
            site.menu("UPDATE_USER");
            site.post("UserManagement/ProcessRequest/DisplayPage164", ("form_button_Name", "SELECT"), ("grid_argument", "CLERK53"));
            site.post("UserManagement/ProcessRequest/CreateUser", ("form_button_Name", "ALL1099_PROCEED"), ("Status", "I"));
            site.post("UserManagement/ProcessRequest/DisplayPage148", ("form_button_Name", "PROCEED"));
            Assert.Contains("User CLERK53 is updated and inactive.", site.Text);

            // Signs in with create's temporary password. The refusal names the inactive state
            // instead of leading to the reset page.
            site.signIn("CLERK53", "Temp#1234");

            Assert.Contains("The user is inactive.", site.Text);
        }

        [Fact]
        public void A_user_id_already_taken_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");

            // confirm is false because the refusal appears on the form itself, so there is no
            // confirmation to post.
            create("ADMIN", "ANOTHER ADMIN", "1", "ADMINISTRATOR", confirm: false);

            Assert.Contains("This User Id is already taken.", site.Text);
            // The existing ADMIN row keeps its name, so the refused create wrote nothing over it.
            Assert.Equal("AGENCY ADMINISTRATOR", site.scalar("SELECT USER_NAME FROM dbo.MV_USER WHERE USER_ID = 'ADMIN'"));
        }

        [Fact]
        public void A_role_made_of_chosen_functions_gives_its_user_that_menu()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADD_ROLE");
            // site.tab builds the checkbox name of a function in the unassigned list. btnIn moves
            // the ticked functions 2504, 2505 and 32 into the role.
            site.post("Role/ProcessRequest/CreateRole", ("form_button_Name", "btnIn"), ("RoleName", "CUSTCLERK"), ("RoleDesc", "CUSTOMER CLERK"),
                ("DefaultTab", "11"), ("RoleDisabledF", "N"), (site.tab("UnAssign", 2504), "true"), (site.tab("UnAssign", 2505), "true"), (site.tab("UnAssign", 32), "true"));
            site.post("Role/ProcessRequest/CreateRole", ("form_button_Name", "btnOut"), (site.tab("Assign", 2505), "true"));   // the 360 back out
            // btnProceed only draws the confirmation tree, and CreateRoleView's Proceed then saves
            // the role.
            site.post("Role/ProcessRequest/CreateRole", ("form_button_Name", "btnProceed"));
            Assert.Contains("CUSTOMER INQUIRY", site.Text);          // the confirmation's tree
            site.post("Role/ProcessRequest/CreateRoleView", ("form_button_Name", "btnProceed"));
            Assert.Contains("Role CUSTCLERK is created.", site.Text);

            int role = Convert.ToInt32(site.scalar("SELECT ROLE_ID FROM dbo.MV_ROLE WHERE ROLE_NAME = 'CUSTCLERK'"));
            // 2504 stays in the role and 2505, moved back out, is absent.
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MV_ROLE_TAB WHERE ROLE_ID = " + role + " AND TAB_ID = 2504")));
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MV_ROLE_TAB WHERE ROLE_ID = " + role + " AND TAB_ID = 2505")));
            // The new user is given the role just made, by its read-back id.
            create("CLERK2", "SECOND CLERK", role.ToString(), "CUSTCLERK");
            firstSignIn("CLERK2", "Cust#2468a");
            site.signIn("CLERK2", "Cust#2468a");

            // The menu shows only the role's functions: the customer inquiry, but neither the
            // removed 360 nor the administrator's user creation.
            Assert.Contains("CUSTOMER INQUIRY", site.Text);
            Assert.DoesNotContain("CUSTOMER 360", site.Text);
            Assert.DoesNotContain("CREATE USER", site.Text);
        }

        [Fact]
        public void A_role_found_by_the_edit_role_search_gets_a_function_more()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADD_ROLE");
            site.post("Role/ProcessRequest/CreateRole", ("form_button_Name", "btnIn"), ("RoleName", "K7CLERK"), ("RoleDesc", "K7 CLERK"),
                ("DefaultTab", "11"), ("RoleDisabledF", "N"), (site.tab("UnAssign", 2504), "true"));
            site.post("Role/ProcessRequest/CreateRole", ("form_button_Name", "btnProceed"));
            site.post("Role/ProcessRequest/CreateRoleView", ("form_button_Name", "btnProceed"));

            site.menu("EDIT_ROLE");
            // The search button keeps the criteria on the page, while the rows come from the grid
            // data call with the same name filter K7.
            site.post("Role/ProcessRequest/EditRoleSearch", ("form_button_Name", "btnSearch"), ("RoleName", "K7"));
            string rows = site.grid("Role/getRoletListForSearch", ("RoleName", "K7"), ("RoleDesc", ""));
            Assert.Contains("[\"K7CLERK\",\"K7 CLERK\",", rows);
            Assert.DoesNotContain("ADMINISTRATOR", rows);
            // The cell after the description holds the row's select key, which is posted as it
            // comes.
            string select = System.Text.RegularExpressions.Regex.Match(rows, "\"K7 CLERK\",\"([^\"]*)\"").Groups[1].Value;   // the row's Select
            site.post("Role/ProcessRequest/EditRoleSearch", ("form_button_Name", "btnGridSelect"), ("grid_argument", select));
            Assert.Contains("value=\"K7CLERK\"", site.Page);                        // the role's page, his functions assigned
            // Function 2506 is moved in on the loaded role, while 2504, already assigned, stays.
            site.post("Role/ProcessRequest/CreateRole", ("form_button_Name", "btnIn"), (site.tab("UnAssign", 2506), "true"));
            site.post("Role/ProcessRequest/CreateRole", ("form_button_Name", "btnProceed"));
            site.post("Role/ProcessRequest/CreateRoleView", ("form_button_Name", "btnProceed"));

            Assert.Contains("Role K7CLERK is updated.", site.Text);
            int role = Convert.ToInt32(site.scalar("SELECT ROLE_ID FROM dbo.MV_ROLE WHERE ROLE_NAME = 'K7CLERK'"));
            // Two rows are expected, the kept 2504 and the added 2506.
            Assert.Equal(2, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MV_ROLE_TAB WHERE ROLE_ID = " + role + " AND TAB_ID IN (2504, 2506)")));

            site.menu("EDIT_ROLE");                                                 // a role the scripts make: its tabs drawn assigned, which its save keeps
            site.post("Role/ProcessRequest/EditRoleSearch", ("form_button_Name", "btnSearch"), ("RoleName", "ADMINISTRATOR"));
            rows = site.grid("Role/getRoletListForSearch", ("RoleName", "ADMINISTRATOR"), ("RoleDesc", ""));
            site.post("Role/ProcessRequest/EditRoleSearch", ("form_button_Name", "btnGridSelect"), ("grid_argument", System.Text.RegularExpressions.Regex.Match(rows, "\"ADMINISTRATOR\",\"ADMINISTRATOR\",\"([^\"]*)\"").Groups[1].Value));
            // The script-made role's page carries tab 2006 in an assigned function's TabId field.
            Assert.Matches("name=\"AssignMenuComponentList[^\"]*\\.TabId\" value=\"2006\"", site.Page);
        }

        [Fact]
        public void A_role_without_name_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADD_ROLE");

            // Proceed is pressed with an empty name and without moving any function.
            site.post("Role/ProcessRequest/CreateRole", ("form_button_Name", "btnProceed"), ("RoleName", ""), ("RoleDesc", "NO NAME"), ("DefaultTab", "11"));

            Assert.Contains("Role Name is required.", site.Text);
            // Nothing is saved under the description either.
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MV_ROLE WHERE ROLE_DESC = 'NO NAME'")));
        }

        [Fact]
        public void A_mobile_user_is_created_pending_with_the_driver_role_updated_and_a_taken_id_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("MBL_CREATEUSER");
            // The mobile form takes only id, name and e-mail, and DisplayPage150 then confirms it.
            site.post("UserManagement/ProcessRequest/MobileCreateUser", ("form_button_Name", "Proceed"), ("UserId", "MOBDRV71"), ("UserName", "MOBILE DRIVER 71"), ("EmailAddress", "mobdrv71@example.com"));
            site.post("UserManagement/ProcessRequest/DisplayPage150", ("form_button_Name", "PROCEED"));   // the preference page
            Assert.Contains("User MOBDRV71 is created.", site.Text);
            Assert.Contains("The e-mail could not be sent.", site.Text);          // no account: no invitation (it names the account's business)
            Assert.DoesNotContain("An invitation is sent", site.Text);
            // The user starts pending (P) and has the DRIVER role, though no role row was posted.
            Assert.Equal("P", site.scalar("SELECT USER_STATUS_IND FROM dbo.MV_USER WHERE USER_ID = 'MOBDRV71'"));
            Assert.Equal("DRIVER", site.scalar("SELECT R.ROLE_NAME FROM dbo.MV_USER_ROLE U JOIN dbo.MV_ROLE R ON R.ROLE_ID = U.ROLE_ID WHERE U.USER_ID = 'MOBDRV71'"));

            site.menu("MBL_UPDATEUSER");
            // DisplayPage165 selects the mobile user, and the same MobileCreateUser form then
            // updates it.
            site.post("UserManagement/ProcessRequest/DisplayPage165", ("form_button_Name", "SELECT"), ("grid_argument", "MOBDRV71"));
            site.post("UserManagement/ProcessRequest/MobileCreateUser", ("form_button_Name", "Proceed"), ("UserName", "MOBILE DRIVER 71 RENAMED"), ("Status", "A"));
            site.post("UserManagement/ProcessRequest/DisplayPage150", ("form_button_Name", "PROCEED"));
            Assert.Contains("User MOBDRV71 is updated.", site.Text);
            Assert.Equal("MOBILE DRIVER 71 RENAMED", site.scalar("SELECT USER_NAME FROM dbo.MV_USER WHERE USER_ID = 'MOBDRV71'"));

            site.menu("MBL_CREATEUSER");
            // The same id posted again after the update is refused on the form.
            site.post("UserManagement/ProcessRequest/MobileCreateUser", ("form_button_Name", "Proceed"), ("UserId", "MOBDRV71"), ("UserName", "ANOTHER"), ("EmailAddress", "other@example.com"));
            Assert.Contains("This User Id is already taken.", site.Text);
        }

        [Fact]
        public void A_mobile_user_created_without_the_optional_e_mail_is_saved()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("MBL_CREATEUSER");
            // The empty e-mail is posted explicitly, and the user is still saved as pending.
            site.post("UserManagement/ProcessRequest/MobileCreateUser", ("form_button_Name", "Proceed"), ("UserId", "MOBDRV72"), ("UserName", "MOBILE DRIVER 72"), ("EmailAddress", ""));
            site.post("UserManagement/ProcessRequest/DisplayPage150", ("form_button_Name", "PROCEED"));   // the preference page
            Assert.Contains("User MOBDRV72 is created.", site.Text);
            Assert.Equal("P", site.scalar("SELECT USER_STATUS_IND FROM dbo.MV_USER WHERE USER_ID = 'MOBDRV72'"));
        }

        [Fact]
        public void The_user_report_still_offers_every_user_type_after_the_mobile_user_page()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("MBL_CREATEUSER");                                            // offers the mobile types only
            site.menu("CREATE_USER");                                               // offers all but the mobile type
            site.menu("USER_REPORT");
            // The report page must still answer 200 after both user pages have set the types they
            // offer.
            Assert.Equal(HttpStatusCode.OK, site.Status);
            Assert.Matches("(?s)name=\"UserType\"[^>]*>(?:(?!</select>).)*value=\"I\"", site.Page);   // the internal users still offered
        }

        [Fact]
        public void A_pending_mobile_user_signed_out_gets_a_verification_code_on_the_registration_form_and_goes_on_with_it()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("MBL_CREATEUSER");
            site.post("UserManagement/ProcessRequest/MobileCreateUser", ("form_button_Name", "Proceed"), ("UserId", "MOBREG66"), ("UserName", "MOBILE REGISTRANT 66"), ("EmailAddress", "mobreg66@example.com"));
            site.post("UserManagement/ProcessRequest/DisplayPage150", ("form_button_Name", "PROCEED"));
            string template = Utility.Standard.Util.Constants.UtilSettings.EmailTemplate + "MobileSendVerificationCode/MobileSendVerificationCode.xslt";
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(template));   // the shipped template where TemplateParentFolder names it
            System.IO.File.Copy(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../../004_EntMvc/src/EntMvc/Core/Templates/EmailTemplate/MobileSendVerificationCode/MobileSendVerificationCode.xslt"), template, true);

            string mails = System.IO.Directory.CreateTempSubdirectory("mails").FullName;      // the mail server stand-in on Config.xml's MailPort
            var mailServer = CashierProgram.Start(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/Smtp/bin/Debug/net10.0"), "Smtp.dll " + site.MailPort + " " + mails);
            CashierProgram.Wait(site.MailPort);
            string code;
            try
            {
                // The root page, whose sign-in form's Register button starts the public
                // registration.
                site.get("/Enterprise/");
                site.post("Login/ProcessRequest/LOGIN_PAGE", ("form_button_Name", "Register"));
                site.post("GeneralPublic/ProcessRequest/RegistrationForm", ("form_button_Name", "BEGINREGRISTRATION"));
                // The id and e-mail of the pending user are posted, which makes a code be saved
                // and mailed.
                site.post("GeneralPublic/ProcessRequest/RegistrationForm", ("form_button_Name", "PROCEED"), ("UserId", "MOBREG66"), ("EmailID", "mobreg66@example.com"));
                Assert.Contains("A verification code is sent to the e-mail address.", site.Text);
                Assert.Contains("value=\"VERC\"", site.Page);                           // on to the code's page
                // The code is read from MV_MBL_VERIFICATION so the test can find it in the mail
                // and post it later.
                code = (string)site.scalar("SELECT AUTH_CD FROM dbo.MV_MBL_VERIFICATION WHERE USER_ID = 'MOBREG66'");
                string mail = System.IO.File.ReadAllText(Assert.Single(System.IO.Directory.GetFiles(mails)));
                Assert.Contains("mobreg66@example.com", mail);                          // the code in the mail the user got
                Assert.Contains(code, mail);
                Assert.Contains("Subject: Verification code for the mobile application", mail);
            }
            finally
            {
                mailServer.Kill(true);
            }

            // 1 cannot be a saved code, because codes have six digits, so this post tries a wrong
            // one.
            site.post("GeneralPublic/ProcessRequest/RegistrationForm", ("form_button_Name", "PROCEED"), ("UserId", "MOBREG66"), ("EmailID", "mobreg66@example.com"), ("VeficationCode", "1"));
            Assert.Contains("value=\"VERC\"", site.Page);                           // a wrong code keeps the code's page
            site.post("GeneralPublic/ProcessRequest/RegistrationForm", ("form_button_Name", "PROCEED"), ("UserId", "MOBREG66"), ("EmailID", "mobreg66@example.com"), ("VeficationCode", code));
            Assert.Contains("value=\"PASSCPASS\"", site.Page);                      // the password page
            // Each step reposts the earlier fields with the new ones, and the password step
            // follows the accepted code.
            site.post("GeneralPublic/ProcessRequest/RegistrationForm", ("form_button_Name", "PROCEED"), ("UserId", "MOBREG66"), ("EmailID", "mobreg66@example.com"), ("VeficationCode", code),
                ("Password", "Mob#66000a"), ("ConfirmPassword", "Mob#66000a"));
            Assert.Contains("value=\"SECQUEANS\"", site.Page);                      // the secret question's page
            // The last step posts only the question and its answer.
            site.post("GeneralPublic/ProcessRequest/RegistrationForm", ("form_button_Name", "PROCEED"), ("SecretQuestion", "IN WHAT CITY WERE YOU BORN?"), ("SecretAnswer", "TOLEDO"));

            Assert.Contains("The registration is complete: sign in with the user id and the password.", site.Text);
            Assert.Equal("A", site.scalar("SELECT USER_STATUS_IND FROM dbo.MV_USER WHERE USER_ID = 'MOBREG66'"));   // pending no more
        }

        [Fact]
        public void A_pending_mobile_user_s_second_verification_code_does_not_follow_the_first()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("MBL_CREATEUSER");
            site.post("UserManagement/ProcessRequest/MobileCreateUser", ("form_button_Name", "Proceed"), ("UserId", "MOBREG67"), ("UserName", "MOBILE REGISTRANT 67"), ("EmailAddress", "mobreg67@example.com"));
            site.post("UserManagement/ProcessRequest/DisplayPage150", ("form_button_Name", "PROCEED"));
            for (int i = 0; i < 2; i++)                                              // the code asked for twice
            {
                site.get("/Enterprise/");
                site.post("Login/ProcessRequest/LOGIN_PAGE", ("form_button_Name", "Register"));
                site.post("GeneralPublic/ProcessRequest/RegistrationForm", ("form_button_Name", "BEGINREGRISTRATION"));
                site.post("GeneralPublic/ProcessRequest/RegistrationForm", ("form_button_Name", "PROCEED"), ("UserId", "MOBREG67"), ("EmailID", "mobreg67@example.com"));
            }
            // MIN and MAX take the two saved codes. With only one row they are equal and their
            // difference is 0.
            int first = Convert.ToInt32(site.scalar("SELECT MIN(AUTH_CD) FROM dbo.MV_MBL_VERIFICATION WHERE USER_ID = 'MOBREG67'"));
            int second = Convert.ToInt32(site.scalar("SELECT MAX(AUTH_CD) FROM dbo.MV_MBL_VERIFICATION WHERE USER_ID = 'MOBREG67'"));
            Assert.InRange(first, 100000, 999999);                                  // six digits, as before
            Assert.NotEqual(1, second - first);                                     // not the next number after the first
        }

        [Fact]
        public void A_user_s_registration_code_is_saved_with_its_end_date_and_mailed()
        {
            site.signIn("ADMIN", "Admin#2000");
            create("REG55001", "REGISTERED USER", "1", "ADMINISTRATOR");
            string template = Utility.Standard.Util.Constants.UtilSettings.EmailTemplate + "SSORegistrationCode/SSORegistrationCode_1.xslt";
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(template));   // the shipped template where TemplateParentFolder names it
            System.IO.File.Copy(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../../004_EntMvc/src/EntMvc/Core/Templates/EmailTemplate/SSORegistrationCode/SSORegistrationCode_1.xslt"), template, true);
            string mails = System.IO.Directory.CreateTempSubdirectory("mails").FullName;      // the mail server stand-in on Config.xml's MailPort
            var mailServer = CashierProgram.Start(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/Smtp/bin/Debug/net10.0"), "Smtp.dll " + site.MailPort + " " + mails);
            CashierProgram.Wait(site.MailPort);
            try
            {
                site.menu("CREATE_USER");
                // REGISTER_USER on the create form sends the registration code to an existing user
                // given by id and e-mail.
                site.post("UserManagement/ProcessRequest/CreateUser", ("form_button_Name", "REGISTER_USER"), ("UserId", "REG55001"), ("EmailAddress", "reg55001@example.com"));
                Assert.Contains("The Email is sent to reg55001@example.com.", site.Text);
                var end = Convert.ToDateTime(site.scalar("SELECT SSO_REG_CODE_EXP_DT FROM dbo.MV_USER_SECURITY WHERE USER_ID = 'REG55001'"));
                // A window from 28 to 31 minutes allows for the time between the save and this
                // read.
                Assert.InRange(end, DateTime.Now.AddMinutes(28), DateTime.Now.AddMinutes(31));   // RegistrationCodeTimeout's 30 minutes
                string mail = System.IO.File.ReadAllText(Assert.Single(System.IO.Directory.GetFiles(mails)));
                Assert.Contains("To: reg55001@example.com", mail);
                Assert.Matches("<p>[0-9A-Z]+</p><p>30</p>", mail);                         // the code and its minutes
            }
            finally
            {
                mailServer.Kill(true);
            }
        }

        [Fact]
        public void The_registration_form_cancelled_says_so()
        {
            site.get("/Enterprise/");
            site.post("Login/ProcessRequest/LOGIN_PAGE", ("form_button_Name", "Register"));
            site.post("GeneralPublic/ProcessRequest/RegistrationForm", ("form_button_Name", "BEGINREGRISTRATION"));

            // Cancel is pressed right after the registration begins.
            site.post("GeneralPublic/ProcessRequest/RegistrationForm", ("form_button_Name", "CANCEL"));

            Assert.Contains("The registration is cancelled.", site.Text);
        }

        [Fact]
        public void A_forgotten_password_is_reset_with_the_secret_answer_given_at_the_first_sign_in()
        {
            site.signIn("ADMIN", "Admin#2000");
            create("CLERK3", "THIRD CLERK", "1", "ADMINISTRATOR");
            firstSignIn("CLERK3", "Abc#2345x");

            site.get("/Enterprise/");                                  // the sign-in page (signed out)
            site.get("Login/ProcessRequest/FORGET_PASSWORD");         // its forgotten password link
            // The question and answer set by firstSignIn let the reset through.
            site.post("UserManagement/ProcessRequest/MODIFY_PASS_CINIC_FORGET_PWD_PAGE", ("form_button_Name", "PROCEED"), ("UserId", "CLERK3"),
                ("SecretQuestion", "IN WHAT CITY WERE YOU BORN?"), ("SecretAnwer", "DAYTON"));
            // The reset page is checked on the redirect location.
            Assert.EndsWith("/UserManagement/ProcessRequest/CaravanReset", site.Location);
            // The reset page asks only for the new password twice.
            site.post("UserManagement/ProcessRequest/DisplayPage168", ("form_button_Name", "PROCEED"), ("Password", "Xyz#7654a"), ("ConfirmPassword", "Xyz#7654a"));
            Assert.Contains("The password of CLERK3 is changed.", site.Text);

            site.signIn("CLERK3", "Xyz#7654a");
            // The new password lands on the menu with no forced reset.
            Assert.Contains("/PVMenu/ProcessRequest/Enterprise", site.Location);
        }

        [Fact]
        public void A_forgotten_password_given_with_the_user_s_e_mail_is_replaced_and_mailed_to_him()
        {
            site.signIn("ADMIN", "Admin#2000");
            create("CLERK5", "FIFTH CLERK", "1", "ADMINISTRATOR");
            string template = Utility.Standard.Util.Constants.UtilSettings.EmailTemplate + "Customer/Customer_1.xslt";
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(template));   // the shipped template where TemplateParentFolder names it
            System.IO.File.Copy(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../../004_EntMvc/src/EntMvc/Core/Templates/EmailTemplate/Customer/Customer_1.xslt"), template, true);
            string mails = System.IO.Directory.CreateTempSubdirectory("mails").FullName;      // the mail server stand-in on Config.xml's MailPort
            var mailServer = CashierProgram.Start(System.IO.Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/Smtp/bin/Debug/net10.0"), "Smtp.dll " + site.MailPort + " " + mails);
            CashierProgram.Wait(site.MailPort);
            string mail;
            try
            {
                site.get("/Enterprise/");                                  // signed out
                site.get("Login/ProcessRequest/FORGET_PASSWORD");
                // An empty secret answer with the confirmed e-mail takes the mail path. The e-mail
                // is posted in capitals, as create made it.
                site.post("UserManagement/ProcessRequest/MODIFY_PASS_CINIC_FORGET_PWD_PAGE", ("form_button_Name", "PROCEED"), ("UserId", "CLERK5"),
                    ("SecretAnwer", ""), ("ConfirmEmail", "CLERK5@example.com"));
                // The message shows the address in lower case, although it was posted in capitals.
                Assert.Contains("The Email is sent to clerk5@example.com.", site.Text);
                mail = System.IO.File.ReadAllText(Assert.Single(System.IO.Directory.GetFiles(mails)));
            }
            finally
            {
                mailServer.Kill(true);
            }
            // The new password is the paragraph after the user id's paragraph in the mail. It is
            // empty if the pattern finds nothing.
            string password = System.Text.RegularExpressions.Regex.Match(mail, "<p>CLERK5</p><p>([^<]+)</p>").Groups[1].Value;
            // Ordered by LAST_UPD_TS descending, TOP 1 takes the newest security row, which must
            // hold the mailed password.
            Assert.Equal(password, site.scalar("SELECT TOP 1 USER_PASSWORD FROM dbo.MV_USER_SECURITY WHERE USER_ID = 'CLERK5' ORDER BY LAST_UPD_TS DESC"));

            site.signIn("CLERK5", password);                                // the mailed password asks for a new one
            Assert.Contains("/UserManagement/ProcessRequest/RenderResetPasswordPage", site.Location);
        }

        [Fact]
        public void A_new_password_that_differs_from_its_confirmation_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            create("CLERK4", "FOURTH CLERK", "1", "ADMINISTRATOR");
            // Signing in with the temporary password leads to the reset page that the next post
            // answers.
            site.signIn("CLERK4", "Temp#1234");

            site.post("UserManagement/ProcessRequest/DisplayPage168", ("form_button_Name", "PROCEED"), ("SecretQuestion", "IN WHAT CITY WERE YOU BORN?"),
                ("SecretAnwer", "DAYTON"), ("Password", "Abc#2345y"), ("ConfirmPassword", "Abc#2345z"));

            Assert.Contains("The password and its confirmation differ.", site.Text);
            // The newest security row still holds the temporary password, so the refused change
            // saved nothing.
            Assert.Equal("Temp#1234", site.scalar("SELECT TOP 1 USER_PASSWORD FROM dbo.MV_USER_SECURITY WHERE USER_ID = 'CLERK4' ORDER BY LAST_UPD_TS DESC"));
        }

        /// <summary>Two requests of the self-registration site (no page of 004 makes them): one pending, one rejected, both of yesterday.</summary>
        private void selfRegistrations()
        {
            // Both requests are dated yesterday, inside the queue's default range.
            string yesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd");
            // Request 1 is pending. Request 2 is rejected, made by a service provider
            // (SRVC_PRVDR_F Y), and has USDOT 0.
            site.scalar("INSERT INTO dbo.MCS_SELF_REGISTRATION (SELF_REG_UID1, TIN, USDOT_NBR, REG_TYPE, REQUEST_TYPE, STATUS_IND, BUSS_NAME, BUSS_TYPE, CONTACT_NAME, EMAIL_ADDR, SRVC_PRVDR_F, CREATE_TS) VALUES "
                + "(1, 123456789, 1234567, 'B', 'IRP', 'P', 'DELTA CARRIERS', 'C', 'JANE ROE', 'delta@example.com', 'N', '" + yesterday + "'),"
                + "(2, 987654321, 0, 'B', 'OO', 'R', 'EPSILON FREIGHT', 'R', 'JOHN ROE', 'epsilon@example.com', 'Y', '" + yesterday + "')");
        }

        /// <summary>
        /// Reads the value attribute of the element with that id from the current page. It matches
        /// only when id comes before value in the tag, and returns empty otherwise.
        /// </summary>
        private string field(string name) => System.Text.RegularExpressions.Regex.Match(site.Page, "id=\"" + name + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value;

        [Fact]
        public void The_self_registration_queue_lists_the_requests_of_the_status_and_dates_asked()
        {
            selfRegistrations();
            site.signIn("ADMIN", "Admin#2000");
            site.menu("SELF_REGISTRATION_QUEUE");
            string from = field("FromDate"), to = field("ToDate");                  // the last month, pending
            // Proceed is pressed with the defaults, and the rows come from the separate grid data
            // call.
            site.post("SelfRegistrationQueue/ProcessRequest/SelfRegistrationQueue", ("form_button_Name", "Buttons_Proceed"));
            Assert.Equal(HttpStatusCode.OK, site.Status);

            // Items 3 and 4 are Status and AppliedBy, which are changed in place below.
            var search = new (string, string)[] { ("sColumns", "CREATE_TS"), ("FromDate", from), ("ToDate", to), ("Status", "P"), ("AppliedBy", ""), ("RequestFor", ""), ("TIN", "") };
            string pending = site.grid("SelfRegistrationQueue/getSelfRegistrationQueue", search);
            // USDOT 1234567 comes back padded to nine digits.
            Assert.Contains("\"123456789\",\"001234567\",\"P - PENDING\"", pending);
            Assert.Contains("DELTA CARRIERS", pending);
            Assert.DoesNotContain("EPSILON FREIGHT", pending);
            // Clearing Status and asking for S in AppliedBy finds the rejected request of the
            // service provider.
            search[3] = ("Status", "");
            search[4] = ("AppliedBy", "S");
            Assert.Contains("EPSILON FREIGHT\",\"R - REGISTRANT ONLY\",\"JOHN ROE\",\"epsilon@example.com\",\"S - SERVICE PROVIDER\"", site.grid("SelfRegistrationQueue/getSelfRegistrationQueue", search));
        }

        [Fact]
        public void The_self_registration_queue_refuses_dates_out_of_order()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("SELF_REGISTRATION_QUEUE");
            string from = field("FromDate"), to = field("ToDate");

            // The default dates are posted swapped, so the from date lies after the to date.
            site.post("SelfRegistrationQueue/ProcessRequest/SelfRegistrationQueue", ("form_button_Name", "Buttons_Proceed"), ("FromDate", to), ("ToDate", from));

            Assert.Contains("must be after", site.Text);                             // GEN4350
        }

        /// <summary>ROLES AND FUNCTIONS REPORT for one role, shown (D).</summary>
        private void rolesReport(string roleId)
        {
            site.menu("ROLES_FUNCTION_REPORT");
            site.post("UserManagement/ProcessRequest/DisplayPage350", ("form_button_Name", "UserReport_Proceed"), ("RoleId", roleId), ("ElecDevType", "D"));
        }

        /// <summary>The report the page opens (its download), a PDF: its text without spaces.</summary>
        private string shownReport()
        {
            // The page's message and its download link are checked before the file is fetched from
            // that link.
            Assert.Contains("The Roles and Functions Report is shown.", site.Text);
            Assert.Contains("General/ProcessRequest/FileReportDownload", site.Page);
            using var pdf = new iTextSharp.text.pdf.PdfReader(site.download("General/ProcessRequest/FileReportDownload"));
            // Same flattening as the activity report tests: each page's parenthesised string
            // operands are joined and spaces are removed.
            return string.Concat(Enumerable.Range(1, pdf.NumberOfPages).Select(p =>
                string.Concat(System.Text.RegularExpressions.Regex.Matches(System.Text.Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value)))).Replace(" ", "");
        }

        [Fact]
        public void The_roles_and_functions_report_lists_the_functions_of_the_role_asked()
        {
            site.signIn("ADMIN", "Admin#2000");

            rolesReport("1");
            string administrator = shownReport();
            // The role name and function names run together because spaces are removed.
            Assert.Contains("ADMINISTRATORADDROLE", administrator);
            Assert.Contains("ADMINISTRATOREDITROLE", administrator);
            rolesReport("60");                                                     // the permit issuers
            string issuer = shownReport();
            Assert.Contains("ISSUERWORKFLOWDIMENSION", issuer);
            // The issuer role's report must not list the administrator's add role function.
            Assert.DoesNotContain("ADDROLE", issuer);
        }

        [Fact]
        public void The_roles_and_functions_report_lists_the_dashboard_widgets_of_the_role()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("ADD_ROLE");
            site.post("Role/ProcessRequest/CreateRole", ("form_button_Name", "btnIn"), ("RoleName", "DASHCLERK"), ("RoleDesc", "DASHBOARD CLERK"),
                ("DefaultTab", "11"), ("RoleDisabledF", "N"), (site.tab("UnAssign", 2504), "true"));
            // Widget row 0 is ticked on the Proceed that leads to the confirmation.
            site.post("Role/ProcessRequest/CreateRole", ("form_button_Name", "btnProceed"), ("UserWidgetComponentsList[0].IsSelected", "true"));   // DASHBOARD
            site.post("Role/ProcessRequest/CreateRoleView", ("form_button_Name", "btnProceed"));

            rolesReport(site.scalar("SELECT ROLE_ID FROM dbo.MV_ROLE WHERE ROLE_NAME = 'DASHCLERK'").ToString());

            Assert.Contains("CurrentDASHBOARDADMIN", shownReport());                // its widget row: record type, widget, who gave it
        }

        [Fact]
        public void The_user_report_in_Excel_is_downloaded_with_each_user_s_last_update()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("USER_REPORT");
            site.post("UserManagement/ProcessRequest/DisplayPage350", ("form_button_Name", "UserReport_Proceed"), ("UserType", "I"), ("UserId", "ALL"),
                ("Status", "ALL"), ("RoleId", "ALL"), ("ElecDevType", "X"));
            Assert.Contains("The User's Report is shown", site.Text);
            site.get("General/ProcessRequest/FileReportDownload");                   // the page the report's script opens: its file's link

            // The file is decoded as ASCII and searched as text for its header and cells.
            string sheet = System.Text.Encoding.ASCII.GetString(site.download("General/ProcessRequest/DisplayPage?getFile=Y"));
            Assert.Contains("Last Update Time", sheet);
            Assert.Contains("ADMINISTRATOR", sheet);
            Assert.Contains("SYSTEM", sheet);
            Assert.Contains("01/01/2000 12:00:00 AM", sheet);                       // ADMIN's last update, in its column
        }

        [Fact]
        public void The_roles_and_functions_report_of_a_role_without_functions_finds_no_data()
        {
            site.signIn("ADMIN", "Admin#2000");

            rolesReport("3");                                                      // DRIVER, the mobile users' role: no menu function

            // A role with no menu function makes the report page say it found no data.
            Assert.Contains("No data found for the given criteria.", site.Text);
        }

        [Fact]
        public void A_signed_in_user_changes_his_password_from_the_menu_with_his_current_one()
        {
            site.signIn("ADMIN", "Admin#2000");
            // The menu's change password page posts to the same DisplayPage168, here with the
            // current password.
            site.menu("CHANGE PASSWORD");
            site.post("UserManagement/ProcessRequest/DisplayPage168", ("form_button_Name", "PROCEED"), ("OldPassword", "Wrong#2000"),
                ("SecretQuestion", "IN WHAT CITY WERE YOU BORN?"), ("SecretAnwer", "TOLEDO"), ("Password", "Neu#53000a"), ("ConfirmPassword", "Neu#53000a"));
            Assert.Contains("The current password is wrong.", site.Text);

            site.post("UserManagement/ProcessRequest/DisplayPage168", ("form_button_Name", "PROCEED"), ("OldPassword", "Admin#2000"),
                ("SecretQuestion", "IN WHAT CITY WERE YOU BORN?"), ("SecretAnwer", "TOLEDO"), ("Password", "Neu#53000a"), ("ConfirmPassword", "Neu#53000a"));
            Assert.Contains("The password of ADMIN is changed.", site.Text);

            // The old password now fails, and the new one reaches the signed-in menu with its SIGN
            // OFF.
            site.signIn("ADMIN", "Admin#2000");
            Assert.Contains("Invalid User Id or Password.", site.Text);
            site.signIn("ADMIN", "Neu#53000a");
            Assert.Contains("SIGN OFF", site.Text);
        }
    }
}

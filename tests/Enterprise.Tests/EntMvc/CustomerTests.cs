/*
 * Tests 004's customer pages by posting their forms as a clerk would, through an EntSite that each
 * test builds fresh and disposes at its end. Most tests sign in, create customers with enter or
 * the CRS create request, then check the saved rows with SQL and find them again through the
 * inquiry grid, the customer 360 or the census search. The assertions count on an empty site: the
 * first customer entered gets account 1 and the second account 2. The inquiry helper sends every
 * criterion of the customer inquiry, empty but for those a test names.
 */
using System;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// 004's customers as a clerk enters and finds them: the customer menu, the new customer's search, details and
    /// confirmation, the customer inquiry's grid, the customer 360 (EntSite: the stand-in and the app's own start).
    /// </summary>
    [Collection("EntMvc host")]
    public class CustomerTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so this field gives every test
        /// its own site and database.
        /// </summary>
        private readonly EntSite site = new EntSite(irp: true);

        /// <summary>
        /// Called by xUnit after each test, ending that test's site.
        /// </summary>
        public void Dispose() => site.Dispose();

        /// <summary>New Client: the search by TIN and name (exempt), the details with both addresses, the confirmation.</summary>
        private void enter(string name, string tin, string email, string usdot = "") => enter(site, name, tin, email, usdot);

        /// <summary>
        /// Internal and static so other test classes can enter a customer on their own site; it
        /// takes the search, the details and the confirmation in the order the pages require.
        /// </summary>
        internal static void enter(EntSite site, string name, string tin, string email, string usdot = "")
        {
            site.menu("New Client");
            site.post("Customer/ProcessRequest/CustomerSearch", ("form_button_Name", "Proceed"), ("TIN", tin), ("LegalName", name), ("ChkExempCode", "true"));
            // A refused search stays off the details page, so this check makes the failure show
            // here rather than at a later post.
            Assert.EndsWith("/Customer/ProcessRequest/EnterCustomerPhase1", site.Location);
            // BN repeats the TIN; only address 1 gets a Country, and the page accepts the address
            // without one on address 0.
            site.post("Customer/ProcessRequest/PGKSP", ("form_button_Name", "cmdSubmit"), ("TIN", tin), ("BN", tin), ("USDOTNo", usdot), ("LegalName", name), ("EmailID", email),
                ("CredLangPref", "E"), ("McsStatusID", "A"), ("PrimaryContactName", "JOHN DOE"), ("BusinessPhone", "6145551234"),
                ("Addressess[0].AddrLine1", "100 MAIN ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"),
                ("Addressess[1].AddrLine1", "PO BOX 9"), ("Addressess[1].City", "COLUMBUS"), ("Addressess[1].Jur", "OH"), ("Addressess[1].Zip", "43216"), ("Addressess[1].Country", "US"),
                ("commentsVM1.CommentList[0].CommentTxt", "NEW CUSTOMER " + name), ("commentsVM1.CommentList[0].CommentNbr", "-1"),
                ("commentsVM1.CommentList[0].commentType", "CLIENT"), ("commentsVM1.CommentList[0].LastUpdTs", "12/01/2026"));   // as the comment panel's Add appends it
            Assert.Contains("id=\"Proceed\"", site.Page);                // the confirmation (the details page refuses a mailing address without country)
            Assert.Contains(name, site.Text);                      // the confirmation shows what was entered
            // Proceed on the confirmation is the step that saves the customer and its addresses
            // and comment.
            site.post("Customer/ProcessRequest/CustomerView", ("form_button_Name", "Proceed"));
        }

        /// <summary>
        /// Starts from all nine criteria empty (HistCheck False) and replaces each one named by the
        /// caller, e.g. inquiry(("BN", "987654321")) posts the nine fields with only BN filled.
        /// </summary>
        private string inquiry(params (string, string)[] criteria)
        {
            var fields = new (string, string)[] { ("AccountNo", ""), ("USDOT", ""), ("BN", ""), ("ParentRin", ""), ("NscNumber", ""), ("LegalName", ""), ("ClientType", ""), ("DbaName", ""), ("HistCheck", "False") };
            // FindIndex returns -1 for a name not in the list, so a misspelt criterion throws
            // instead of being ignored; a name given twice keeps the later value.
            foreach (var c in criteria) fields[Array.FindIndex(fields, f => f.Item1 == c.Item1)] = c;
            return site.grid("Customer/getCustListForEnq", fields);
        }

        [Fact]
        public void Customers_entered_through_the_pages_are_saved_and_found_by_name_TIN_and_number()
        {
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");
            enter("BETA FREIGHT", "987654321", "beta@example.com");

            // Account 1 is the first customer entered, since the site starts empty.
            Assert.Equal("ACME TRUCKING", site.scalar("SELECT BUS_NAME FROM dbo.MCS_BUS_CLIENT WHERE CAN = 1"));
            // The phone is saved as the ten digits posted.
            Assert.Equal("6145551234", site.scalar("SELECT BUS_PHONE FROM dbo.MCS_BUS_CLIENT WHERE CAN = 1"));   // as digits, though the confirmation shows 614-555-1234
            // Account 2 gets both posted addresses as rows.
            Assert.Equal(2, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_CLIENT_ADDR WHERE CAN = 2")));
            // The comment reaches its customer through MCS_COMMENT_REL_COMMON, whose COMMENT_IDX
            // holds the account number as text with the type ACCOUNTNO.
            Assert.Equal("NEW CUSTOMER BETA FREIGHT", site.scalar("SELECT C.COMMENT_TXT FROM dbo.MCS_COMMENT C JOIN dbo.MCS_COMMENT_REL_COMMON R ON R.COMMENT_NBR = C.COMMENT_NBR WHERE R.COMMENT_IDX = '2' AND R.COMMENT_IDX_TYPE = 'ACCOUNTNO'"));

            site.menu("CLIENTINQUIRY");
            // The legal name criterion matches on the leading part, ACME for ACME TRUCKING; the
            // fragment pins the row's account, TIN and name in that column order.
            Assert.Contains("\"1\",\"\",\"123456789\",\"\",\"ACME TRUCKING\"", inquiry(("LegalName", "ACME")));
            Assert.Contains("BETA FREIGHT", inquiry(("BN", "987654321")));
            Assert.Contains("BETA FREIGHT", inquiry(("AccountNo", "2")));
            // A name matching no customer returns an empty aaData rather than an error.
            Assert.Contains("\"aaData\":[]", inquiry(("LegalName", "ZULU")));
        }

        [Fact]
        public void A_customer_merged_into_another_hands_him_its_rows_and_the_search_shows_it_inactive()
        {
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");
            enter("BETA FREIGHT", "987654321", "beta@example.com");

            site.menu("CUSTOMER_MERGE");
            // Account 1 is merged into account 2 in ENT mode; the same button name serves the
            // merge page and its confirmation.
            site.post("CustomerMerge/ProcessRequest/CUSTOMER_MERGE", ("form_button_Name", "PROCEED30"), ("AccountUpdateMode", "ENT"), ("OldAccountNo", "1"), ("NewAccountNo", "2"));
            Assert.Contains("ACME TRUCKING", site.Text);             // the confirmation names both
            Assert.Contains("BETA FREIGHT", site.Text);
            site.post("CustomerMerge/ProcessRequest/CUSTOMER_MERGE_CONFIRM", ("form_button_Name", "PROCEED30"));

            // After the merge the comment of account 1 is filed under account 2.
            Assert.Equal("2", site.scalar("SELECT R.COMMENT_IDX FROM dbo.MCS_COMMENT_REL_COMMON R JOIN dbo.MCS_COMMENT C ON C.COMMENT_NBR = R.COMMENT_NBR WHERE C.COMMENT_TXT = 'NEW CUSTOMER ACME TRUCKING'"));
            site.menu("CLIENTINQUIRY");
            // The merged account stays findable, with its status now I - INACTIVE, while the
            // surviving one stays A - ACTIVE.
            Assert.Contains("ACME TRUCKING\",\"\",\"I - INACTIVE", inquiry(("AccountNo", "1")));
            Assert.Contains("BETA FREIGHT\",\"\",\"A - ACTIVE", inquiry(("AccountNo", "2")));
        }

        [Fact]
        public void A_customer_is_not_merged_into_himself()
        {
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");

            site.menu("CUSTOMER_MERGE");
            site.post("CustomerMerge/ProcessRequest/CUSTOMER_MERGE", ("form_button_Name", "PROCEED30"), ("AccountUpdateMode", "ENT"), ("OldAccountNo", "1"), ("NewAccountNo", "1"));

            // The refusal leaves the customer active, as the next assertion checks.
            Assert.Contains("The old and surviving account numbers must differ.", site.Text);
            Assert.Equal("A", site.scalar("SELECT CLIENT_STATUS FROM dbo.MCS_CLIENT WHERE CAN = 1"));
        }

        /// <summary>Two customers whose fleet (IRP) or permits report through the web user's account (1000001).</summary>
        private int reportingThroughWebUser()
        {
            // The fleet's expiry year is next year; it is returned so callers can build the fleet
            // key, e.g. 001-December- and that year for fleet 1 expiring in month 12.
            int year = DateTime.Today.Year + 1;
            // Account 500001 reports through 1000001 by its fleet's SRVC_PRVDR_ID, while 500002 is
            // linked only by its permit provider row; scalar runs the whole batch and its result
            // is ignored.
            site.scalar("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, TIN_TYPE, TIN, CLIENT_STATUS, CLIENT_TYPE, CLIENT_APP_TYPE, NSF_F, CASH_ONLY_F, CONTACT_SUPERVISOR_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 1, 'F', 123456789, 'A', 'B', 'I', 'N', 'N', 'N', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, DBA_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 1, 'ACME TRUCKING', 'ACME', '2026-01-01', 'TEST');"
                + "INSERT INTO dbo.MCS_IR_FL (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_STATUS_IND, SRVC_PRVDR_ID, REGISTRANT_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500001, 1, " + year + ", 12, 'A', 1000001, 'ACME TRUCKING', '2026-01-01', 'TEST');"
                + "INSERT INTO coo.MCS_PERMIT_SRVC_PROVIDER (ACCOUNT_NBR, UID, SRVC_PRVDR_ID, SPROVIDER_EFF_DT, LAST_UPD_TS, LAST_UPD_USERID) VALUES (500002, 1, 1000001, '2026-01-01', '2026-01-01', 'TEST');");
            return year;
        }

        [Fact]
        public void A_web_user_selects_a_customer_whose_fleet_reports_through_him()
        {
            int year = reportingThroughWebUser();
            site.signIn("WEBUSER", "Web#2000");
            site.menu("CLIENT_SELECT");
            // The client select lists both accounts, one found through IRP and one through
            // permits.
            Assert.Contains("value=\"500001\"", site.Page);                // the customers reporting through him
            Assert.Contains("value=\"500002\"", site.Page);

            // FlNoFlExYr holds the fleet number padded to three digits, the month name and the
            // year, joined by hyphens.
            site.post("ClientSelect/ProcessRequest/ClientSelect", ("form_button_Name", "Proceed"), ("AccountNo", "500001"), ("FlNoFlExYr", "001-December-" + year));

            Assert.Contains("Account 500001, fleet 001 (" + year + ") is selected.", site.Text);
        }

        [Fact]
        public void The_client_select_asks_for_the_fleet()
        {
            reportingThroughWebUser();
            site.signIn("WEBUSER", "Web#2000");
            site.menu("CLIENT_SELECT");

            // An empty fleet key is refused with the required message.
            site.post("ClientSelect/ProcessRequest/ClientSelect", ("form_button_Name", "Proceed"), ("AccountNo", "500001"), ("FlNoFlExYr", ""));

            Assert.Contains("is required.", site.Text);
            // The refused page still lists the customers, so it was rebuilt rather than left
            // blank.
            Assert.Contains("value=\"500001\"", site.Page);                // the page again, its list built
        }

        /// <summary>A CRS create request (API/CRSCreateCustomer) for a permit customer at <paramref name="zip"/> in Columbus, the city the agency's list knows at 43215.</summary>
        private void crsCreate(string name, string tin, string zip)
        {
            // Seeds Columbus OH with postal code 43215 only when the city table is empty, so a
            // second call in the same test adds nothing; the count comes back as an object and is
            // compared as text.
            if (site.scalar("SELECT COUNT(*) FROM dbo.CD_CITY").ToString() == "0")
                site.scalar("INSERT INTO dbo.CD_CITY (CITY_CD_UID, CITY, JUR, CD_EFF_DT) VALUES (1, 'COLUMBUS', 'OH', '2000-01-01');"
                    + "INSERT INTO dbo.CD_POSTAL_CITY (CITY_CD_UID, POSTAL_CD, JUR, CD_EFF_DT) VALUES (1, '43215', 'OH', '2000-01-01');");
            // The create request is a form post with APP_TYPE P, the physical address only, in the
            // US.
            site.post("API/CRSCreateCustomer/CreateCustomer", ("APP_TYPE", "P"), ("TIN", tin), ("LEGAL_NAME", name), ("CUSTOMER_TYPE", "O"), ("REGISTRANT_TYPE", "C"),
                ("PRIMARY_CONTACT_NAME", "JOHN DOE"), ("PRIMARY_PHONE", "6145551234"), ("EMAIL", "crs@example.com"),
                ("PHY_STREET_1", "100 MAIN ST"), ("PHY_CITY", "COLUMBUS"), ("PHY_ZIP", zip), ("PHY_JUR", "OH"), ("PHY_COUNTRY", "US"));
        }

        [Fact]
        public void A_customer_created_through_CRS_is_saved_and_found()
        {
            site.signIn("ADMIN", "Admin#2000");
            crsCreate("GAMMA HAULING", "111222333", "43215");

            // The answer carries the new customer's id, 1 on an empty site, and Result 0 when the
            // create succeeds.
            Assert.Contains("\"CUSTOMER_ID\":1,", site.Page);
            Assert.Contains("\"Result\":0,", site.Page);

            Assert.Equal("GAMMA HAULING", site.scalar("SELECT BUS_NAME FROM dbo.MCS_BUS_CLIENT WHERE CAN = 1"));
            site.menu("CLIENTINQUIRY");
            Assert.Contains("GAMMA HAULING", inquiry(("BN", "111222333")));
        }

        [Fact]
        public void The_CRS_inquiry_answers_the_customer_of_a_TIN()
        {
            site.signIn("ADMIN", "Admin#2000");
            crsCreate("GAMMA HAULING", "111222333", "43215");

            // The inquiry finds the customer by TIN and answers its id, USDOT 0 when none was
            // given, legal name and physical address.
            site.post("API/CRSInquiry/GetCustomerInformation", ("APP_TYPE", "P"), ("TIN", "111222333"));
            Assert.Contains("\"Customer_Id\":1,\"USDOT\":0,\"TIN\":111222333,\"Legal_Name\":\"GAMMA HAULING\"", site.Page);
            Assert.Contains("\"Street1\":\"100 MAIN ST\",\"City\":\"COLUMBUS\"", site.Page);
            // An unknown TIN gets the no record message rather than an error.
            site.post("API/CRSInquiry/GetCustomerInformation", ("APP_TYPE", "P"), ("TIN", "999888777"));
            Assert.Contains("No record found.", site.Page);
        }

        [Fact]
        public void The_CRS_vehicle_inquiry_answers_the_owner_of_a_VIN()
        {
            site.signIn("ADMIN", "Admin#2000");
            // The vehicle, its registration and its place in fleet 1 of account 500001 are linked
            // through VEH_ID and REG_ID, all 900201.
            site.scalar("INSERT INTO dbo.MCS_IR_VEH (VEH_ID, VIN_ID, MODEL_CCYY, MODEL_MAKE_IND, BODY_STYLE_IND, SEQ_NBR) VALUES (900201, '1FDUF5GT0BEA20201', '2020', 'FORD', 'TK', 1);"
                + "INSERT INTO dbo.MCS_IR_REG (REG_ID, VEH_ID, PLATE_NBR, UNIT_NBR, OWNER_NAME, TITLE_NBR) VALUES (900201, 900201, 'ABC201', 'U1', 'ACME LEASING', 'T900201');"
                + "INSERT INTO dbo.MCS_IR_FL_VEH (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, VEH_ID, SEQ_NBR, REG_ID) VALUES (500001, 1, 2027, 12, 900201, 1, 900201)");   // a truck registered in IRP

            // The inquiry is a GET keyed by the VIN alone.
            site.get("API/CRSInquiry/GetVehicleInformation?vin=1FDUF5GT0BEA20201");

            Assert.Contains("\"Title_No\":\"T900201\"", site.Page);
            Assert.Contains("\"Owner_Name\":\"ACME LEASING\"", site.Page);
        }

        [Fact]
        public void A_CRS_customer_whose_zip_is_not_his_city_s_is_refused()
        {
            site.signIn("ADMIN", "Admin#2000");
            // 44101 has no postal-city row under Columbus OH, so the create is refused.
            crsCreate("GAMMA HAULING", "111222333", "44101");

            Assert.Contains("The zip code is not the city's. [Physical Address]", site.Page);

            // The refusal writes no customer row at all.
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_CLIENT")));
        }

        [Fact]
        public void The_CRS_user_service_answers_an_account_s_customer_and_refuses_an_unknown_one()
        {
            site.signIn("ADMIN", "Admin#2000");
            crsCreate("USERS CRS HAULERS", "731406113", "43215");

            // The request is a JSON body naming the account number, 1 for the customer just
            // created.
            string known = site.json("API/CRSUser/GetIRPStatusInformation", "{\"ACCOUNT_NBR\":1}");
            Assert.Contains("\"Customer_Id\":1,\"USDOT\":0,\"TIN\":731406113,\"Legal_Name\":\"USERS CRS HAULERS\"", known);
            Assert.Contains("\"Street1\":\"100 MAIN ST\",\"City\":\"COLUMBUS\"", known);
            // An account number no customer has is answered with the CRS Account message.
            Assert.Contains("CRS Account - No customer has this account number.", site.json("API/CRSUser/GetIRPStatusInformation", "{\"ACCOUNT_NBR\":999999}"));
        }

        [Fact]
        public void The_customer_service_answers_a_customer_s_latest_address()
        {
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");

            // The address service is a GET by account number; the test checks the HTTP status as
            // well as the city in the answer.
            site.get("API/Customer/getMvCustAddrDtos?can=1");
            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.Contains("COLUMBUS", site.Page);
        }

        [Fact]
        public void The_customer_360_shows_the_customer_a_clerk_names()
        {
            site.signIn("ADMIN", "Admin#2000");
            // The fourth argument gives the customer the US DOT number 1234567.
            enter("ACME TRUCKING", "123456789", "acme@example.com", "1234567");

            site.menu("CUST_DASHBOARD");
            // ACTION_CONTINUE with Can opens the customer 360 straight on account 1, with no
            // search first.
            site.post("Dashboard/ProcessRequest/CUSTOMER_360", ("form_button_Name", "ACTION_CONTINUE"), ("Can", "1"));
            Assert.Contains("ACME TRUCKING", site.Text);
            // The email entered in lower case is shown in upper case.
            Assert.Contains("ACME@EXAMPLE.COM", site.Text);
            Assert.Contains("100 MAIN ST", site.Text);
            // The US DOT number 1234567 is shown padded to nine digits, 001234567.
            Assert.Contains("001234567", site.Text);                       // the US DOT number
        }

        [Fact]
        public void A_new_customer_search_without_criteria_is_refused_with_its_message()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("New Client");

            // An empty TIN with cviewCheck false and no exemption ticked gives the search nothing
            // to go on.
            site.post("Customer/ProcessRequest/CustomerSearch", ("form_button_Name", "Proceed"), ("TIN", ""), ("cviewCheck", "false"));

            Assert.Contains("Enter the", site.Text);                // ENTCLT250: parent RIN, NSC number or exemption
            Assert.Equal(0, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_CLIENT")));
        }

        [Fact]
        public void The_search_without_TIN_hands_the_name_and_DBA_to_the_new_customer_s_details()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("NEW_CLIENT_WITHOUT_TIN_USDOT");

            // SEARCH on the page without TIN or US DOT goes straight to the details, carrying the
            // name and DBA.
            site.post("Customer/ProcessRequest/CustomerWithoutTIN_USDOT", ("form_button_Name", "SEARCH"), ("LegalName", "GAMMA HAULING"), ("DBA", "GAMMA"));

            Assert.EndsWith("/Customer/ProcessRequest/CustomerProfileDetails", site.Location);
            Assert.Matches("id=\"DBA\"[^>]*value=\"GAMMA\"", site.Page);
            // The TIN field comes up empty, since this path has none.
            Assert.Matches("id=\"TIN\"[^>]*value=\"\"", site.Page);
            Assert.Matches("id=\"LegalName\"[^>]*value=\"GAMMA HAULING\"", site.Page);
        }

        [Fact]
        public void A_census_record_added_through_its_pages_is_found_by_the_census_search()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("CENSUS_SEARCH");
            // CLK_ADD on the search page opens the empty add page; CLK_PROCEED on it leads to the
            // confirmation, and CLK_PROCEED on CENSUS_VIEW saves.
            site.post("Census/ProcessRequest/CENSUS_SEARCH", ("form_button_Name", "CLK_ADD"));
            site.post("Census/ProcessRequest/CENSUS_ADD", ("form_button_Name", "CLK_PROCEED"), ("USDOTNo", "1234567"), ("TinType", "E"), ("TIN", "123456789"),
                ("LegalName", "ACME TRUCKING"), ("PhysicalStreet", "100 MAIN ST"), ("PhysicalCity", "COLUMBUS"), ("PhysicalStateCode", "OH"), ("ZIP", "43215"),
                ("CarrierStatusCode", "A"), ("CarrierType", "A"), ("Interstate", "Y"));
            Assert.Contains("001234567", site.Text);                 // the confirmation
            site.post("Census/ProcessRequest/CENSUS_VIEW", ("form_button_Name", "CLK_PROCEED"));

            Assert.Contains("The census record is added.", site.Text);
            Assert.Equal("ACME TRUCKING", site.scalar("SELECT LEGAL_NAME FROM dbo.MCS_IR_PRISM_CENSUS WHERE US_DOT_NBR = 1234567"));
            var search = new (string, string)[] { ("sColumns", "US_DOT_NBR"), ("USDOT", ""), ("LegalName", "ACME"), ("DbaName", ""), ("Zip", "") };
            // The search row shows the TIN, then the US DOT number padded to nine digits.
            Assert.Contains("\"123456789\",\"001234567\"", site.grid("Census/getCensusList", search));
            // A US DOT number with no record returns an empty grid.
            Assert.Contains("\"aaData\":[]", site.grid("Census/getCensusList", ("sColumns", "US_DOT_NBR"), ("USDOT", "999"), ("LegalName", ""), ("DbaName", ""), ("Zip", "")));
        }

        [Fact]
        public void A_census_record_opened_from_its_search_row_is_updated()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("CENSUS_SEARCH");
            site.post("Census/ProcessRequest/CENSUS_SEARCH", ("form_button_Name", "CLK_ADD"));
            site.post("Census/ProcessRequest/CENSUS_ADD", ("form_button_Name", "CLK_PROCEED"), ("USDOTNo", "530401"), ("TinType", "E"), ("TIN", "530400401"),
                ("LegalName", "HARBOR HAULING"), ("PhysicalStreet", "9 DOCK ST"), ("PhysicalCity", "TOLEDO"), ("PhysicalStateCode", "OH"), ("ZIP", "43604"),
                ("CarrierStatusCode", "A"), ("CarrierType", "A"), ("Interstate", "Y"));
            site.post("Census/ProcessRequest/CENSUS_VIEW", ("form_button_Name", "CLK_PROCEED"));
            var search = new (string, string)[] { ("sColumns", "US_DOT_NBR"), ("USDOT", "530401"), ("LegalName", ""), ("DbaName", ""), ("Zip", "") };
            // The first cell of the first row is the link value the row's edit opens the record
            // with.
            string link = System.Text.Json.JsonDocument.Parse(site.grid("Census/getCensusList", search)).RootElement.GetProperty("aaData")[0][0].GetString();

            site.get("Census/ProcessRequest/CENSUS_ADD?id=" + link);                  // the row's edit: the record, its US DOT kept
            Assert.Matches("id=\"LegalName\"[^>]*value=\"HARBOR HAULING\"", site.Page);
            // Only the new legal name is posted; the single row counted at the end shows the save
            // updated the opened record rather than adding another.
            site.post("Census/ProcessRequest/CENSUS_ADD", ("form_button_Name", "CLK_PROCEED"), ("LegalName", "HARBOR HAULING INC"));
            Assert.Contains("HARBOR HAULING INC", site.Text);                         // the confirmation
            site.post("Census/ProcessRequest/CENSUS_VIEW", ("form_button_Name", "CLK_PROCEED"));

            Assert.Contains("The census record is updated.", site.Text);
            Assert.Contains("HARBOR HAULING INC", site.grid("Census/getCensusList", search));
            Assert.Equal(1, Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM dbo.MCS_IR_PRISM_CENSUS WHERE US_DOT_NBR = 530401")));
        }

        /// <summary>Refresh on the add page of a new record (no record opened): the empty add page again, what was typed discarded.</summary>
        [Fact]
        public void The_census_add_page_of_a_new_record_refreshes_to_an_empty_page()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("CENSUS_SEARCH");
            site.post("Census/ProcessRequest/CENSUS_SEARCH", ("form_button_Name", "CLK_ADD"));
            // CLK_REFRESH is posted with typed values, and the test checks that none of them come
            // back.
            site.post("Census/ProcessRequest/CENSUS_ADD", ("form_button_Name", "CLK_REFRESH"), ("USDOTNo", "530402"), ("LegalName", "HARBOR HAULING"));

            Assert.Equal(System.Net.HttpStatusCode.OK, site.Status);
            Assert.Matches("id=\"LegalName\"[^>]*value=\"\"", site.Page);
            Assert.DoesNotContain("HARBOR HAULING", site.Page);
        }

        [Fact]
        public void A_customer_found_by_the_inquiry_opens_with_his_details_addresses_and_comments()
        {
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");
            enter("BETA FREIGHT", "530500501", "beta@example.com");
            site.menu("CLIENTINQUIRY");
            // The BN criterion picks out the second customer's row alone.
            var row = System.Text.Json.JsonDocument.Parse(inquiry(("BN", "530500501"))).RootElement.GetProperty("aaData")[0];

            // The link is the last cell of the row, whatever the number of columns.
            site.get("Customer/ProcessRequest/CustomerNewUpdate?id=" + row[row.GetArrayLength() - 1].GetString());   // the row's link

            Assert.Contains("BETA FREIGHT", site.Text);
            Assert.Contains("BETA@EXAMPLE.COM", site.Text);
            // The mailing address is shown as one line: street, city, jurisdiction and ZIP.
            Assert.Contains("PO BOX 9 COLUMBUS OH 43216", site.Text);
            Assert.Contains("NEW CUSTOMER BETA FREIGHT", site.Text);                      // his comment, its writer
            // Nothing of the first customer appears, so the page opened the row picked.
            Assert.DoesNotContain("ACME", site.Text);
        }

        [Fact]
        public void The_customer_360_searched_by_name_lists_the_customers_found_and_opens_the_one_picked()
        {
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");
            enter("BETA FREIGHT", "530500501", "beta@example.com");
            site.menu("CUST_DASHBOARD");

            // ACTION_SEARCH does not list the customers itself; the page it returns holds the
            // grid, whose URL maps CustomerName to the search field.
            site.post("Dashboard/ProcessRequest/CUSTOMER_360", ("form_button_Name", "ACTION_SEARCH"), ("SearchCustomerName", "BETA"));
            Assert.Contains("CustomerName=SearchCustomerName", site.Page);            // the grid's criteria: the search's fields
            // The grid is posted directly with the name; in its row, cell 0 is the argument that
            // opens the customer and cell 3 the name.
            var rows = System.Text.Json.JsonDocument.Parse(site.grid("Dashboard/GetCustListForEnq", ("AccountNo", ""), ("BN", ""), ("USDOT", ""), ("ParentRin", ""), ("CustomerName", "BETA"))).RootElement.GetProperty("aaData");
            Assert.Equal(1, rows.GetArrayLength());
            Assert.Equal("BETA FREIGHT", rows[0][3].GetString());
            // The picked row is opened by ACTION_PROOFOFCHARGE, naming CustomerGrid as the target
            // and the row's cell 0 as the argument.
            site.post("Dashboard/ProcessRequest/CUSTOMER_360", ("form_button_Name", "ACTION_PROOFOFCHARGE"), ("grid_target", "CustomerGrid"), ("grid_argument", rows[0][0].GetString()));

            Assert.Contains("BETA@EXAMPLE.COM", site.Text);
            Assert.DoesNotContain("ACME", site.Text);
        }

        [Fact]
        public void The_customer_360_search_refuses_a_TIN_short_of_nine_digits()
        {
            site.signIn("ADMIN", "Admin#2000");
            site.menu("CUST_DASHBOARD");

            // SearchBN is given five digits, short of the nine required.
            site.post("Dashboard/ProcessRequest/CUSTOMER_360", ("form_button_Name", "ACTION_SEARCH"), ("SearchBN", "12345"));

            Assert.Contains("TIN must be 9 digits.", site.Text);
            Assert.DoesNotContain("GetCustListForEnq", site.Page);                          // no grid
        }

        [Fact]
        public void The_customer_360_grid_given_letters_for_the_account_number_finds_no_customers()
        {
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");
            site.menu("CUST_DASHBOARD");

            // Letters in the account number give an empty grid rather than an error.
            string found = site.grid("Dashboard/GetCustListForEnq", ("AccountNo", "ACME"), ("BN", ""), ("USDOT", ""), ("ParentRin", ""), ("CustomerName", ""));

            Assert.Contains("\"aaData\":[]", found);
        }

        [Fact]
        public void A_customer_entered_with_US_DOT_and_DBA_is_found_by_each()
        {
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");
            site.menu("New Client");
            // This customer is entered by hand rather than through enter, since it needs a US DOT
            // number at the search and a DBA in the details.
            site.post("Customer/ProcessRequest/CustomerSearch", ("form_button_Name", "Proceed"), ("TIN", "530600601"), ("USDOTNo", "5306006"), ("LegalName", "OMEGA LINES"), ("ChkExempCode", "true"), ("cviewCheck", "false"));
            site.post("Customer/ProcessRequest/PGKSP", ("form_button_Name", "cmdSubmit"), ("TIN", "530600601"), ("BN", "530600601"), ("USDOTNo", "5306006"), ("LegalName", "OMEGA LINES"),
                ("DBA", "OMEGA EXPRESS"), ("EmailID", "omega@example.com"), ("CredLangPref", "E"), ("McsStatusID", "A"), ("PrimaryContactName", "JOHN DOE"), ("BusinessPhone", "6145551234"),
                ("Addressess[0].AddrLine1", "100 MAIN ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"),
                ("Addressess[1].AddrLine1", "PO BOX 9"), ("Addressess[1].City", "COLUMBUS"), ("Addressess[1].Jur", "OH"), ("Addressess[1].Zip", "43216"), ("Addressess[1].Country", "US"));
            Assert.Contains("id=\"Proceed\"", site.Page);                // the confirmation
            site.post("Customer/ProcessRequest/CustomerView", ("form_button_Name", "Proceed"));

            site.menu("CLIENTINQUIRY");
            string byUsdot = inquiry(("USDOT", "5306006"));
            Assert.Contains("OMEGA LINES", byUsdot);
            Assert.DoesNotContain("ACME", byUsdot);
            // The DBA criterion matches on the leading part, OMEGA EXP for OMEGA EXPRESS.
            Assert.Contains("OMEGA LINES", inquiry(("DbaName", "OMEGA EXP")));
            // A US DOT number one above the saved one finds nothing, so the match is exact.
            Assert.Contains("\"aaData\":[]", inquiry(("USDOT", "5306007")));
        }

        [Fact]
        public void A_customer_entered_with_an_NSC_number_is_found_by_it()
        {
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");
            site.menu("New Client");
            site.post("Customer/ProcessRequest/CustomerSearch", ("form_button_Name", "Proceed"), ("TIN", "550600601"), ("LegalName", "SIGMA CARRIERS"), ("ChkExempCode", "true"));
            // The NSC number is given only on the details page, not at the search.
            site.post("Customer/ProcessRequest/PGKSP", ("form_button_Name", "cmdSubmit"), ("TIN", "550600601"), ("BN", "550600601"), ("NscNumber", "AB550601"), ("LegalName", "SIGMA CARRIERS"),
                ("EmailID", "sigma@example.com"), ("CredLangPref", "E"), ("McsStatusID", "A"), ("PrimaryContactName", "JOHN DOE"), ("BusinessPhone", "6145551234"),
                ("Addressess[0].AddrLine1", "100 MAIN ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"),
                ("Addressess[1].AddrLine1", "PO BOX 9"), ("Addressess[1].City", "COLUMBUS"), ("Addressess[1].Jur", "OH"), ("Addressess[1].Zip", "43216"), ("Addressess[1].Country", "US"));
            Assert.Contains("id=\"Proceed\"", site.Page);                // the confirmation
            site.post("Customer/ProcessRequest/CustomerView", ("form_button_Name", "Proceed"));

            site.menu("CLIENTINQUIRY");
            string byNsc = inquiry(("NscNumber", "AB550601"));
            Assert.Contains("SIGMA CARRIERS", byNsc);
            Assert.DoesNotContain("ACME", byNsc);
            // An NSC number differing in its last digit finds nothing.
            Assert.Contains("\"aaData\":[]", inquiry(("NscNumber", "AB550602")));
        }

        [Fact]
        public void The_customer_360_saves_the_widgets_ticked_of_the_role_s()
        {
            // The role widget row is inserted before sign-in, so the widget list offers CIN.
            site.scalar("INSERT INTO dbo.MV_ROLE_WIDGET (ROLE_ID, WIDGET_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (1, 'CIN', GETDATE(), 'TEST')");   // as the role page gives it
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");
            site.menu("CUST_DASHBOARD");
            site.post("Dashboard/ProcessRequest/CUSTOMER_360", ("form_button_Name", "ACTION_CONTINUE"), ("Can", "1"));
            // The overview page points at the widget list for location C, which the test then
            // loads itself.
            Assert.Contains("Dashboard/LoadAddwidgets?widgetViewLoc=C", site.Page);
            site.get("Dashboard/LoadAddwidgets?widgetViewLoc=C");
            // Before the save the offered widget is listed but not enabled for the user.
            Assert.Contains("{\"Code\":\"CIN\",\"isEnabled\":false,\"widgetsDesc\":\"CUSTOMER INFORMATION\"", site.Page);

            // ACTION_SAVE_WIDGET_CONFIGURATION posts each widget with its tick; the save returns
            // to the overview of the same Can.
            site.post("Dashboard/ProcessRequest/CUSTOMER_360", ("form_button_Name", "ACTION_SAVE_WIDGET_CONFIGURATION"), ("Can", "1"),
                ("addWidgets[0].WidgetType", "CIN"), ("addWidgets[0].IsSelected", "true"));   // the widget's tick box ticked
            Assert.Contains("ACME TRUCKING", site.Text);                                     // the overview again
            // The save writes the ticked widget as a user widget row for ADMIN.
            Assert.Equal("CIN", site.scalar("SELECT WIDGET_TYPE FROM dbo.MV_USER_WIDGET WHERE USER_ID = 'ADMIN'"));
            site.get("Dashboard/LoadAddwidgets?widgetViewLoc=C");
            Assert.Contains("{\"Code\":\"CIN\",\"isEnabled\":true", site.Page);
        }

        [Fact]
        public void The_census_search_by_legal_name_counts_only_the_records_it_lists()
        {
            // Two census records share a ZIP, but only one has a name starting with ACME.
            site.scalar("INSERT INTO dbo.MCS_IR_PRISM_CENSUS (US_DOT_NBR, LEGAL_NAME, PHYS_ZIP_CD, PHYS_STATE_CD, OFF_PHONE_NBR) VALUES (530403, 'ACME TRUCKING', '43215', 'OH', ''), (530404, 'BETA FREIGHT', '43215', 'OH', '')");
            site.signIn("ADMIN", "Admin#2000");
            site.menu("CENSUS_SEARCH");

            // iTotalRecords counts only the matching record, 1, not every record in the table.
            Assert.Contains("\"iTotalRecords\":1,", site.grid("Census/getCensusList", ("sColumns", "US_DOT_NBR"), ("USDOT", ""), ("LegalName", "ACME"), ("DbaName", ""), ("Zip", "")));
        }

        [Fact]
        public void Saving_the_customer_360_widgets_unchanged_keeps_their_saved_order()
        {
            site.signIn("ADMIN", "Admin#2000");
            enter("ACME TRUCKING", "123456789", "acme@example.com");
            site.menu("CUST_DASHBOARD");
            site.post("Dashboard/ProcessRequest/CUSTOMER_360", ("form_button_Name", "ACTION_CONTINUE"), ("Can", "1"));
            // These rows go in after the overview opens: CHS saved first (POS_ORDER 1) and CIN
            // second (POS_ORDER 2).
            site.scalar("INSERT INTO dbo.CD_WIDGET (WIDGET_TYPE, CD_DESC, VW_LOC) VALUES ('CHS', 'HISTORY', 'C'); INSERT INTO dbo.MV_USER_WIDGET (USER_ID, WIDGET_TYPE, POS_ORDER) VALUES ('ADMIN', 'CIN', 2), ('ADMIN', 'CHS', 1)");

            // The form lists CIN before CHS, the reverse of their saved order.
            site.post("Dashboard/ProcessRequest/CUSTOMER_360", ("form_button_Name", "ACTION_SAVE_WIDGET_CONFIGURATION"), ("Can", "1"),
                ("addWidgets[0].WidgetType", "CIN"), ("addWidgets[0].IsSelected", "true"), ("addWidgets[1].WidgetType", "CHS"), ("addWidgets[1].IsSelected", "true"));
            // CIN keeps POS_ORDER 2, so the save kept the saved order instead of numbering the
            // widgets in form order.
            Assert.Equal(2, site.scalar("SELECT POS_ORDER FROM dbo.MV_USER_WIDGET WHERE WIDGET_TYPE = 'CIN'"));
        }
    }
}

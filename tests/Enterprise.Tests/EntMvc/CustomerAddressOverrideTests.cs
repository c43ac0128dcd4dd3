/*
 * Drives the New Client pages and the fleet page of NEW ACCOUNT through one IrpSite built with the
 * postal-code check switched on for both applications, then reads the saved address rows back with
 * SQL. Each test signs in as the administrator and submits a Canadian mailing address: a code with
 * no postal-city row draws the unknown postal code message, the override button accepts the
 * address, and the saved mailing row carries O, while a checked address carries V. The site is
 * shared by every test of the class, so rows one test writes stay for the others, which is why
 * each test uses its own TIN.
 */
using Enterprise.Tests.IRPMvc;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// New Client's address with its override: 004 with the address check on (PCLookUp Y), the postal-code look-up
    /// of stubs/VELLENO (IrpSite). A Canadian mailing address whose postal code the agency's list lacks is refused; Address
    /// Override takes it as it stands and the customer is saved with it marked overridden; 019's fleet page the same (its PCLookUp Y too).
    /// </summary>
    [Collection("IRP site")]
    public class CustomerAddressOverrideTests : IClassFixture<CustomerAddressOverrideTests.Program>
    {
        /// <summary>
        /// xUnit builds this fixture once for the class and disposes it after the last test, and
        /// that disposal tears the site down.
        /// </summary>
        public sealed class Program : System.IDisposable
        {
            /// <summary>
            /// The same PCLookUp setting is given to each application's settings, so the New Client
            /// page and the fleet page both run the look-up.
            /// </summary>
            public readonly IrpSite Site = new IrpSite(false, irpSettings: "<add key=\"PCLookUp\" value=\"Y\" />", entSettings: "<add key=\"PCLookUp\" value=\"Y\" />");

            /// <summary>The four addresses IrpSite writes took address ids 1-4 outside their sequence: those drawn.</summary>
            public Program() { for (int i = 0; i < 4; i++) Site.Scalar("SELECT NEXT VALUE FOR dbo.SEQ_MCS_CLIENT_ADDR__UID1"); }
            public void Dispose() => Site.Dispose();
        }

        private readonly IrpSite site;

        public CustomerAddressOverrideTests(Program program) { site = program.Site; }

        [Fact]
        public void A_mailing_address_the_check_refuses_is_overridden_and_saved_marked_so()
        {
            var user = new IrpSite.User(site);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=New%20Client&tabId=11");
            // The exemption box is ticked so the search goes on to the details page with only a
            // TIN and legal name.
            user.Press("Proceed", ("TIN", "550501001"), ("LegalName", "NORTH STAR HAULING"), ("ChkExempCode", "true"));
            // Address 0 is the US physical address, which passes; address 1 is the mailing address
            // in Kingston ON with the code K7L 9Z9, which no CD_POSTAL_CITY row holds.
            user.Press("cmdSubmit", ("BN", "550501001"), ("EmailID", "north@example.com"), ("PrimaryContactName", "JANE DOE"), ("BusinessPhone", "6135551234"),
                ("Addressess[0].AddrLine1", "100 MAIN ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"),
                ("Addressess[1].AddrLine1", "PO BOX 5"), ("Addressess[1].City", "KINGSTON"), ("Addressess[1].Jur", "ON"), ("Addressess[1].Zip", "K7L 9Z9"), ("Addressess[1].Country", "CA"));
            Assert.Contains("40007 Unknown Postal Code [Mailing Address]", user.Text);

            // The override is pressed on the refused page itself, before the details are submitted
            // again.
            user.Press("AddressOverride");
            Assert.Contains("[I] The mailing address is overridden.", user.Text);
            user.Press("cmdSubmit");
            Assert.Contains("NORTH STAR HAULING", user.Text);           // the confirmation, the address not checked again
            Assert.DoesNotContain("40007", user.Text);
            user.Press("Proceed");

            // Only the overridden mailing row carries O; the physical US address of the same
            // customer was checked and carries V.
            Assert.Equal("O", site.Scalar("SELECT A.VALID_ADDRESS_IND FROM dbo.MCS_CLIENT_ADDR A JOIN dbo.MCS_CLIENT C ON C.CAN = A.CAN WHERE C.TIN = 550501001 AND A.ADDR_TYPE = 'M'"));
            Assert.Equal("V", site.Scalar("SELECT A.VALID_ADDRESS_IND FROM dbo.MCS_CLIENT_ADDR A JOIN dbo.MCS_CLIENT C ON C.CAN = A.CAN WHERE C.TIN = 550501001 AND A.ADDR_TYPE = 'P'"));
        }

        [Fact]
        public void A_mailing_address_whose_postal_code_stands_under_its_city_is_saved_checked()
        {
            // Both rows share CITY_CD_UID 550502, which ties K7L 3N6 to Kingston ON; the refused
            // code K7L 9Z9 stays absent, so the other tests still see it refused.
            site.Execute("INSERT INTO dbo.CD_CITY (CITY_CD_UID, CITY, JUR, CD_EFF_DT) VALUES (550502, 'KINGSTON', 'ON', '2020-01-01');"
                + "INSERT INTO dbo.CD_POSTAL_CITY (CITY_CD_UID, POSTAL_CD, JUR, CD_EFF_DT) VALUES (550502, 'K7L 3N6', 'ON', '2020-01-01');");
            var user = new IrpSite.User(site);
            user.Get("/Enterprise/");
            user.Press("Login", ("UserName", "ADMIN"), ("Password", "Admin#2000"));
            user.Get("/Enterprise/PVMenu/ProcessRequest/PROCESS_REQUEST?item=New%20Client&tabId=11");
            user.Press("Proceed", ("TIN", "550501002"), ("LegalName", "SOUTH STAR HAULING"), ("ChkExempCode", "true"));
            user.Press("cmdSubmit", ("BN", "550501002"), ("EmailID", "south@example.com"), ("PrimaryContactName", "JOHN DOE"), ("BusinessPhone", "6135554321"),
                ("Addressess[0].AddrLine1", "200 MAIN ST"), ("Addressess[0].City", "COLUMBUS"), ("Addressess[0].Jur", "OH"), ("Addressess[0].Zip", "43215"),
                ("Addressess[1].AddrLine1", "PO BOX 7"), ("Addressess[1].City", "KINGSTON"), ("Addressess[1].Jur", "ON"), ("Addressess[1].Zip", "K7L 3N6"), ("Addressess[1].Country", "CA"));
            Assert.DoesNotContain("Unknown Postal Code", user.Text);
            user.Press("Proceed");

            // V here, against O in the override test, shows the indicator follows whether the
            // look-up passed.
            Assert.Equal("V", site.Scalar("SELECT A.VALID_ADDRESS_IND FROM dbo.MCS_CLIENT_ADDR A JOIN dbo.MCS_CLIENT C ON C.CAN = A.CAN WHERE C.TIN = 550501002 AND A.ADDR_TYPE = 'M'"));
        }

        /// <summary>NEW ACCOUNT's fleet page: its mailing address refused by the check, Override Address (AddrOverRideDisplay, which the page did not draw) takes it, the fleet is saved with it marked overridden.</summary>
        [Fact]
        public void A_fleets_mailing_address_the_check_refuses_is_overridden_and_saved_marked_so()
        {
            IrpSite.User user = site.SignIn();
            user.Menu("NEW ACCOUNT");
            // The account inquiry finds the seeded account 500002, then the status date and the
            // next proceed lead to the fleet page.
            user.Press("TBL_FOOT_SEARCH", ("AccountNo", "500002"));
            user.Press("ACCOUNT_INQUIRY_SEARCH_AND_ACCOUNT_DETAIL_PROCEED", ("StatusEffectiveDate", IrpSite.Today));
            user.Press("BUTTON_PROCEED");
            // The postal code is written without its space, K7L9Z9, and is refused just the same.
            user.Press("Proceed", ("ContactName", "JOHN SMITH"), ("PhoneNumber", "6145550100"), ("FltType", "FOR"), ("CommodityClass", "A"), ("InsuranceCompany", "STATE INS"),
                ("PolicyNbr", "P123"), ("InsuranceExpiryDate", System.DateTime.Today.AddYears(1).ToString("MM/dd/yyyy")), ("IftaAcctNbr", "OH123456789"), ("FltStatus", "A"),
                ("Addressess[1].AddrLine1", "PO BOX 5"), ("Addressess[1].City", "KINGSTON"), ("Addressess[1].Jur", "ON"), ("Addressess[1].Zip", "K7L9Z9"), ("Addressess[1].Country", "CA"));
            Assert.Contains("40007 Unknown Postal Code [Mailing Address]", user.Messages());

            user.Press("AddrOverRideDisplay");
            Assert.Contains("[I] The mailing address is overridden.", user.Messages());
            user.Press("Proceed");                                      // the fleet's confirmation, the address not checked again
            Assert.DoesNotContain("40007 Unknown Postal Code [Mailing Address]", user.Messages());
            user.Press("Button_Proceed");
            // The fleet's addresses live in MCS_FL_ADDR, keyed by CAN and ADDR_TYPE_IND rather
            // than the customer address table.
            Assert.Equal("O", site.Scalar("SELECT VALID_ADDRESS_IND FROM dbo.MCS_FL_ADDR WHERE CAN = 500002 AND ADDR_TYPE_IND = 'M'"));
        }
    }
}

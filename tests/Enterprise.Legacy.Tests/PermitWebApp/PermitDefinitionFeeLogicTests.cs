/*
 * Drives one new permit type, SN75, through the administrator's definition wizard in a single
 * visit. The general page saves it, the fee logic page takes its fees, and the conditions page
 * completes it. Each step reads a page through the shared site fixture and posts it back with the
 * visit's cookies. It then checks the redirect's Location, the returned HTML, or the rows the
 * database holds. The steps must run in this order, because each postback carries the hidden
 * fields of the page read just before it.
 */
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>The permit definition's wizard as an administrator runs it: general, fees and logic, conditions.</summary>
    [Collection("PermitSite")]
    public class PermitDefinitionFeeLogicTests
    {
        /// <summary>
        /// The three wizard pages, relative to the site's BaseUrl.
        /// </summary>
        const string General = "Permit/PermitDefinitionGeneral.aspx", FeeLogic = "Permit/PermitDefinitionFeeLogic.aspx", Conditions = "Permit/PermitDefinitionCondition.aspx";
        readonly PermitSite site;
        public PermitDefinitionFeeLogicTests(PermitSite site) { this.site = site; }

        /// <summary>
        /// Builds the alternating name/value pairs of one Add Fee postback. Only type, amount and
        /// logic vary, and the dates are fixed. A fixed fee passes an empty logic and a dynamic one
        /// an empty amount.
        /// </summary>
        static string[] Fee(string type, string amount, string logic) => new[] { "ctl00$MainContent$ddlFeeType", type, "ctl00$MainContent$txtEffDate", "01/01/2026",
            "ctl00$MainContent$txtExpDate", "31/12/2099", "ctl00$MainContent$txtFeeAmt", amount, "ctl00$MainContent$txtFeeLogic", logic, "ctl00$MainContent$btnAddFee", "Add Fee" };

        [Fact]
        public void ANewPermitTypesFeesAreAddedOnTheFeeLogicPageAndTheWizardGoesOnToItsConditions()
        {
            var visit = new PermitSite.Visit();
            // Hands ADMIN on with the PermitDefGeneral function so that the visit's cookies carry
            // his session. Only the cookies matter, so the response is closed unread.
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", irpFunction: "PermitDefGeneral"), visit).Close();
            // The category list posts back on change (it is the __EVENTTARGET), so SN is picked
            // first to get the page that the Proceed below must be posted from.
            string page = PermitSite.Body(site.PostBack(General, visit, PermitSite.Body(site.Get(General, visit)), "__EVENTTARGET", "ctl00$MainContent$ddlPermitCategory",
                "ctl00$MainContent$ddlPermitCategory", "SN", "ctl00$MainContent$LoadPanel", "rdoLoadPanelOpt2"));
            // A blank duration with unit D is accepted. Proceed answers with a redirect rather
            // than a page, so only its Location is checked.
            using (var response = site.PostBack(General, visit, page, "ctl00$MainContent$ddlPermitCategory", "SN", "ctl00$MainContent$LoadPanel", "rdoLoadPanelOpt1",
                "ctl00$MainContent$txtPermitCode", "SN75", "ctl00$MainContent$txtPermitNameEn", "SINGLE 75", "ctl00$MainContent$txtPermitNameFr", "PERMIS 75",
                "ctl00$MainContent$txtDuration", "", "ctl00$MainContent$ddlDuration", "D", "ctl00$MainContent$btnProceed", "Proceed"))
                Assert.EndsWith("/Permit/PermitDefinitionFeeLogic.aspx", response.Headers["Location"]);

            // The pending version has no fees yet; the fixed fee types are offered.
            page = PermitSite.Body(site.Get(FeeLogic, visit));
            Assert.Contains("<option value=\"NPF\">NEW PERMIT</option>", page);
            // The type is offered in the list but is not yet a grid row, which the fees below
            // render as "NPF - NEW PERMIT".
            Assert.DoesNotContain("NPF - NEW PERMIT", page);

            // A fixed fee is added to version 1 and listed; the same fee type again is refused, as is a fee logic that does not compile.
            page = PermitSite.Body(site.PostBack(FeeLogic, visit, page, Fee("NPF", "45.00", "")));
            Assert.Contains("NPF - NEW PERMIT", page);
            Assert.Contains(">45.00<", page);
            // Posted from the page after the first add, whose grid already holds NPF. The
            // refusal's page is not kept, so the next post starts from the same grid.
            Assert.Contains("GEN4204 : NEW PERMIT is already in the list.", PermitSite.Body(site.PostBack(FeeLogic, visit, page, Fee("NPF", "50.00", ""))));
            Assert.Contains("Unexpected symbol", PermitSite.Body(site.PostBack(FeeLogic, visit, page, Fee("ODF", "", "return 10 * Length +;"))));
            // ODF with a blank amount and logic that compiles is listed as a dynamic fee.
            page = PermitSite.Body(site.PostBack(FeeLogic, visit, page, Fee("ODF", "", "return 10 * Length;")));
            Assert.Contains("D - DYNAMIC", page);
            // The count proves the fixed fee was stored under SN75's version 1 with ADM_FEE 45.
            Assert.Equal(1, site.Scalar("SELECT COUNT(*) FROM coo.MCS_PERMIT_DEF_FEE WHERE PERMIT_CD = 'SN75' AND PERMIT_SEQ_NBR = 1 AND FEE_TYPE = 'NPF' AND ADM_FEE = 45"));
            Assert.Equal("return 10 * Length;", site.Scalar("SELECT FEE_CAL_LOGIC FROM coo.MCS_PERMIT_DEF_FEE WHERE PERMIT_CD = 'SN75' AND PERMIT_SEQ_NBR = 1 AND FEE_TYPE = 'ODF'"));

            // Proceed goes on to the conditions, whose Proceed completes the definition and returns to the permit home.
            using (var response = site.PostBack(FeeLogic, visit, page, "ctl00$MainContent$btnProceed", "Proceed"))
                Assert.EndsWith("/Permit/PermitDefinitionCondition.aspx", response.Headers["Location"]);
            // The conditions page is read by GET after the redirect, so its own hidden fields
            // exist to post back.
            page = PermitSite.Body(site.Get(Conditions, visit));
            using (var response = site.PostBack(Conditions, visit, page, "ctl00$MainContent$btnProceed", "Proceed"))
                Assert.EndsWith("/ODOW_Default.aspx", response.Headers["Location"]);
            // C marks the definition complete. The general page leaves a new version at P.
            Assert.Equal("C", site.Scalar("SELECT TRANS_STAT_IND FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = 'SN75' AND PERMIT_SEQ_NBR = 1"));
        }
    }
}

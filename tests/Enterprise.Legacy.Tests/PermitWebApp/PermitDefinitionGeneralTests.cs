/*
 * Tests the permit definition's general page for an administrator through WebForms postbacks
 * against the shared site fixture. The tests cover saving a new type and a new version, refusing
 * blank counts, and the roles, documents, load details and special fields grids. Each test opens
 * its own visit and reaches the page with a category picked. It then posts back the last page read
 * together with the fields it changes, so every post depends on the one before. Results are
 * checked in the returned HTML, in the redirect's Location, and in rows read back with Scalar.
 * Each test saves under its own permit code, so one test's rows never meet another's queries.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>The permit definition's general page as an administrator runs it: a new permit type, a new version of it.</summary>
    [Collection("PermitSite")]
    public class PermitDefinitionGeneralTests
    {
        /// <summary>
        /// The general page, relative to the site's BaseUrl.
        /// </summary>
        const string Page = "Permit/PermitDefinitionGeneral.aspx";
        readonly PermitSite site;
        public PermitDefinitionGeneralTests(PermitSite site) { this.site = site; }

        /// <summary>ADMIN handed on from 004's menu function PermitDefGeneral; the page with the single-trip category picked.</summary>
        string SingleTripCategory(PermitSite.Visit visit)
        {
            // The hand-on comes before the GET so that the visit's cookies hold ADMIN's session
            // when the page is read.
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", irpFunction: "PermitDefGeneral"), visit).Close();
            string page = PermitSite.Body(site.Get(Page, visit));
            Assert.Contains("<option value=\"SN\">SINGLE</option>", page);
            // Picking the category is a postback with the list as __EVENTTARGET. The page returned
            // is the one every later post in a test starts from.
            return PermitSite.Body(site.PostBack(Page, visit, page, "__EVENTTARGET", "ctl00$MainContent$ddlPermitCategory",
                "ctl00$MainContent$ddlPermitCategory", "SN", "ctl00$MainContent$LoadPanel", "rdoLoadPanelOpt2"));
        }

        // The load panel's radio a browser posts: the page checks option 2 (annual load details) for the annual category, option 1
        // (one load) for the single-trip one.
        static string Proceed(string name, string duration) => "ctl00$MainContent$ddlPermitCategory|SN|ctl00$MainContent$LoadPanel|rdoLoadPanelOpt1"
            + "|ctl00$MainContent$txtPermitCode|SN73|ctl00$MainContent$txtPermitNameEn|" + name + "|ctl00$MainContent$txtPermitNameFr|PERMIS 73"
            + "|ctl00$MainContent$txtDuration|" + duration + "|ctl00$MainContent$ddlDuration|D|ctl00$MainContent$btnProceed|Proceed";

        /// <summary>
        /// Saves SN73 as version 1. It then picks the type again and saves a changed name and
        /// duration, which becomes version 2.
        /// </summary>
        [Fact]
        public void ANewPermitTypeIsSavedAndItsNextVersionReadsItBack()
        {
            var visit = new PermitSite.Visit();
            string page = SingleTripCategory(visit);

            // A blank English name is refused, nothing is saved.
            page = PermitSite.Body(site.PostBack(Page, visit, page, Proceed("", "").Split('|')));
            Assert.Contains("GEN4223 : Permit Name EN is required.", page);
            // A count of 0 shows the refusal comes before anything is stored.
            Assert.Equal(0, site.Scalar("SELECT COUNT(*) FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = 'SN73'"));

            // Proceed saves version 1 (pending until its fees and conditions) and goes on to the fee logic tab.
            using (var response = site.PostBack(Page, visit, page, Proceed("SINGLE 73", "").Split('|')))
                Assert.EndsWith("/Permit/PermitDefinitionFeeLogic.aspx", response.Headers["Location"]);
            // Name, PERMIT_STAT_IND and TRANS_STAT_IND joined with slashes. Here A/P: the version
            // is still pending.
            Assert.Equal("SINGLE 73/A/P", site.Scalar("SELECT PERMIT_NAME + '/' + PERMIT_STAT_IND + '/' + TRANS_STAT_IND FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = 'SN73' AND PERMIT_SEQ_NBR = 1"));
            // The definition's properties are rows keyed by PROP_ID. The one checked here holds
            // the category's name.
            Assert.Equal("SINGLE", site.Scalar("SELECT PROP_VAL FROM coo.CD_PERMIT_DEF WHERE PERMIT_CD = 'SN73' AND PERMIT_SEQ_NBR = 1 AND PROP_ID = 101"));

            // The type is listed now; picking it shows what was saved, and a changed duration is saved as version 2.
            page = SingleTripCategory(visit);
            Assert.Contains("<option value=\"SN73\">SINGLE 73</option>", page);
            // Picking the type is its own postback with ddlPermitType as __EVENTTARGET. It loads
            // the saved values into the form.
            page = PermitSite.Body(site.PostBack(Page, visit, page, "__EVENTTARGET", "ctl00$MainContent$ddlPermitType",
                "ctl00$MainContent$ddlPermitCategory", "SN", "ctl00$MainContent$ddlPermitType", "SN73", "ctl00$MainContent$LoadPanel", "rdoLoadPanelOpt1"));
            // Either attribute order passes, since the regex accepts the value before or after the
            // name.
            Assert.Matches(new Regex("value=\"SINGLE 73\"[^>]*txtPermitNameEn|txtPermitNameEn\"[^>]*value=\"SINGLE 73\""), page);
            // The appended ddlPermitType SN73 turns this into a save of the existing type.
            // Duration 30 with unit D comes back below as "30 DAYS". Only the 302 is checked, not
            // where it leads.
            using (var response = site.PostBack(Page, visit, page, (Proceed("SINGLE 73 LONG", "30") + "|ctl00$MainContent$ddlPermitType|SN73").Split('|')))
                Assert.Equal(302, (int)response.StatusCode);
            Assert.Equal("30 DAYS", site.Scalar("SELECT PROP_VAL FROM coo.CD_PERMIT_DEF WHERE PERMIT_CD = 'SN73' AND PERMIT_SEQ_NBR = 2 AND PROP_ID = 102"));
            Assert.Equal("SINGLE 73 LONG", site.Scalar("SELECT PERMIT_NAME FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = 'SN73' AND PERMIT_SEQ_NBR = 2"));
        }

        /// <summary>Replace, hold and amendment allowed with their counts left blank: each blank box is refused by its label, nothing saved.</summary>
        [Fact]
        public void AllowedReplaceHoldAndAmendmentWithoutTheirCountsAreRefused()
        {
            var visit = new PermitSite.Visit();
            // Replace swaps only the code SN73 for SN74, and the French name stays PERMIS 73. The
            // three boxes are posted as "on", as a browser sends a ticked checkbox. The count
            // boxes are never posted at all.
            string page = PermitSite.Body(site.PostBack(Page, visit, SingleTripCategory(visit), (Proceed("SINGLE 74", "").Replace("SN73", "SN74")
                + "|ctl00$MainContent$chkAllowReplace|on|ctl00$MainContent$chkAllowHold|on|ctl00$MainContent$chkAllowAmendment|on").Split('|')));

            // Four messages on one page show that every blank count is reported at once, with hold
            // bringing two of them.
            Assert.Contains("GEN4223 : No Of Amendments is required.", page);
            Assert.Contains("GEN4223 : No Of Replace is required.", page);
            Assert.Contains("GEN4223 : Hold Duration is required.", page);
            Assert.Contains("GEN4223 : No Of Times Hold is required.", page);
            // Nothing is stored for SN74 while any count is refused.
            Assert.Equal(0, site.Scalar("SELECT COUNT(*) FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = 'SN74'"));
        }

        /// <summary>Two roles added to the roles grid, the first picked for update, the second ticked and deleted: the first stays.</summary>
        [Fact]
        public void DeletingATickedRoleKeepsThePickedOne()
        {
            var visit = new PermitSite.Visit();
            // Keep is reposted on every step so the category and load panel stay as picked,
            // alongside the fields each step changes.
            const string Keep = "ctl00$MainContent$ddlPermitCategory|SN|ctl00$MainContent$LoadPanel|rdoLoadPanelOpt1";
            string page = PermitSite.Body(site.PostBack(Page, visit, SingleTripCategory(visit), (Keep + "|ctl00$MainContent$ddlRoles|ADMINISTRATOR|ctl00$MainContent$btnRoleAddDoc|Role Add Doc").Split('|')));
            // Posted from the page after the first add, so the grid ends with both roles.
            page = PermitSite.Body(site.PostBack(Page, visit, page, (Keep + "|ctl00$MainContent$ddlRoles|WEB USER|ctl00$MainContent$btnRoleAddDoc|Role Add Doc").Split('|')));
            // The role link's postback target is read from the rendered __doPostBack call, where
            // the quote is HTML-encoded as &#39;. Match takes the first such link, so the row
            // picked is the grid's first, ADMINISTRATOR.
            page = PermitSite.Body(site.PostBack(Page, visit, page, ("__EVENTTARGET|" + Regex.Match(page, "__doPostBack\\(&#39;([^&]*lbtnRoleName)").Groups[1].Value + "|" + Keep).Split('|')));
            // Index 1 is the second row's delete box, WEB USER's. Its full generated name is
            // needed because posted fields go by name.
            string webUserBox = Regex.Matches(page, "name=\"([^\"]*gvUserRoles[^\"]*chkDelete)\"")[1].Groups[1].Value;
            // Only WEB USER's box is ticked when Role Delete is posted.
            page = PermitSite.Body(site.PostBack(Page, visit, page, (Keep + "|" + webUserBox + "|on|ctl00$MainContent$btnRoleDelete|Role Delete").Split('|')));
            Assert.Contains(">ADMINISTRATOR</a>", page);
            Assert.DoesNotContain(">WEB USER</a>", page);
        }

        /// <summary>A document the definition asks for: picked into the document grid (once only), marked for new applications,
        /// saved with the definition (Done: complete, back to the main menu) and shown again when the type is picked.</summary>
        [Fact]
        public void ADocumentAddedToTheGridIsSavedWithTheDefinition()
        {
            var visit = new PermitSite.Visit();
            const string Keep = "ctl00$MainContent$ddlPermitCategory|SN|ctl00$MainContent$LoadPanel|rdoLoadPanelOpt1";
            string page = PermitSite.Body(site.PostBack(Page, visit, SingleTripCategory(visit),
                (Keep + "|ctl00$MainContent$ddlDocType|OTHR|ctl00$MainContent$btnAddDoc|Add Doc").Split('|')));
            // The new-application box's name is read from the grid, because it is generated from
            // the row's naming container.
            string newBox = Regex.Match(page, "name=\"([^\"]*grvDocCollection[^\"]*chkNew)\"").Groups[1].Value;
            // Groups[1].Value is "" when nothing matched, so this proves the row and its box
            // rendered.
            Assert.NotEqual("", newBox);
            Assert.Contains(">OTHER<", page);

            // The same type again is refused.
            Assert.Contains("This document is already in the list.", PermitSite.Body(site.PostBack(Page, visit, page,
                (Keep + "|ctl00$MainContent$ddlDocType|OTHR|ctl00$MainContent$btnAddDoc|Add Doc").Split('|'))));

            // Done, unlike Proceed, saves and completes in one post and returns to ODOW_Default.
            // The new-application box is ticked here.
            using (var response = site.PostBack(Page, visit, page, (Keep + "|ctl00$MainContent$txtPermitCode|SN62|ctl00$MainContent$txtPermitNameEn|SINGLE 62"
                + "|ctl00$MainContent$txtPermitNameFr|PERMIS 62|ctl00$MainContent$txtDuration||ctl00$MainContent$ddlDuration|D|" + newBox + "|on|ctl00$MainContent$btnDone|Done").Split('|')))
                Assert.EndsWith("/ODOW_Default.aspx", response.Headers["Location"]);
            // C straight away: no fee or conditions step was needed.
            Assert.Equal("C", site.Scalar("SELECT TRANS_STAT_IND FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = 'SN62' AND PERMIT_SEQ_NBR = 1"));
            // With only chkNew ticked, the stored MANDATORY_F is YNNNNN.
            Assert.Equal("OTHR/OTHER/YNNNNN", site.Scalar("SELECT DOC_NAME + '/' + DOC_DESC + '/' + MANDATORY_F FROM coo.MCS_PERMIT_DEF_DOC WHERE PERMIT_CD = 'SN62' AND PERMIT_SEQ_NBR = 1"));

            // Reads the definition back through a fresh hand-on, category pick and type pick.
            page = SingleTripCategory(visit);
            page = PermitSite.Body(site.PostBack(Page, visit, page, "__EVENTTARGET", "ctl00$MainContent$ddlPermitType",
                "ctl00$MainContent$ddlPermitCategory", "SN", "ctl00$MainContent$ddlPermitType", "SN62", "ctl00$MainContent$LoadPanel", "rdoLoadPanelOpt1"));
            // The saved box comes back checked.
            Assert.Matches(new Regex("chkNew\"[^>]*checked"), page);
        }

        /// <summary>A load the definition allows (project loads, option 3): added to the load detail grid (once only), picked and
        /// updated, saved with the definition, an absent limit (the multi-lane width) shown as N/A.</summary>
        [Fact]
        public void ALoadDetailAddedToTheGridIsSavedWithTheDefinition()
        {
            var visit = new PermitSite.Visit();
            const string Keep = "ctl00$MainContent$ddlPermitCategory|SN|ctl00$MainContent$LoadPanel|rdoLoadPanelOpt3";
            // Clicking option 3 is a postback with its radio as __EVENTTARGET, which fills the
            // load category list.
            string page = PermitSite.Body(site.PostBack(Page, visit, SingleTripCategory(visit), ("__EVENTTARGET|ctl00$MainContent$rdoLoadPanelOpt3|" + Keep).Split('|')));
            Assert.Contains("<option value=\"C\">CARRYING</option>", page);
            // txtMultiLane is never posted: that is the absent limit. chkStdAnnual is the one
            // weight box ticked.
            string load = Keep + "|ctl00$MainContent$ddlLoadCategory|C|ctl00$MainContent$txtTwoLane|3.7|ctl00$MainContent$txtMaxHeight|4.5"
                + "|ctl00$MainContent$txtMaxLoadLength|23|ctl00$MainContent$chkStdAnnual|on|ctl00$MainContent$txtAuthMvtOfE|STEEL BEAMS"
                + "|ctl00$MainContent$txtAuthMvtOfF|POUTRES|ctl00$MainContent$btnAddLoadDetails|Add Load Details";
            page = PermitSite.Body(site.PostBack(Page, visit, page, load.Split('|')));
            Assert.Contains(">CARRYING</a>", page);
            // The missing multi-lane width shows as N/A in the grid.
            Assert.Contains(">N/A<", page);
            // The same load posted again from that page is refused.
            Assert.Contains("A load with the same", PermitSite.Body(site.PostBack(Page, visit, page, load.Split('|'))));

            // The row picked (its category's link) comes back into the form, and its update replaces it.
            string select = Regex.Match(page, "__doPostBack\\(&#39;([^&]*lnkbtnLoadCategoryString)").Groups[1].Value;
            page = PermitSite.Body(site.PostBack(Page, visit, page, ("__EVENTTARGET|" + select + "|" + Keep).Split('|')));
            Assert.Contains("value=\"STEEL BEAMS\" name=\"ctl00$MainContent$txtAuthMvtOfE\"", page);
            // "|4.5|" matches only the height value between its pipes, so height becomes 5.2. The
            // Add button is swapped for Update.
            page = PermitSite.Body(site.PostBack(Page, visit, page, load.Replace("|4.5|", "|5.2|").Replace("btnAddLoadDetails|Add Load Details", "btnUpdateLoadDetails|Update Load Details").Split('|')));
            Assert.Contains(">5.2<", page);

            // Proceed saves the definition with the grid's one row as SN61's version 1.
            using (var response = site.PostBack(Page, visit, page, (Keep + "|ctl00$MainContent$txtPermitCode|SN61|ctl00$MainContent$txtPermitNameEn|SINGLE 61"
                + "|ctl00$MainContent$txtPermitNameFr|PERMIS 61|ctl00$MainContent$txtDuration||ctl00$MainContent$ddlDuration|D|ctl00$MainContent$btnProceed|Proceed").Split('|')))
                Assert.EndsWith("/Permit/PermitDefinitionFeeLogic.aspx", response.Headers["Location"]);
            // CAST lets the numbers join the string. Expected: two-lane 3.7, multi-lane 0 (the
            // N/A), height 5.2 from the update, length 23, and WEIGHT_STD_ONLY Y.
            Assert.Equal("CARRYING/3.7/0/5.2/23/Y/STEEL BEAMS", site.Scalar("SELECT LOAD_CATEGORY_E + '/' + CAST(ALLWD_WIDTH_TWO_LANE AS VARCHAR) + '/' + CAST(ALLWD_WIDTH_MULTI_LANE AS VARCHAR)"
                + " + '/' + CAST(ALLWD_HEIGHT AS VARCHAR) + '/' + CAST(ALLWD_LENGTH AS VARCHAR) + '/' + WEIGHT_STD_ONLY + '/' + AUTHORIZING_LOAD_DESC_E FROM coo.MCS_PERMIT_LOAD_CHART WHERE PERMIT_CD = 'SN61' AND PERMIT_SEQ_NBR = 1"));
        }

        /// <summary>An annual type's load detail (category AN: the annual load categories and sub-categories, ALOADCAT/ALOADSCT) saved with it.</summary>
        [Fact]
        public void AnAnnualLoadDetailIsSavedWithTheDefinition()
        {
            var visit = new PermitSite.Visit();
            // No SingleTripCategory here, since this test picks category AN, posted with load
            // panel option 2.
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", irpFunction: "PermitDefGeneral"), visit).Close();
            const string Keep = "ctl00$MainContent$ddlPermitCategory|AN|ctl00$MainContent$LoadPanel|rdoLoadPanelOpt2";
            // The category's change postback fills the annual load categories.
            string page = PermitSite.Body(site.PostBack(Page, visit, PermitSite.Body(site.Get(Page, visit)), ("__EVENTTARGET|ctl00$MainContent$ddlPermitCategory|" + Keep).Split('|')));
            Assert.Contains(">EQUIPMENT</option>", page);
            // Changing the load category is a postback that fills the sub-category list.
            page = PermitSite.Body(site.PostBack(Page, visit, page, ("__EVENTTARGET|ctl00$MainContent$ddlLoadCategory|ctl00$MainContent$ddlLoadCategory|EQP|" + Keep).Split('|')));
            Assert.Contains(">CRANE</option>", page);
            string load = Keep + "|ctl00$MainContent$ddlLoadCategory|EQP|ctl00$MainContent$ddlSubCategory|CRN|ctl00$MainContent$txtTwoLane|3.7"
                + "|ctl00$MainContent$txtMultiLane|4.2|ctl00$MainContent$txtMaxHeight|4.5|ctl00$MainContent$txtMaxLoadLength|23|ctl00$MainContent$txtAuthMvtOfE|MOBILE CRANES"
                + "|ctl00$MainContent$txtAuthMvtOfF|GRUES|ctl00$MainContent$btnAddLoadDetails|Add Load Details";
            // No weight box ticked is refused with GEN4075. The page is not kept, so the next post
            // adds the box to the same state.
            Assert.Contains("GEN4075 : Load Details: tick at least one weight.", PermitSite.Body(site.PostBack(Page, visit, page, load.Split('|'))));
            page = PermitSite.Body(site.PostBack(Page, visit, page, (load + "|ctl00$MainContent$chkStdAnnual|on").Split('|')));
            // An annual duration, 12 with unit M, is posted with Proceed.
            using (var response = site.PostBack(Page, visit, page, (Keep + "|ctl00$MainContent$txtPermitCode|AN61|ctl00$MainContent$txtPermitNameEn|ANNUAL 61"
                + "|ctl00$MainContent$txtPermitNameFr|ANNUEL 61|ctl00$MainContent$txtDuration|12|ctl00$MainContent$ddlDuration|M|ctl00$MainContent$btnProceed|Proceed").Split('|')))
                Assert.EndsWith("/Permit/PermitDefinitionFeeLogic.aspx", response.Headers["Location"]);
            Assert.Equal("EQUIPMENT/CRANE", site.Scalar("SELECT LOAD_CATEGORY_E + '/' + LOAD_SUB_CATEGORY_E FROM coo.MCS_PERMIT_LOAD_CHART WHERE PERMIT_CD = 'AN61' AND PERMIT_SEQ_NBR = 1"));
        }

        /// <summary>A special field the permit type adds to the application (a text box on the permit screen's details): added to
        /// its grid (its name once only), saved with the definition.</summary>
        [Fact]
        public void ASpecialFieldAddedToTheGridIsSavedWithTheDefinition()
        {
            var visit = new PermitSite.Visit();
            const string Keep = "ctl00$MainContent$ddlPermitCategory|SN|ctl00$MainContent$LoadPanel|rdoLoadPanelOpt1";
            // Changing the screen is a postback that fills its section list.
            string page = PermitSite.Body(site.PostBack(Page, visit, SingleTripCategory(visit),
                (Keep + "|__EVENTTARGET|ctl00$MainContent$ddlScreen|ctl00$MainContent$ddlScreen|PMTSCR").Split('|')));
            Assert.Contains("<option value=\"PMTDET\">PERMIT DETAILS</option>", page);
            string field = Keep + "|ctl00$MainContent$ddlScreen|PMTSCR|ctl00$MainContent$ddlSection|PMTDET"
                + "|ctl00$MainContent$txtFieldName|CARGO DESC|ctl00$MainContent$txtFieldNameFr|DESC CARGAISON|ctl00$MainContent$ddlFieldType|T"
                + "|ctl00$MainContent$ddlFieldStatus|A|ctl00$MainContent$ddlFieldDataType|T|ctl00$MainContent$txtMaxLength|30"
                + "|ctl00$MainContent$ddlFieldRow|1|ctl00$MainContent$ddlColumn|1|ctl00$MainContent$btnAddField|Add Field";
            // The field's name, CARGO DESC, becomes the grid row's link text.
            page = PermitSite.Body(site.PostBack(Page, visit, page, field.Split('|')));
            Assert.Contains(">CARGO DESC</a>", page);
            // The same name posted again is refused.
            Assert.Contains("CARGO DESC is already in the list.", PermitSite.Body(site.PostBack(Page, visit, page, field.Split('|'))));

            using (var response = site.PostBack(Page, visit, page, (Keep + "|ctl00$MainContent$txtPermitCode|SN64|ctl00$MainContent$txtPermitNameEn|SINGLE 64"
                + "|ctl00$MainContent$txtPermitNameFr|PERMIS 64|ctl00$MainContent$txtDuration||ctl00$MainContent$ddlDuration|D|ctl00$MainContent$btnProceed|Proceed").Split('|')))
                Assert.EndsWith("/Permit/PermitDefinitionFeeLogic.aspx", response.Headers["Location"]);
            // The CASTs let the numeric screen and user control ids join the string. The check
            // covers both names, type, status and those ids.
            Assert.Equal("CARGO DESC/DESC CARGAISON/T/A/301/401", site.Scalar("SELECT FIELD_NAME + '/' + FIELD_NAME_F + '/' + FIELD_TYPE + '/' + FIELD_STAT_IND + '/' + CAST(SCREEN_ID AS VARCHAR)"
                + " + '/' + CAST(USERCONTROL_ID AS VARCHAR) FROM coo.MCS_PERMIT_SPL_FIELD WHERE PERMIT_CD = 'SN64' AND PERMIT_SEQ_NBR = 1"));
        }
    }
}

using Xunit;

namespace Enterprise.Legacy.Tests.PermitWebApp
{
    /// <summary>Reprint a permit as a clerk runs it: handed on with the reprint function, the carrier's issued permit found.</summary>
    [Collection("PermitSite")]
    public class ReprintPermitTests
    {
        const string Page = "Reprint/ReprintPermit.aspx";
        readonly PermitSite site;
        public ReprintPermitTests(PermitSite site) { this.site = site; }

        PermitSite.Visit ClerkAtReprint(out string page)
        {
            var visit = new PermitSite.Visit();
            var entry = site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "ReprintPermitSearch"), visit);
            Assert.EndsWith("/" + Page, entry.Headers["Location"]);
            entry.Close();
            page = PermitSite.Body(site.Get(Page, visit));
            return visit;
        }

        [Fact]
        public void TheCarriersIssuedPermitIsFoundForReprint()
        {
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7411, 1, 'REPRINT HAULING', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT, PERMIT_EXP_DT, PERMIT_STATUS) " +
                "VALUES (7411, 'AN01', 2026, 1, 1, 0, '2026-01-01', '2026-12-31', 'I')");
            site.Sql("INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, PERMIT_NBR, PERMIT_SEQ_NBR, APPLICATION_NBR, LAST_UPD_USERID) " +
                "VALUES (7411, 'AN01', 2026, 1, 1, 0, 'APR', 'C', 'AN26000411', 1, 7411, 'CLERK')");
            var visit = ClerkAtReprint(out string page);
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$txtAccountNbr", "7411", "ctl00$MainContent$btnSearch", "Search"));
            Assert.Contains("AN26000411", page);
            Assert.Contains("REPRINT HAULING", page);
            Assert.Contains("NEW PERMIT", page);

            // An account without an issued permit finds none.
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$txtAccountNbr", "7412", "ctl00$MainContent$btnSearch", "Search"));
            Assert.Contains("No account matches the search.", page);
            Assert.DoesNotContain("AN26000411", page);
        }

        [Fact]
        public void TheCheckedPermitIsGeneratedAsItsDocument()
        {
            // The carrier's annual application as the clerk enters it (its load: three axles), then issued as AN26000413.
            site.Sql("INSERT INTO dbo.MCS_CLIENT (CAN, UID1, CLIENT_STATUS, CLIENT_TYPE, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7413, 1, 'A', 'B', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO dbo.MCS_BUS_CLIENT (CAN, UID1, BUS_NAME, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7413, 1, 'REPRINT CRANES', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO coo.MCS_PERMIT_CLIENT (ACCOUNT_NBR, ACCOUNT_UID, MCS_CAN, MCS_CLIENT_UID, AC_STAT_IND, AC_STAT_EFF_DT, OTHER_VIOLATION_F, LAST_UPD_TS, LAST_UPD_USERID) VALUES (7413, 1, 7413, 1, 'A', GETDATE(), 'N', GETDATE(), 'TEST')");
            site.Sql("INSERT INTO coo.MCS_PERMIT_ADDR (ACCOUNT_NBR, ADDR_UID, ADDR_TYPE_IND, ADDR_LINE1, CITY, JUR, COUNTRY, ZIP) VALUES (7413, 1, 'P', '9 DOCK ROAD', 'SUDBURY', 'ON', 'CA', 'P3A1A1')");
            var clerk = new PermitSite.Visit();
            site.Get("ODOWEnterprise.aspx?MCSToken=" + site.HandOn("ADMIN", "NewPermit-AN01"), clerk).Close();
            site.PostBack("Permit/PermitSearchPage.aspx", clerk, PermitSite.Body(site.Get("Permit/PermitSearchPage.aspx", clerk)),
                "ctl00$MainContent$txtLegalName", "REPRINT CRANES", "ctl00$MainContent$btnProceed", "Proceed").Close();
            site.PostBack("Permit/PermitDetails.aspx", clerk, PermitSite.Body(site.Get("Permit/PermitDetails.aspx", clerk)),
                "ctl00$MainContent$txtEffDate", "28/12/2026", "ctl00$MainContent$btnProceed", "Proceed").Close();
            const string axle = "ctl00$MainContent$UCAxleDescriptionEdit$", load = "ctl00$MainContent$UCSingleLoadDetailsEdit$";
            string page = PermitSite.Body(site.PostBack("LoadDimension/LoadDimensionDetails.aspx", clerk, PermitSite.Body(site.Get("LoadDimension/LoadDimensionDetails.aspx", clerk)),
                axle + "txtNoOfAxles", "3", axle + "btnNoOfAxles", "No Of Axles", load + "rbtnListLoadDescription", "T"));
            var form = new System.Collections.Generic.List<string> { axle + "txtNoOfAxlesPowerUnit", "3", "ctl00$MainContent$btnProceed", "Proceed", load + "rbtnListLoadDescription", "T", load + "ddlSLoadType", "CND" };
            var rows = System.Text.RegularExpressions.Regex.Matches(page, "name=\"(" + System.Text.RegularExpressions.Regex.Escape(axle) + "lsvAxleDtlEdit\\$ctl\\d+\\$)ddlEquipmentType\"");
            for (int i = 0; i < 3; i++)
            {
                string row = rows[i].Groups[1].Value;
                form.AddRange(new[] { row + "ddlEquipmentType", i == 0 ? "STA" : "DRA", row + "txtNoOfTire", i == 0 ? "2" : "4", row + "txtMfgRate", "9000",
                    row + "txtTireSize", "11", row + "txtTireRate", "9000", row + "txtRequestedWeight", i == 0 ? "5000" : "9000" });
                if (i < 2) form.AddRange(new[] { row + "txtIntraAxleSpacing", i == 0 ? "3.5" : "1.3" });
            }
            page = PermitSite.Body(site.PostBack("LoadDimension/LoadDimensionDetails.aspx", clerk, page, form.ToArray()));
            site.PostBack("LoadDimension/LoadDimensionDetails.aspx", clerk, page, "ctl00$MainContent$btnConProceed", "Proceed").Close();
            site.Sql("UPDATE coo.MCS_PERMIT_ODOW SET PERMIT_STATUS = 'I', PERMIT_EXP_DT = '2027-12-27' WHERE ACCOUNT_NBR = 7413");
            site.Sql("UPDATE coo.MCS_PERMIT_ODOW_SUP SET SUP_STAT_IND = 'C', PERMIT_NBR = 'AN26000413' WHERE ACCOUNT_NBR = 7413");

            var visit = ClerkAtReprint(out page);
            page = PermitSite.Body(site.PostBack(Page, visit, page, "ctl00$MainContent$txtAccountNbr", "7413", "ctl00$MainContent$btnSearch", "Search"));
            Assert.Contains("AN26000413", page);
            var generated = site.PostBack(Page, visit, page, "ctl00$MainContent$txtAccountNbr", "7413",
                "ctl00$MainContent$ddlElecDevType", "D", "ctl00$MainContent$RePrintGrd$ctl02$chkSelect", "on", "ctl00$MainContent$btnGenerate", "Generate");
            page = PermitSite.Body(generated);
            // Shown (D): the permit's PDF made (generatePermitReport), merged into the reprint folder and opened through DisplayPage.
            Assert.Contains("../DisplayPage.aspx", page);
            // The page it opens sends the merged permit.
            using (var shown = site.Get("DisplayPage.aspx", visit))
            using (var body = new System.IO.MemoryStream())
            {
                shown.GetResponseStream().CopyTo(body);
                Assert.Equal("application/pdf", shown.ContentType);
                Assert.StartsWith("%PDF", System.Text.Encoding.ASCII.GetString(body.ToArray(), 0, 4));
            }
        }
    }
}

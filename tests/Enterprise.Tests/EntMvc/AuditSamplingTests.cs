/*
 * Walks the audit selection pages end to end against fleets seeded straight into the database for
 * the year 2031. Each test opens its own EntSite, runs seed SQL through scalar, signs in and opens
 * a menu item. It then posts form buttons the way the pages do. Results are checked in three
 * places: the page text, the JSON the pages' grid scripts ask for (called directly through grid),
 * and SQL counts over the selection tables. A row is ticked by posting its id, read from column 0
 * of a grid row, as grid_argument.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// Audit selection (AuditSelection AUDIT_SAMPLING, AUDIT_WIP): a sample's criteria entered from the menu, its
    /// run selecting IRP fleets of the year by their mileage (largest quarter L, smallest 15% S, the sample's percentage of
    /// each band), its fleets listed; the sample found among those in progress and reopened at its thresholds.
    /// </summary>
    public class AuditSamplingTests
    {
        /// <summary>
        /// Seeds five active 2031 fleets. Their mileage rows give totals of 100000 (90000 OH plus
        /// 10000 IN), 50000, 40000, 30000 and 5000. The address and supplement rows are copied from
        /// every fleet expiring in 2031, so those SELECT inserts must run after the fleet insert in
        /// the same batch. The large-sample test reuses this string from the MCS_FL_ADDR insert
        /// onward.
        /// </summary>
        private const string Fleets =
            "INSERT INTO dbo.MCS_IR_FL (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_STATUS_IND, FL_CARRIER_TYPE_IND, LAST_UPD_TS, LAST_UPD_USERID) "
            + "VALUES (500071, 1, 2031, 12, 'A', 'PC', '2026-01-01', 'TEST'), (500072, 1, 2031, 12, 'A', 'PC', '2026-01-01', 'TEST'), (500073, 1, 2031, 12, 'A', 'PC', '2026-01-01', 'TEST'), "
            + "(500074, 1, 2031, 12, 'A', 'PC', '2026-01-01', 'TEST'), (500075, 1, 2031, 12, 'A', 'PC', '2026-01-01', 'TEST');"
            + "INSERT INTO dbo.MCS_IR_MLG (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, JUR, MLG, MLG_PERCENT, SUP_NBR, MLG_TYPE_IND) VALUES "
            + "(500071, 1, 2031, 12, 'OH', 90000, 90, 0, 'A'), (500071, 1, 2031, 12, 'IN', 10000, 10, 0, 'A'), (500072, 1, 2031, 12, 'OH', 50000, 100, 0, 'A'), "
            + "(500073, 1, 2031, 12, 'OH', 40000, 100, 0, 'A'), (500074, 1, 2031, 12, 'OH', 30000, 100, 0, 'A'), (500075, 1, 2031, 12, 'OH', 5000, 100, 0, 'A');"
            + "INSERT INTO dbo.MCS_FL_ADDR (CAN, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, ADDR_TYPE_IND, APP_TYPE_IND) "
            + "SELECT ACCOUNT_NBR, 1, 2031, 12, 'P', 'I' FROM dbo.MCS_IR_FL WHERE FL_EXP_CCYY = 2031;"
            + "INSERT INTO dbo.MCS_IR_SUP (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND) "
            + "SELECT ACCOUNT_NBR, 1, 2031, 12, 0, 'RWC', 'C' FROM dbo.MCS_IR_FL WHERE FL_EXP_CCYY = 2031";

        [Fact]
        public void A_samples_run_selects_the_years_fleets_by_mileage_band_and_is_found_in_progress()
        {
            using var site = new EntSite();
            // The whole multi-statement batch goes through scalar; its return value is ignored.
            site.scalar(Fleets);
            site.signIn("ADMIN", "Admin#2000");
            site.menu("AUDIT_SAMPLING");
            // SamplingType "S" at 10% of each band, for one audit year starting at 2031, over all
            // counties.
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "PROCEED"), ("Application", "IRP"), ("SampleName", "fleet audit 2031"),
                ("AuditorName", "SMITH"), ("SamplingType", "S"), ("SamplePercentage", "10"), ("CountyCd", "ALL"), ("AuditYear", "2031"), ("AuditYearDuration", "1"));

            // The confirmation echoes the criteria, with type S shown as STRATIFICATION.
            Assert.Contains("1, fleet audit 2031, IRP, STRATIFICATION, 10 %, SMITH, ALL, 2031 (1)", site.Text);
            // The name is entered in lower case but is found upper-cased. The thresholds bound the
            // medium band: 100000 lies above 50000 and becomes L, and 5000 lies below 30000 and
            // becomes S.
            Assert.Equal("50000#30000", site.scalar("SELECT CONCAT(HIGH_THRES, '#', LOW_THRES) FROM MCS_AUDIT_SAMPLING WHERE SAMPLE_NAME = 'FLEET AUDIT 2031'"));
            Assert.Contains("AuditSelection/getselectionDetails", site.Page);   // the page draws the sample's fleets, each with its tick
            // Empty threshold fields ask for the sample's stored bands. sColumns names the column
            // the data call sorts on.
            string fleets = site.grid("AuditSelection/getselectionDetails", ("sColumns", "ACCOUNT_NBR"), ("LargeThreshold", ""), ("SmallThreshold", ""));
            // The row's columns are the row id, the account, the three-digit fleet number, the
            // year, the band and the total mileage (90000 + 10000 for 500071).
            Assert.Contains("\"500071\",\"001\",\"2031\",\"L\",\"100000\"", fleets);
            Assert.Contains("\"500072\",\"001\",\"2031\",\"M\",\"50000\"", fleets);
            Assert.Contains("\"500075\",\"001\",\"2031\",\"S\",\"5000\"", fleets);
            // The medium band holds three fleets, and at 10% only one of them is kept; here it is
            // 500072.
            Assert.DoesNotContain("500073", fleets);                          // one of the three medium fleets at 10%
            // Four mileage rows are kept: two jurisdiction rows for 500071, plus one each for
            // 500072 and 500075.
            Assert.Equal(4, System.Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM MCS_AUDIT_SELECTION_IRP_MLG")));

            // ADD takes an account number and puts that account's fleets into the open sample.
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "ADD"), ("AccountNo", "500073"));
            Assert.Contains("The account's fleets are added to the sample.", site.Text);
            // The first column of the added account's row is its row id, captured so that row can
            // be ticked.
            string added = Regex.Match(site.grid("AuditSelection/getselectionDetails", ("sColumns", "ACCOUNT_NBR"), ("LargeThreshold", ""), ("SmallThreshold", "")), "\\[\"(\\d+)\",\"500073\"").Groups[1].Value;
            // The leading "#" comes before the ticked row ids in grid_argument.
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "DELETE"), ("grid_argument", "#" + added));   // its row ticked
            Assert.Contains("The selected accounts are deleted from the sample.", site.Text);
            // Three fleets remain: the four kept after the ADD, less the deleted 500073.
            Assert.Equal(3, System.Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM MCS_AUDIT_SELECTION_IRP_DTLS")));

            site.menu("AUDIT_SAMPLING");
            // The same name in different case is refused as a duplicate. Leaving the auditor empty
            // adds a second message, and both appear on one page.
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "PROCEED"), ("Application", "IRP"), ("SampleName", "Fleet Audit 2031"),
                ("AuditorName", ""), ("SamplingType", "S"), ("SamplePercentage", "10"), ("CountyCd", "ALL"), ("AuditYear", "2031"), ("AuditYearDuration", "1"));
            Assert.Contains("A sample of this name already exists.", site.Text);
            Assert.Contains("Auditor Name is required.", site.Text);

            site.menu("AUDIT_WIP");
            site.post("AuditSelection/ProcessRequest/AUDIT_WIP", ("form_button_Name", "PROCEED"), ("SampleName", "fleet audit 2031"));
            Assert.Contains("AuditSelection/getWIPDetails", site.Page);          // the page draws the samples found, each with its Select
            // The pattern expects the upper-cased name, year, percentage, application and auditor,
            // skips one column, and captures the row id that Select posts.
            Match sample = Regex.Match(site.grid("AuditSelection/getWIPDetails", ("sColumns", "AUDIT_CCYY"), ("Id", ""), ("AuditYear", ""), ("AuditorName", ""), ("SampleName", "fleet audit 2031"), ("Application", "")),
                "\\[\"FLEET AUDIT 2031\",\"2031\",\"10\",\"IRP\",\"SMITH\",\"[^\"]+\",\"(\\d+)\"\\]");
            Assert.True(sample.Success);
            site.post("AuditSelection/ProcessRequest/AUDIT_WIP", ("form_button_Name", "SELECT"), ("grid_argument", sample.Groups[1].Value));   // the row's Select
            // The reopened sample shows its stored high threshold.
            Assert.Contains("value=\"50000\"", site.Page);                    // reopened at its thresholds
        }
    

        [Fact]
        public void A_samples_criteria_weights_score_its_fleets_and_the_ones_ticked_are_kept_for_auditing()
        {
            using var site = new EntSite();
            // Raising 500072 to 50001 leaves it with no distance that the weighted divisibility
            // criteria accept, so it scores 0.
            site.scalar(Fleets + ";UPDATE dbo.MCS_IR_MLG SET MLG = 50001 WHERE ACCOUNT_NBR = 500072");
            site.signIn("ADMIN", "Admin#2000");
            site.menu("AUDIT_SAMPLING");
            // At 100%, every fleet of each band is kept.
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "PROCEED"), ("Application", "IRP"), ("SampleName", "weighted 2031"),
                ("AuditorName", "JONES"), ("SamplingType", "S"), ("SamplePercentage", "100"), ("CountyCd", "ALL"), ("AuditYear", "2031"), ("AuditYearDuration", "1"));
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "PROCEED"));      // the thresholds kept
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "PROCEED"));      // on to the criteria
            Assert.Contains("DISTANCE DIVISIBLE BY 5", site.Text);

            // A weight above 100 is refused, and the page stays on the criteria.
            site.post("AuditSelection/ProcessRequest/CRITERIA_SELECTION", ("form_button_Name", "PROCEED"), ("criteriaSelectionDto[0].Weightage", "101"));
            Assert.Contains("Weighted Points cannot be more than 100.", site.Text);
            // Only criteria rows 0, 2 and 4 get weights. Once they are accepted, the sample's
            // status becomes C.
            site.post("AuditSelection/ProcessRequest/CRITERIA_SELECTION", ("form_button_Name", "PROCEED"), ("criteriaSelectionDto[0].Weightage", "0"),
                ("criteriaSelectionDto[2].Weightage", "50"), ("criteriaSelectionDto[4].Weightage", "30"));
            Assert.Equal("C", site.scalar("SELECT SAMPLE_STAT_IND FROM MCS_AUDIT_SAMPLING"));
            // selectEDC "D" with grid_argument "#accBywgt" asks for the report by weight. The file
            // is then fetched from the download address, and the PDF header is checked.
            site.post("AuditSelection/ProcessRequest/CRITERIA_SELECTION", ("form_button_Name", "PROCEED"), ("selectEDC", "D"), ("grid_argument", "#accBywgt"));
            Assert.Contains("The Audit Selection Report is shown.", site.Text);
            site.get("/Enterprise/General/ProcessRequest/FileReportDownload");
            Assert.StartsWith("%PDF", site.Page);

            site.post("AuditSelection/ProcessRequest/CRITERIA_SELECTION", ("form_button_Name", "SAVE_SELECTION"));
            // The band counts follow from the raised mileage: 100000 is L; 50001, 40000 and 30000
            // are M; and 5000 is S.
            Assert.Contains("L 1, M 3, S 1", site.Text);
            Assert.Contains("AuditSelection/gettrackingDetails", site.Page);     // the page draws the scored fleets, each with its tick
            // The tracking grid is keyed by the sample id, read from the page's hidden field.
            string id = Regex.Match(site.Page, "name=\"SampleId\" type=\"hidden\" value=\"(\\d+)\"").Groups[1].Value;
            string scored = site.grid("AuditSelection/gettrackingDetails", ("sColumns", "ACCOUNT_NBR"), ("Id", id));
            // The score column reads 80 = 50 + 30, from the two non-zero weights that 500071
            // meets.
            Assert.Contains("\"500071\",\"001\",\"12/2031\",\"L\",\"100000\",\"80", scored);   // 5 and 100 divide all its distances
            Assert.Contains("\"500072\",\"001\",\"12/2031\",\"M\",\"50001\",\"0", scored);      // neither divides 50001

            string first = Regex.Match(scored, "\\[\"(\\d+)\",\"500071\"").Groups[1].Value;
            // Only 500071's row is ticked; saving it moves the sample's status to T.
            site.post("AuditSelection/ProcessRequest/AUDIT_TRACKING", ("form_button_Name", "SAVE_SELECTION"), ("grid_argument", "#" + first));   // its row alone ticked
            Assert.Contains("The selected accounts are saved for auditing.", site.Text);
            Assert.Equal("T", site.scalar("SELECT SAMPLE_STAT_IND FROM MCS_AUDIT_SAMPLING"));
        }
    

        [Fact]
        public void A_large_samples_fleets_sorted_by_account_number_ascending_come_lowest_first()
        {
            // Each test starts its own site, so the counts below see only this test's seed.
            using var site = new EntSite();
            // more fleets than the grids sort in the browser (CLIENT_SIDE_MAX_RECORDS 500), so the list is sorted and paged by the query
            site.scalar("INSERT INTO dbo.MCS_IR_FL (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, FL_STATUS_IND, FL_CARRIER_TYPE_IND, LAST_UPD_TS, LAST_UPD_USERID) VALUES "
                + string.Join(", ", Enumerable.Range(500101, 510).Select(a => "(" + a + ", 1, 2031, 12, 'A', 'PC', '2026-01-01', 'TEST')")) + ";"
                + "INSERT INTO dbo.MCS_IR_MLG (ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, JUR, MLG, MLG_PERCENT, SUP_NBR, MLG_TYPE_IND) "
                + "SELECT ACCOUNT_NBR, 1, 2031, 12, 'OH', (ACCOUNT_NBR - 500000) * 100, 100, 0, 'A' FROM dbo.MCS_IR_FL WHERE FL_EXP_CCYY = 2031;"
                + Fleets.Substring(Fleets.IndexOf("INSERT INTO dbo.MCS_FL_ADDR")));
            site.signIn("ADMIN", "Admin#2000");
            site.menu("AUDIT_SAMPLING");
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "PROCEED"), ("Application", "IRP"), ("SampleName", "sorted 2031"),
                ("AuditorName", "SMITH"), ("SamplingType", "S"), ("SamplePercentage", "100"), ("CountyCd", "ALL"), ("AuditYear", "2031"), ("AuditYearDuration", "1"));
            // 510 fleets are seeded (accounts 500101 to 500610, at mileage 10100 up to 61000). At
            // 100%, all of them are kept.
            Assert.Equal(510, System.Convert.ToInt32(site.scalar("SELECT COUNT(*) FROM MCS_AUDIT_SELECTION_IRP_DTLS")));

            string fleets = site.grid("AuditSelection/getselectionDetails", ("sColumns", "ACCOUNT_NBR"), ("sSortDir_0", "asc"), ("LargeThreshold", ""), ("SmallThreshold", ""));
            // The first page, ascending by account, lists 500101 to 500125 in order. This shows
            // the sort is applied across all 510 rows, not just the rows already fetched.
            Assert.Equal(Enumerable.Range(500101, 25).Select(a => a.ToString()),
                Regex.Matches(fleets, "\\[\"\\d+\",\"(\\d+)\"").Select(m => m.Groups[1].Value));
        }
    

        [Fact]
        public void The_stratification_report_takes_each_sizes_highest_scored_fleets_up_to_its_count()
        {
            using var site = new EntSite();
            site.scalar(Fleets + ";UPDATE dbo.MCS_IR_MLG SET MLG = 50001 WHERE ACCOUNT_NBR = 500072");
            site.signIn("ADMIN", "Admin#2000");
            site.menu("AUDIT_SAMPLING");
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "PROCEED"), ("Application", "IRP"), ("SampleName", "strata 2031"),
                ("AuditorName", "JONES"), ("SamplingType", "S"), ("SamplePercentage", "100"), ("CountyCd", "ALL"), ("AuditYear", "2031"), ("AuditYearDuration", "1"));
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "PROCEED"));      // the thresholds kept
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "PROCEED"));      // on to the criteria
            // These are the same weights as in the weighted test, so 500073 and 500074 score 80
            // and 500072 scores 0.
            site.post("AuditSelection/ProcessRequest/CRITERIA_SELECTION", ("form_button_Name", "PROCEED"), ("criteriaSelectionDto[0].Weightage", "0"),
                ("criteriaSelectionDto[2].Weightage", "50"), ("criteriaSelectionDto[4].Weightage", "30"));

            // one medium fleet asked for: of 500072 (0 points), 500073 and 500074 (80 each), the first with the most points
            site.post("AuditSelection/ProcessRequest/CRITERIA_SELECTION", ("form_button_Name", "PROCEED"), ("selectEDC", "D"), ("grid_argument", "#Stratification"), ("MediumAccount", "1"));
            Assert.Contains("The Audit Selection Report is shown.", site.Text);
            // The download is read as a PDF, and each page's raw content stream is scanned.
            using (var pdf = new iTextSharp.text.pdf.PdfReader(site.download("/Enterprise/General/ProcessRequest/FileReportDownload")))
            {
                // Text is taken from the parenthesised string operands of each page's content,
                // decoded as ASCII. The strings are joined and spaces are removed, so an account
                // number drawn in pieces still matches.
                string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages)
                    .SelectMany(p => Regex.Matches(System.Text.Encoding.ASCII.GetString(pdf.GetPageContent(p)), "\\(([^)]*)\\)").Select(m => m.Groups[1].Value))).Replace(" ", "");
                // With one medium fleet asked for, the top scorer at 80 is listed.
                Assert.Contains("500073", text);
                // 500072, at 0 points, is left out.
                Assert.DoesNotContain("500072", text);
            }
        }
    

        [Fact]
        public void A_random_sample_draws_its_percentage_of_the_years_fleets_once_each()
        {
            using var site = new EntSite();
            site.scalar(Fleets);
            site.signIn("ADMIN", "Admin#2000");
            site.menu("AUDIT_SAMPLING");
            // SamplingType "R" draws at random, here 100% of the year's fleets.
            site.post("AuditSelection/ProcessRequest/AUDIT_SAMPLING", ("form_button_Name", "PROCEED"), ("Application", "IRP"), ("SampleName", "random 2031"),
                ("AuditorName", "SMITH"), ("SamplingType", "R"), ("SamplePercentage", "100"), ("CountyCd", "ALL"), ("AuditYear", "2031"), ("AuditYearDuration", "1"));
            Assert.Contains("random 2031, IRP, RANDOM, 100 %", site.Text);
            // Five distinct accounts are drawn, matching the five seeded fleets.
            Assert.Equal(5, System.Convert.ToInt32(site.scalar("SELECT COUNT(DISTINCT ACCOUNT_NBR) FROM MCS_AUDIT_SELECTION_IRP_DTLS")));
        }
    }
}

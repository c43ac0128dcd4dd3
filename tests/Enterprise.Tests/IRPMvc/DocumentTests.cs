using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The supplement's documents (IRP menu, SUPPLEMENT DOCUMENTS): the fleet's supplement searched and picked, two supporting
    /// documents added to be scanned now; the document system (its stand-in, stubs/Dms) queues them, the scan page takes the
    /// two files and reports their numbers back to the agency; the supplement's document page then shows them and each view
    /// link opens the file that was uploaded.
    /// </summary>
    public class DocumentTests : IClassFixture<IrpSite>
    {
        private readonly IrpSite site;

        public DocumentTests(IrpSite site) { this.site = site; }

        [Fact]
        public void Two_supporting_documents_scanned_for_a_supplement_are_found_and_viewed()
        {
            IrpSite.User user = site.SignIn();
            site.AccountWithFleet(user, 500002);
            OpenDocuments(user);
            Assert.Contains("SupportingDocumentList[0].DocumentDesc", user.Page);

            user.Press("P", ("SupportingDocumentList[0].DocumentDesc", "SP1"), ("SupportingDocumentList[0].DocStatInd", "O"),
                ("SupportingDocumentList[1].DocumentDesc", "SP2"), ("SupportingDocumentList[1].DocStatInd", "O"),
                ("scanDocumentNowOrLaterForSupportingDocs", "Y"));
            Assert.Contains("[I] The documents are updated.", user.Messages());
            string[] queue = Rows("SELECT D.QUEUE_ID FROM dbo.MCS_DOCUMENT D JOIN dbo.MCS_DOCUMENT_REL_IRP R ON R.DOC_NBR = D.DOC_NBR WHERE R.ACCOUNT_NBR = 500002 AND R.DOC_TYPE IN ('SP1', 'SP2') ORDER BY R.DOC_TYPE");
            Assert.Equal(2, queue.Distinct().Count(q => q != "0"));

            // The scan popup the page opens (getDMSUrlPopup's pairs): the DMS's page of the two queue entries, a file for each.
            using var browser = new HttpClient();
            string Encoded(string text) => Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
            string scan = browser.PostAsync(site.DmsUrl + "DMS", new FormUrlEncodedContent(new Dictionary<string, string> { ["fromWeb"] = "Y", ["opr"] = Encoded("QUEUE"), ["queueIdArray"] = Encoded(string.Join(",", queue)) })).Result.Content.ReadAsStringAsync().Result;
            var files = new MultipartFormDataContent { { new StringContent(Regex.Match(scan, "name=\"opr\" value=\"([^\"]*)\"").Groups[1].Value), "opr" } };
            foreach (string id in queue)
            {
                var file = new ByteArrayContent(Encoding.UTF8.GetBytes("%PDF-1.4 document of queue " + id));
                file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/pdf");
                Assert.Contains("name=\"file_" + id + "\"", scan);
                files.Add(file, "file_" + id, "scan" + id + ".pdf");
            }
            Assert.Contains("updated successfully", browser.PostAsync(site.DmsUrl + "DMS", files).Result.Content.ReadAsStringAsync().Result);

            // Found: the supplement's document page shows both documents' numbers, and each view link opens its file.
            OpenDocuments(user);
            string[] references = Rows("SELECT D.DOC_REF_NBR FROM dbo.MCS_DOCUMENT D JOIN dbo.MCS_DOCUMENT_REL_IRP R ON R.DOC_NBR = D.DOC_NBR WHERE R.ACCOUNT_NBR = 500002 AND R.DOC_TYPE IN ('SP1', 'SP2') ORDER BY R.DOC_TYPE");
            string page = user.Page;
            for (int i = 0; i < 2; i++)
            {
                Assert.NotEqual("0", references[i]);
                Assert.Matches("name=\"SupportingDocumentList\\[\\d\\]\\.DocRefNbr\" type=\"text\" value=\"" + references[i] + "\"", page);
                string link = (string)JObject.Parse(user.Get("/IRP/Document/DocumentTrackingFetchDmsLink?data=" + Uri.EscapeDataString("view#" + references[i] + "#")))["dmsLink"];
                string address = Regex.Match(link, "openPopupofDMS\\('([^']*)'\\)").Groups[1].Value;
                Assert.Equal("%PDF-1.4 document of queue " + queue[i], browser.GetStringAsync(address).Result);
            }
        }

        /// <summary>
        /// Document tracking (IRP menu, DOCUMENT TRACKING): a fleet's supplement with a vehicle, searched by account, fleet and
        /// year (all its supplements, not only those with outstanding documents), is the one found and opens on its tracking
        /// page; the page's grid (its data call as the page's script posts it) lists the vehicle with its documents; the clerk
        /// marks one outstanding, then satisfied: it is kept as the vehicle's document, the others left unset are not. Outstanding only
        /// (the page's default) finds the supplement while its document is outstanding (O), and none once it is collected (C).
        /// </summary>
        [Fact]
        public void A_supplements_vehicle_documents_are_tracked()
        {
            IrpSite.User user = WeightGroupTests.OnWeightGroups(site, 500001);
            var weights = new List<(string, string)>(WeightGroupTests.comment) { ("WgtGroupNo", "1"), ("MaxGrossWeight", "80000"), ("WeightList[0].WeightQ", "80000"), ("WeightList[1].WeightQ", "80000") };
            user.Press("APPLY_BUTTON", weights.ToArray());
            user.Press("BTNPROCEED");
            user.Get("/IRP/WeightGroup/ProcessRequest/WgtGrpSelection");
            user.Press("BTN_DONE");
            user.Press("Proceed", ("VehDtlVin", "1FUJGLDR0CLBP8834"), ("VehDtlUnitNo", "101"), ("VehDtlYear", "2012"), ("VehDtlMake", "FRHT"), ("VehDtlModel", "CASCADIA"),
                ("VehDtlBodyStyle", "TT"), ("VehDtlFuleType", "D"), ("VehDtlColor", "WH"), ("VehDtlAxles", "3"), ("VehDtlCombinedAxles", "5"), ("VehDtlSeats", "2"),
                ("VehDtlUnladenWeight", "18000"), ("VehDtlWeightGroupNo", "1"), ("VehDtlMaxDesiredWeight", "80000"), ("VehDtlTitleJurisdiction", "OH"), ("VehDtlTitleNo", "T101"),
                ("PurchasePrice", "95000"), ("PurchaseDate", DateTime.Today.AddYears(-1).ToString("MM/dd/yyyy")), ("FactoryPrice", "120000"), ("OwnerDtlName", "ACME TRUCKING"));
            user.Press("PROCEED");
            string year = site.Scalar("SELECT FL_EXP_CCYY FROM dbo.MCS_IR_SUP WHERE ACCOUNT_NBR = 500001 AND SUP_NBR = 0").ToString();

            user.Menu("DOCUMENT TRACKING");
            user.Press("SearchButton", ("AccountNo", "500001"), ("FleetNo", "1"), ("FltExpYear", year), ("OutstandingF", "false"));
            Assert.EndsWith("/IRP/Document/ProcessRequest/IRPDocTSRCHCollection", user.Address);
            Assert.Contains("value=\"500001\"", user.Page);

            // The tracking page's grid, as its script asks its data call and draws the rows: the tractor with its documents.
            Assert.Equal("1FUJGLDR0CLBP8834", TrackingRows(user).Single(f => f.Item1 == "DocumentTrackingGridRows[0].Vin").Item2);

            // The clerk marks the vehicle's first document outstanding, then satisfied, and proceeds (the rows as the page's grid posts them);
            // outstanding only (ticked as the page opens) finds the supplement while it is outstanding (O), none once it is collected (C).
            foreach (string status in new[] { "O", "C" })
            {
                user.Get("/IRP/Document/ProcessRequest/IRPDocTSRCHCollection");
                user.Press("BtnProceed", TrackingRows(user, status));
                Assert.Contains("[I] The documents are updated.", user.Messages());
                user.Menu("DOCUMENT TRACKING");
                user.Press("SearchButton", ("AccountNo", "500001"), ("FleetNo", "1"), ("FltExpYear", year));
                Assert.Equal(status == "O", user.Address.Contains("/IRP/Document/ProcessRequest/IRPDocTSRCHCollection"));
            }
            Assert.Contains("No record was found.", user.Text);
            Assert.Equal(new[] { "LAPV:C" }, Rows("SELECT R.DOC_TYPE + ':' + D.DOC_STAT_IND FROM dbo.MCS_DOCUMENT D JOIN dbo.MCS_DOCUMENT_REL_IRP R ON R.DOC_NBR = D.DOC_NBR WHERE R.ACCOUNT_NBR = 500001 AND R.MODULE_NAME = 'VEH' AND R.VEH_ID = 1"));
        }

        /// <summary>
        /// The tracking page's rows as its grid's script posts them: the data call asked with the page's supplement (the fields
        /// the script sends), each vehicle's keys, plate and VIN and each document's status as drawn (a select at its status, a
        /// status the page may not change as it stands); the first vehicle's first document set to <paramref name="first"/>.
        /// </summary>
        internal static (string, string)[] TrackingRows(IrpSite.User user, string first = null)
        {
            string field(string name) => WebUtility.HtmlDecode(Regex.Match(user.Page, "name=\"" + name + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
            string rows = user.Grid("/IRP/Document/DocumentTrackingFetchRecords", ("sEcho", "1"), ("iDisplayStart", "0"), ("iDisplayLength", "10"), ("sColumns", ",PLATE_NBR,VIN_ID"),
                ("iSortCol_0", "2"), ("sSortDir_0", "asc"), ("AccountNo", field("AccountNo")), ("FleetNo", field("FleetNo")), ("FleetExpYear", field("FleetExpiryYear")),
                ("FleetExpMonth", field("FleetExpiryMonth")), ("SupplementNo", field("SupplementNo")), ("VehicleId", field("VehicleId")));
            var fields = new List<(string, string)>();
            string[][] grid = JObject.Parse(rows)["aaData"].ToObject<string[][]>();
            for (int i = 0; i < grid.Length; i++)
            {
                string[] row = grid[i];
                string cell(string v) => v.Substring(0, v.LastIndexOf('#'));
                string name = "DocumentTrackingGridRows[" + i + "].";
                fields.AddRange(new[] { (name + "vehId", cell(row[row.Length - 2])), (name + "unitNumber", cell(row[row.Length - 1])), (name + "PlateNbr", cell(row[1])), (name + "Vin", cell(row[2])) });
                for (int c = 3; c < row.Length - 2; c++)
                    for (int k = 0; k < 2; k++)
                    {
                        int d = 2 * (c - 3) + k;
                        fields.Add((name + "Documents[" + d + "].DocStatInd", i == 0 && d == 0 && first != null ? first : (string)JObject.Parse(row[c].Split('#')[k])["DocStatInd"] ?? ""));
                    }
            }
            return fields.ToArray();
        }

        /// <summary>The account's supplement searched on the menu's page: its one supplement (the new fleet's) is opened at once.</summary>
        private static void OpenDocuments(IrpSite.User user)
        {
            user.Menu("SUPPLEMENT DOCUMENTS");
            Assert.EndsWith("/IRP/Document/ProcessRequest/SupplementDocumentsSearch", user.Address);
            user.Press("btnProceed", ("AccountNo", "500002"), ("chkOutstanding", "false"));
            Assert.EndsWith("/IRP/Document/ProcessRequest/SupplementDocumentsDetails", user.Address);
        }

        private string[] Rows(string query)
        {
            using var connection = new System.Data.SqlClient.SqlConnection(site.ConnectionString);
            connection.Open();
            using var reader = new System.Data.SqlClient.SqlCommand(query, connection).ExecuteReader();
            var rows = new List<string>();
            while (reader.Read()) rows.Add(Convert.ToString(reader.GetValue(0)));
            return rows.ToArray();
        }

        /// <summary>DOCUMENT TRACKING's Clear empties the search and its Menu returns to the menu (they answered 500).</summary>
        [Fact]
        public void Document_trackings_Clear_and_Menu_are_answered()
        {
            IrpSite.User user = site.SignIn();
            user.Menu("DOCUMENT TRACKING");
            user.Press("ClearFields", ("AccountNo", "500001"));
            Assert.Matches("name=\"AccountNo\" type=\"text\" value=\"\"", user.Page);
            user.Press("BreadCrumbMenu");
            Assert.EndsWith("/IRP/General/ProcessRequest/MainMenu", user.Address);
        }
    }
}

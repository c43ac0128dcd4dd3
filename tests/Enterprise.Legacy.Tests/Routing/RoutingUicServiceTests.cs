/*
 * Exercises the routing WCF service end to end. Each test seeds rows straight into the database
 * through the shared fixture's Sql call, then asks the same questions through the generated client
 * and checks what comes back. The client built in the constructor targets the service address that
 * the fixture exposes. The report test also opens the PDF file whose path the service returns and
 * checks its contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using PermitUICOutbound.RouteService;
using Xunit;

namespace Enterprise.Legacy.Tests.Routing
{
    /// <summary>032 RoutingUICservice under stubs/WcfHost, called through 027's client as the permit site calls it.</summary>
    [Collection("RoutingHosts")]
    public class RoutingUicServiceTests
    {
        /// <summary>
        /// Shared fixture of the RoutingHosts collection. xUnit hands the same instance to every
        /// test class in that collection, so the rows seeded here go to the database that the
        /// hosted service reads.
        /// </summary>
        private readonly RoutingHosts hosts;
        private readonly RoutingServiceClient client;

        public RoutingUicServiceTests(RoutingHosts hosts)
        {
            this.hosts = hosts;
            // WCF caps received messages at 64 KB by default. Raising the cap to int.MaxValue lets
            // large result lists and report responses through.
            client = new RoutingServiceClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(hosts.RoutingUicUrl("/WCF/RoutingService.svc")));
        }

        [Fact]
        public void SeasonalRestrictionsOfARouteSequenceAndWhetherOneOfATypeExists()
        {
            // Route 101 sequence 1 gets two rows, and one of them stores its type with trailing
            // spaces. The rows on sequence 2 and on route 102 are there to show that the route and
            // sequence filters leave them out.
            hosts.Sql("INSERT INTO dbo.MCS_PERMIT_SEASONAL_RESTRICTIONS (ROUTE_UID, SEQ_NBR, SEAS_HWY_LOAD_RESTR_TYPE, OFFICIAL_STREET_NAME) " +
                      "VALUES (101, 1, 'RLR  ', 'HWY 7'), (101, 1, 'LRH', 'HWY 35'), (101, 2, 'RLR', 'HWY 9'), (102, 1, 'LRH', 'HWY 11')");

            List<McsPermitSeasonalRestrictionsDto> rows = client.getMcsPermitSeasonalRestrictionsDto(101, 1);

            // Both sequence-1 rows of route 101 come back, whether the type is padded or not. The
            // names are sorted first because the service's row order is not what is being checked.
            Assert.Equal(new[] { "HWY 35", "HWY 7" }, rows.Select(r => r.OfficialStreetName).OrderBy(n => n).ToArray());
            // This is true even though the only RLR row on route 101 sequence 1 has trailing
            // spaces, so the type match must tolerate that padding. Route 102 has only an LRH row,
            // hence false on the next line.
            Assert.True(client.isSeasonalRestrictionsExists(101, "RLR", 1));
            Assert.False(client.isSeasonalRestrictionsExists(102, "RLR", 1));
            // A route with no rows must yield an empty list rather than null, since Assert.Empty
            // throws on null.
            Assert.Empty(client.getMcsPermitSeasonalRestrictionsDto(103, 1));
        }

        [Fact]
        public void PermanentRestrictionsOfARouteWhoseTypeContainsTheText()
        {
            hosts.Sql("INSERT INTO dbo.MCS_PERMIT_PERMANENT_RESTRICTIONS (OBJECTID, ROUTE_UID, SEQ_NBR, RESTRICTION_TYPE, SECTDSCRPT, TOTAL_HORIZ_CLEARANCE) " +
                      "VALUES (1, 201, 1, 'VERT CLEARANCE', 'Overpass at HWY 401', 42), (2, 201, 1, 'LOAD', 'Bridge 12', 0), (3, 202, 1, 'VERT CLEARANCE', 'Tunnel', 38)");

            // CLEAR is a fragment of VERT CLEARANCE, so only route 201's clearance row matches.
            // Route 202's row has the same type but is excluded by the route filter.
            List<PermanantRestrictionDto> rows = client.getPermanantRestrictionDtoForRestrictionType(201, "CLEAR");

            PermanantRestrictionDto row = Assert.Single(rows);
            Assert.Equal("Overpass at HWY 401", row.Sectdscrpt);
            Assert.Equal(42, row.TotalHorizClearance);
            // With no text, both route 201 rows come back, the LOAD row included.
            Assert.Equal(2, client.getPermanantRestrictionDtoForRestrictionType(201, "").Count);
        }

        [Fact]
        public void DirectionAndRestrictionReportOfASavedRouteSequence()
        {
            // The permit header and its supplement share one key, and the supplement carries the
            // permit number the report must print. Permanent restrictions sit on sequences 1 and 2
            // of route 301, so the report can be shown to keep only the requested sequence.
            hosts.Sql("INSERT INTO coo.MCS_PERMIT_ODOW (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_EFF_DT) VALUES (4300001, 'SN01', 2031, 3, 1, 0, '2031-03-10'); " +
                      "INSERT INTO coo.MCS_PERMIT_ODOW_SUP (ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR, PERMIT_NBR, OFFICE_ID, LAST_UPD_USERID) VALUES (4300001, 'SN01', 2031, 3, 1, 0, 'SN310001', 'HQ', 'ISSUER'); " +
                      "INSERT INTO dbo.MCS_PERMIT_PERMANENT_RESTRICTIONS (OBJECTID, ROUTE_UID, SEQ_NBR, RESTRICTION_TYPE, SECTDSCRPT, TOTAL_HORIZ_CLEARANCE) " +
                      "VALUES (11, 301, 1, 'VERT CLEARANCE', 'Overpass at HWY 17', 42), (12, 301, 2, 'VERT CLEARANCE', 'Tunnel at HWY 69', 38); " +
                      "INSERT INTO dbo.MCS_PERMIT_SEASONAL_RESTRICTIONS (ROUTE_UID, SEQ_NBR, SEAS_HWY_LOAD_RESTR_TYPE, OFFICIAL_STREET_NAME) VALUES (301, 1, 'RLR', 'HWY 144')");
            var load = new RouteLoadInofVO { AccountNbr = 4300001, PermitCode = "SN01", PermitYear = 2031, PermitMm = 3, SupplimentSeqNbr = 1, SuppNbr = 0, LoadType = "STEEL BEAMS", OverallWidth = 3.5m, OverallHeight = 4.2m };
            var directions = new List<RouteDirectionsVo> { new RouteDirectionsVo { Direction = "NORTH ON HWY 17", Distance = 80, OrderNbr = 1 } };
            // The service fills this through ref with the page count of the PDF it writes.
            int pages = 0;

            // The last argument selects sequence 1, which is why the sequence-2 tunnel must be
            // absent. The returned string is a path that the test process opens directly.
            string path = client.GenerateRoutingDirectionandRestrictionReport(301, load, directions, false, ref pages, 1);

            var pdf = new iTextSharp.text.pdf.PdfReader(path);
            // Joins each page's raw content stream, read as UTF-8, instead of extracting text. The
            // checks therefore find strings only as they appear inside those streams.
            string text = string.Concat(Enumerable.Range(1, pdf.NumberOfPages).Select(page => System.Text.Encoding.UTF8.GetString(pdf.GetPageContent(page))));
            Assert.Equal(pdf.NumberOfPages, pages);
            Assert.Contains("SN310001", text);
            Assert.Contains("Overpass", text);
            Assert.Contains("NORTH ON HWY 17", text);
            Assert.Contains("HWY 144", text);
            Assert.DoesNotContain("Tunnel", text);
        }

        [Fact]
        public void TemporaryRestrictionsEndingFiveDaysAfterTheDate()
        {
            hosts.Sql("INSERT INTO dbo.ON_LINE_RESTRICTION (OBJECTID, HighwayName, Description, Restriction_Exp_Dt) VALUES (1, 'HWY 11', 'Bridge work', '2031-03-06'), (2, 'HWY 12', 'Paving', '2031-03-09'); " +
                      "INSERT INTO dbo.ON_POINT_RESTRICTION (OBJECTID, HighwayName, Restriction_Exp_Dt) VALUES (3, 'HWY 17', '2031-03-06'); " +
                      "INSERT INTO dbo.ON_POLY_RESTRICTION (OBJECTID, HighwayName, Restriction_Exp_Dt) VALUES (4, 'ZONE A', '2031-03-07')");

            List<TemporaryRestriconsVo> rows = client.GetUpcomingRestrictionsExpiration(new DateTime(2031, 3, 1));

            Assert.Equal(new[] { "HWY 11", "HWY 17" }, rows.Select(r => r.HighwayName).ToArray());
            Assert.Equal("Bridge work", rows[0].Description);
            Assert.Equal(new[] { "ZONE A" }, client.GetUpcomingRestrictionsExpiration(new DateTime(2031, 3, 2)).Select(r => r.HighwayName).ToArray());
        }
    }
}

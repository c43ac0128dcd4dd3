/*
 * Checks that RoutingReport.convertToTemporaryRestriconsVos merges line, point and poly
 * restrictions into one list of TemporaryRestriconsVo rows. It puts the line rows first, then the
 * point rows, then the poly rows, and carries each source's fields into the row.
 */
using System.Collections.Generic;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using RoutingServiceLayer.Util;
using Xunit;

namespace Enterprise.Legacy.Tests.Routing
{
    public class RoutingReportTests
    {
        [Fact]
        public void LinePointAndPolyRestrictionsBecomeOneRowEachInThatOrder()
        {
            McsPermitLineRestrictionsDto line = new McsPermitLineRestrictionsDto { RouteUid = 7, Constatus = "OPEN", Highwayname = "HWY 11", Width = 3.5, Warning = 1 };
            McsPermitPointRestrictionsDto point = new McsPermitPointRestrictionsDto { RouteUid = 7, Highwayname = "BRIDGE 4", Gvw = 40000 };
            McsPermitPolyRestrictionsDto poly = new McsPermitPolyRestrictionsDto { RouteUid = 7, Constatus = 2, Highwayname = "ZONE A", Warningmsg = "Spring load" };

            // One restriction of each kind, all on route 7, gives three rows in the order checked
            // below.
            List<TemporaryRestriconsVo> rows = new RoutingReport().convertToTemporaryRestriconsVos(
                new List<McsPermitLineRestrictionsDto> { line },
                new List<McsPermitPointRestrictionsDto> { point },
                new List<McsPermitPolyRestrictionsDto> { poly });

            Assert.Equal(new[] { "HWY 11", "BRIDGE 4", "ZONE A" }, rows.ConvertAll(r => r.HighwayName).ToArray());
            // The int RouteUid 7 becomes the row's long _RouteUID, 7L.
            Assert.All(rows, r => Assert.Equal(7L, r._RouteUID));
            Assert.Equal("OPEN", rows[0].Constatus);
            Assert.Equal(3.5, rows[0].Width);
            Assert.Equal(1, rows[0].Warning);
            Assert.Equal(40000, rows[1].GVW);
            // The poly's numeric Constatus 2 becomes the string "2" in the row.
            Assert.Equal("2", rows[2].Constatus);
            Assert.Equal("Spring load", rows[2].WarningMsg);
        }
    }
}

/*
 * Adds two-way copying between the generated OORMSActivity.McsPermitRouteDto data contract and the
 * Utility.Standard.Dto.Routing.McsPermitRouteDto type of the same name. convertToAspx builds a
 * contract instance from the routing type, and convertToCore does the reverse; both assign the
 * same list of properties one by one. Both are instance methods that read no state of the instance
 * they are called on, so any instance, even a newly constructed one, can perform either
 * conversion.
 */
using System.CodeDom.Compiler;
using Utility.Standard.Dto.Routing;

namespace OORMSActivity
{
    public partial class McsPermitRouteDto 
    {
        /// <summary>
        /// Returns a new contract object filled from the routing DTO, or null when the argument is
        /// null. Values are assigned directly, with no conversion or checks. BorderCrossingF and
        /// TravelGTAF, which the contract declares, are not assigned here, so they stay null in the
        /// result.
        /// </summary>
        public McsPermitRouteDto convertToAspx(Utility.Standard.Dto.Routing.McsPermitRouteDto mcsPermitRoute)
        {
            McsPermitRouteDto dto = null;
            // Casting to object makes this a reference comparison, so any == or != operator the
            // routing type might define is not used for the null check.
            if ((object)mcsPermitRoute != null)
            {
                dto = new McsPermitRouteDto();

                // When a property is added to either DTO, add its assignment to convertToCore as
                // well; otherwise a round trip through both methods loses it.
                dto.Etr407F = mcsPermitRoute.Etr407F;
                dto.Bridges = mcsPermitRoute.Bridges;
                dto.CreateTs = mcsPermitRoute.CreateTs;
                dto.CreateUserid = mcsPermitRoute.CreateUserid;

                dto.Destination = mcsPermitRoute.Destination;
                dto.LastUpdTs = mcsPermitRoute.LastUpdTs;
                dto.LastUpdUserid = mcsPermitRoute.LastUpdUserid;
                dto.MuncipalityList = mcsPermitRoute.MuncipalityList;
                dto.OfficeId = mcsPermitRoute.OfficeId;
                dto.Origin = mcsPermitRoute.Origin;

                dto.RouteDetails = mcsPermitRoute.RouteDetails;
                dto.RouteDirection = mcsPermitRoute.RouteDirection;
                dto.RouteReason = mcsPermitRoute.RouteReason;
                dto.RouteStatus = mcsPermitRoute.RouteStatus;

                dto.RouteUid = mcsPermitRoute.RouteUid;
                dto.SeqNbr = mcsPermitRoute.SeqNbr;
                dto.TempBarriers = mcsPermitRoute.TempBarriers;
                dto.TotalDist = mcsPermitRoute.TotalDist;

                dto.TractorPlateNbr = mcsPermitRoute.TractorPlateNbr;
                dto.TrailerPlateNbr1 = mcsPermitRoute.TrailerPlateNbr1;
                dto.TrailerPlateNbr2 = mcsPermitRoute.TrailerPlateNbr2;
                dto.TrailerPlateNbr3 = mcsPermitRoute.TrailerPlateNbr3;
                dto.TransponderNbr = mcsPermitRoute.TransponderNbr;
                dto.ViaPoints = mcsPermitRoute.ViaPoints;
                dto.Warnings = mcsPermitRoute.Warnings;
                dto.RouteStatusDate = mcsPermitRoute.RouteStatusDate;

                dto.ViaRouteStops = mcsPermitRoute.ViaRouteStops;
                dto.LaneType = mcsPermitRoute.LaneType;
                dto.ViaRoutesReplaced = mcsPermitRoute.ViaRoutesReplaced;
            }
            return dto;
        }

        /// <summary>
        /// Reverse of convertToAspx. It returns a new routing DTO copied from the contract object,
        /// or null for null input. The same properties are copied, so BorderCrossingF and
        /// TravelGTAF on the contract are not carried over.
        /// </summary>
        public Utility.Standard.Dto.Routing.McsPermitRouteDto convertToCore(McsPermitRouteDto mcsPermitRoute)
        {
            Utility.Standard.Dto.Routing.McsPermitRouteDto dto = null;
            // The shown partial declarations of this type define no operators, so this is a plain
            // reference comparison.
            if (mcsPermitRoute != null)
            {
                dto = new Utility.Standard.Dto.Routing.McsPermitRouteDto();

                dto.Etr407F = mcsPermitRoute.Etr407F;
                dto.Bridges = mcsPermitRoute.Bridges;
                dto.CreateTs = mcsPermitRoute.CreateTs;
                dto.CreateUserid = mcsPermitRoute.CreateUserid;

                dto.Destination = mcsPermitRoute.Destination;
                dto.LastUpdTs = mcsPermitRoute.LastUpdTs;
                dto.LastUpdUserid = mcsPermitRoute.LastUpdUserid;
                dto.MuncipalityList = mcsPermitRoute.MuncipalityList;
                dto.OfficeId = mcsPermitRoute.OfficeId;
                dto.Origin = mcsPermitRoute.Origin;

                dto.RouteDetails = mcsPermitRoute.RouteDetails;
                dto.RouteDirection = mcsPermitRoute.RouteDirection;
                dto.RouteReason = mcsPermitRoute.RouteReason;
                dto.RouteStatus = mcsPermitRoute.RouteStatus;

                dto.RouteUid = mcsPermitRoute.RouteUid;
                dto.SeqNbr = mcsPermitRoute.SeqNbr;
                dto.TempBarriers = mcsPermitRoute.TempBarriers;
                dto.TotalDist = mcsPermitRoute.TotalDist;

                dto.TractorPlateNbr = mcsPermitRoute.TractorPlateNbr;
                dto.TrailerPlateNbr1 = mcsPermitRoute.TrailerPlateNbr1;
                dto.TrailerPlateNbr2 = mcsPermitRoute.TrailerPlateNbr2;
                dto.TrailerPlateNbr3 = mcsPermitRoute.TrailerPlateNbr3;
                dto.TransponderNbr = mcsPermitRoute.TransponderNbr;
                dto.ViaPoints = mcsPermitRoute.ViaPoints;
                dto.Warnings = mcsPermitRoute.Warnings;
                dto.RouteStatusDate = mcsPermitRoute.RouteStatusDate;

                dto.ViaRouteStops = mcsPermitRoute.ViaRouteStops;
                dto.LaneType = mcsPermitRoute.LaneType;
                dto.ViaRoutesReplaced = mcsPermitRoute.ViaRoutesReplaced;
            }
            return dto;
        }
    }
}

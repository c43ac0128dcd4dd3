/*
 * Declares fleet-supplement date queries: fleet expiry date from an effective date, expiry from an
 * existing fleet, and three isFRPFleet overloads.
 */
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IFleetSupplementQueryService
    {
        /// <summary>
        /// fleetType is optional, so callers may omit it.
        /// </summary>
        DateTime getFleetExpiryDate(DateTime fltEffDate, SessionContext context, string fleetType = "");

        bool isFRPFleet(FleetDto fleetDto);

        /// <summary>
        /// isFRPFleet can be asked from a FleetDto, from an effective date alone, or from the full
        /// fleet key.
        /// </summary>
        bool isFRPFleet(DateTime fltEffDate);

        DateTime getFleetExpiryFromExistingFleet(int accountNo, DateTime fleetEffDt, SessionContext context);
        bool isFRPFleet(int accountNbr, short fltNbr, short fleetExpCcYy, short fleetExpMm);
    }
}

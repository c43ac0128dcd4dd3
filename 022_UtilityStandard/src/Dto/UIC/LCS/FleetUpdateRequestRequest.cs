/*
 * Fleet update input: a FleetDto from the IRP namespace, a list of addresses, the parentRin and
 * fleetRin integers, a mainframe user id and an error holder.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class FleetUpdateRequestRequest
    {
        public FleetDto fleetInfo { get; set; }
        public List<AddressDto> addressInfo { get; set; }
        public int parentRin { get; set; }
        public string mainFrameUserId { get; set; }
        public AppErrors appErrors { get; set; }
        public int fleetRin { get; set; }
        /// <summary>
        /// Nested list of the same type, so one request can carry several fleet updates.
        /// </summary>
        public List<FleetUpdateRequestRequest> fleetUpdateRequestcRequests { get; set; }
    }
}

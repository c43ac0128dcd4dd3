/*
 * Wraps LcsVehicleDto enquiry input with an AppErrors holder; the self-typed list lets one
 * instance carry several enquiries.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class EnquiryPlateVinByDateRequest
    {
        public LcsVehicleDto vehicleInfo { get; set; }
        public AppErrors appErrors { get; set; }

        public List<EnquiryPlateVinByDateRequest> enquiryPlateVinByDateRequests { get; set; }
    }
}

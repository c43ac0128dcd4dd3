/*
 * Vehicle input, an error holder and a mainframe user id; unlike its siblings, it has no nested
 * list of itself.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    public class GetPlateAttachEnquiryInfoRequest
    {
        public LcsVehicleDto lcsVehicleInfo { get; set; }
        public AppErrors appErrors { get; set; }
        public string mainFrameUserId { get; set; }
    }
}

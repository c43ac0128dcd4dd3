/*
 * Single-fleet request with can, fleet number, and expiry month and year, each a string.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MFleetReqDto : BaseReqDto
    {
        public string can { get; set; }
        public string FleetNo { get; set; }
        public string FleetExpMM { get; set; }
        public string FleetExpCCYY { get; set; }
        public string RequireMessage { get; set; }
    }
}

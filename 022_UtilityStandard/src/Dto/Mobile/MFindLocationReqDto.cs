/*
 * Location search request that adds decimal coordinates to the inherited session fields.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MFindLocationReqDto : BaseReqDto
    {
        public decimal Latitude { get; set; }
        public decimal Longitude { get; set; }
    }
}

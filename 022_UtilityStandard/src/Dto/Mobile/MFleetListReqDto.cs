/*
 * Fleet list request; ONLY_RWC and onlyFleetCount are strings, not bools.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MFleetListReqDto : BaseReqDto
    {
        public string can { get; set; }
        public string ONLY_RWC { get; set; }
        public string onlyFleetCount { get; set; }
    }
}

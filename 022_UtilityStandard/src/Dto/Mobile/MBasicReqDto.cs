/*
 * Basic request with an account number and four Require switches, all strings, so no true/false
 * value is enforced here.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MBasicReqDto : BaseReqDto
    {
        public string AccountNo { get; set; }
        public string RequireErrorMessage { get; set; }
        public string RequireFleet { get; set; }
        public string RequireSupplement { get; set; }
        public string RequireVehicle { get; set; }
    }
}

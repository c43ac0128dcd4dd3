/*
 * Login request; its UserId is a separate property from the inherited USER_ID.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MAuthRequestDto : BaseReqDto
    {
        public string UserId { get; set; }
        public string Password { get; set; }
        public string Jur { get; set;}
    }
}

/*
 * Account request that adds can and RequireMessages, both strings, to the inherited session
 * fields.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MAccountReqDto : BaseReqDto
    {
        public string can { get; set; }
        public string RequireMessages { get; set; }
    }
}

/*
 * Session token, language, user id and app version fields that mobile request types inherit.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class BaseReqDto
    {
        public string TOKEN_ID { get; set; }
        public string LANGUAGE_PREFERENCE { get; set; }
        public string USER_ID { get; set; }
        public string CORE_APP_VRSN { get; set; }
    }
}

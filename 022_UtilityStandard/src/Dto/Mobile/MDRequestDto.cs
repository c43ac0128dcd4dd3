/*
 * Generic service request envelope carrying device and jurisdiction codes, service type,
 * parameter, user and app ids, environment, version fields and the session token. It does not
 * inherit BaseReqDto, but it repeats that type's TOKEN_ID, LANGUAGE_PREFERENCE and CORE_APP_VRSN
 * names.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MDRequestDto
    {
        public string CUUID { get; set; }
        public string JUR { get; set; }
        public string SRVC_PARAM { get; set; }
        public string SRVC_PASS { get; set; }
        public string SRVC_TYPE { get; set; }
        public string SRVC_USER { get; set; }
        public string SRVC_APP_ID { get; set; }
        public string MBL_DRVR_VRSN { get; set; }
        public string APP_VERSION { get; set; }
        public string MOBILE_APP_ID { get; set; }
        public string ENVT_ID { get; set; }
        public string TOKEN_ID { get; set; }
        public string LANGUAGE_PREFERENCE { get; set; }
        public string CORE_APP_VRSN { get; set; }
    }
}

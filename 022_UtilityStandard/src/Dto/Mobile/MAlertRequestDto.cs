/*
 * Outgoing alert with recipient and account identifiers, subject, content, level, action and data,
 * all as strings, plus three channel flags.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MAlertRequestDto
    {
        public string UID { get; set;}
        public string ACCOUNT_NBR { get; set;}
        public string USER_ID { get; set;}
        public string RECEIVER { get; set;}
        public string APP_ID { get; set;}
        public string SUBJECT { get; set;}
        public string CONTENT { get; set;}
        public string ALERT_LEVEL { get; set;}
        public string ALERT_ACTION { get; set;}
        public string ALERT_DATA { get; set;}
        /// <summary>
        /// EMAIL, TEXT_MESSAGE and MOBILE_NOTIFICATION default to false, so a channel stays off
        /// unless it is set.
        /// </summary>
        public bool EMAIL { get; set;}
        public bool TEXT_MESSAGE { get;set;}
        public bool MOBILE_NOTIFICATION { get; set;}
    }
}

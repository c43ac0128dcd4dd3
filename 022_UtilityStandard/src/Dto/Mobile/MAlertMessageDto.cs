/*
 * One alert message text, keyed by alert id and language preference.
 */
namespace Utility.Standard.Dto.Mobile
{
    public class MAlertMessageDto
    {
        public int ALERT_ID { get; set; }
        public string LANGUAGE_PREFERENCE { get; set; }
        public string MESSAGE { get; set; }
    }
}

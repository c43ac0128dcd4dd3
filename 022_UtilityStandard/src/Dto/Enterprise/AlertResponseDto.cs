using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// The delivery result of an alert by e-mail, text and mobile notification.
    /// </summary>
    [Serializable]
    public class AlertResponseDto
    {
        public int UID { get; set; }

        public string EMAIL_STATUS { get; set; }

        public string EMAIL_MESSAGE { get; set; }

        public string TEXT_STATUS { get; set; }

        public string TEXT_MESSAGE { get; set; }

        public string MOBILE_NOTIFICATION_STATUS { get; set; }

        public string MOBILE_MESSAGE { get; set; }
    }
}

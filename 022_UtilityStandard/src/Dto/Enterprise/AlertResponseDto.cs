using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// The delivery result of an alert by e-mail, text and mobile notification.
    /// </summary>
    [Serializable]
    public class AlertResponseDto
    {
        public string UID { get; set; }

        public int EMAIL_STATUS { get; set; }

        public string EMAIL_MESSAGE { get; set; }

        public int TEXT_STATUS { get; set; }

        public string TEXT_MESSAGE { get; set; }

        public int MOBILE_NOTIFICATION_STATUS { get; set; }

        public string MOBILE_MESSAGE { get; set; }
    }
}

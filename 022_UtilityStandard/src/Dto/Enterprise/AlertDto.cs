/*
 * Carries one alert: its type, level and text, where it came from, and a separate status and
 * failure message for each channel (e-mail, text and mobile). All members are auto-properties with
 * no logic, so any filling or checking happens in the code that uses the object.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Mobile;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// An alert to a customer or user: its type, level and content, and how it went out by e-mail, text and mobile.
    /// </summary>
    [Serializable]
    public class AlertDto
    {
        public string AlertType { get; set; }

        public string AlertLevel { get; set; }

        public string EmailStatus { get; set; }

        public string TextStatus { get; set; }

        public string MobileStatus { get; set; }

        public string Content { get; set; }

        public int AccountNbr { get; set; }

        public string ProgrameTxnArea { get; set; }

        public string AppType { get; set; }

        public string ModuleId { get; set; }

        public string EmailFailureMessage { get; set; }

        public string TextFailureMessage { get; set; }

        public string MobileFailureMessage { get; set; }

        public DateTime CreateTs { get; set; }

        public string CreateUserid { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserid { get; set; }

        public string OfficeId { get; set; }

        public string WorkstationId { get; set; }

        public int AlertId { get; set; }

        /// <summary>
        /// This list starts as null, because nothing here creates it, so a caller must assign a
        /// list before adding messages.
        /// </summary>
        public List<MAlertMessageDto> ContentMultiLang { get; set; }

        /// <summary>
        /// These two dates default to DateTime.MinValue when not set.
        /// </summary>
        public DateTime EFF_DT { get; set; }

        public DateTime EXP_DT { get; set; }

        public string AccAlert { get; set; }

        public string CommunicationType { get; set; }
    }
}

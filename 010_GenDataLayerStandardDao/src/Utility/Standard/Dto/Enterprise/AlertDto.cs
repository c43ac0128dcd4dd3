using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Mobile;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// One alert to an account (table MCS_ALERT): its type and level, the text (Content, and
    /// ContentMultiLang with one message per language for the alert message rows), the delivery
    /// status and failure message of each channel (email, text, mobile), and the effective period.
    /// AccAlert carries the client's MOBILE_IND where the query reads it.
    /// </summary>
    [Serializable]
    public class AlertDto
    {
        public int AlertId { get; set; }
        public string AlertType { get; set; }
        public string AlertLevel { get; set; }
        public string Content { get; set; }
        public List<MAlertMessageDto> ContentMultiLang { get; set; } = new List<MAlertMessageDto>();
        /// <summary>The channel the alert goes out on, for example "MBL" for mobile.</summary>
        public string CommunicationType { get; set; }
        public int AccountNbr { get; set; }
        public string AccAlert { get; set; }
        /// <summary>Column PROGRAM_TXN_DATA.</summary>
        public string ProgrameTxnArea { get; set; }
        public string AppType { get; set; }
        public string ModuleId { get; set; }
        public string EmailStatus { get; set; }
        public string EmailFailureMessage { get; set; }
        public string TextStatus { get; set; }
        public string TextFailureMessage { get; set; }
        public string MobileStatus { get; set; }
        public string MobileFailureMessage { get; set; }
        public DateTime EFF_DT { get; set; }
        public DateTime EXP_DT { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }
        public string WorkstationId { get; set; }
    }
}

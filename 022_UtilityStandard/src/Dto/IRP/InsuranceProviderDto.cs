/*
 * Plain holder for one insurance provider row: identity numbers, contact details, a group of
 * restriction and indicator flags stored as strings, and timestamps. No validation or conversion
 * happens here.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    public class InsuranceProviderDto
    {
        public DateTime CREATED_TS { get; set; }
        public int CUSTOMER_NO { get; set; }
        public string INS_PROVIDER_TYPE { get; set; }
        /// <summary>
        /// Flags are held as plain strings, so any value a caller assigns is kept as given.
        /// </summary>
        public string INSURE_COMMERCIAL_IND { get; set; }
        public string INSURE_PRIVATE_IND { get; set; }
        public string INSURER_COMMENTS { get; set; }
        public string INSURER_EMAIL { get; set; }
        public string INSURER_FAX { get; set; }
        public string INSURER_MAIN_CONTACT { get; set; }
        public string INSURER_NAME { get; set; }
        public string INSURER_PHONE { get; set; }
        /// <summary>
        /// Both timestamps default to DateTime.MinValue and the integer numbers to 0 when never
        /// set, while unset strings stay null.
        /// </summary>
        public DateTime LAST_UPDATE_TS { get; set; }
        public int NAIC_NO { get; set; }
        public string NOT_VALID_FOR_USE { get; set; }
        public string OFFICE_ID { get; set; }
        public string POLITICAL_SUBDIVISION { get; set; }
        public string RESTRICT_TO_ANT_IND { get; set; }
        public string RESTRICT_TO_ATV_IND { get; set; }
        public string RESTRICT_TO_GOV_IND { get; set; }
        public string RESTRICT_TO_MC_IND { get; set; }
        public string RESTRICT_TO_RV_IND { get; set; }
        public string RESTRICT_TO_SURP_IND { get; set; }
        public string RISK_RETENTION_IND { get; set; }
        public string USER_ID { get; set; }
        public string WORKSTATION_ID { get; set; }
    }
}

/*
 * Stored alert preference row, with audit columns for who created it and who last updated it.
 */
using System;

namespace Utility.Standard.Dto.Mobile
{
    public class MAlertsDto
    {
        public string ALLOW { get; set; }
        public string APPLICATION { get; set; }
        /// <summary>
        /// CREATE_TS and LAST_UPD_TS are non-nullable DateTime, so an unset value is
        /// DateTime.MinValue, not null.
        /// </summary>
        public DateTime CREATE_TS { get; set; }
        public string CREATE_USERID { get; set; }
        public string EMAIL { get; set; }
        public DateTime LAST_UPD_TS { get; set; }
        public string LAST_UPD_USERID { get; set; }
        /// <summary>
        /// The channel choices here are strings, unlike the bool flags on MAlertRequestDto.
        /// </summary>
        public string MOBILE_NOTIFICATION { get; set; }
        public string NAME { get; set; }
        public string OFFICE_ID { get; set; }
        public string TEXT_MESSAGE { get; set; }
        public string TYPE { get; set; }
        public string USER_ID { get; set; }
        public string WORKSTATION_ID { get; set; }
    }
}

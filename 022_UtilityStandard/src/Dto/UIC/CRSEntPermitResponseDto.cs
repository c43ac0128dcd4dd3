/*
 * Carries a permit lookup result: a return status, the echoed account number and VIN, and, for
 * each of the hazmat and hazwaste permits, a number with effective and expiry dates.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.UIC
{
    [DataContract]
    public class CRSEntPermitResponseDto : ResponseDto
    {
        [DataMember]
        public int RETURN_STATUS { get; set; }
        [DataMember]
        public int ACCOUNT_NBR { get; set; }
        [DataMember]
        public string VIN { get; set; }
        [DataMember]
        public string HAZMAT_PMT_NBR { get; set; }
        /// <summary>
        /// These dates are non-nullable, so a permit that is never filled in reads
        /// DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime HAZMAT_PMT_EFF_DT { get; set; }
        [DataMember]
        public DateTime HAZMAT_PMT_EXP_DT { get; set; }
        [DataMember]
        public string HAZWASTE_PMT_NBR { get; set; }
        [DataMember]
        public DateTime HAZWASTE_PMT_EFF_DT { get; set; }
        [DataMember]
        public DateTime HAZWASTE_PMT_EXP_DT { get; set; }
    }
}

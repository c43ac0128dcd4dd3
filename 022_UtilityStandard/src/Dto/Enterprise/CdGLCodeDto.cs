/*
 * Holds one GL code record as auto-properties with no behavior: the code, effective and expiry
 * dates, a description, several account-classification strings and audit fields. Dates never set
 * keep DateTime.MinValue.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdGlCodeDto
    {
        public string GlCd { get; set; }
        public DateTime CdEffDt { get; set; }
        public DateTime CdExpDt { get; set; }
        public string GlCdDesc { get; set; }
        public string EvrevanAccount { get; set; }
        public string EvrevanFund { get; set; }
        public string EvrevanOrg { get; set; }
        public string EvrevanSubClass { get; set; }
        public string EvrevanDesc { get; set; }
        public string WorkstationId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }
    }
}

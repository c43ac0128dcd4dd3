/*
 * Plain property bag linking a GL code to a service fee type, with a decimal distribution
 * percentage and audit fields.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdGlCodeSrvcTypeDto
    {
        public decimal DistPercentage { get; set; }
        public string GlCd { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string SrvcFeeType { get; set; }
        public string WorkstationId { get; set; }

    }
}

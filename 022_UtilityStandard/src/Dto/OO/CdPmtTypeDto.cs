using System;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// One permit type of the code table CD_PMT_TYPE: its code and English and French names, the
    /// body types it allows, its duration, how many may be issued, and whether it may be amended,
    /// renewed or deleted ("Y"/"N").
    /// </summary>
    public class CdPmtTypeDto
    {
        public int TypeId { get; set; }

        public string PermitType { get; set; }

        public string PermitNameE { get; set; }

        public string PermitNameF { get; set; }

        public string AllowedBodyType { get; set; }

        public int Duration { get; set; }

        public string DurationType { get; set; }

        public int IssuanceLimit { get; set; }

        public string AmendmentF { get; set; }

        public string RenewalF { get; set; }

        public string DeleteF { get; set; }

        public DateTime LastUpdTs { get; set; }

        public string LastUpdUserid { get; set; }
    }
}

using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Enquires about a plate renewal (LCS message VRSX01, E13).
    /// </summary>
    public class PlateRenewalInquiryInfoRequest
    {
        public LcsPlateDto plateRequest { get; set; }
        public AppErrors errors { get; set; }
        public bool bPassWeight { get; set; }
    }
}

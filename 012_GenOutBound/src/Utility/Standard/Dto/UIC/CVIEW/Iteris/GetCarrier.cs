using System;
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.CVIEW.Iteris
{
    /// <summary>
    /// Request to the Iteris CVIEW service for a carrier by USDOT number or TIN.
    /// </summary>
    public class GetCarrier
    {
        public string Usdot { get; set; }
        public string TaxIdNumber { get; set; }
        public string IncludeUcr { get; set; }
    }
}

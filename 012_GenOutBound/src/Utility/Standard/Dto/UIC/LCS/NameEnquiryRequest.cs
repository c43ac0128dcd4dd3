using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Looks up a registrant by name (LCS message VRSX66).
    /// </summary>
    public class NameEnquiryRequest
    {
        public string name { get; set; }
        public string type { get; set; }
        public string city { get; set; }
        public string j1Type { get; set; }
        public string sex { get; set; }
        public string birthDate { get; set; }
    }
}

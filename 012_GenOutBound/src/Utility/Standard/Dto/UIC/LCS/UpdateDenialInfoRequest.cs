using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Updates a plate denial (LCS message VRSX17).
    /// </summary>
    public class UpdateDenialInfoRequest
    {
        public int parentRin { get; set; }
        public string totalDenialAmount { get; set; }
        public long transLogUid { get; set; }
        public AppErrors appErrors { get; set; }
    }
}

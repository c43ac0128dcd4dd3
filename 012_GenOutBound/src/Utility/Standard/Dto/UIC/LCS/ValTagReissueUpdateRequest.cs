using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Reissues a validation tag (LCS message VRSX01, E15).
    /// </summary>
    public class ValTagReissueUpdateRequest
    {
        public LcsVehicleDto vehicleInfo { get; set; }
        public AppErrors appErrors { get; set; }
        public PhxRegFailDto phxRegFailDto { get; set; }
    }
}

using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Reissues a vehicle or plate permit (LCS message VRSX01, E11).
    /// </summary>
    public class PermitReissueUpdateRequest
    {
        public LcsVehicleDto vehicleDto { get; set; }
        public AppErrors appErrors { get; set; }
        public PhxRegFailDto phxRegFailDto { get; set; }
        public string printOption { get; set; }
        public bool isReprint { get; set; }
    }
}

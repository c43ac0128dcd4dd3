using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Changes a vehicle's status (LCS message VRSX01).
    /// </summary>
    public class VehicleStatusUpdateRequest
    {
        public LcsVehicleDto vehicleInfo { get; set; }
        public AppErrors appErrors { get; set; }
        public SessionContext Context { get; set; }
    }
}

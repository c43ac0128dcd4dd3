using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Updates a vehicle's original registration (LCS message VRSX01).
    /// </summary>
    public class OriginalRegistrationUpdateRequest
    {
        public LcsVehicleDto lcsVehicleInfo { get; set; }
    }
}

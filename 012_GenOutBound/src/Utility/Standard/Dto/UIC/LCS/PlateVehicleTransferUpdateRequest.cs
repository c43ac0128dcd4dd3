using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Transfers a plate with its vehicle (LCS message VRSX01).
    /// </summary>
    public class PlateVehicleTransferUpdateRequest
    {
        public LcsVehicleDto lcsVehicleInfo { get; set; }
        public AppErrors appErrors { get; set; }
    }
}

using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Attaches a plate to a vehicle (LCS message VRSX01).
    /// </summary>
    public class PlateAttachUpdateRequest
    {
        public LcsVehicleDto vehicleInfo { get; set; }
        public AppErrors appErrors { get; set; }
        public string mainFrameUserId { get; set; }
        public PhxRegFailDto phxRegFailDto { get; set; }
        public string suppType { get; set; }
    }
}

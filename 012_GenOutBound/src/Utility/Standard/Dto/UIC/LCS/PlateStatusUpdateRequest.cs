using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Changes a plate's status (LCS message VRSX01, E14).
    /// </summary>
    public class PlateStatusUpdateRequest
    {
        public LcsPlateDto plateInfo { get; set; }
        public PhxRegFailDto phxRegFailDto { get; set; }
        public AppErrors appErrors { get; set; }
    }
}

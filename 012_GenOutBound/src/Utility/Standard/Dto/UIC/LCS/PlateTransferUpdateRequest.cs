/*
 * Carries the plate, error collector and failure record for a transfer, each null until set.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Transfers a plate (LCS message VRSX01).
    /// </summary>
    public class PlateTransferUpdateRequest
    {
        public LcsPlateDto plateInfo { get; set; }
        public AppErrors appErrors { get; set; }
        public PhxRegFailDto phxRegFailDto { get; set; }
    }
}

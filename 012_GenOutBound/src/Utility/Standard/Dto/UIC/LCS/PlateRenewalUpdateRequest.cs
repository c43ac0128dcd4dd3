/*
 * Carries the vehicle, error collector and failure record for a renewal, plus two flags that
 * default to false.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Renews a plate (LCS message VRSX01, E13).
    /// </summary>
    public class PlateRenewalUpdateRequest
    {
        public AppErrors appErrors { get; set; }
        public PhxRegFailDto phxRegFailDto { get; set; }
        public bool bPassWeight { get; set; }
        public bool bPassPermit { get; set; }
        public LcsVehicleDto vehicleInfo { get; set; }
    }
}

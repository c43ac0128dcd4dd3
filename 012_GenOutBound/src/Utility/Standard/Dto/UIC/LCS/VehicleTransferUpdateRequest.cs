/*
 * Carries registrant, vehicle supplement, vehicle, error collector and failure record for a
 * transfer, each null until the caller sets it.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Transfers a vehicle (LCS message VRSX01).
    /// </summary>
    public class VehicleTransferUpdateRequest
    {
        public RegistrantDto vehRegInfo { get; set; }
        public VehicleSupplementDto vehSuppInfo { get; set; }
        public LcsVehicleDto lcsVehDto { get; set; }
        public AppErrors appErrors { get; set; }
        public PhxRegFailDto phxRegFailDto { get; set; }
    }
}

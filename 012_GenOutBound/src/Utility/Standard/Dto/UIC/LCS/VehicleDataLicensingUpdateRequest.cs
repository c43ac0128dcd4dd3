using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.UIC.LCS
{
    /// <summary>
    /// Updates a vehicle's, registrant's or plate's licensing data (LCS message VRSX01).
    /// </summary>
    public class VehicleDataLicensingUpdateRequest
    {
        public FleetDto fleetInfo { get; set; }
        public List<AddressDto> addressInfo { get; set; }
        public PhxRegFailDto phxRegFailDto { get; set; }
        public LcsVehicleDto vehicleInfo { get; set; }
        public LcsPlateDto plateInfo { get; set; }
        public AppErrors appErrors { get; set; }
    }
}

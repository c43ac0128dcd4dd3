/*
 * Carries a vehicle type, its description and its code as three independent settable strings.
 */
namespace Utility.Standard.Dto.OO
{
    public class CdPermitVehicleTypeDto
    {
        public string VehicleType { get; set; }
        public string VehicleDescription { get; set; }
        public string VehicleCode { get; set; }
    }
}

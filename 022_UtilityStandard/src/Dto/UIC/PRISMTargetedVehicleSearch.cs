/*
 * Wraps one targeted-vehicle record under a single property, so its serialized form nests the
 * fields inside PRISMTargetedVehicleSearchData. The nested type holds the VIN, safety carrier,
 * MCSIP step, plate, registration jurisdiction with start and expiry dates, make, model year,
 * update dates, a validation flag and a file creation date, all as strings with no parsing.
 */
namespace Utility.Standard.Dto.UIC
{
    public class PRISMTargetedVehicleSearch
    {
        public PrismTargetedVehicleSearchData PRISMTargetedVehicleSearchData { get; set; }

        public class PrismTargetedVehicleSearchData
        {
            public string VIN { get; set; }
            public string SAFETY_CARRIER { get; set; }
            public string MCSIP_STEP { get; set; }
            public string LICENSE_PLATE_NUMBER { get; set; }
            public string REGISTRATION_JURISDICTION { get; set; }
            public string REGISTRATION_START_DATE { get; set; }
            public string REGISTRATION_EXPIRE_DATE { get; set; }
            public string MAKE { get; set; }
            public string MODEL_YEAR { get; set; }
            public string LAST_CENSUS_UPDATE_DATE { get; set; }
            public string CVISN_LAST_UPDATE_DATE { get; set; }
            public string VALIDATION_FLAG { get; set; }
            public string PVF_VEHICLE_FILE_CREATE_DATE { get; set; }
        }
    }
}

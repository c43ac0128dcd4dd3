/*
 * Defines four plain property bags, with VIDInspectionRespDto grouping a VIDDATA, a VEHICLEDATA
 * and an INSPECTIONDATA alongside an INSPECTION_DATA_FOUND flag. The nested objects stay null
 * until assigned, and nothing here ties the flag to whether INSPECTION_DATA is null.
 */
namespace Utility.Standard.Dto.UIC.VIDInspection
{
    public class VIDDATA
    {
        public string ENTITY_ID { get; set; }
        public string VID_URL { get; set; }
        public string DB_NM { get; set; }
        public string DB_TS { get; set; }
        public string PKG_NM { get; set; }
        public string PKG_VER { get; set; }
        public string PKG_TS { get; set; }

    }
    public class VEHICLEDATA
    {
        public string VIN { get; set; }
        public string PLATE { get; set; }
        public string STATE { get; set; }
        public string YEAR { get; set; }
        public string MAKE { get; set; }
        public string MODEL { get; set; }

    }
    /// <summary>
    /// Dates and fees are kept as strings, so no parsing or range checks happen here; only
    /// FEE_DATA_FOUND is typed, as a bool.
    /// </summary>
    public class INSPECTIONDATA
    {
        public string INSPECTION_KEY { get; set; }
        public string INSPECTION_VISIT_KEY { get; set; }
        public string TEST_RESULT { get; set; }
        public string INSPECTION_DATE { get; set; }
        public string INSP_EXPIRATION_DATE { get; set; }
        public bool FEE_DATA_FOUND { get; set; }
        public string INSPECTION_FEE { get; set; }
        public string LATE_INSPECTION_FEE { get; set; }
        public string REINSPECTION_FEE { get; set; }
        public string PARKING_TICKET_FEE { get; set; }
    }
    public class VIDInspectionRespDto
    {
        public VIDDATA VID_DATA { get; set; }
        public bool INSPECTION_DATA_FOUND { get; set; }
        public VEHICLEDATA VEHICLE_DATA { get; set; }
        public INSPECTIONDATA INSPECTION_DATA { get; set; }
    }
}

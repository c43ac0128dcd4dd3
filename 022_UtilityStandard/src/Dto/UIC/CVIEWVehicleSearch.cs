/*
 * Holds the result of one vehicle search as plain data. The outer class only wraps a single nested
 * record, and that record carries every value as a string, with one nested object for jurisdiction
 * weight details. No member parses or checks anything, so dates, years, weights, counts and flags
 * arrive exactly as text, and any caller that compares or computes with them must convert them
 * itself. The nested types are reached through their outer class names, for example
 * CVIEWVehicleSearch.CviewVehicleSearchData.
 */
namespace Utility.Standard.Dto.UIC
{
    public class CVIEWVehicleSearch
    {
        /// <summary>
        /// Null until a caller or deserializer sets it, so readers must check it before touching
        /// any field of the record.
        /// </summary>
        public CviewVehicleSearchData CVIEWVehicleSearchData { get; set; }

        public class CviewVehicleSearchData
        {
            /// <summary>
            /// Every member below is a string, so an absent value stays null rather than taking a
            /// default such as zero or an empty date.
            /// </summary>
            public string ValidationFlag { get; set; }
            public string VIN { get; set; }
            public string TITLE_NUMBER { get; set; }
            public string HasPermit { get; set; }
            public string TITLE_JURISDICTION { get; set; }
            public string LICENSE_PLATE_NUMBER { get; set; }
            public string TRANSPONDER_NUMBER { get; set; }
            /// <summary>
            /// Dates such as this one are text in whatever format the source supplied; nothing here
            /// fixes the format, so parsing must allow for it.
            /// </summary>
            public string TRANSPONDER_UPDATE_DATE { get; set; }
            public string OWNER_NAME { get; set; }
            public string MODEL_YEAR { get; set; }
            public string MAKE { get; set; }
            public string TYPE { get; set; }
            public string MODEL { get; set; }
            public string FUEL { get; set; }
            /// <summary>
            /// Weight and axle count are strings too, so a numeric comparison needs a parse that
            /// can handle an empty or null value.
            /// </summary>
            public string UNLADEN_WEIGHT { get; set; }
            public string NUMBER_OF_AXLES { get; set; }
            public string IRP_BASE_COUNTRY { get; set; }
            public string IRP_BASE_STATE { get; set; }
            public string IRP_FLEET_NUMBER { get; set; }
            public string IRP_CARRIER_ID_NUMBER { get; set; }
            public string IRP_ACCOUNT_NUMBER { get; set; }
            public string IRP_STATUS_CODE { get; set; }
            public string IRP_STATUS_DATE { get; set; }
            public string UNIT_NUMBER { get; set; }
            public string INTERSTATE_FLAG { get; set; }
            public string REGISTRATION_START_DATE { get; set; }
            public string REGISTRATION_EXPIRE_DATE { get; set; }
            public string OPERATOR_NAME { get; set; }
            public string CVIS_DEFAULT_CARRIER { get; set; }
            public string IFTA_LICENSE_NUMBER { get; set; }
            public string GVW { get; set; }
            public string GVW_EXPIRE_DATE { get; set; }
            public string CVSA_EXPIRE_DATE { get; set; }
            public string STATE_CARRIER_ID { get; set; }
            public string CARRIER_FILE_CREATE_DATE { get; set; }
            public string VEHICLE_FILE_CREATE_DATE { get; set; }
            public string TH_INDICATOR { get; set; }
            public string TH_DATE { get; set; }
            public string AUTHORITATIVE_SOURCE { get; set; }
            public string PRISM_STATE { get; set; }
            public string CVN_VAL_STATUS { get; set; }
            public string LAST_UPDATE_DATE { get; set; }
            public string NMVTIS_CHECK_FLAG { get; set; }
            public string NMVTIS_CHECK_DATE { get; set; }
            public string SENDING_STATE { get; set; }
            public string VERIFICATION_DATE { get; set; }
            public string XCVIEW_CURRENT_REG_FLAG { get; set; }
            public string XCVIEW_CURRENT_REG_FLAG_DATE { get; set; }
            public string LICENSE_PLATE_STATE { get; set; }
            public string INSPECTION_DATETIME { get; set; }
            public string INSPECTION_LOCATION { get; set; }
            public string INSPECTION_RPTNUM { get; set; }
            public string INSPECTION_VIN { get; set; }
            public string CARRIER_ID_NUMBER { get; set; }
            public string CARRIER_ISSUING_AUTHORITY { get; set; }
            public string TERMINAL_ID { get; set; }
            public string CVSA_CERT_FLAG { get; set; }
            public string INSPECTION_OOS_FLAG { get; set; }
            public string INSP_SUM_START_DATE { get; set; }
            public string INSP_SUM_END_DATE { get; set; }
            /// <summary>
            /// The inspection summary counts are strings as well; add them up only after converting
            /// each one.
            /// </summary>
            public string INSP_SUM_INSPECTION_TOTAL { get; set; }
            public string INSP_SUM_HM_INSPS { get; set; }
            public string INSP_SUM_OOS_VEH_INSPS { get; set; }
            public string INSP_SUM_OOS_ORDER_COUNT { get; set; }
            public string INSP_SUM_OOS_VIOL_COUNT { get; set; }
            public string OOS_RPTNUM { get; set; }
            public string OOS_VIN { get; set; }
            public string OOS_UNTIL { get; set; }
            public string OOS_DATETIME { get; set; }
            public string OOS_VERIFY_DATE { get; set; }
            public string OOS_REASON { get; set; }
            /// <summary>
            /// This is a single object, not a list, so the record can carry weight details for only
            /// one jurisdiction at a time.
            /// </summary>
            public Jurisdiction_Weight_Info JURISDICTION_WEIGHT_INFO { get; set; }

            public class Jurisdiction_Weight_Info
            {
                /// <summary>
                /// Each of these three values is also kept as a string.
                /// </summary>
                public string IRP_JURISDICTION { get; set; }
                public string IRP_WEIGHT_CARRIED { get; set; }
                public string IRP_WEIGHT_EXPIRE_DATE { get; set; }
            }
        }
    }
}

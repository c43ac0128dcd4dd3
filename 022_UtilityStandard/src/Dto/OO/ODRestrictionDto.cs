/*
 * Carries one restriction record as plain auto-properties with no logic of its own. It holds
 * category and reason text, effective and expiry dates, lane values, dimensions and weight,
 * highway and location text, source, detour and status values, two parallel groups of location
 * fields, and creation and last-update audit values. It is marked Serializable, so runtime
 * serializers that honour that attribute can copy it.
 */
using System;

namespace Utility.Standard.Dto.OO
{
	[Serializable]
	public class ODRestrictionDto
	{

        public int ObjectID { get; set; }
        public string Catagory { get; set; }
        public string Reason { get; set; }
        public string ReasonOther { get; set; }
        public string ScheduleF { get; set; }
        /// <summary>
        /// DateTime properties default to DateTime.MinValue when never set.
        /// </summary>
        public DateTime RestrictionEffDt { get; set; }
        public DateTime RestrictionExpDt { get; set; }
        public string Direction { get; set; }
        public string LaneType { get; set; }
        /// <summary>
        /// Lane values are held as strings, so any numeric use needs parsing first.
        /// </summary>
        public string LanesTotal { get; set; }
        public string LanesBlockCount { get; set; }
        public string LanesOpen { get; set; }
        public string LanesBlock { get; set; }
        /// <summary>
        /// Dimensions and weight are doubles defaulting to 0, so an unset value reads as 0.
        /// </summary>
        public double Height { get; set; }
        public double Width { get; set; }
        public double Length { get; set; }
        public double Weight { get; set; }
        public string HighwayName { get; set; }
        public string Location { get; set; }
        public string Comments { get; set; }
        public string CommentsPublic { get; set; }
        public string RestrictionSource { get; set; }
        public string RestrictionSourceID { get; set; }
        public string DetourID { get; set; }
        public string DetourInfo { get; set; }
        public string Status { get; set; }
        public string ContactInfo { get; set; }
        public string RoadIds { get; set; }
        public string StopFrom { get; set; }
        public string StopTo { get; set; }
        public string JsonData { get; set; }
        /// <summary>
        /// Fields suffixed _1 and _2 form two groups with identical members and types. Each group
        /// pairs X/Y and latitude/longitude doubles with text fields.
        /// </summary>
        public double X_1 { get; set; }
        public double Y_1 { get; set; }
        public double Lattitude_1 { get; set; }
        public double Longitude_1 { get; set; }
        public string MileMarker_1 { get; set; }
        public string ExitNumber_1 { get; set; }
        public string Landmark_1 { get; set; }
        public string District_1 { get; set; }
        public string Zip5_1 { get; set; }
        public string CityTown_1 { get; set; }
        public string County_1 { get; set; }
        public string State_1 { get; set; }
        public double X_2 { get; set; }
        public double Y_2 { get; set; }
        public double Lattitude_2 { get; set; }
        public double Longitude_2 { get; set; }
        public string MileMarker_2 { get; set; }
        public string ExitNumber_2 { get; set; }
        public string Landmark_2 { get; set; }
        public string District_2 { get; set; }
        public string Zip5_2 { get; set; }
        public string CityTown_2 { get; set; }
        public string County_2 { get; set; }
        public string State_2 { get; set; }
        public string Jur { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string WorkstationID { get; set; }
        public string SupportUserID { get; set; }
        public string OfficeId { get; set; }
        public string RestrictionType { get; set; }
    }
}

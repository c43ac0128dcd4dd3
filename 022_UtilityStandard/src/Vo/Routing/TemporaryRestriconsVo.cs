/*
 * Flat data-contract record for one restriction: its category and reason, effective and expiry
 * dates, and the affected direction and lanes. It also carries dimension and weight limits, two
 * end-point descriptions, route links and audit fields. Every property is a DataMember. The two
 * end points use the same set of fields, told apart by the _1 and _2 suffixes.
 */
using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Vo.Routing
{
    [Serializable]
    [DataContract]
    public class TemporaryRestriconsVo
    {
        [DataMember]
        public int ObjectID { get; set; }

        [DataMember]
        public string Catagory { get; set; }

        [DataMember]
        public string Reason { get; set; }

        [DataMember]
        public string ReasonOther { get; set; }

        [DataMember]
        public string ScheduleF { get; set; }

        /// <summary>
        /// RestrictionEffDt and RestrictionExpDt are non-nullable DateTime, so an unset date reads
        /// as DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime RestrictionEffDt { get; set; }

        [DataMember]
        public DateTime RestrictionExpDt { get; set; }

        [DataMember]
        public string Direction { get; set; }

        [DataMember]
        public string LaneType { get; set; }

        /// <summary>
        /// Lane counts and lane lists are held as strings, so any arithmetic on them needs parsing
        /// first.
        /// </summary>
        [DataMember]
        public string LanesTotal { get; set; }

        [DataMember]
        public string LanesBlockCount { get; set; }

        [DataMember]
        public string LanesOpen { get; set; }

        [DataMember]
        public string LanesBlock { get; set; }

        /// <summary>
        /// Height, Width, Length and Weight are doubles that default to 0; nothing here tells an
        /// unset limit apart from a limit of 0.
        /// </summary>
        [DataMember]
        public double Height { get; set; }

        [DataMember]
        public double Width { get; set; }

        [DataMember]
        public double Length { get; set; }

        [DataMember]
        public double Weight { get; set; }

        [DataMember]
        public string HighwayName { get; set; }

        [DataMember]
        public string Location { get; set; }

        [DataMember]
        public string Comments { get; set; }

        [DataMember]
        public string CommentsPublic { get; set; }

        [DataMember]
        public string RestrictionSource { get; set; }

        [DataMember]
        public string RestrictionSourceID { get; set; }

        [DataMember]
        public string DetourID { get; set; }

        [DataMember]
        public string DetourInfo { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string ContactInfo { get; set; }

        /// <summary>
        /// RoadIds is a single string; any list structure inside it is left to whoever writes and
        /// reads it.
        /// </summary>
        [DataMember]
        public string RoadIds { get; set; }

        [DataMember]
        public string StopFrom { get; set; }

        [DataMember]
        public string StopTo { get; set; }

        /// <summary>
        /// JsonData holds raw text; this class neither parses nor checks it.
        /// </summary>
        [DataMember]
        public string JsonData { get; set; }

        /// <summary>
        /// Fields ending in _1 describe the first end point: X, Y, latitude and longitude as
        /// doubles, plus text location details.
        /// </summary>
        [DataMember]
        public double X_1 { get; set; }

        [DataMember]
        public double Y_1 { get; set; }

        [DataMember]
        public double Lattitude_1 { get; set; }

        [DataMember]
        public double Longitude_1 { get; set; }

        [DataMember]
        public string MileMarker_1 { get; set; }

        [DataMember]
        public string ExitNumber_1 { get; set; }

        [DataMember]
        public string Landmark_1 { get; set; }

        [DataMember]
        public string District_1 { get; set; }

        [DataMember]
        public string Zip5_1 { get; set; }

        [DataMember]
        public string CityTown_1 { get; set; }

        [DataMember]
        public string County_1 { get; set; }

        [DataMember]
        public string State_1 { get; set; }

        /// <summary>
        /// The _2 fields mirror the _1 set for the second end point.
        /// </summary>
        [DataMember]
        public double X_2 { get; set; }

        [DataMember]
        public double Y_2 { get; set; }

        [DataMember]
        public double Lattitude_2 { get; set; }

        [DataMember]
        public double Longitude_2 { get; set; }

        [DataMember]
        public string MileMarker_2 { get; set; }

        [DataMember]
        public string ExitNumber_2 { get; set; }

        [DataMember]
        public string Landmark_2 { get; set; }

        [DataMember]
        public string District_2 { get; set; }

        [DataMember]
        public string Zip5_2 { get; set; }

        [DataMember]
        public string CityTown_2 { get; set; }

        [DataMember]
        public string County_2 { get; set; }

        [DataMember]
        public string State_2 { get; set; }

        [DataMember]
        public string Jur { get; set; }

        /// <summary>
        /// RouteUid and RouteSeqNbr are plain ints and read 0 when unset.
        /// </summary>
        [DataMember]
        public int RouteUid { get; set; }

        [DataMember]
        public int RouteSeqNbr { get; set; }

        [DataMember]
        public string UserEmailId { get; set; }

        /// <summary>
        /// CreateTs and LastUpdTs are DateTime too, so they read DateTime.MinValue until set.
        /// </summary>
        [DataMember]
        public DateTime CreateTs { get; set; }

        [DataMember]
        public string CreateUserid { get; set; }

        [DataMember]
        public DateTime LastUpdTs { get; set; }

        [DataMember]
        public string LastUpdUserid { get; set; }

        [DataMember]
        public string WorkstationID { get; set; }

        [DataMember]
        public string SupportUserID { get; set; }

        [DataMember]
        public string OfficeId { get; set; }
    }
}

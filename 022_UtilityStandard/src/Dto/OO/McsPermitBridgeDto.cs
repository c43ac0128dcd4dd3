using System;
using System.Runtime.Serialization;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// One bridge of the routing bridge table: its identity, position, overall clearances (inches
    /// or metres, as the jurisdiction measures) and weight, and the record's audit columns.
    /// IsHs20 is stored as "Y" or "N".
    /// </summary>
    [DataContract]
    public class McsPermitBridgeDto
    {
        [DataMember]
        public int BridgeUid { get; set; }
        [DataMember]
        public int SeqNo { get; set; }
        [DataMember]
        public string BaseJur { get; set; }
        [DataMember]
        public string Stat { get; set; }
        [DataMember]
        public string BridgeId { get; set; }
        [DataMember]
        public string BridgeName { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public string DirectionHint { get; set; }
        [DataMember]
        public decimal Latitude { get; set; }
        [DataMember]
        public decimal Longitude { get; set; }
        [DataMember]
        public int GisSegmentId { get; set; }
        [DataMember]
        public string DeadLoadComment { get; set; }
        [DataMember]
        public string IsHs20 { get; set; }
        [DataMember]
        public string SearchKey { get; set; }
        [DataMember]
        public decimal OverallHeight { get; set; }
        [DataMember]
        public decimal OverallWidth { get; set; }
        [DataMember]
        public decimal OverallLength { get; set; }
        [DataMember]
        public decimal OverallWeight { get; set; }
        [DataMember]
        public string WorkStationId { get; set; }
        [DataMember]
        public string OfficeId { get; set; }
        [DataMember]
        public DateTime LastUpdTs { get; set; }
        [DataMember]
        public string LastUpdUserid { get; set; }
    }
}

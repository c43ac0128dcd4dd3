/*
 * Plain holder for a bridge-to-restriction link: bridge and restriction uid and sequence numbers,
 * a restriction position and audit fields, all as auto-properties with no encoding methods.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class McsPrmtBridgeRestrictionDto
    {
        public int BridgeUid1 { get; set; }
        public int BridgeSeqNbr { get; set; }
        public int RestrictionUid1 { get; set; }
        public int RestrictionSeqNbr { get; set; }
        public int RestrictionPosition { get; set; }
        public string WorkStationId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }
        public string SupportUserId { get; set; }
        public string OfficeId { get; set; }
    }
}

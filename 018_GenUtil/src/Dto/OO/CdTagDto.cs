/*
 * Holds one tag record (TagUid, TagCode, TagName and TagDescription) plus the timestamp, user,
 * office and workstation of its last update.
 */
using System;

namespace GenUtil.Dto.OO
{
    public class CdTagDto
    {
        public int TagUid { get; set; }
        public string TagCode { get; set; }
        public string TagName { get; set; }
        public string TagDescription { get; set; }

        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserid { get; set; }
        public string OfficeId { get; set; }
        public string WorkstationId { get; set; }
    }
}

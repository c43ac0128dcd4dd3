/*
 * Plain record mapping a county code to a highway district code and description, with audit
 * fields. It is marked Serializable, and every value is set through its properties.
 */
using System;

namespace Utility.Standard.Dto.Enterprise
{
    [Serializable]
    public class CdHighwayDistDto
    {
        public string CountyCd { get; set; }
        public string HighwayDistCd { get; set; }
        public string HighwayDistDesc { get; set; }
        public string WorkStationId { get; set; }
        public DateTime CreateTs { get; set; }
        public string CreateUserId { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }

        public CdHighwayDistDto() { }
    }
}

/*
 * Holds one chart row: an integer Feet value, ten integer columns Axle_1 through Axle_10, and the
 * last update timestamp and user id, all plain auto-properties with no checks or conversions.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class CdPermitWRVehWeightChartDto
    {
        public int Feet { get; set; }
        public int Axle_1 { get; set; }
        public int Axle_2 { get; set; }
        public int Axle_3 { get; set; }
        public int Axle_4 { get; set; }
        public int Axle_5 { get; set; }
        public int Axle_6 { get; set; }
        public int Axle_7 { get; set; }
        public int Axle_8 { get; set; }
        public int Axle_9 { get; set; }
        public int Axle_10 { get; set; }
        public DateTime LastUpdTs { get; set; }
        public string LastUpdUserId { get; set; }
    }
}

/*
 * Holds, for one range of axles given by starting and ending numbers, four load figures each with
 * a matching over-bridge flag, plus a legal weight and a total inter-axle spacing; it has no logic
 * of its own.
 */
namespace Utility.Standard.Dto.OO
{
    public class OverBridgeCalculationVo
    {
        public int StartingAxleNbr { get; set; }
        public int EndingAxleNbr { get; set; }
        public int RequestedLoad { get; set; }
        public int NormalLoad { get; set; }
        public int Mph5Load { get; set; }
        public int DW21Load { get; set; }
        public int LegalWeight { get; set; }
        public decimal TotalInterAxleSpacing { get; set; }
        public bool IsRequestedOverBridge { get; set; }
        public bool IsNormalOverBridge { get; set; }
        public bool Is5MphOverBridge { get; set; }
        public bool IsDW21OverBridge { get; set; }
    }
}

/*
 * Carries a bridge's uid, sequence number, direction and position as plain settable values.
 */
namespace Utility.Standard.Dto.OO.Vo
{
    public class BridgeAnalysisNewBridgeVo
    {
        public int BridgeUid { get; set; }

        public int BridgeSeqNbr { get; set; }

        public string Direction { get; set; }

        public int Position { get; set; }
    }
}

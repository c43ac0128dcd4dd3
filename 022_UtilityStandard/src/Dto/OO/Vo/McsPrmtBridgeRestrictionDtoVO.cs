/*
 * Standalone holder tying a restriction to a bridge by ids, sequence numbers and position, with
 * bridge name, status, direction hint and optional coordinates.
 */
namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for McsPrmtBridgeRestrictionDtoVO.
	/// </summary>

{
	public class McsPrmtBridgeRestrictionDtoVO
	{
		public int BridgeUId { get; set; }
		public int BridgeSeqNbr { get; set; }
		public int RestrictionUid { get; set; }
		public int RestrictionSeqNbr { get; set; }
		public int RestrictionPosition { get; set; }
		public int BridgeId { get; set; }
		public string BridgeName { get; set; }
		/// <summary>
		/// Nullable, so a missing coordinate reads as null rather than 0.
		/// </summary>
		public decimal? Latitude { get; set; }
		public decimal? Longitude { get; set; }
		public string StatusInd { get; set; }
		public string DirectionHint { get; set; }

		public McsPrmtBridgeRestrictionDtoVO()
		{
			
		}
	}
}

/*
 * Adds to a restriction DTO the segment and bridge ids and sequence numbers it belongs to, its
 * position and an envelope flag.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for McsPrmtRestrictionDtoVO.
	/// </summary>

{
	public class McsPrmtRestrictionDtoVO : McsPrmtRestrictionDto
	{
		public int SegmentUid{get;set;}
		public int SegementSeqNbr{get;set;}
		public int BridgeUid{get;set;}
		public int BridgeSeqNbr{get;set;}
		public int RestrictinPosition{get;set;}
		public string EnvelopeFlag{get;set;}

		public McsPrmtRestrictionDtoVO()
		{

		}
	}
}

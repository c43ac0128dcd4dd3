/*
 * Adds a map name and description to a bridge map DTO; the constructor does no setup.
 */
using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for McsPrmtBridgeMapDtoVO.
	/// </summary>

{
	public class McsPrmtBridgeMapDtoVO : McsPrmtBridgeMapDto 
	{

		public string MapName{get;set;}
        public string MapDescription {get; set; }
		public McsPrmtBridgeMapDtoVO()
		{
			
		}
	}
}

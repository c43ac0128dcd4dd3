/*
 * Declares a single query on can, usdot and tin that returns AppErrors.
 */
using Utility.Standard.Util;

namespace EntServiceLayer.Standard
{
	public interface IUtilityQueryService
	{
		AppErrors getWebProLogicForEnt(int can, int usdot, int tin, SessionContext context, bool IsAllowThirdParyTOProcessOnAnyAccount);

	}
}

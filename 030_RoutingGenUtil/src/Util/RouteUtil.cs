/*
 * Compares two route attribute DTOs by route name, width, weight, height and length, and returns
 * false at the first field that differs.
 */
using GenUtil.Dto.OO;

namespace RoutingGenUtil.Util
{
    public class RouteUtil
    {
        public static bool compareRouteAttributeDto(RouteAttributeDto dto1, RouteAttributeDto dto2)
        {
            // Null on either side gives false, so two null arguments also compare as unequal.
            if ((dto1 == null) || (dto2 == null))
            {
                return false;
            }
            if (dto1.RouteName != dto2.RouteName)
            {
                return false;
            }
            if (dto1.Width != dto2.Width)
            {
                return false;
            }
            if (dto1.Weight != dto2.Weight)
            {
                return false;
            }
            if (dto1.Height != dto2.Height)
            {
                return false;
            }
            if (dto1.Length != dto2.Length)
            {
                return false;
            }

            return true;
        }
    }
}

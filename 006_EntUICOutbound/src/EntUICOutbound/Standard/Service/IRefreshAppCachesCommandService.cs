/*
 * Declares one void cache-refresh operation taking three strings and an AppErrors object.
 */
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service
{
    public interface IRefreshAppCachesCommandService
    {
        void refreshAppCaches(string referenceName, string key1Desc, string applicationType, AppErrors appErrors);
    }
}

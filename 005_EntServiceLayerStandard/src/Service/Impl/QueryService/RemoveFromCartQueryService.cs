/*
 * Holds a static logger and an empty constructor; the class declares nothing else while
 * implementing IRemoveFromCartQueryService.
 */
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{   
    public class RemoveFromCartQueryService : IRemoveFromCartQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(RemoveFromCartQueryService));

        public RemoveFromCartQueryService()
        {
        }
    }
}

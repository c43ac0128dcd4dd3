/*
 * Implements IReprintQueryService with a static logger and an empty constructor, and declares no
 * other members or dependencies.
 */
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class ReprintQueryService : IReprintQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(ReprintQueryService));
        public ReprintQueryService()
        {
        }
    }
}

/*
 * Implements IUICMasterQueryService with a per-instance logger, unlike the static loggers
 * elsewhere, and an empty constructor.
 */
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class UICMasterQueryService : IUICMasterQueryService
    {
        private AppLogger logger = new AppLogger(typeof(UICMasterQueryService));
        public UICMasterQueryService()
        {
        }
    }
}

/*
 * Declares an empty query service implementing ICDTableQueryService that holds only its own
 * logger.
 */
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService
{
    public class CDTableQueryService : ICDTableQueryService
    {
        private AppLogger logger = new AppLogger(typeof(CDTableQueryService));
    }
}

/*
 * Declares a query service that holds only a per-instance logger and an empty constructor, and
 * defines no query methods of its own.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvRefundApQueryService : IMvRefundApQueryService
    {
        private AppLogger logger = new AppLogger(typeof(MvRefundApQueryService));

        public MvRefundApQueryService()
        {

        }
    }
}

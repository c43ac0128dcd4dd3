/*
 * Contains only a logger and a parameterless constructor. It implements no queries of its own.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class InternetCashDrawerQueryService : IInternetCashDrawerQueryService
    {
        private AppLogger logger = new AppLogger(typeof(InternetCashDrawerQueryService));

        public InternetCashDrawerQueryService() {}
    }
}

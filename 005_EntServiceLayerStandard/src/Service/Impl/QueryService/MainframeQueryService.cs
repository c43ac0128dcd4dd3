/*
 * Holds a static logger and a parameterless constructor. It implements no queries.
 */
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class MainframeQueryService : IMainframeQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(MainframeQueryService));
        public MainframeQueryService() { }        
    }
}

/*
 * Declares MvMblUserQueryService for its interface; the body holds only a static logger.
 */
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvMblUserQueryService : IMvMblUserQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(MvMblUserQueryService));
    }
}

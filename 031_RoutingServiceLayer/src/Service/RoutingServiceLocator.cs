/*
 * Static factory for the routing services. Each getter builds a new implementation object on every
 * call and keeps no cache, so two callers never share an instance through this class.
 */
using RoutingServiceLayer.Service.Impl;
using RoutingServiceLayer.Service;

namespace RoutingServiceLayer.Service
{
    /**
     * Class serves as factory for all Routing Module Services.
     */
    public class RoutingServiceLocator
    {

        /// <summary>
        /// Each call runs the ODBridgeServiceImpl constructor, which fetches a bridge DAO.
        /// </summary>
        public static ODBridgeService getBridgeService()
        {
            return new ODBridgeServiceImpl();
        }

        /// <summary>
        /// This getter returns an ODRestrictionServiceImpl.
        /// </summary>
        public static ODRestrictionService getODGeoDataService()
        {
            return new ODRestrictionServiceImpl();
        }

        public static RoutingTransLogService getTransLogService()
        {
            return new RoutingTransLogServiceImpl();
        }


        public static CSETUserTaskActivityService getCSETUserTaskActivityService()
        {
            return new CSETUserTaskActivityServiceImpl();
        }

        public static OnIntersactionService getOnIntersactionService()
        {
            return new OnIntersactionServiceImpl();
        }
        public static GISONStreetNetworkService getGISONStreetNetworkService()
        {
            return new GISONStreetNetworkServiceImpl();
        }
        public static GISONRestrictionService getGISONRestrictionService()
        {
            return new GISONRestrictionServiceImpl();
        }
    }
}

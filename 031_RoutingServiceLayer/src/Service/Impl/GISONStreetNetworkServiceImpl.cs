/*
 * Service wrapper that hands a where clause unchanged to the street network DAO and returns the
 * distinct road ids it yields. Any failure is logged and rethrown inside a plain Exception.
 */
using RoutingDataLayer.Dao;
using System;
using GenUtil.Util;
using System.Collections.Generic;

namespace RoutingServiceLayer.Service.Impl
{
    public class GISONStreetNetworkServiceImpl: GISONStreetNetworkService
    {
        private static AppLogger logger = new AppLogger(typeof(GISONStreetNetworkServiceImpl));
       
        public List<int> getdistinctRoadIds(String whereClause)
        {
            logger.debug("Entering GISONStreetNetworkServiceImpl.getdistinctRoadIds()");
            // This stays null only if the DAO itself returns null. On failure the method throws
            // instead of returning.
            List<int> roadIds = null;
            try
            {
                roadIds = RoutingDaoFactory.getGISONStreetNetworkDao().getdistinctRoadIds(whereClause);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GISONStreetNetworkServiceImpl.getdistinctRoadIds():" + e?.ToString());
                throw new Exception("Exception in GISONStreetNetworkServiceImpl.getdistinctRoadIds():" + e.Message, e);
            }

            logger.debug("Exiting GISONStreetNetworkServiceImpl.getdistinctRoadIds()");
            return roadIds;
        }
    }
}

/*
 * Service that asks the intersection DAO for the junction ids where two named streets meet and
 * returns them as doubles. Any failure is logged with both street names and rethrown as a
 * BusinessException.
 */
using System;
using GenUtil;
using GenUtil.Util;
using System.Collections.Generic;

namespace RoutingServiceLayer.Service.Impl
{
    public class OnIntersactionServiceImpl : OnIntersactionService
    {
        private static AppLogger logger = new AppLogger(typeof(OnIntersactionServiceImpl));

        public List<double> getIntersectionJunctionIdListList(string streetName1, string streetName2)
        {
            logger.debug("Entering OnIntersactionServiceImpl.getIntersectionJunctionIdListList()");
            Dictionary<string, object> paramList = new Dictionary<string, object>();
            paramList.Add("streetName1", streetName1);
            paramList.Add("streetName2", streetName2);
            // The empty list is replaced by the list the DAO returns, so the caller gets that same
            // list object. The DAO is taken from the factory afresh on each call.
            List<double> ids = new List<double>();
            try
            {
                ids = RoutingDataLayer.Dao.RoutingDaoFactory.getOnintersectionsDao().getIntersectionJunctionIdListList(streetName1, streetName2);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at OnIntersactionServiceImpl.getIntersectionJunctionIdListList()-Data[" + StringUtil.GiveStringOfParas(paramList) + "]" + e.Message, e);
                throw new BusinessException("Exception at OnIntersactionServiceImpl.getIntersectionJunctionIdListList(): " + e.Message, e);
            }

            logger.debug("exiting OnIntersactionServiceImpl.getIntersectionJunctionIdListList()");
            return ids;
        }
    }
}

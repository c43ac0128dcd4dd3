/*
 * Service class implementing ODRestrictionService that declares only a static logger and no
 * methods.
 */
using GenDataLayer.Dao;
using GenUtil.Dto;
using GenUtil.Util;
using RoutingDataLayer.Dao;
using RoutingGenUtil.Dto;

namespace RoutingServiceLayer.Service.Impl
{
    public class ODRestrictionServiceImpl : ODRestrictionService
    {
        private static AppLogger logger = new AppLogger(typeof(ODRestrictionServiceImpl));
    }
}

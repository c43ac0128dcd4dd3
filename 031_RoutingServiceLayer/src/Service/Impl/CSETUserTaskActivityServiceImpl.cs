/*
 * Empty class implementing CSETUserTaskActivityService; it declares no members of its own.
 */
using RoutingDataLayer.Dao;

namespace RoutingServiceLayer.Service.Impl
{
    public class CSETUserTaskActivityServiceImpl : CSETUserTaskActivityService
    {
    }
}

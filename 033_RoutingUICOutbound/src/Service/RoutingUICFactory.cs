/*
 * Hands out the two service implementations, building a new instance on every call with no caching
 * or shared state.
 */
using RoutingUICOutbound.Service.Impl;

namespace RoutingUICOutbound.Service
{

    public class RoutingUICFactory
    {

        public static EntCustomerService getEntCustomerService()
        {
            return new EntCustomerServiceImpl();
        }
        public static OOService getOOServiceImpl()
        {
            return new OOServiceImpl();
        }
    }
}

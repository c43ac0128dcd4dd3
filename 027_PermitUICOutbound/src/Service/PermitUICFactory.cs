/*
 * Gives callers the outbound service interfaces without naming their implementations; each getter
 * returns a new instance on every call, so nothing is cached or shared between callers.
 */
using GenUtil.Util;
using PermitUICOutbound.Service.Impl;
namespace PermitUICOutbound.Service
{
    public class PermitUICFactory
    {
        public static EntCustomerService getEntCustomerService()
        {
            return new EntCustomerServiceImpl();
        }
         
        public static MaintainCartService getMaintainCartService()
        {
            return new MaintainCartServiceImpl();
        }

        public static ENTPaymentService getENTPaymentService()
        {
            return new ENTPaymentServiceImpl();
        }
        /// <summary>
        /// Returns the WCF-based RouteServiceImpl, not a REST one.
        /// </summary>
        public static RoutingService getRouteService()
        {
            return new RouteServiceImpl();
        }
        public static EnterpriseService getEnterpriseService()
        {
            return new EnterpriseServiceImpl();
        }
        
    }
}

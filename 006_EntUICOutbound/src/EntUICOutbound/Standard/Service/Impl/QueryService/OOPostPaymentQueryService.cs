/*
 * Asks a WCF post-payment service for the program area of an invoice and the bad-check date of an
 * account. Each method builds its own client through getNewClient from the configured endpoint,
 * blocks on the proxy's async operation with Result, and closes the client in a finally block. A
 * failure is logged at fatal level with the full exception text, then rethrown wrapped with the
 * method name. The logger is the only state the methods share.
 */
using System;

using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Class that implements the service that retrieves OO application information
    /// required payment process.
    /// </summary>
    class OOPostPaymentQueryService : IQuery.IOOPostPaymentQueryService
    {
        AppLogger logger = new AppLogger(typeof(OOPostPaymentQueryService));

        /// <summary>
        /// AppUtil.GetWSHttpBinding fills both the address and the binding from the endpoint
        /// setting. A new client is made for every call, so no channel is shared between calls.
        /// </summary>
        private PermitPostPaymentProxy.PostPaymentActivityClient getNewClient()
        {

            System.ServiceModel.EndpointAddress endPointAddress;
            System.ServiceModel.WSHttpBinding binding;
            AppUtil.GetWSHttpBinding(AppSettings.EndPointAEndpointAddress_PermitPostPaymentProxy, out endPointAddress, out binding);
            PermitPostPaymentProxy.PostPaymentActivityClient invoker = new PermitPostPaymentProxy.PostPaymentActivityClient(binding, endPointAddress);
            return invoker;
        }

        //Implementation of the method from IOOPostPaymentQueryService
        public string getprogAreabyInvId(int invoiceNo)
        {
            logger.debug("Entering OOPostPaymentQueryService.getprogAreabyInvId()");

            String result = null;
            PermitPostPaymentProxy.PostPaymentActivityClient invoker = getNewClient();
            try
            {
                // Result blocks this thread until the reply arrives, and a fault arrives wrapped
                // in an AggregateException. The full detail is therefore in the fatal log line,
                // while the rethrown message has only the outer text.
                result = invoker.getProgAreabyInvAsync(invoiceNo).Result;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOPostPaymentQueryService.getprogAreabyInvId():" + ex.ToString());
                throw new Exception("Exception in OOPostPaymentQueryService.getprogAreabyInvId():" + ex.Message, ex);
            }
            finally
            {
                // This runs after the rethrow as well, so the client is closed on both success and
                // failure.
                AppUtil.closeWebServiceClient(invoker);
            }

            logger.debug("Exiting OOPostPaymentQueryService.getprogAreabyInvId()");
            return result;
        }

        //Implementation of the method from IOOPostPaymentQueryService
        public DateTime getBadCheckDateByAccountNo(int accountNo)
        {
            logger.debug("Entering OOPostPaymentQueryService.getBadCheckDateByAccountNo()");

            // The compiler accepts this being unassigned on return because the catch block always
            // throws.
            DateTime result;
            PermitPostPaymentProxy.PostPaymentActivityClient invoker = getNewClient();
            try
            {
                result = invoker.getBadCheckDateByAccountNoAsync(accountNo).Result;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOPostPaymentQueryService.getBadCheckDateByAccountNo():" + ex.ToString());
                throw new Exception("Exception in OOPostPaymentQueryService.getBadCheckDateByAccountNo():" + ex.Message, ex);
            }
            finally
            {
                AppUtil.closeWebServiceClient(invoker);
            }

            logger.debug("Exiting OOPostPaymentQueryService.getBadCheckDateByAccountNo()");
            return result;
        }
    }
}

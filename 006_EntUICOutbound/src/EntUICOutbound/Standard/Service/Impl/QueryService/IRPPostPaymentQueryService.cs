/*
 * Acts as a client for the IRP application's post-payment endpoints and works the same way as the
 * cancel-payment client. Each method creates a new RestManager, targets DEFAULT_API_URL plus an
 * endpoint path, adds named parameters and returns the deserialized reply. Two methods also return
 * a second value through a ref parameter, which the endpoint sends as the second item of a Tuple.
 * Failures are rewrapped in a plain Exception that keeps the original as the inner exception.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Util.Invocation;
using EntUICOutbound.Standard.Service.IQuery;
using static Utility.Standard.Util.Constants;

namespace EntUICOutbound.Standard.Service.Impl.QueryService
{
    internal class IRPPostPaymentQueryService : BaseInvocation, IIRPPostPaymentQueryService
    {
        private AppLogger logger = new AppLogger(typeof(IRPPostPaymentQueryService));

        /// <summary>
        /// Evaluated on every access, so each request uses the current UtilSettings value.
        /// </summary>
        private string DEFAULT_API_URL => $"{UtilSettings.IRPApplicationInternalUrl}/api/PostPayment";

        protected override string pepareApiUrl(string apiMethod)
        {
            return $"{DEFAULT_API_URL}{apiMethod}";
        }

        public DateTime getBadCheckDateByAccountNo(int accountNo)
        {
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getBadCheckDateByAccountNo"));
                restManager.addParameter("accountNo", accountNo);
               // DateTime is a value type, so a call that does not throw always hands the caller a
               // date, never null.
               return restManager.getForObject<DateTime>(string.Empty);
                
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getBadCheckDateByAccountNo():" + ex.Message, ex);
            }
        }
        public decimal getDenialInfoFromIRP(int invoiceNo, ref int fleetRin)
        {
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getDenialInfoFromIRP"));
                restManager.addParameter("invoiceNo", invoiceNo);
                // The endpoint packs two results into one reply: Item1 carries the total fees and
                // Item2 the fleet RIN.
                var result = restManager.getForObject<Tuple<decimal,int>>(string.Empty);

                decimal totalFees = result.Item1;
                // fleetRin is written only on success; if the call throws, the caller's variable
                // keeps its earlier value.
                fleetRin = result.Item2;
                return totalFees;                
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getDenialInfoFromIRP():" + ex.Message, ex);
            }
        }
        public string getprogAreabyInvId(int invoiceNo)
        {
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/getProgAreabyInv"));
                // Sent as "invoiceId" although the C# argument is named invoiceNo; the endpoint
                // binds the wire name.
                restManager.addParameter("invoiceId", invoiceNo);
                return restManager.getForObject<string>(string.Empty);
             
            }
            catch(Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.getprogAreabyInvId():" + ex.Message, ex);
            }
        }

        public AppErrors validateForPayment(string appType, ref int depInvId, int[] invoiceIds)
        {
            Tuple<AppErrors, int> result = null;
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/validateForPayment"));
                restManager.addParameter("appType", appType);
                // The invoice ids go to postForObject, while appType is attached as a named
                // parameter.
                result= restManager.postForObject<Tuple<AppErrors, int>>(invoiceIds);
                // depInvId is set from the same reply whose Item1 is returned, so both outputs
                // match on success; on failure the caller's depInvId is left as it was.
                depInvId = result.Item2;
              
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPQueryService.validateForPayment():" + ex.Message, ex);
            }
            return result.Item1;
        }

    }

}

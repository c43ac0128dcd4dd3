/*
 * Queries the IRP application's REST API for fleet and account status strings. URLs are built by
 * appending an endpoint path to UtilSettings.IRPApplicationInternalUrl plus "/api/IRPService"
 * through the overridden pepareApiUrl. Each method gets a RestManager from the factory, adds its
 * query parameters and issues a typed GET. Any failure is rethrown in a new Exception that names
 * the method and keeps the original as inner exception.
 */
using GenOutbound.Standard.Service.IQuery;
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;

namespace GenOutbound.Standard.Service.Impl.QueryService
{
    public class IRPQueryService : BaseInvocation, IIRPQueryService
    {
        /// <summary>
        /// Evaluated on each access, so the next request picks up the current configured IRP base
        /// URL.
        /// </summary>
        private string DEFAULT_API_URL
        {
            get
            {
                return $"{UtilSettings.IRPApplicationInternalUrl}/api/IRPService";
            }
        }

        /// <summary>
        /// Appends the path directly to the base, so the argument must begin with "/":
        /// "/getIrpStatus" gives &lt;base&gt;/api/IRPService/getIrpStatus.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return $"{DEFAULT_API_URL}{apiMethod}";
        }

        private AppLogger logger = new AppLogger(typeof(IRPQueryService));

       

        // Endpoint /api/IRPService/getIrpStatus
        /// <param name="accountNo">accountNo</param>
        /// <param name="fltNbr">flt Nbr</param>
        /// <param name="fltExpYear">flt Exp Year</param>
        /// <param name="fltExpMonth">flt Exp Month</param>
        /// <returns>string</returns>
        public String getIrpStatus(int accountNo, short fltNbr, short fltExpYear, short fltExpMonth)
        {
            // The null start value is never returned: either the GET assigns response or the catch
            // throws.
            String response = null;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/getIrpStatus"));
                // All four query parameter names must match the API's; the expiry month is needed
                // on top of the year, unlike the IFTA status call.
                request.addParameter("accountNo", accountNo);
                request.addParameter("fltNbr", fltNbr);
                request.addParameter("fltExpYear", fltExpYear);
                request.addParameter("fltExpMonth", fltExpMonth);
                response = request.getForObject<String>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IRPQueryService.getIrpStatus():" + e.Message, e);
            }
            return response;
        }

        // Endpoint /api/IRPService/getIRPAccountStatus
        /// <param name="accNbr">account Nbr</param>
        /// <returns>string</returns>
        public String getIRPAccountStatus(int? accNbr)
        {
            String response = null;
            try
            {
                RestManager request = RestManagerFactory.CreateRestManager();
                request.setUrl(pepareApiUrl("/getIRPAccountStatus"));
                // accNbr is nullable and is handed to addParameter unchanged; what a null turns
                // into in the query string is decided by RestManager.
                request.addParameter("accNbr", accNbr);
                response = request.getForObject<String>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in IRPQueryService.getIRPAccountStatus():" + e.Message, e);
            }
            return response;
        }
    }
}

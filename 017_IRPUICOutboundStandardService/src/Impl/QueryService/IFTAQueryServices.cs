/*
 * Calls the IFTA application's "/api/IFTA" endpoints using the same per-call pattern as the
 * customer service. Each call takes a new RestManager from the inherited factory, builds the URL
 * with pepareApiUrl, adds named parameters and then calls getForObject into the return type. The
 * base comes from UtilSettings.IftaApplicationInternalUrl and is read afresh on every request.
 * Failures are rethrown as plain Exceptions that keep the original as InnerException.
 */
using System;
using System.Collections.Generic;
using IRPUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;

namespace IRPUICOutbound.Standard.Service.Impl.QueryService
{
    public class IFTAQueryServices : BaseInvocation, IIFTAQueryServices
    {
        private AppLogger logger = new AppLogger(typeof(IFTAQueryServices));
        
        private String DEFAULT_API_URL
        {
            get
            {
                return string.Format("{0}{1}", UtilSettings.IftaApplicationInternalUrl, "/api/IFTA");
            }
        }

        /// <summary>
        /// Concatenates with no separator, so apiMethod must begin with "/". For example,
        /// "/getCANAccount" yields base + "/api/IFTA/getCANAccount".
        /// </summary>
        protected override String pepareApiUrl(String apiMethod)
        {
            return String.Format("{0}{1}", DEFAULT_API_URL, apiMethod);
        }
        public IfClientDto getCANAccount(int can)
        {
            IfClientDto _result;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getCANAccount"));
                restManager.addParameter("can", can);
                _result = restManager.getForObject<IfClientDto>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getCANAccount():" + e.Message, e);
            }
            return _result;
        }
        /// <summary>
        /// year is an Int16, so callers holding a wider integer must narrow it before calling. The
        /// list of mileage DTOs comes back as getForObject deserializes it.
        /// </summary>
        public List<IfMileageDto> getTotalMileagesForMaxAmend(Int16 year)
        {

            List<IfMileageDto> _result;
            try
            {
                RestManager restManager = this.RestManagerFactory.CreateRestManager();
                restManager.setUrl(this.pepareApiUrl("/getTotalMileagesForMaxAmend"));
                restManager.addParameter("year", year);
                _result = restManager.getForObject<List<IfMileageDto>>("");
            }
            catch (Exception e)
            {
                throw new Exception("Exception in EntCustomerQueryService.getTotalMileagesForMaxAmend():" + e.Message, e);
            }
            return _result;
        }
    }
}

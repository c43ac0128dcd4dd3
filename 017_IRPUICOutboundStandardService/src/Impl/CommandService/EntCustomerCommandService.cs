/*
 * Updates an existing client through the enterprise Customer REST API by POSTing the client DTO to
 * /UpdateClient; nothing is returned, and any failure is rethrown wrapped with the method name.
 */
using IRPUICOutbound.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;

namespace IRPUICOutbound.Standard.Service.Impl.CommandService
{
    public class EntCustomerCommandService : BaseInvocation, IEntCustomerCommandService
    {
        #region Class Members

        AppLogger logger = new AppLogger(typeof(EntCustomerCommandService));

        #endregion

        #region Private Properties
        private string DEFAULT_API_URL
        {
            get { return UtilSettings.EntApplicationInternalUrl + "/api/Customer"; }
        }

        protected override string pepareApiUrl(string apiMethod)
        {
            return DEFAULT_API_URL + apiMethod;
        }
        #endregion

        #region IEntCustomerCommandService Members
        public void UpdateClient(EntClientDto entClientDto)
        {
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/UpdateClient"));
                // Any response body is discarded, so success shows only as the absence of an
                // exception.
                restManager.postForObject(entClientDto);
            }
            catch (Exception e)
            {
                // The original exception stays as InnerException, and its message follows the
                // method name.
                throw new Exception("Exception in EntCustomerCommandService.UpdateClient():" + e.Message, e);
            }
        }
        #endregion
    }
}

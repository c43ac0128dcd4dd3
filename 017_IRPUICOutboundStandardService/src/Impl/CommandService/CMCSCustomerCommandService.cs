/*
 * Creates a customer through the enterprise CMCSCustomer REST API. insertCustomer builds a fresh
 * RestManager, targets /insertCMCSCustomer under the base path and sends the workstation id as a
 * named parameter with the client DTO as the POST body. It then returns the Can from the response,
 * and any failure is rethrown wrapped with the method name.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util.Invocation;
using IRPUICOutbound.Standard.Service.ICommand;
using System;


namespace IRPUICOutbound.Standard.Service.Impl.CommandService
{
    public class CMCSCustomerCommandService : BaseInvocation, ICMCSCustomerCommandService
    {
        #region Class Members

        AppLogger logger = new AppLogger(typeof(CMCSCustomerCommandService));

        #endregion

        #region Private Properties
        private string DEFAULT_API_URL
        {
            // For /insertCMCSCustomer the full URL becomes EntApplicationInternalUrl +
            // /api/CMCSCustomer/insertCMCSCustomer.
            get { return UtilSettings.EntApplicationInternalUrl + "/api/CMCSCustomer"; }
        }

        protected override string pepareApiUrl(string apiMethod)
        {
            return DEFAULT_API_URL + apiMethod;
        }

        #endregion

        #region ICMCSCustomerCommandService Members
        public int insertCustomer(EntClientDto entClientDto, string WorkStationId)
        {
            insertCMCSCustomerResponseDto insertCMCSCustomerResponseDto = new insertCMCSCustomerResponseDto();
            try
            {
                RestManager restManager = RestManagerFactory.CreateRestManager();
                restManager.setUrl(pepareApiUrl("/insertCMCSCustomer"));
                restManager.addParameter("WorkStationId", WorkStationId);
                insertCMCSCustomerResponseDto = restManager.postForObject<insertCMCSCustomerResponseDto>(entClientDto);
                // A null response object yields 0 instead of an exception; otherwise Can is
                // explicitly cast to int.
                return insertCMCSCustomerResponseDto != null ? (int)insertCMCSCustomerResponseDto.Can : 0;
            }
            catch (Exception e)
            {
                // The original exception is kept as InnerException and its message is appended
                // after the method name.
                throw new Exception("Exception in CMCSCustomerCommandService.insertCustomer():" + e.Message, e);
            }
        }
        #endregion
    }
}

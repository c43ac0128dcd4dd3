/*
 * Sends client updates to the enterprise application's customer API. UpdateClient builds the URL
 * from the configured internal base and posts the DTO through a new RestManager. Any failure is
 * wrapped in a new Exception that keeps the original as the inner exception.
 */
using System;
using Utility.Standard.Util.Invocation;
using ICommand = GenOutbound.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace GenOutbound.Standard.Service.Impl.CommandService
{
    public class EntCustomerCommandService : BaseInvocation, ICommand.IEntCustomerCommandService
    {
        private readonly AppLogger logger = new AppLogger(typeof(EntCustomerCommandService));

        private string DEFAULT_API_URL
         => $"{UtilSettings.EntApplicationInternalUrl}{"/api/Customer"}";

        /// <summary>
        /// Example: "/UpdateClient" becomes the configured base followed by
        /// "/api/Customer/UpdateClient"; the base is read from UtilSettings on every call.
        /// </summary>
        protected override string pepareApiUrl(string apiMethod)
        {
            return $"{DEFAULT_API_URL}{apiMethod}";
        }

        public void UpdateClient(EntClientDto entClientDto)
        {
            try
            {
                RestManager restmanager = RestManagerFactory.CreateRestManager();
                restmanager.setUrl(pepareApiUrl("/UpdateClient"));
                restmanager.addParameter("entClientDto", entClientDto);
                restmanager.postForObject<EntClientDto>(entClientDto);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in IRPCancelPaymentQueryService.getSupplemtDto():" + ex.Message, ex);
            }
        }
    }
}

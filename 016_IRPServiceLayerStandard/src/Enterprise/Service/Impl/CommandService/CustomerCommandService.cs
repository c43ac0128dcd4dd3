/*
 * Passes client updates unchanged to the injected IEntCustomerCommandService and logs entry and
 * exit at debug level. Any exception from that call is logged as fatal and rethrown as a new
 * Exception that carries the original message and keeps the original as its inner exception.
 */
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPUICOutbound.Standard.Service.ICommand;
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public class CustomerCommandService : ICustomerCommandService
    {
        private readonly IEntCustomerCommandService _iEntCustomerCommandService;
        private AppLogger logger = new AppLogger(typeof(CustomerCommandService));
        public CustomerCommandService(IEntCustomerCommandService iEntCustomerCommandService)
        {
            _iEntCustomerCommandService = iEntCustomerCommandService;
        }
        public void UpdateClient(EntClientDto entClientDto)
        {
            logger.debug("Entering CustomerCommandService.UpdateClient()");
            try
            {
                // No null check is made here, so a null DTO is handled only by the delegate.
                _iEntCustomerCommandService.UpdateClient(entClientDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CustomerCommandService.UpdateClient():" + ex.Message, ex);
                throw new Exception("Exception in CustomerCommandService.UpdateClient():" + ex.Message, ex);
            }
            // Logged only on success, because the catch block always rethrows.
            logger.debug("Exiting CustomerCommandService.UpdateClient()");
        }
    }
}

/*
 * Declares the single operation that updates an existing client from an EntClientDto.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace IRPUICOutbound.Standard.Service.ICommand
{
    public interface IEntCustomerCommandService
    {
        void UpdateClient(EntClientDto entClientDto);
    }
}

/*
 * Declares one command that updates a client from an EntClientDto.
 */
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand
{
    public interface ICustomerCommandService
    {
        void UpdateClient(EntClientDto entClientDto);
    }
}

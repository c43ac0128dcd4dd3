/*
 * Declares the contract for creating a customer from client data and a workstation id, which
 * returns an integer.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace IRPUICOutbound.Standard.Service.ICommand
{
    public interface ICMCSCustomerCommandService
    {
        int insertCustomer(EntClientDto entClientDto, string WorkStationId);
    }
}

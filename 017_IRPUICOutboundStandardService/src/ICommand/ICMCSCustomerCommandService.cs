using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Util.UICExceptions;

namespace IRPUICOutbound.Standard.Service.ICommand
{
    /// <summary>
    /// Creates customer records and returns the new CAN.
    /// </summary>
    public interface ICMCSCustomerCommandService
    {
        int insertCustomer(EntClientDto entClientDto, string WorkStationId);
    }
}

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Util.UICExceptions;

namespace IRPUICOutbound.Standard.Service.ICommand
{
    /// <summary>
    /// Updates an existing customer record.
    /// </summary>
    public interface IEntCustomerCommandService
    {
        void UpdateClient(EntClientDto entClientDto);
    }
}

/*
 * Declares one void call that takes an EntClientDto.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenOutbound.Standard.Service.ICommand {
	public interface IEntCustomerCommandService {
        void UpdateClient(EntClientDto entClientDto);
    }
}

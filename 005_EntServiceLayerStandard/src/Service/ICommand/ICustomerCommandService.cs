/*
 * Declares customer writes: UpdateClient returns nothing, while CreateCustomer and UpdateCustomer
 * each pair a CRS request with its response DTO and take a SessionContext.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface ICustomerCommandService
    {
        void UpdateClient(EntClientDto entClientDto);

        CRSCreateCustomerResponseDto CreateCustomer(CRSCreateCustomerRequestDto request, SessionContext context);

        CRSUpdateCustomerResponseDto UpdateCustomer(CRSUpdateCustomerRequestDto request, SessionContext context); 
    }
}

/*
 * Declares two license lookups: a supplement by invoice number and a client by can.
 */
using Utility.Standard.Dto.License;
namespace EntUICOutbound.Standard.Service.IQuery
{
    public interface ILicenseQueryService
    {
        McsLicSupDto getMcsLicSupDto(int invoiceNbr);
        McsLicClientDto getMcsLicClientDto(int can);
    }
}

/*
 * Declares one query returning mileage records for a given supplement DTO.
 */
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Transmittal.Service.IQuery
{
    public interface ITransmittalQueryService
    {
        MileageDto[] getMileageDetails(SupplementDto supplementDto);
    }
}

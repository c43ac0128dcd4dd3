/*
 * Declares estimated-mileage lookups by fleet expiry year and an existence check by effective date
 * and base jurisdiction.
 */
using System;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IEstimatedMileageQueryService
    {
        EstimatedMileageDto[] getEstimatedMileages(short FleetExpYear);

        bool isRecordExistWithEffDate(DateTime effDate, string baseJur);
    }
}

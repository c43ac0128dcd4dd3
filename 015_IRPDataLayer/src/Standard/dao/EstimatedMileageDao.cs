/*
 * Declares the contract for reading, generating and adjusting EstimatedMileageDto records by
 * expiration year. It also checks for an existing record by effective date and base jurisdiction
 * and counts vehicles.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public interface EstimatedMileageDao
    {
        EstimatedMileageDto[] getEstimatedMileages(short FlExpYear);

        List<EstimatedMileageDto> insertEstimatedMileages(short year, short noOfYears, string reportMode);

        bool isRecordExistWithEffDate(DateTime effDate, string baseJur);

        int getVehicleCountForEstimatedMileage(short year, short noOfYears, string jur);

        List<EstimatedMileageDto> updateMileagePercentage(List<EstimatedMileageDto> estimatedMileageDtos, string reportMode);
    }
}

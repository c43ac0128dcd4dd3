/*
 * Declares a vehicle search that takes VIN, plate number and unit number strings and returns
 * matching vehicle DTOs.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace EntServiceLayer.Standard.Service.IQuery
{
    public interface IVehicleQueryService
    {
        List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vin, string plateNo, string unitNo);
    }
}

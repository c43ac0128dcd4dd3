/*
 * A single vehicle lookup returning VehicleDto matches for a VIN, plate number and unit number.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao
{
    public interface VehicleDao
    {
        List<VehicleDto> getVehicleDtoByVinOrPlateNo(String vin, String plateNo, String unitNo);
    }
}

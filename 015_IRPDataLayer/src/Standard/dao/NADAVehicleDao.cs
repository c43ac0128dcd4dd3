/*
 * Declares one lookup that returns a list of NADAVehicleDto entries for a VIN string.
 */
using System.Collections.Generic;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
namespace IRPDataLayer.Standard.Dao
{
    public interface NADAVehicleDao
    {
        List<NADAVehicleDto> getVinInformation(string vin);
    }
}

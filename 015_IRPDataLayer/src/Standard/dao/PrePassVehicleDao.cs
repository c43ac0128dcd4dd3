/*
 * Declares one paged read of PrePassVehicleDto records, taking a page number, a count and a year.
 */
using System.Collections.Generic;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
namespace IRPDataLayer.Standard.Dao
{
    public interface PrePassVehicleDao
    {
        List<PrePassVehicleDto> fetchPrePassVehicleDtos(int pageNo, int count, short year);
    }
}

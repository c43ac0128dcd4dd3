/*
 * Declares a lookup of one vehicle configuration by account, permit code, year, sequence and
 * supplement.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitGenUtil.Util;

namespace PermitServiceLayer.Service
{
    public interface VehicleConfigurationService
    {
        VehicleConfigurationDto getVehicleConfigurationDto(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr);
    }
}

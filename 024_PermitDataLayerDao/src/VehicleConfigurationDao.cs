/*
 * Declares insert, fetch, update and delete for vehicle configuration DTOs, with fetch and delete
 * keyed by account number, permit code, permit year, sequence number and supplement number.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface VehicleConfigurationDao
    {
        void insertIntoPermitVehConfiguration(VehicleConfigurationDto vehicleConfigDto);

        VehicleConfigurationDto getVehicleConfigurationDto(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr);

        void deleteVehicleConfigurationDto(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr);

        void updateVehicleConfigurationDto(VehicleConfigurationDto vehicleConfigDto);

    }
}

/*
 * Declares insert, fetch, update and delete of DestinyDto records keyed by an int, plus a
 * batch-number query.
 */
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public interface DestinyDao
    {
        void insertDestinyDto(DestinyDto destinyDto);

        DestinyDto getDestinyDto(int uid1);

        void updateDestinyDto(DestinyDto destinyDto);

        void deleteDestinyDto(int uid1);

        int getBatchNbr();
    }
}

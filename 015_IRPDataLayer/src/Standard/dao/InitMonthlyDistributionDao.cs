/*
 * Declares storage of monthly distribution rows: by-key and by-date reads, insert, update, a
 * history insert, removal by date and a new-key getter.
 */
using System.Collections.Generic; 
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    public interface InitMonthlyDistributionDao
    {
        void insertInitMonthlyDistributionDto(InitMonthlyDistributionDto initMonthlyDistributionDto);

        InitMonthlyDistributionDto getInitMonthlyDistributionDto(int uid1);

        List<InitMonthlyDistributionDto> getInitMonthlyDistributionDtoByDate(short year, short month = 0);

        void updateInitMonthlyDistributionDto(InitMonthlyDistributionDto initMonthlyDistributionDto);

        /// <summary>
        /// Takes month before year, the reverse of getInitMonthlyDistributionDtoByDate; both are
        /// short, so swapped arguments still compile.
        /// </summary>
        void removeMonthlyDistDtosByDate(short month, short year);

        void insertInitMonthlyDistributionHistDto(InitMonthlyDistributionDto initMonthlyDistributionDto);

        int getNewUID1();        
    }
}

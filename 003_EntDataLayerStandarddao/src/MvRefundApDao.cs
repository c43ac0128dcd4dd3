/*
 * Create, read, update and delete for MvRefundApDto rows keyed by uid1, plus list queries for AP
 * loading and for rows with a null AP status.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    public interface MvRefundApDao
    {
        void insertMvRefundApDto(MvRefundApDto mvRefundApDto);
        MvRefundApDto getMvRefundApDto(int uid1);
        void updateMvRefundApDto(MvRefundApDto mvRefundApDto);
        void deleteMvRefundApDto(int uid1);
        List<MvRefundApDto> getDataToLoadApRecords();
        /// <summary>
        /// Returns an int batch id taken by way of the maximum uid.
        /// </summary>
        int getBatchIDByMaxUID();
        List<MvRefundApDto> getMvRefundApDtosByAPStatusIsNull();
    }
}

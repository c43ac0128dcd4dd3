/*
 * Declares inventory lock handling keyed by cmv_fl_type and office_id: a status lookup returning a
 * String, an existence check, and two writers that record the lock flag, fleet key and last-update
 * user and timestamp, each returning an int.
 */
using System;

 
 

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Summary description for Lock_IRP_InventoryDao.
    /// </summary>
    public interface InventoryLockDao
    {
        String searchLockStatus_Lock_IRP_Inventory
            (String cmv_fl_type
            ,String office_id
            );
        bool checkExist_Lock_IRP_Inventory
            (String cmv_fl_type
            ,String office_id
            );

        int updateLock_IRP_Inventory
            (String lockOpFlag
            ,int can
            ,int fleetNo
            ,int flExpCcYy
            ,int suppNo
            ,String lastUpdUserId
            ,DateTime lastUpdTS
            ,String cmv_fl_type
            ,String office_id
            );

        /// <summary>
        /// Matches updateLock_IRP_Inventory's parameters with flExpMonth inserted after flExpCcYy
        /// and workstationId appended; every key is an int or String, so positional mistakes
        /// compile.
        /// </summary>
        int lock_IRP_Inventory
            (String lockOpFlag
            ,int can
            ,int fleetNo
            ,int flExpCcYy
            ,int flExpMonth
            ,int suppNo
            ,String lastUpdUserId
            ,DateTime lastUpdTS
            ,String cmv_fl_type
            ,String office_id
            ,String workstationId
            );

       
        
    }
}

/*
 * Declares insert, update and a long UID generator for UIC master records, with insert and update
 * taking a UICMasterDto.
 */
using Utility.Standard.Dto.UIC;
using System.Data.SqlClient;


namespace GenDataLayer.Standard.Dao
{
    public interface UICMasterDao
    {
        void InsertUICMaster(UICMasterDto uicMaster);
        void UpdateUICMaster(UICMasterDto uicMaster);
        long getUID();
    }
}

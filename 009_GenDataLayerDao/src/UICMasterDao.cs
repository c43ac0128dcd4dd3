using System;
using GenUtil.Util;
using GenUtil.Dto;

namespace GenDataLayer.Dao
{
    /// <summary>
    /// UICMasterDaoSql interface.
    /// </summary>
    public interface UICMasterDao
    {
        /// <summary>
        /// Inserts UICMasterDto into table.
        /// </summary>
        /// <param name="uicMaster">UICMasterDto Object</param>
        void InsertUICMaster(UICMasterDto uicMaster);

        /// <summary>
        /// This Method updates UICMaster
        /// </summary>
        /// <param name="uicMaster">UICMaster Dto</param>
        void UpdateUICMaster(UICMasterDto uicMaster);
    }
}

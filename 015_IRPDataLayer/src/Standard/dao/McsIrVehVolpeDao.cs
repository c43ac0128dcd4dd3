/*
 * Declares data access for McsIrVehVolpeDto records. The basic insert, fetch, update and delete
 * use a uid1 plus vinId key, and an overloaded fetch instead selects by account, fleet, expiry
 * year, supplement, VIN and usdot. getMaxUid takes a vinId.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
namespace IRPDataLayer.Standard.Dao
{
    public interface McsIrVehVolpeDao
    {
        void insertMcsIrVehVolpeDto(McsIrVehVolpeDto mcsIrVehVolpeDto);
        McsIrVehVolpeDto getMcsIrVehVolpeDto(int uid1, string vinId);
        void updateMcsIrVehVolpeDto(McsIrVehVolpeDto mcsIrVehVolpeDto);
        void deleteMcsIrVehVolpeDto(int uid1, string vinId);
        /// <summary>
        /// Unlike most supplement keys in these DAOs, this overload takes no expiry month.
        /// </summary>
        McsIrVehVolpeDto getMcsIrVehVolpeDto(int accountNbr, short fltNbr, short fltExpYear, short supNbr, string vinId, int usdot);
        List<McsIrVehVolpeDto> getMcsIrVehVolpeDtos(DateTime fromDate, DateTime toDate);
        int getMaxUid(string vinId);
    }
}

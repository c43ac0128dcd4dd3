using System.Collections.Generic;
using System;

 
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.McsCviewDriver20Dto
    /// </summary>
    public interface McsCviewDriver20Dao
    {

        /// <summary>
        /// Inserts a record into the T0020_CVIEW_DRIVER table.
        ///<param name="mcsCviewDriver20Dto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsCviewDriver20Dto(McsCviewDriver20Dto mcsCviewDriver20Dto);

        /// <summary>
        /// Gets a record from the T0020_CVIEW_DRIVER table using the primary key.
        ///<param name="uid1">Primary key to identify the record</param>
        /// </summary>
        McsCviewDriver20Dto getMcsCviewDriver20Dto(int uid1);

        /// <summary>
        /// Updates a record from the T0020_CVIEW_DRIVER table using the primary key.
        ///<param name="mcsCviewDriver20Dto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsCviewDriver20Dto(McsCviewDriver20Dto mcsCviewDriver20Dto);

        /// <summary>
        /// Deletes a record from the T0020_CVIEW_DRIVER table using the primary key.
        /// <param name="uid1">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsCviewDriver20Dto(int uid1);

        /// <summary>
        /// Empties all of T0020, not a single record.
        /// </summary>
        int truncateMcsCviewDriver20();
        /// <summary>
        /// Returns a single row for the account and USDOT pair.
        /// </summary>
        McsCviewDriver20Dto getT0020DriverDtosByAccUsdot(int accountNbr, int usdotNbr);

        /// <summary>
        /// gets the t0020 records as on the given date.
        /// </summary>
        /// <param name="fromDate">The from date.</param>
        /// <param name="toDate">To date.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="endIndex">End index.</param>
        /// <param name="onlyDeletedAccounts">if set to <c>true</c> [only deleted accounts].</param>
        /// <param name="currentTransaction">The current transaction.</param>
        /// <param name="isForIDR">if set to <c>true</c> [is for idr].</param>
        /// <returns>list of dtos</returns>
        List<McsCviewDriver20Dto> getT0020DriverDtos(DateTime fromDate, DateTime toDate, int startIndex, int endIndex, bool onlyDeletedAccounts, string currentTransaction, bool isForIDR);
    }
}

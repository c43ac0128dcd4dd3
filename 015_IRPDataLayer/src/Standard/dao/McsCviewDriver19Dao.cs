using System;

using Utility.Standard.Dto.IRP;
using System.Collections.Generic;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.McsCviewDriver19Dto
    /// </summary>
    public interface McsCviewDriver19Dao
    {

        /// <summary>
        /// Inserts a record into the T0019_CVIEW_DRIVER table.
        ///<param name="mcsCviewDriver19Dto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsCviewDriver19Dto(McsCviewDriver19Dto mcsCviewDriver19Dto);

        /// <summary>
        /// Gets a record from the T0019_CVIEW_DRIVER table using the primary key.
        ///<param name="uid1">Primary key to identify the record</param>
        /// </summary>
        McsCviewDriver19Dto getMcsCviewDriver19Dto(int uid1);

        /// <summary>
        /// Updates a record from the T0019_CVIEW_DRIVER table using the primary key.
        ///<param name="mcsCviewDriver19Dto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsCviewDriver19Dto(McsCviewDriver19Dto mcsCviewDriver19Dto);

        /// <summary>
        /// Deletes a record from the T0019_CVIEW_DRIVER table using the primary key.
        /// <param name="uid1">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsCviewDriver19Dto(int uid1);

        /// <summary>
        /// Get Detln list by CRS Account Number/USdot Number
        /// </summary>
        /// <param name="fromDate">online effective begin date.</param>
        /// <param name="toDate">online effective ed date.</param>
        /// <param name="startIndex">start index of the records.</param>
        /// <param name="endIndex">end index of the records.</param>
        /// <param name="DeletedFleetsOnly">Order Term condition to get deleted fleets for the account.</param>
        /// <param name="currentTransaction">currentTransaction.</param>
        /// <returns></returns>
        List<McsCviewDriver19Dto> getT0019DriverDtos(DateTime fromDate, DateTime toDate, int startIndex, int endIndex, bool DeletedFleetsOnly, string currentTransaction);

        /// <summary>
        /// Empties the whole T0019 table, not one record; returns an int result.
        /// </summary>
        int truncateMcsCviewDriver19();

        /// <summary>
        /// Looks up one row by account, USDOT number and tin together.
        /// </summary>
        McsCviewDriver19Dto getT0019DriverDtosByAccUsdot(int accountNbr, int usdotNbr, int tin);
    }
}

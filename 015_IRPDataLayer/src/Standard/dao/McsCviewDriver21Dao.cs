using System.Collections.Generic;
using System;

 
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.McsCviewDriver21Dto
    /// </summary>
    public interface McsCviewDriver21Dao
    {

        /// <summary>
        /// Inserts a record into the T0021_CVIEW_DRIVER table.
        ///<param name="mcsCviewDriver21Dto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsCviewDriver21Dto(McsCviewDriver21Dto mcsCviewDriver21Dto);

        /// <summary>
        /// Gets a record from the T0021_CVIEW_DRIVER table using the primary key.
        ///<param name="uid1">Primary key to identify the record</param>
        /// </summary>
        McsCviewDriver21Dto getMcsCviewDriver21Dto(int uid1);

        /// <summary>
        /// Updates a record from the T0021_CVIEW_DRIVER table using the primary key.
        ///<param name="mcsCviewDriver21Dto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsCviewDriver21Dto(McsCviewDriver21Dto mcsCviewDriver21Dto);

        /// <summary>
        /// Deletes a record from the T0021_CVIEW_DRIVER table using the primary key.
        /// <param name="uid1">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsCviewDriver21Dto(int uid1);

        /// <summary>
        /// Empties all of T0021 in one call.
        /// </summary>
        int truncateMcsCviewDriver21();
        /// <summary>
        /// The fleet is identified by its expiration date rather than a separate year and month.
        /// </summary>
        McsCviewDriver21Dto getT0021DriverDtosByFltDetails(int accountNbr, short fltNbr, DateTime flExpD);

        /// <summary>
        /// gets the t0021 records as on the given date.
        /// </summary>
        /// <param name="fromDate">The from date.</param>
        /// <param name="toDate">To date.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="endIndex">End index.</param>
        /// <param name="onlyDeleted">if set to <c>true</c> [only deleted].</param>
        /// <param name="currentTransaction">The current transaction.</param>
        /// <param name="isForIDR">if set to <c>true</c> [is for idr].</param>
        /// <returns>list of dtos</returns>
        List<McsCviewDriver21Dto> getT0021DriverDtos(DateTime fromDate, DateTime toDate, int startIndex, int endIndex, bool onlyDeleted, string currentTransaction, bool isForIDR);

        /// <summary>
        /// Returns the account and fleet row with the latest expiration year.
        /// </summary>
        McsCviewDriver21Dto getMcsCviewDriver21DtobyMaxExpYear(int account_nbr, short fleet_nbr);

        /// <summary>
        /// Gets the duplicate fleet records from driver table.
        /// </summary>
        /// <param name="fromDate">From date.</param>
        /// <param name="toDate">To date.</param>
        /// <returns></returns>
        List<McsCviewDriver21Dto> getDuplicateFleetRecordsFromDriverTable(DateTime fromDate, DateTime toDate);
    }
}

using System.Collections.Generic;
using System;

 

using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.McsCviewDriver28Dto
    /// </summary>
    public interface McsCviewDriver28Dao
    {

        /// <summary>
        /// Inserts a record into the T0028_CVIEW_DRIVER table.
        ///<param name="mcsCviewDriver28Dto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsCviewDriver28Dto(McsCviewDriver28Dto mcsCviewDriver28Dto);

        /// <summary>
        /// Gets a record from the T0028_CVIEW_DRIVER table using the primary key.
        ///<param name="uid1">Primary key to identify the record</param>
        /// </summary>
        McsCviewDriver28Dto getMcsCviewDriver28Dto(int uid1);

        /// <summary>
        /// Updates a record from the T0028_CVIEW_DRIVER table using the primary key.
        ///<param name="mcsCviewDriver28Dto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsCviewDriver28Dto(McsCviewDriver28Dto mcsCviewDriver28Dto);

        /// <summary>
        /// Deletes a record from the T0028_CVIEW_DRIVER table using the primary key.
        /// <param name="uid1">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsCviewDriver28Dto(int uid1);

        /// <summary>
        /// Empties all of T0028 in one call.
        /// </summary>
        int truncateMcsCviewDriver28();


        /// <summary>
        /// Gets latest T0028 records by reg info.
        /// </summary>
        /// <param name="accountNbr">The account NBR.</param>
        /// <param name="fltNbr">The FLT NBR.</param>
        /// <param name="suppNbr">The supp NBR.</param>
        /// <param name="fleetExpDate">The fleet exp date.</param>
        /// <param name="VINId">The VIN id.</param>
        /// <param name="recordBeforeTs">The recordbefore TS.</param>
        /// <param name="chkPaymentDone">if set to <c>true</c> [chk payment done].</param>
        /// <returns>list of mcscviewdriver28dto</returns>
        List<McsCviewDriver28Dto> getLatestT0028RecordsByRegInfo(int accountNbr, int fltNbr, short suppNbr, DateTime fleetExpDate
            , string VINId, DateTime recordBeforeTs, bool chkPaymentDone);

        /// <summary>
        /// Gets the T0028 driver dtos by date range.
        /// </summary>
        /// <param name="fromDate">From date.</param>
        /// <param name="toDate">The to date.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="endIndex">The end index.</param>
        /// <param name="onlyDeletedVehicles">if set to <c>true</c> [only deleted vehicles].</param>
        /// <param name="currentTransaction">The current transaction.</param>
        /// <returns>list of dtos</returns>
        List<McsCviewDriver28Dto> getT0028DriverDtosByDateRange(DateTime fromDate, DateTime toDate, int startIndex, int endIndex
            , bool onlyDeletedVehicles, string currentTransaction);

        /// <summary>
        /// Gets the T0028 driver dtos with the given page index and page size.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="endIndex">The end index.</param>
        /// <returns></returns>
        List<McsCviewDriver28Dto> getT0028DriverDtos(int startIndex, int endIndex);

        /// <summary>
        /// Returns rows for vehicles that appear more than once within the date range.
        /// </summary>
        List<McsCviewDriver28Dto> getDuplicateVehiclesFromDriverTable(DateTime fromDate, DateTime toDate);


        /// <summary>
        /// gets the non renewed vehicles which are invoiced in the given exp year and exp month
        /// for the transaction in T0028.
        /// </summary>
        /// <param name="fleetExpYear">The fleet exp year.</param>
        /// <param name="fleetExpMonth">The fleet exp month.</param>
        /// <returns></returns>
        List<McsCviewDriver28Dto> getNonRenewedInvoicedVehiclesForT0028(short fleetExpYear, short fleetExpMonth);

        /// <summary>
        /// Selects vehicles in the date range whose plate and USDOT differ.
        /// </summary>
        List<McsCviewDriver28Dto> getVehiclesForDiffPlateAndUSDOTForT0028(DateTime fromDate, DateTime toDate);
    }
}

using System.Collections.Generic;
using System;

using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.McsCviewDriver22Dto
    /// </summary>
    public interface McsCviewDriver22Dao
    {

        /// <summary>
        /// Inserts a record into the T0022_CVIEW_DRIVER table.
        ///<param name="mcsCviewDriver22Dto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsCviewDriver22Dto(McsCviewDriver22Dto mcsCviewDriver22Dto);

        /// <summary>
        /// Gets a record from the T0022_CVIEW_DRIVER table using the primary key.
        ///<param name="uid1">Primary key to identify the record</param>
        /// </summary>
        McsCviewDriver22Dto getMcsCviewDriver22Dto(int uid1);

        /// <summary>
        /// Updates a record from the T0022_CVIEW_DRIVER table using the primary key.
        ///<param name="mcsCviewDriver22Dto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsCviewDriver22Dto(McsCviewDriver22Dto mcsCviewDriver22Dto);

        /// <summary>
        /// Deletes a record from the T0022_CVIEW_DRIVER table using the primary key.
        /// <param name="uid1">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsCviewDriver22Dto(int uid1);

        /// <summary>
        /// Empties all of T0022 in one call.
        /// </summary>
        int truncateMcsCviewDriver22();

        /// <summary>
        /// Gets latest T0022 records by reg info.
        /// </summary>
        /// <param name="accountNbr">The account NBR.</param>
        /// <param name="fltNbr">The FLT NBR.</param>
        /// <param name="suppNbr">The supp NBR.</param>
        /// <param name="fleetExpDate">The fleet exp date.</param>
        /// <param name="VINId">The VIN id.</param>
        /// <param name="recordBeforeTs">The recordbefore TS.</param>
        /// <param name="chkPaymentDone">if set to <c>true</c> [chk payment done].</param>
        /// <returns>list of mcscviewdriver22dto</returns>
        List<McsCviewDriver22Dto> getLatestT0022RecordsByRegInfo(int accountNbr, int fltNbr, short suppNbr, DateTime fleetExpDate
            , string VINId, DateTime recordBeforeTs, bool chkPaymentDone);

        /// <summary>
        /// Gets the T0022 driver dtos by date range.
        /// </summary>
        /// <param name="fromDate">From date.</param>
        /// <param name="toDate">The to date.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="endIndex">The end index.</param>
        /// <param name="onlyDeletedVehicles">if set to <c>true</c> [only deleted vehicles].</param>
        /// <param name="currentTransaction">The current transaction.</param>
        /// <param name="isForIDR">if set to <c>true</c> [is for idr].</param>
        /// <returns>list of dtos</returns>
        List<McsCviewDriver22Dto> getT0022DriverDtosByDateRange(DateTime fromDate, DateTime toDate, int startIndex, int endIndex
            , bool onlyDeletedVehicles, string currentTransaction, bool isForIDR);

        /// <summary>
        /// Gets the T0022 driver dtos with the given page index and page size.
        /// </summary>
        /// <param name="startIndex">The start index.</param>
        /// <param name="endIndex">The end index.</param>
        /// <returns></returns>
        List<McsCviewDriver22Dto> getT0022DriverDtos(int startIndex, int endIndex);

        /// <summary>
        /// Returns rows for vehicles that appear more than once within the date range.
        /// </summary>
        List<McsCviewDriver22Dto> getDuplicateVehiclesFromDriverTable(DateTime fromDate, DateTime toDate);


        /// <summary>
        /// gets the non renewed vehicles which are invoiced in the given exp year and exp month
        /// for the transaction in T0022.
        /// </summary>
        /// <param name="fleetExpYear">The fleet exp year.</param>
        /// <param name="fleetExpMonth">The fleet exp month.</param>
        /// <returns></returns>
        List<McsCviewDriver22Dto> getNonRenewedInvoicedVehiclesForT0022(short fleetExpYear, short fleetExpMonth);

        /// <summary>
        /// Selects vehicles within the date range whose plate and USDOT differ.
        /// </summary>
        List<McsCviewDriver22Dto> getVehiclesForDiffPlateAndUSDOTForT0022(DateTime fromDate, DateTime toDate);
        /// <summary>
        /// Duplicate check over records with a future effective date within the range.
        /// </summary>
        List<McsCviewDriver22Dto> getDuplicateVehiclesFromFutureEffective(DateTime fromDate, DateTime toDate);
    }
}

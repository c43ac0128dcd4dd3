using System;

using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Interface declaration of DAO class for Irp.McsCviewDriver28CarrierDto
    /// </summary>
    public interface McsCviewDriver28CarrierDao
    {

        /// <summary>
        /// Inserts a record into the T0028_CVIEW_DRIVER_CARRIER table.
        ///<param name="mcsCviewDriver28CarrierDto">Dto instance representing the inserted record</param>
        /// </summary>
        void insertMcsCviewDriver28CarrierDto(McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto);

        /// <summary>
        /// Gets a record from the T0028_CVIEW_DRIVER_CARRIER table using the primary key.
        ///<param name="uid1">Primary key to identify the record</param>
        /// </summary>
        McsCviewDriver28CarrierDto getMcsCviewDriver28CarrierDto(int uid1);

        /// <summary>
        /// Updates a record from the T0028_CVIEW_DRIVER_CARRIER table using the primary key.
        ///<param name="mcsCviewDriver28CarrierDto">Dto instance representing the updated record</param>
        /// </summary>
        void updateMcsCviewDriver28CarrierDto(McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto);

        /// <summary>
        /// Deletes a record from the T0028_CVIEW_DRIVER_CARRIER table using the primary key.
        /// <param name="uid1">Primary key to identify the record</param>
        /// </summary>
        void deleteMcsCviewDriver28CarrierDto(int uid1);

        /// <summary>
        /// Empties the whole carrier table.
        /// </summary>
        int truncateMcsCviewDriver28Carrier();
        /// <summary>
        /// Looks up the carrier row by account, fleet and expiration date instead of by uid1.
        /// </summary>
        McsCviewDriver28CarrierDto getMcsCviewDriver28CarrierDto(int accountNbr, int fleetNbr, DateTime fleetExpirationDate);
    }
}

using System;
using System.Data;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
	/// <summary> WebProcessingDao interface defines the data acces methods for the services to
	/// implement this interface, to integrated user service process to the
	/// underlying data store.
	/// 
	/// </summary>

	public interface WebProcessingDao
	{
		/// <summary> insert method inserts a record in the underlying data store.</summary>
		void  insert(McsIrWebProcessDto webProcessingDto);

		/// <summary> deleteRecordForExternalUser the webprocessingDto with deletion of a
		/// record in the underlying data store for EXTERNAL USER.</summary>
		void  deleteRecordForExternalUser(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short suppNo);

		/// <summary> updates the webprocessingDto with updation of a records in the
		/// underlying data store.</summary>
		int update(McsIrWebProcessDto webProcessingDto);

		/// <summary> Retrieves 'WebProcessingDto' instance for the specified database
		/// values underlying data store, based on the key fields.</summary>
		McsIrWebProcessDto fetchRecordForUpdate(int accountNo, short fleetNo, short fltExpCcYy, short suppNo, System.String[] appType);

		/// <summary> Retrieves 'WebProcessingDto' instance for the specified database
		/// values underlying data store, based on the key fields.</summary>
		McsIrWebProcessDto fetchRecordForUpdateNoStatus(int accountNbr, short fleetNbr, short fleetExpYear, short fleetExpMm, short suppNbr);

		/// <summary> This method to retrieve all the records from the 'IRP_WEB_Process'
		/// table, based on the specified key fields.</summary>
		McsIrWebProcessDto[] getWebProcessAccountList(int accountNo);

        /// <summary> performs search involving number and identification numbers.</summary>
        System.Data.DataSet searchWebInformation(short suppNo, int accountNo, DateTime fromDt, DateTime toDt, short fleetExpMM,
			System.String status, System.String appType, System.String suppTypeCode, int currentindex, String sortExpression,
			SortDirection SortDirection, int count, ref int totalCount);
		
		/// <summary> performs search involving number and identification numbers.</summary>
		System.Data.DataSet searchWebInformation(short suppNo, int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMM, System.String status,
			System.String webUserId, System.String appType, int returnYear, int returnQtr, System.String fuelType, int amndNo, bool taxReturn,
			int currentindex, String sortExpression, SortDirection SortDirection, int count, ref int totalCount);

		/// <summary> Retrieves 'WebProcessingDto' instance for the specified database
		/// values underlying data store, based on the key fields.</summary>
		McsIrWebProcessDto fetchTaxRetRecordForUpdate(int accountNo, short fleetNo, int returnYear, int returnQtr, System.String fuelType, int amndNbr, System.String appType);
		
		/// <summary> updates the webprocessingDto with updation of a records in the
		/// underlying data store only for tax report.</summary>
		int updateTaxReturnWebProRecord(McsIrWebProcessDto webProcessingDto);

		/// <summary> Deletes a record identified by the given database values in the
		/// underlying data store, based on the key fields that defines the domain
		/// key.</summary>
		void  deleteWebProcessRecord(DateTime submitDate);
        /// <summary>
        /// Returns an int identifier that the uid-keyed delete and updateByUID below take, so
        /// callers can act on a single row without the composite account and fleet key.
        /// </summary>
        int getUid();
        /// <summary>
        /// Removes one record by the identifier from getUid or a fetched DTO, not by the account,
        /// fleet, expiry and supplement key used by deleteRecordForExternalUser.
        /// </summary>
        void delete(int uid1);
        /// <summary>
        /// Updates by the DTO's uid instead of the key fields update uses, and returns an int as
        /// update does.
        /// </summary>
        int updateByUID(McsIrWebProcessDto webProcessingDto);
    }
}

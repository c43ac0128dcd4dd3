#region Application Include
using System;
using Utility.Standard.Dto.IRP;
#endregion


namespace GenDataLayer.Standard.Dao
{
	/// <summary>
	/// Summary description for AddressDao.
	/// </summary>
	public  interface AddressDao
	{
		/// <summary>
		/// This method takes the AddressDto object as a input parameter and inserts the record in the Address table
		/// </summary>
		/// <param name="addressDto">AddressDto</param>
		void insertAddress(AddressDto addressDto);

		/// <summary>
		/// This method takes the account number, address type, 
		/// application type as the inputs and returns the AddressDto object stored in the database.
		/// </summary>
		/// <param name="accountNbr">Account number</param>
		/// <param name="addrType">Address type</param>
		/// <param name="appTypeInd">Application Type</param>
		/// <returns>AddressDto</returns>
		AddressDto getAddress(int accountNbr,string addrType,string appTypeInd, short flNbr, short fltExpYear);

		/// <summary>
		/// Looks up a historical address by account service timestamp. Note that the account number
		/// is a string here, not an int.
		/// </summary>
		AddressDto getHistAddress(string accountNbr, string appType, string addrType, DateTime accountSrTs, int fleetNo, short fltExpYear);

		/// <summary>
		/// This function is used to delete the data from the ADDRESS table
		/// </summary>
		/// <param name="accountNbr">Account number</param>
		/// <param name="appType">Application Type</param>
		/// <param name="addrType">Address Type</param>
		void deleteAddress(int accountNbr,string appType,string addrType,int uid, int fleetNo, short fltExpYear);


		/// <summary>
		/// This method fetches all the record having the passed conditions
		/// </summary>
		/// <param name="reportYear">Report Year</param>
		/// <param name="begQuarter">Begin Quarter</param>
		/// <param name="endQuarter">End Quarter</param>
		/// <returns>AddressDto</returns>
		AddressDto[] GetMAndPAddressFOrGallonssameReport(int reportYear, int begQuarter, int endQuarter);

		/// <summary>
		/// This function is used to delete the address in the Address table for fleet
		/// </summary>
		/// <param name="accountNbr">Account number</param>
		/// <param name="fleetNo">Fleet number</param>
		/// <param name="appType">Application Type</param>
		/// <param name="addType">Address type</param>
		/// <param name="serviceTs">Service timestamp</param>
		void deleteFleetAddress(int accountNbr, short fleetNo ,string appType,string addType ,DateTime serviceTs);

		/// <summary>
		/// Returns a new UID1 for an address row, to be assigned before insertAddress.
		/// </summary>
		int getNewAddressUid1();

		/// <summary>
		/// Historical address lookup by uid rather than by timestamp, despite the method name.
		/// </summary>
		AddressDto getHistAddressByTimestamp(string accountNbr, string appType, string addrType, int uid, int fleetNo, short fltExpYear);
		/// <summary>
		/// Address lookup that also takes the fleet expiration month, unlike getAddress.
		/// </summary>
		AddressDto getAddressDetail(int accountNbr, short flNbr, short flExpYr, short flExpMM,string addrType,string appTypeInd);

		/// <summary>
		/// Deletes all address rows for one fleet and expiration year.
		/// </summary>
		void deleteFleetAddressRecords(int can, short fleetNo, int flExpYr, string appType);

		/// <summary>
		/// Fleet addresses used for carrier status reporting, filtered by last update timestamp.
		/// </summary>
		Utility.Standard.Dto.IRP.AddressDto[] getFleetAddressForCarrierStatusReporting(DateTime lastUpdTS);

		/// <summary>
		/// Fleet addresses for several clients at once.
		/// </summary>
		Utility.Standard.Dto.IRP.AddressDto[] getFleetAddresses(int[] clientIds, String appType, int flNbr);

		/// <summary>
		/// Label addresses for a single account.
		/// </summary>
		AddressDto[] getAddressForLable(int can);

		/// <summary>
		/// Label addresses for several clients within one fleet.
		/// </summary>
		AddressDto[] getAddressDtosForLabels(int[] clientIDs, int fleetNo);

		/// <summary>
		/// Mailing or physical fleet addresses for the given clients.
		/// </summary>
		AddressDto[] getFleetMOrPAddress(int[] clientIds, string appType, int flNbr);

		/// <summary>
		/// Physical fleet addresses for one reporting year and county.
		/// </summary>
		AddressDto[] getFleetPAddress(short reportingYear, string county);

		/// <summary>
		/// Fleet address as it stood at the given last update timestamp.
		/// </summary>
		AddressDto getFleetAddressByTimeStamp(int can, string addrType, string appTypeInd, int flNbr, DateTime lastUpdTs);

		/// <summary>
		/// Physical addresses for the given clients.
		/// </summary>
		AddressDto[] getPAddress(int[] clientIds);

		/// <summary>
		/// An overload of getAddress that takes int fleet fields instead of short. Call sites whose
		/// arguments are short bind to the other overload.
		/// </summary>
		AddressDto getAddress(int accountNbr, string addrType, string appTypeInd, int flNbr, int fltExpYear);

		/// <summary>
		/// Takes a single client id despite the plural parameter name.
		/// </summary>
		AddressDto getFleetMOrPAddressorIRP(int clientIds, int  flExpCCYY, int flNbr, string appType);

		/// <summary>
		/// Current address detail for several clients within one fleet.
		/// </summary>
		AddressDto[] getCurrentAddressDetail(int[] clientIds, String appType, int flNbr);

		/// <summary>
		/// Historical address lookup by the row's UID1.
		/// </summary>
		AddressDto getHistAddressByUID(string accountNbr, string appType, string addrType,int UID1);
	}
}

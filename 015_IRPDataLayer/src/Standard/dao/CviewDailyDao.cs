using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao 
{
	/// <summary>
	/// Daily carrier-status extract queries; the run-date pairs bound which changed records go into
	/// each extract.
	/// </summary>
	public interface CviewDailyDao
	{
        /// <summary>
        /// This method fetches the milages for the vehicle
        /// </summary>
        /// <param name="accountNbr">Account number</param>
        /// <param name="flNbr">Fleet Number</param>
        /// <param name="flExpYy">Fleet expiration year</param>
        /// <param name="flExpMm">Fleet expiration month</param>
        /// <returns>The DataSet containing the Milages, vehicle Id and registration Id.</returns>
        DataSet getTrT0022_Milage(int accountNbr, int flNbr, int flExpYy, int flExpMm);

        /// <summary>
        /// Weight-group data for one fleet, keyed by account, fleet and weight group number.
        /// </summary>
        DataSet getTrT0022_WeightGrp(int accountNbr, int flNbr, int wgtGrpNbr);

        /// <summary>
        /// Same weight-group lookup, narrowed to a single jurisdiction code.
        /// </summary>
        DataSet getTrT0022_Weight(int accountNbr, int flNbr, int wgtGrpNbr, string jur);

        /// <summary>
        /// This Method returns the Address Table details for the specified Accoun No
        /// </summary>
        DataSet getT0019Address(int accountNbr, int fltNbr, int fltExpyy, int fltExpmm, string appType);

        /// <summary>
        /// Takes a USDOT number as a string, unlike the int USDOT used by the fleet searches.
        /// </summary>
        string[] checkVehicleStatus(string usdotNumber, DateTime fromDt, DateTime toDt);

        DataSet getClientAddress(int accountNbr);

        DataSet getFleetAddress(int accountNbr, int fltNbr, int fltExpyy, int fltExpmm);

        DataSet getClientAccountStatus(int accountNbr);

        /// <summary>
        /// Run-date lookups exist for several tables and return arrays or lists, so callers must
        /// match the return type per table.
        /// </summary>
        CViewXMLDailyDto[] getTrT0020givenRunDateFromTo(DateTime runDateFrom, DateTime runDateTo);

        /// <summary>
        /// One record located by the full registration key, from account down to vehicle and
        /// registration ids.
        /// </summary>
        CViewXMLDailyDto getT0022ByRegInfo(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr, int vehId, int regId);

        List<CViewXMLDailyDto> getTrT0021givenRunDateFromTo(DateTime runDateFrom, DateTime runDateTo);

        List<CViewXMLDailyDto> getT0022ForCview(DateTime runDateFrom, DateTime runDateTo);

        /// <summary>
        /// isConverted selects which form of the data is returned for the exchange.
        /// </summary>
        List<DestinyDto> getDataForDestiny(DateTime runDateFrom, DateTime runDateTo, bool isConverted);

        CViewXMLDailyDto[] getTrT0019givenRunDateFromTo(DateTime runDateFrom, DateTime runDateTo);

        DataSet getClientIFTAAccountStatus(int accountNbr);

        List<CViewXMLDailyDto> getT0028ForCview(DateTime runDateFrom, DateTime runDateTo);
	}
}

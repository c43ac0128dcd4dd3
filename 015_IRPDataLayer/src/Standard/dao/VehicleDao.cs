/*
 * Declares the vehicle data operations. It creates vehicle rows and reads them by VIN, plate, ID
 * and sequence number, or by the account, fleet, expiry and supplement key. It updates and removes
 * rows and pages and sorts vehicles for selection screens. It returns prefix matches as DataSets
 * and produces report queries as DataSets or DTO lists. A vehicle is reached by its ID alone, by
 * ID plus sequence number, or by the fleet key plus an ID. getNewVehId and getNextSeqNoInVehID are
 * the members that hand out a new ID and the next sequence number within an ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface VehicleDao
    {
        /// <summary>
        /// Takes only a DTO, with no separate ID argument. Any ID or sequence number has to be set
        /// on the DTO beforehand, for example from getNewVehId or getNextSeqNoInVehID.
        /// </summary>
        void insertVehicle(VehicleDto vehicleDto);

        /// <summary>
        /// Generates a New Veh ID for insertion of a new row in EMS_VEHICLE table.
        /// </summary>
        /// <returns>New VehId</returns>
        Int32 getNewVehId();


        /// <summary>
        /// Looks up by VIN string, while the next member looks up by numeric vehicle ID. Neither
        /// takes a sequence number.
        /// </summary>
        VehicleDto getVehicleDetails(string vinId);

        VehicleDto getAllVehicleDetails(Int32 vehicleId);

        /// <summary>
        /// Takes the vehicle ID and sequence number together, the same pair the fetchVehicleDetails
        /// overload uses.
        /// </summary>
        void remove(int vehicleId, int seqNo);

        // Gets the next sequence number for the new vin
        Int32 getNextSeqNoInVehID(Int32 vehId);

        /// <summary>
        /// Fetches vehicle details for a given array of VEH_ID and SEQ_NO
        /// </summary>
        /// <param name="vehId">Array of Vehicle IDs</param>
        ///  <param name="seqNo">Array of Sequence Numbers</param> 
        /// <returns>Vehicle Details</returns>
        VehicleDto[] fetchVehicleDetailsArray(Int32[] vehId, Int32[] seqNo);

        /// <summary>
        /// Fetches vehicle details for a given  VEH_ID and SEQ_NO
        /// </summary>
        /// <param name="vehId">Vehicle IDs</param>
        ///  <param name="seqNo">Sequence Numbers</param> 
        /// <returns>Vehicle Details</returns>
        VehicleDto fetchVehicleDetails(Int32 vehId, Int32 seqNo);

        /// <summary>
        /// Fetches the vehicle details for clicked vehicle at RWC Screen
        /// </summary>
        /// <param name="accountNo">Account No</param>
        /// <param name="fltNo">Fleet No</param>
        /// <param name="fltExpYy">Fleet Exp Year</param>
        /// <param name="fltExpMm">Fleet Exp Month</param>
        /// <param name="suppNo">Suppliment No</param>
        /// <param name="vehId">Vehicle Id</param>
        VehicleDto fetchVehicleDetailsRwc(Int32 accountNo, Int16 fltNo, Int16 fltExpYy, Int16 fltExpMm, Int32 suppNo, Int32 vehId);

        /// <summary>
        /// Takes no key arguments, so the row to update is identified only by values carried in the
        /// DTO.
        /// </summary>
        void updateVehicle(VehicleDto vehicleDto);

        /// <summary>
        /// Parameterless counterpart of the next member. Both return PrismcensusvehicleDto arrays.
        /// </summary>
        PrismcensusvehicleDto[] getAllActiveVehiclesForSafetyCheck();

        PrismcensusvehicleDto[] getAllNotActiveVehiclesForSafetyCheck();

        /// <summary>
        /// Returns the VehicleDto array for the supplement key rather than a number. A caller that
        /// needs a count uses the array's Length.
        /// </summary>
        VehicleDto[] fetchNoOfVehicles(Int32 accountNo, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo);


        VehicleDto getAllVehicleDetailsForAuditReport(Int32 vehicleId);

        VehiclebyplateDto getVehiclebyPlate(String plateno);

        /// <summary>
        /// The proof-of-prorate pair: this one returns a raw DataSet by VIN, and the next returns a
        /// typed DTO by ID and sequence number.
        /// </summary>
        DataSet getVehicleDsForProofOfProrate(String vinId);

        VehicleDto GetVehicleDtoForProofOfProrate(Int32 VehId, Int32 SeqNo);

        VehicleDto fetchVehicleDetailsForPowerUnits(Int32 vehId, Int32 seqNo);

        /// <summary>
        /// Two inquiry lookups with different result types: by VIN it returns a VINInquiryDto, and
        /// by TANo it returns a VehiclebyplateDto, the same type getVehiclebyPlate returns.
        /// </summary>
        VINInquiryDto getvehiclebyVIN(string VIN);
        VehiclebyplateDto getvehiclebyTANo(string TANo);

        /// <summary>
        /// Overloaded by the member that omits fleet expiry year and month. Both take a weight
        /// group number and return an int.
        /// </summary>
        int fetchVehicleCountsForWgtGrp(Int32 accountNbr, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, Int32 wgtGroupNo);

        /// <summary>
        /// Fetches a page of active vehicles for the FTF screen.
        /// </summary>
        List<VehicleSelectionDto> fetchActiveVehicleForFTF(string SortExpression, SortDirection SortDirection, Int32 accountNbr, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, Int16 oldFleetNo, Int16 OldFleetExpYear, Int16 OldFleetExpMonth, string[] regstatus, Int32 pageNbr, Int32 pageSize, ref Int32 totalNbr);

        /// <summary>
        /// Overload of fetchVehicleDetails keyed by the fleet and supplement key plus vehId. The
        /// other overload takes only vehId and seqNo, so a two-argument call binds there and a
        /// six-argument call binds here.
        /// </summary>
        VehicleDto fetchVehicleDetails(Int32 accountNbr, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, Int32 vehId);
        /// <summary>
        /// Shares the sort, key, filter and pageSize arguments of the paging overload below. It has
        /// no pageNbr or totalNbr and returns an int. Passing identical sort and filter arguments
        /// to both keeps the result tied to the same ordering.
        /// </summary>
        int fetchActiveVehiclePageNoForFTF(string SortExpression, SortDirection SortDirection, Int32 accountNbr, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, Int16 oldFleetNo, Int16 OldFleetExpYear, Int16 OldFleetExpMonth, string unitNbr, string vin, string plateNbr, string[] regstatus, Int32 pageSize);
        /// <summary>
        /// Adds unitNbr, vin and plateNbr between OldFleetExpMonth and regstatus, compared with the
        /// other overload. totalNbr is ref, so the caller must pass an initialised variable and
        /// reads the total back from it after the call.
        /// </summary>
        List<VehicleSelectionDto> fetchActiveVehicleForFTF(string SortExpression, SortDirection SortDirection, Int32 accountNbr, Int16 fleetNo, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, Int16 oldFleetNo, Int16 OldFleetExpYear, Int16 OldFleetExpMonth, string unitNbr, string vin, string plateNbr, string[] regstatus, Int32 pageNbr, Int32 pageSize, ref Int32 totalNbr);


        List<VehicleSelectionDto> getDataForTitleStatusMisMatchReport(Int16 year);

        /// <summary>
        /// Takes a USDOT number, a fleet expiry year and month and a fleet type string.
        /// </summary>
        List<EquipmentByUSDOTDto> fetchEquipmentByUsDot(Int32 usdot, Int16 FleetExpYear, Int16 FleetExpMonth, string FlType);

        /// <summary>
        /// Takes a fleet expiry year and a NumberofVehicles threshold.
        /// </summary>
        List<LargeAccountDto> fetchLargeAccounts(Int16 FleetExpYear, Int32 NumberofVehicles);

        /// <summary>The vehicles of the intrastate (CMV) fleets whose registration was issued in the year (CMV VEHICLE REG REPORT).</summary>
        DataSet fetchCMVVehicleRegistrations(Int16 runYear);

        /// <summary>
        /// Overload without the expiry year and month, so it is keyed by account, fleet number and
        /// weight group only.
        /// </summary>
        int fetchVehicleCountsForWgtGrp(Int32 accountNbr, Int16 fleetNo, Int32 wgtGroupNo);

        /// <summary>
        /// Shares its four parameters with the next member. This one returns an Int32 count and the
        /// next returns a Decimal amount.
        /// </summary>
        Int32 getTotalVeh(DateTime startDate, DateTime endDate, string serviceLocation, string feesType);

        Decimal getTotalVehFeesNyFeesType(DateTime startDate, DateTime endDate, string serviceLocation, string feesType);

        /// <summary>
        /// Takes two strings and no vehicle key, so its signature does not narrow it to any vehicle
        /// or fleet.
        /// </summary>
        void updateVehicleForTear(string provideTear, string waiveTearFee);

        /// <summary>
        /// Both county tax members return DataSets over a date range. This one also takes an array
        /// of counties.
        /// </summary>
        DataSet fetchCountyTaxAmt(DateTime fromDate, DateTime toDate, string[] counties);

        DataSet getCountyTaxAmtByDate(DateTime fromDate, DateTime toDate);

        List<VehicleDto> fetchUnladenWgt(int accountNbr, short fleetNo, short fleetExpCcYy, short fleetExpMm, int WgtGrpNo);

        /// <summary>
        /// Takes the supplement key, vehId and an admin fee type, and returns a single decimal.
        /// </summary>
        decimal getCountyFeesForTranmittal(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehId, string admFeeType);

        /// <summary>
        /// Searches by vin, plateNo or unitNo. The reinstatement variant at the end adds the
        /// account and fleet key, a supplement number typed int and a service type.
        /// </summary>
        List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vin, string plateNo, string unitNo);

        DataSet findVehicleIfInIRP(string vinstring, Int16 Year);

        /// <summary>
        /// Takes a SessionContext and a registration year, unlike the other members here.
        /// </summary>
        DataSet fetchPolkBatch(SessionContext context, Int16 RegYear);

        /// <summary>
        /// Takes an owner name and an address type along with the vehicle key, and returns plain
        /// strings rather than DTOs.
        /// </summary>
        string[] getOwnerAddresses(int AccountNo, string OwnerName, Int16 FleetNo, Int16 FltExpM, Int16 FltExpYr, Int16 SuppNo, Int32 VehID, string AddrType);

        /// <summary>
        /// Takes prefixText, count and contextKey and returns a string array.
        /// </summary>
        string[] getOwnerNames(string prefixText, int count, string contextKey);

        string[] GetOwnerNamesRelated(string ownerName);

        /// <summary>
        /// Each of the three members from here takes prefixText and count first and returns a
        /// DataSet. They take suppType, suppStatus and both supplementNbr and oldSupplementNbr.
        /// </summary>
        DataSet getVehicleUnitNoforAutoComplete(string prefixText, int count, string suppType, string suppStatus,
                                           Int32 accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm,
                                           Int16 supplementNbr, Int16 oldSupplementNbr);

        System.Data.DataSet getVehicleVinforAutoComplete(string prefixText, int count, string suppType, string suppStatus,
                                            Int32 accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm,
                                            Int16 supplementNbr, Int16 oldSupplementNbr);

        System.Data.DataSet getVehicleTagforAutoComplete(string prefixText, int count, string suppType, string suppStatus,
                                            Int32 accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm,
                                            Int16 supplementNbr, Int16 oldSupplementNbr);

        /// <summary>
        /// The amend variants from here replace suppStatus with action and drop oldSupplementNbr.
        /// </summary>
        System.Data.DataSet getVehicleUnitNoAmendforAutoComplete(string prefixText, int count, string suppType, string action,
                                           Int32 accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm,
                                           Int16 supplementNbr);

        System.Data.DataSet getVehicleVinAmendforAutoComplete(string prefixText, int count, string suppType, string action,
                                            Int32 accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm,
                                            Int16 supplementNbr);

        System.Data.DataSet getVehicleSystemVinAmendforAutoComplete(string prefixText, int count, string suppType, string action,
                                           Int32 accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm,
                                           Int16 supplementNbr);

        System.Data.DataSet getVehicleTagAmendforAutoComplete(string prefixText, int count, string suppType, string action,
                                            Int32 accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm,
                                            Int16 supplementNbr);

        /// <summary>
        /// The title-number variant takes neither suppStatus nor action.
        /// </summary>
        System.Data.DataSet getVehicleTitleNoAmendforAutoComplete(string prefixText, int count, string suppType,
                                            Int32 accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm,
                                            Int16 supplementNbr);

        /// <summary>
        /// Looks up by a single phxVehId int rather than by VIN or by ID and sequence number.
        /// </summary>
        VehicleDto fetchVehicleDetailsByPhxVehId(int phxVehId);

        /// <summary>
        /// Takes free search text plus an account number.
        /// </summary>
        List<VehicleSelectionDto> fetchVehicleDetailByVinForIFTA(string searchText, int AccountNo);

        /// <summary>
        /// Combines the fleet key with vin, unitNo and plateNo filters, a currentindex and count
        /// pair and a sort. Like the FTF paging members, it passes the overall total back through
        /// ref totalCount.
        /// </summary>
        System.Data.DataSet getGvwDeleteVehInq(int accNo, short flNo, short flExpYr, short flExpMM, short supNo, string vin, string unitNo,
                string plateNo, int currentindex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount);

        /// <summary>
        /// Unlike getvehiclebyVIN, this lookup also takes an account number alongside the VIN text.
        /// </summary>
        VINInquiryDto getvehiclebyLast4DigitOfVIN(string VIN, int accountNbr);

        List<VehicleDto> getVehicleDtoByVinOrPlateNoForReinstatement(string vin, string plateNo, string unitNo, int accountNbr, short flNbr,
                                                                     short flExpYear, short flExpMonth, int suppNo, string srvcType);
    }
}

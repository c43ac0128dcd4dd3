/*
 * Declares registrant data access for vehicle registrations, mostly keyed by account number, fleet
 * number, fleet expiry year and month, and supplement number. A vehicle id, VIN, plate, unit
 * number or reg id is added to pick out vehicles. Members cover inserts, several targeted updates
 * and removes, int id and sequence getters, and lookups that return a single RegistrantDto, arrays
 * or lists. There are also bool existence checks and report queries returning a DataSet or lists.
 * removeRegistrantDetail and unitNoExists are overloaded with different key sets, so argument
 * count and types decide which one a call reaches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface RegistrantDao
    {
        void insertRegistrant(RegistrantDto registrantDto);
        /// <summary>
        /// getRegId, getTEARNbrSeq and getNewCaseNo are all parameterless int getters.
        /// </summary>
        int getRegId();
        /// <summary>
        /// Takes no supplement number, unlike getAllRegDetails below, and selects with a paramValue
        /// and searchType string pair.
        /// </summary>
        RegistrantDto searchOnlyOnRegistration(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, string paramValue, string searchType);
        /// <summary>
        /// Returns one RegistrantDto for a single vehicle id within a supplement; getRegDetails
        /// below drops the vehicle id and returns an array.
        /// </summary>
        RegistrantDto getAllRegDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, int vehicleId);
        RegistrantDto[] getRegDetails(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, short suppNo);
        void removeRegistrantDetail(int regId);
        /// <summary>
        /// Searches by plate and title number alone, with no account or fleet key.
        /// </summary>
        RegistrantDto[] CommonSearchVehicleReg(string plateNbr, string titleNbr);
        RegistrantDto fetchRegistrantDetails(int regId);
        List<RegistrantDto> getRegDtoforDuplicatePlateOrUnitNo(int accountnbr, short fleetNo, short fleetExpYr, short fleetExpMn, int suppNo, string PlateNo, string unitNo);
        RegistrantDto fetchPrevRegistrantDetails(int regId, int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, int vehId);
        /// <summary>
        /// Array form of fetchRegistrantDetails, taking several reg ids at once.
        /// </summary>
        RegistrantDto[] fetchRegistrantDetailsArray(int[] regIds);
        RegistrantDto registrationCheck(int vehicleId);
        /// <summary>
        /// This overload takes expiry month before expiry year (fltExpMm, fltExpCcYy), the reverse
        /// of most members here, and swapped shorts compile silently. It returns an array, while
        /// the overload further down returns a List and uses suppStatus and srvcTypeInd string
        /// arrays instead of a supplement number.
        /// </summary>
        RegistrantDto[] unitNoExists(int account_nbr, short fl_nbr, short fltExpMm, short fltExpCcYy, short suppNo, string unitNo);
        void updateRegistrant(RegistrantDto registrantDto);
        /// <summary>
        /// Answers with a bool for a vehicle given by unitNo, vin and tag within a supplement.
        /// </summary>
        bool isDeleted(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, string unitNo, string vin, string tag);
        /// <summary>
        /// Takes the search values as a List of strings plus a Searchflags string, and foraxvOnly
        /// defaults to false; getActiveRegDetailsRenewal below has the same parameters without it.
        /// </summary>
        RegistrantDto getActiveRegDetails(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, List<string> Searchparameters, string Searchflags, bool foraxvOnly = false);
        RegistrantDto getActiveRegDetailsRenewal(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, List<string> Searchparameters, string Searchflags);
        /// <summary>
        /// flag is a string here but a char in getActiveVehicleForAXV, so the same argument cannot
        /// be passed to both.
        /// </summary>
        OldVehicleDto[] getActiveVehiclesListForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo, string unitNoOld, string vinOld, string tag, string flag);
        OldVehicleDto getActiveVehicleForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo, string paramValue, char flag);
        RegistrantDto getRegDetailsForAuditReport(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, int vehicleId);
        /// <summary>
        /// Has the same nbr and char flag pair as getRegDetailsForAXVinRenewal but returns an array
        /// instead of one record.
        /// </summary>
        RegistrantDto[] getActiveRegDetailsMultiple(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, string nbr, char flag);
        RegistrantDto getRegDetailsForAXVinRenewal(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, string nbr, char flag);
        /// <summary>
        /// Overload of removeRegistrantDetail that also takes accountNo.
        /// </summary>
        void removeRegistrantDetail(int regId, int accountNo);
        RegistrantDto[] getVehicleRegHistory(int accountNbr, short fleetNumber, short fleetExpCcYy, short fleetExpMm, int vehId);
        /// <summary>
        /// Looks up by a financialID alone.
        /// </summary>
        RegistrantDto getRegDetail(int financialID);
        /// <summary>
        /// Selects by a vinInd string rather than a vehicle id.
        /// </summary>
        RegistrantDto getRegDetailForIRP(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, short suppNo, string vinInd);
        List<RegistrantDto> unitNoExists(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, string unitNbr, string[] suppStatus, string[] srvcTypeInd);
        int getTEARNbrSeq();
        List<RegistrantDto> getTitleNoFromRegTable(string titleNo, short year);
        /// <summary>
        /// Returns VehicleSelectionDto rather than RegistrantDto, keyed by account, VIN, plate and
        /// expiry year and month, with no fleet number.
        /// </summary>
        List<VehicleSelectionDto> getActiveVehiclesForSamePlate(int accountNbr, string VinId, string plateNbr, short fltExpYr, short fltExpMm);
        /// <summary>
        /// Takes only account and fleet number, with no expiry or supplement.
        /// </summary>
        List<RegistrantDto> getRegistrationDtoForTearSusp(int accountNo, short fleetNo);

        int getNewCaseNo();

        /// <summary>
        /// This, updateRegistrant and updateRegistrantForCCPermanentF all take a RegistrantDto, so
        /// only the method name tells a call site which update it uses.
        /// </summary>
        void updateRegistrantForSafetyUsdot(RegistrantDto registrantDto);
        RegistrantDto getRegistrantWithMaxSupNbr(int accountNbr, short fleetNumber, short fleetExpCcYy, short fleetExpMm, int vehId);
        /// <summary>
        /// Has two string parameters, fleetType and Fleettype, that differ only in case; C# treats
        /// them as separate, so positional callers must supply both in order.
        /// </summary>
        DataSet getRegDetailsViaTMPissueDate(DateTime fromDate, DateTime toDate, string reportType, string fleetType, string Fleettype);
        List<RegistrantDto> getdetailforsuspensionreport(int accNo, short flNbr, short flExpCCYY, short FlExpMM, short supNo, string Vin);
        RegistrantDto getAllRegDetailsByVin(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, string vinId);
        /// <summary>
        /// Answers with a bool for a whole supplement, with no vehicle key.
        /// </summary>
        bool checkIfAtleastOneVehicleHasBeenAssignedCabcard(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo);
        /// <summary>
        /// Takes expiry month before expiry year (flExpMM, flExpYr), unlike the year-then-month
        /// order elsewhere.
        /// </summary>
        List<string> getAllVinsForTACancel(int accNo, short flNo, short flExpMM, short flExpYr, short supNo);
        RegistrantDto getPreviousRegistrantDto(int accountNbr, short fleetNumber, short flExpCcYy, short flExpMm, short supNbr, string vinId);
        /// <summary>
        /// Selects by a run date range, a dateBefore value and fleetType, with no account key, and
        /// returns an array.
        /// </summary>
        RegistrantDto[] getTearExpiredRegistrantDto(DateTime runDateFrom, DateTime runDateTo, DateTime dateBefore, string fleetType);
        /// <summary>
        /// Takes an account, fromFleet and toFleet ints, and a fleet number, year and month, and
        /// returns an int.
        /// </summary>
        int getVehicleCountWhichAreSuspended(int accountNo, int fromFleet, int toFleet, short fltNbr, short fltExpCCYY, short fltExpMM);

        /// <summary>
        /// Adds noOfDays and runDate to the full supplement key.
        /// </summary>
        List<RegistrantDto> getRegDtoFor2290Suspension(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, int noOfDays, DateTime runDate);
        /// <summary>
        /// VehicleStatus defaults to null when omitted.
        /// </summary>
        List<RegistrantDto> getActiveRegVehDTObyPlateno(string plateno, string VehicleStatus = null);

        /// <summary>
        /// supNbr is an int here, whereas most members of this interface take the supplement as a
        /// short.
        /// </summary>
        List<RegistrantDto> getSamePlateToOtherVehicle(int accountNbr, short flNbr, short flExpCCYY, short FlExpMM, int supNbr, string VIN, string PlateNo);

        List<RegistrantDto> getPreviousAllRegistrantDtos(int accountNbr, short fleetNumber, short flExpCcYy, short flExpMm, short supNbr);
        /// <summary>
        /// Takes supplementNbr last, after the vin, plateNo and unitNo strings, rather than next to
        /// the other key values.
        /// </summary>
        RegistrantDto GetRegDetailsForVehicleReinstatementForPreviousYear(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, string vin, string plateNo, string unitNo, short supplementNbr);
        /// <summary>
        /// Shares the Searchparameters and Searchflags pair with getActiveRegDetails.
        /// </summary>
        RegistrantDto GetRegDetailsForVehicleReinstatement(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, List<string> Searchparameters, string Searchflags);
        void updateRegistrantForCCPermanentF(RegistrantDto registrantDto);
        List<RegistrantDto> getStickerNoBasedOnPlate(int accountNbr, short fleetNumber, short flExpCcYy, short flExpMm, short supNbr, string PlateNbr);
    }
}

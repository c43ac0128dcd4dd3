/*
 * Declares the data-access contract for fee calculation: fetching fleet, jurisdiction, weight
 * group, vehicle, credit and admin-fee data, and writing computed fees, credits and undo or
 * correction transfers. In this interface a Query is returned only by startQuery, generateQueryId
 * and startQueryForUndo, so any member that takes a Query needs one of those calls first. Many
 * per-vehicle members identify a record by account, fleet number, expiry year, expiry month,
 * supplement and vehicle id. Many also have a ForErrorCorrection twin that adds an int corUid. The
 * vehicle id is an int in some members and a string in others, so callers must convert between
 * them.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;

namespace com.welvidex.feecalc.driver
{
    public interface FeeDriver
    {
        /// <summary>
        /// Turns a FeeRequest into the Query handle that most other members here consume.
        /// </summary>
        Query startQuery(FeeRequest feeRequest);
        /// <summary>
        /// Takes back a Query of the same type that startQuery returns and reports a bool; the
        /// signature does not fix what true means.
        /// </summary>
        bool endQuery(Query query);
        /// <summary>
        /// A second way to get a Query from a FeeRequest.
        /// </summary>
        Query generateQueryId(FeeRequest feeRequest);
        /// <summary>
        /// The log members return an int, while logVehicleErrorCorrectionAuditFee returns nothing.
        /// </summary>
        int logVehicleBaseFee(VehicleFeeBaseRecord record);
        FleetToFleetInfo getFleetToFleetInfo(Query query);
        FleetFee getFleetFee(Query query);
        /// <summary>
        /// Implementers must match the member name exactly as spelled, or the interface is not
        /// satisfied.
        /// </summary>
        JurisdictionFee getJursidictionFee(Query query);
        /// <summary>
        /// Both weight-group number lists are strings and are passed new first, then old; swapping
        /// them compiles without error.
        /// </summary>
        WeightGroup getWeightGroup(Query query, List<string> newWgtGrpNbrs, List<string> oldWgtGrpNbrs);
        WeightGroupBase getWeightGroupBase(Query query, List<string> wgtGrpNbrs, string type);
        Dictionary<string, int> getJurisMileageMap(Query query);
        /// <summary>
        /// The int start and end let vehicles be fetched in slices; the signature does not say
        /// whether end is inclusive.
        /// </summary>
        List<VehicleFee> getVehicles(Query query, int start, int end);
        /// <summary>
        /// Returns a double, while getAdminFees maps return decimal, and C# needs an explicit cast
        /// to combine the two.
        /// </summary>
        double getStaggeredFeeRate(StaggeredFeeRequest request);
        /// <summary>
        /// Both dates travel as strings here, unlike the getAdminFees overload that takes a
        /// DateTime.
        /// </summary>
        string getStaggeredFeeChangeDate(string juris, string effectiveDate);
        void setTrailerBillReceiptDate(VehicleBase vehiclebase, Query query);
        int logVehicleFee(VehicleFeeRecord record);
        int logVehicleSuppFee(VehicleSuppFeeRecord record);
        int logVehicleSuppFeeForErrorCorrection(VehicleSuppFeeRecord record);
        int logHandcalc(HandCalcRecord record);

        // handcalc
        #region Handcalc Methods
        Dictionary<string, string> getHandCalcInfo(HandCalcDAORequest request);
        HandCalcJurisVinDAOResponse getHandCalcJurisVinInfo(HandCalcJurisVinDAORequest request);
        /// <summary>
        /// Takes the fleet key split into separate ints plus a vehicle list, and returns a map
        /// keyed by int.
        /// </summary>
        Dictionary<int, string> getVinMapping(
            int accountnbr
            , int flnbr
            , int flexpyr
            , int flexpmm
            , int supnbr
            , List<string> vehicleList);
        /// <summary>
        /// Returns the vehicle id as a string, while many credit members take vehId as an int.
        /// </summary>
        string getVehidFromVin(string vin);
        VehicleFeeRecord getVehicleFeeRecord(Query query, string vehicleId, string jurisdiction);
        List<LogRecordEntry> getHandCalcLogRecords(HandCalcDAORequest request);
        /// <summary>
        /// The month comes before the year here, the reverse of most members; both are int, so a
        /// swapped call still compiles.
        /// </summary>
        int deleteFeeEntry(int acctNum, int fltNbr, int fltMM, int fltCCYY, int suppNbr, string feeComputationType, string vin);
        #endregion

        /// <summary>
        /// Returns a double rate per country code for the given Query.
        /// </summary>
        double getExchangeRate(Query query, string countryCode);

        #region Undo Methods
        /// <summary>
        /// The third source of a Query, used by the undo members that follow.
        /// </summary>
        Query startQueryForUndo(FeeRequest feeRequest);
        /// <summary>
        /// Returns vehicle ids as strings, which match the string vehId taken by the four transfer
        /// members below.
        /// </summary>
        List<string> getVehicleListForUndo(Query query);
        void transferVehFeeForUndo(Query query, string vehId);
        void transferVehSpecialFeeForUndo(Query query, string vehId);
        void transferBaseVehFeeForUndo(Query query, string vehId);
        void transferVehSuppFeeForUndo(Query query, string vehId);
        /// <summary>
        /// Works from a FeeRequest instead of a Query and returns supplement numbers as ints.
        /// </summary>
        List<int> getSupplementListForErrorCorrection(FeeRequest feeRequest);
        double getFeeToReturn(Query query, VehicleBase vb, Jurisdiction juris);
        /// <summary>
        /// Keyed by a FeeRequest rather than a Query, so it needs no prior startQuery call.
        /// </summary>
        int tranferDeletedJursFeesForErCorrOrAudit(FeeRequest feeRequest);
        int returnPreviouslyCalcFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris);
        int returnPreviouslyCalcSpecialFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris);
        #endregion

        #region Error Correction , Audit and  Set Right size
        void logVehicleErrorCorrectionAuditFee(VehicleFeeRecord record);
        /// <summary>
        /// getFacPriceCO and getFacPriceNV share one signature: a vehicle type string and two ints.
        /// </summary>
        double getFacPriceCO(string vehType, int i, int j);
        double getFacPriceNV(string vehType, int i, int j);
        int tranferAxfVehFeesForErCorr(FeeRequest feeRequest);
        #endregion

        #region HKJuice Late Interest/Late Penalty
        /// <summary>
        /// Returns an array of InterestReateObj for the start-to-end date range.
        /// </summary>
        InterestReateObj[] logLatePenaltyOrInterestFee(DateTime startDate, DateTime endDate);
        /// <summary>
        /// Returns a LateInterestOrPenaltyRequest, the same type setVehInterestRecord accepts, so a
        /// record can be read, changed and written back.
        /// </summary>
        LateInterestOrPenaltyRequest getVehInterestRecord(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement, string vehId);
        void setVehInterestRecord(LateInterestOrPenaltyRequest late);
        /// <summary>
        /// The admin fee amount is a double here, while getAdminFees maps return decimal.
        /// </summary>
        void setVehSupFeePenalty(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement,  string  vehId, string admFeeType, double admFeeMoney);
        /// <summary>
        /// Answers with a bool for one fee type on one vehicle supplement.
        /// </summary>
        bool getVehSupFee(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement, string vehId, string feeType);
        string determineSupTypeForErrorCorrection(FeeRequest request);
        #endregion

        #region AdminFee

        /// <summary>
        /// Overload taking the effective date as a string; a DateTime argument selects the next
        /// overload.
        /// </summary>
        Dictionary<string, decimal> getAdminFees(List<string> adminFeeTypes, string baseJurisdiction, string effectiveDate);
        Dictionary<string, decimal> getAdminFees(List<string> adminFeeTypes, string baseJurisdiction, DateTime effectiveDate);
        /// <summary>
        /// Takes a single fee type and returns one double rather than a decimal map.
        /// </summary>
        double getAdminFees(string feeType, string d, DateTime date);
        List<string> getAdminFeesForAJU();
        #endregion

        #region PP,EF&PF
        string getFleetPhysicalAddrCounty(int accountNo, int fleetNo, int fltExpYear, int fltExpMonth);

        decimal getCountyCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);

        decimal getCountyCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);

        Dictionary<string, object> getVehInfoWhenAdded(Query query, string vehId);

        Dictionary<string, decimal> getCountyCreditVehSupDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);

        decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);

        decimal getTotalVehRegFees2(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);

        decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);

        decimal getTotalVehRegFees2ForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);

        /// <summary>
        /// In C#, a default value on an interface member comes from the type the call is made
        /// through. So calls through FeeDriver get originalAmount as 0m, whatever the
        /// implementation declares.
        /// </summary>
        void updateVehSuppForExternalCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalAmount = 0m);

        /// <summary>
        /// The optional argument is named originalCredit here but originalAmount in the
        /// non-correction twin, so named-argument calls must use the matching name.
        /// </summary>
        void updateVehSuppForExternalCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0m);

        VehicleCredit getInternalCreditAmount(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);

        VehicleCredit getInternalCreditAmountForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);

        void updateInternalCreditAmount(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate);

        /// <summary>
        /// Takes the fee type and a userId along with the amount, unlike the update members.
        /// </summary>
        void insertIntoSuppFee(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, string adminFeeType, decimal amountToUpdate, string userId);

        int logVehicleCorBaseFee(VehicleFeeBaseRecord record);

        /// <summary>
        /// Keyed only by account number and expiry year, not by fleet or supplement.
        /// </summary>
        bool getPowerUnitsWeight(int accountNo, int flExpYear);

        //SE 44894
        List<double> getPreviousSupplementCMVFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, string baseJuris);
        #endregion

        #region SpecialFee
        /// <summary>
        /// Takes an int vehicleId and three amounts: fee, credit and excess credit.
        /// </summary>
        int logVehicleSpecialFee(Query query, int vehicleId, string jur, string feeType, double feeM, 
            double creditM, double excessCreditM);
        /// <summary>
        /// Takes only fee and credit amounts, with no excess-credit argument.
        /// </summary>
        int logVehicleErrorCorrectionAuditSpecialFee(Query query, int vehicleId, string jur, 
            string feeType, double feeM, double creditM);
        #endregion

        #region VIN Correction
        List<double> getPreviousSupplementCMVFeesVINCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);
        /// <summary>
        /// Omits the expiry month, unlike most fleet-keyed members.
        /// </summary>
        bool isPaidSupplementFoundForVehicle(int accountNbr, int fltNbr, int fltExpYear, int vehId);
        /// <summary>
        /// The fleet number, year and month are short here and in isVehicleDeleted, so int
        /// variables must be cast explicitly.
        /// </summary>
        bool checkVehicleDeletedInBaseSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMn, int vehId);
        bool isVehicleDeleted(int accountNbr, short fltNbr, short fltExpYear, short fltExpMn, int vehId);
        #endregion

        #region State Plate Rest
        decimal getTotalVehFeesStatePlate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);
        decimal getTotalVehFeesForErrorCorrectionStatePlate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);
        decimal getStatePlateCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);
        decimal getStatePlateCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);
        void updateVehSuppForStatePlateCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate);
        void updateVehSuppForStatePlateCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate);
        /// <summary>
        /// Has no vehicle id, so it works at supplement level.
        /// </summary>
        DateTime getBaseJurFeeCompDate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr);
        DateTime getCountyPlateExpDate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr,int vehId);
        DateTime getCountyPlateExpDateForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);
        #endregion

        #region PERMIT Rest
        decimal getPermitCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);
        Dictionary<string, decimal> getPermitCreditVehSupDictionary(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);
        decimal getPermitCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);
        Dictionary<string, decimal> getPermitCreditVehSupDictionaryForErroCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);
        /// <summary>
        /// permitNumber is optional; as with the other defaults, the value used comes from this
        /// interface declaration.
        /// </summary>
        void updateVehSuppForPermitCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, string permitNumber = "");
        void updateVehSuppForPermitCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, string permitNumber = "");
        decimal getDistrictTax(int taxDistrictId);
        /// <summary>
        /// this function will allow to get the maximum gross weight/vehicle weight allowed for the vehicle type.
        /// </summary>
        /// <param name="request">type of the vechile,weight group,bo_allowed flag</param>
        int getMaxVehWeightByVehType(StaggeredFeeRequest request);
        #endregion
        #region Weight Change Rest
        decimal getCountyStateCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);

        decimal getCountyStateCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);
        void updateVehSuppForExternalStateCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalAmount = 0m);

        void updateVehSuppForExternalStateCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0m);

        /// <summary>
        /// Needs a FleetBase, which fetchFleetDtoPreviousYear returns, so that fleet can be fetched
        /// before this call.
        /// </summary>
        VehicleBase getOldVehicleWeight_RWC_CVF(Query query, FleetBase oldFleetBase, int vehId);

        /// <summary>
        /// The expiry month precedes the expiry year, as in deleteFeeEntry.
        /// </summary>
        FleetBase fetchFleetDtoPreviousYear(int accNbr, int fltNbr, int expMM, int expCCYY);

        #endregion

        #region TVR Calculate
        /// <summary>
        /// This method is used to get all vehicles added
        /// this will help to get the paid date 
        /// </summary>
        List<Dictionary<string, object>> getVehInfoWhenAdded(int flExpYear, string vehId, string vehOwnerNbr);

        /// <summary>
        /// This method is used to get the deleted vehicle info
        /// </summary>
        Dictionary<string, object> getVehInfoWhenDeleted(int account_nbr, int fl_Nbr, int fl_exp_year, int fl_exp_mm, int sup_nbr, string veh_id);
        /// <summary>
        /// This method is used to get the BUL_PRO_FACTOR 
        /// </summary>
        decimal getMlgDetails(int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr);
        /// <summary>
        /// Implementations must assign the out list before returning. Its elements are object, so
        /// callers must cast them.
        /// </summary>
        decimal getPrevSuppBaseVehFee(Query query, int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr, string vehId, out List<object> lstPrevSupVehEffExpDt);
        decimal getPrevSuppVehCreditConsumed(int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr, string vehId);
        /// <summary>
        /// Returns the same string-to-decimal map shape that
        /// updateVehSuppForExternalCreditDistributed accepts.
        /// </summary>
        Dictionary<string, decimal> getBaseVehFeeDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId);

        void updateVehSuppForExternalCreditDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, Dictionary<string, decimal> amountsToUpdate);
        #endregion
        #region Distributed Amount OI
        Dictionary<string, decimal> getCountyCreditVehSupForErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);
        Dictionary<string, decimal> getBaseVehFeeErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid);
        /// <summary>
        /// Takes the string-to-decimal map shape that the two error-correction distributed getters
        /// above return.
        /// </summary>
        void updateVehSuppForExternalCreditForErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, Dictionary<string, decimal> amountsToUpdate);
        #endregion
        #region OldBillReceiptDate
        /// <summary>
        /// This method is used to get the old bill reciept date and BCO_INT_TYPE values
        /// </summary>
        Dictionary<string, object> getOldBillReceiptDate(Query query, string vehId);

        #endregion
    }
}

/*
 * Declares the data-access members the fee code calls, as signatures only: reads of fees, rates,
 * prices, credits, weights and vehicle records, plus members named log, update, insert and
 * transfer that take records or amounts to write. Many members take a Query or an explicit key
 * built from account, fleet, expiry year and month, and usually a supplement number and vehicle
 * id. The error-correction forms of the keyed members add a corUid. Amounts appear as both decimal
 * and double, and several reads have single-value and Dictionary-returning twins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using Fees.com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.dao
{
    public interface MCSFeeDriverDAO
    {
        /// <summary>
        /// The fleet key here takes month before year (fltMM, fltCCYY), followed by
        /// feeComputationType, corUid and vin. All four key parts are int, so swapped arguments
        /// still compile.
        /// </summary>
        int deleteFeeEntry(int acctNum, int fltNbr, int fltMM, int fltCCYY, int suppNbr, string feeComputationType, int corUid, string vin);

        /// <summary>
        /// Takes a whole FeeRequest, not a Query. getSupType below takes a Query instead.
        /// </summary>
        string determineSupTypeForErrorCorrection(FeeRequest request);

        List<string> filterIdenticalVehicles(List<String> vehicleList);

        /// <summary>
        /// The two overloads differ in shape. This one takes a list of fee types and a date as a
        /// string and returns decimal amounts keyed by string. The next takes one fee type and a
        /// DateTime and returns a double.
        /// </summary>
        Dictionary<string, decimal> getAdminFees(List<string> adminFeeTypes, string baseJuris, string effectiveDate);

        double getAdminFees(string adminFeeType, string juris, DateTime date);

        /// <summary>
        /// Takes the non-generic ArrayList, so elements are object and no element type is enforced
        /// at compile time.
        /// </summary>
        string getAdminFeeTypesAsString(ArrayList listofFeeTypes);

        string getAdminFeeValuesAsString(ArrayList listofFeeValues);

        string getAuditRefundIndicator(Query query);

        /// <summary>
        /// Returns double, as do getFacPriceCO, getFacPriceNV and getStaggeredFeeRate.
        /// getCityTaxRate and the credit and total members return decimal, and C# needs an explicit
        /// cast in either direction between the two.
        /// </summary>
        double getExchangeRate(Query query, string countryCode);

        double getFacPriceCO(string vehType, int modelYear, int axles);

        double getFacPriceNV(string vehType, int modelYear, int axles);

        double getFeeToReturn(Query query, VehicleBase vb, Jurisdiction juris);

        FleetFee getFleetFee(Query query);

        FleetToFleetInfo getFleetToFleetInfo(Query query);

        Dictionary<string, string> getHandCalcInfo(HandCalcDAORequest request);

        HandCalcJurisVinDAOResponse getHandCalcJurisVinInfo(HandCalcJurisVinDAORequest request);

        List<LogRecordEntry> getHandCalcLogRecords(HandCalcDAORequest request);

        bool isTitleChanged(Query query, string vehId);

        decimal getCityTaxRate(Query query, string vehId);

        /// <summary>
        /// Marked Obsolete, so every call compiles with a warning.
        /// </summary>
        [Obsolete] Dictionary<string, int> getJurisMileageMap(Query query);

        /// <summary>
        /// JurisWeightMap is the type WeightGroupBase stores per group. This member and
        /// getJurisWeightMapInKg further down each return one map for a single wgtGrpNbr and type.
        /// </summary>
        JurisWeightMap getJurisWeightMap(Query query, int wgtGrpNbr, string type);

        JurisdictionFee getJursidictionFee(Query query);

        string getListAsString(List<string> listOfValues, char delimiter);

        int getMonth(DateTime d1);

        /// <summary>
        /// Key order here is expMM then expCCYY, the opposite of the flExpYear, flExpMonth order
        /// that most later members use.
        /// </summary>
        FleetBase getOldFleetFee(int acNbr, int fltNbr, int expMM, int expCCYY, int supNbr);

        FleetBase getOldFleetForCHC(Query query);

        /// <summary>
        /// Returns a WeightGroupBase, the type that holds maps for many groups, not a single
        /// JurisWeightMap.
        /// </summary>
        WeightGroupBase getOldJurisWeightMapForWgtChange(Query query);

        JurisdictionBase getOldJursidictionFee(Query query);

        VehicleBase getOldVehicles_ADX(Query query, int srvcTransId);

        VehicleBase getOldVehicles_AMF(Query query, int vehId);

        /// <summary>
        /// Takes the Query last, and its fleet key puts month before year. It returns a group
        /// number as int.
        /// </summary>
        int getOldWgtGrpNbr(int accountNbr, int fleetNbr, int fleetExpiryMonth, int fleetExpiryCCYY, int supplementNbr, int vehId, Query query);

        List<string> getPaymentType(Query query, int vehid);

        /// <summary>
        /// Returns void, so anything it finds can reach the caller only through the passed
        /// VehicleBase or through stored data. setTrailerBillReceiptDate below has the same shape.
        /// </summary>
        void getRefundDates(Query query, string vinid, VehicleBase vehiclebase);

        string getStaggeredFeeChangeDate(string juris, string effDate);

        double getStaggeredFeeRate(StaggeredFeeRequest request);

        List<int> getSupplementListForErrorCorrection(FeeRequest feeRequest);

        string getSupType(Query query);

        /// <summary>
        /// Returns a VehicleFeeList, whose records are keyed by jurisdiction. getVehicleFeeRecord
        /// takes the jurisdiction directly and returns a single record.
        /// </summary>
        VehicleFeeList getVehicleFeeList(Query query, string vehId);

        VehicleFeeRecord getVehicleFeeRecord(Query query, string vehId, string Juris);

        List<string> getVehicleListForUndo(Query query);

        /// <summary>
        /// startIndex and endIndex bound a slice of vehicles, and getVehicles_FTF shares this
        /// signature. The signature sets no rule on whether endIndex is included.
        /// </summary>
        List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex);

        List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex);

        string getVehidFromVin(string vin);

        /// <summary>
        /// Key order here is year then month, unlike getOldFleetFee. The result is the same type
        /// that setVehInterestRecord accepts.
        /// </summary>
        LateInterestOrPenaltyRequest getVehInterestRecord(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement, string vehId);

        DateTime getVehSupEffDtForAddWithTransfer(Query query, string vehId);

        DateTime getVehSupEffDtForWgtChange(Query query, string vehId);

        DateTime getVehSupEffDtWhenAdded(Query query, string vehId);

        /// <summary>
        /// Returns bool, a yes or no for the given feeType, not an amount.
        /// </summary>
        bool getVehSupFee(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement, string vehId, string feeType);

        Dictionary<int, string> getVinMapping(int accountnbr, int flnbr, int flexpyr, int flexpmm, int supnbr, List<string> vehicleList);

        /// <summary>
        /// Group numbers arrive as string lists, although WeightGroupBase keys its dictionaries by
        /// int.
        /// </summary>
        WeightGroup getWeightGroup(Query query, List<string> newWgtGrpNbrs, List<string> oldWgtGrpNbrs);

        WeightGroupBase getWeightGroupBase(Query query, List<string> wgtGrpNbrs, string type);

        int getYear(DateTime d1);

        /// <summary>
        /// Supplement numbers are short here, so int values need an explicit cast.
        /// </summary>
        bool isSecondHalfExist(Query query, short firstHalfSuppNbr, short currentSuppNbr);

        int logHandcalc(HandCalcRecord record);

        InterestReateObj[] logLatePenaltyOrInterestFee(DateTime startDate, DateTime endDate);

        int logVehicleBaseFee(VehicleFeeBaseRecord record);


        void logVehicleErrorCorrectionAuditFee(VehicleFeeRecord record);

        /// <summary>
        /// Returns int, while logVehicleErrorCorrectionAuditFee above returns void for the same
        /// record type.
        /// </summary>
        int logVehicleFee(VehicleFeeRecord record);

        int logVehicleSuppFee(VehicleSuppFeeRecord record);

        int logVehicleSuppFeeForErrorCorrection(VehicleSuppFeeRecord record);


        int returnPreviouslyCalcFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris);

        /// <summary>
        /// Has the same parameters as returnPreviouslyCalcFeesForECorrOrAudit but returns the
        /// individual SpecialFeeObj entries instead of an int.
        /// </summary>
        List<SpecialFeeObj> getPreviouslyCalcSpecialFeesForECorrOrAudit(Query query, VehicleBase vb, Jurisdiction juris);

        void setTrailerBillReceiptDate(VehicleBase vehiclebase, Query query);

        void setVehInterestRecord(LateInterestOrPenaltyRequest late);

        void setVehSupFeePenalty(int can, int fleetNbr, int fleetExpYear, int fleetExpMonth, int supplement, string vehId, string admFeeType, double admFeeMoney);

        int tranferAxfVehFeesForErCorr(FeeRequest feeRequest);

        int tranferDeletedJursFeesForErCorrOrAudit(FeeRequest feeRequest);

        void transferVehFeeForUndo(Query query, string vehId);

        void transferVehSpecialFeeForUndo(Query query, string vehId);

        void transferBaseVehFeeForUndo(Query query, string vehId);

        void transferVehSuppFeeForUndo(Query query, string vehId);

        List<string> getAdminFeesForAJU();

        //Used for prorated Fees
        String getFleetPhyAddrCounty(int accountNo, int fleetNo, int flExpYear, int flExpMonth);

        /// <summary>
        /// Uses the key shared by the account-keyed members: account, fleet, expiry year, expiry
        /// month, supplement and vehId. The ForErrorCorrection twin adds corUid.
        /// </summary>
        decimal getCountyCreditVehSup(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId);

        decimal getCountyCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, int corUid);

        decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
            int supNbr, int vehId);

        decimal getTotalVehRegFees2(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
            int supNbr, int vehId);

        decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
            int supNbr, int vehId, int corUid);

        decimal getTotalVehRegFees2ForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
            int supNbr, int vehId, int corUid);

        /// <summary>
        /// originalCredit is optional. C# applies the default declared on the type the call goes
        /// through, so a call through an implementing class uses that class's default.
        /// </summary>
        void updateVehSuppForExternalCredit(int accountNo, int fleetNo, int flExpYear,
                int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0);

        void updateVehSuppForExternalCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
                int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0);

        /// <summary>
        /// Returns a VehicleCredit, so the caller gets the amount together with the credit's start
        /// and end dates.
        /// </summary>
        VehicleCredit getInternalCreditAmount(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId);

        VehicleCredit getInternalCreditAmountForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, int corUid);

        void updateInternalCreditAmount(int accountNo, int fleetNo, int flExpYear,
                int flExpMonth, int supNbr, int vehId, decimal amountToUpdate);

        void insertIntoSuppFee(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
            int supNbr, int vehId, String adminFeeType, decimal amountToUpdate, String userId);

        int logVehicleCorBaseFee(VehicleFeeBaseRecord record);

        bool getPowerUnitsWeight(int accountNo, int flExpYear);

        Dictionary<string, object> getVehInfoWhenAdded(Query query, string vehId);

        List<double> getPreviousSupplementCMVFees(int accountNo,
                            int fleetNo, int flExpYear, int flExpMonth,
                            int supNbr, int vehId, string baseJuris);
        /// <summary>
        /// Money amounts are double here, whereas updateCorVehSpecialFeesForOriginalFees and
        /// insertCorVehSpecialFeesForOriginalFees take previousFee as decimal.
        /// </summary>
        int logVehicleSpecialFee(Query query, int vehicleId, string jur, string feeType, double feeM, double creditM, double excessCreditM);
        int logVehicleErrorCorrectionAuditSpecialFee(Query query, int vehicleId, string jur, string feeType, double feeM, double creditM);

        int updateCorVehSpecialFeesForOriginalFees(Query query, VehicleBase vb, Jurisdiction juris, string feeType, decimal previousFee);
        int insertCorVehSpecialFeesForOriginalFees(Query query, VehicleBase vb, Jurisdiction juris, string feeType, decimal previousFee);
        /// <summary>
        /// Takes the same values as the update and insert members above, apart from previousFee,
        /// and returns a count as int.
        /// </summary>
        int getCorVehSpecialFeesCount(Query query, VehicleBase vb, Jurisdiction juris, string feeType);

        List<double> getPreviousSupplementCMVFeesVINCorrection(int accountNo,
            int fleetNo, int flExpYear, int flExpMonth,
            int supNbr, int vehId);

        bool isPaidSupplementFoundForVehicle(int accountNbr, int fltNbr, int fltExpYear, int vehId);

        /// <summary>
        /// Fleet number, year and month are short here, while isPaidSupplementFoundForVehicle just
        /// above takes int and has no month.
        /// </summary>
        bool checkVehicleDeletedInBaseSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMn, int vehId);
        bool isVehicleDeleted(int accountNbr, short fltNbr, short fltExpYear, short fltExpMn, int vehId);

        decimal getTotalVehFeesStatePlate(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
                 int supNbr, int vehId);

        decimal getTotalVehFeesForErrorCorrectionStatePlate(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, int corUid);

        decimal getStatePlateCreditVehSup(int accountNo, int fleetNo, int flExpYear,
                    int flExpMonth, int supNbr, int vehId);

        decimal getStatePlateCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, int corUid);

        void updateVehSuppForStatePlateCredit(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, decimal amountToUpdate);

        void updateVehSuppForStatePlateCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate);
        /// <summary>
        /// Keyed to the supplement with no vehicle id, unlike the members around it.
        /// </summary>
        DateTime getBaseJurFeeCompDate(int accountNo, int fleetNo, int flExpYear,
                        int flExpMonth, int supNbr);

        DateTime getCountyPlateExpDate(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
                        int supNbr, int vehId);

        DateTime getCountyPlateExpDateForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
                        int supNbr, int vehId, int corUid);

        List<McsIrStagFeeCalcDto> getMcsIrStagFeeCalcDtosAll();
        //Multi Permit Changes
        decimal getPermitCreditVehSup(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId);

        /// <summary>
        /// The Dictionary form returns amounts keyed by string instead of one decimal total. Its
        /// error-correction twin, getPermitCreditVehSupDictionaryForErroCorrection, adds corUid.
        /// </summary>
        Dictionary<string, decimal> getPermitCreditVehSupDictionary(int accountNo, int fleetNo, int flExpYear,
           int flExpMonth, int supNbr, int vehId);

        decimal getPermitCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
           int flExpMonth, int supNbr, int vehId, int corUid);

        Dictionary<string, decimal> getPermitCreditVehSupDictionaryForErroCorrection(int accountNo, int fleetNo, int flExpYear,
           int flExpMonth, int supNbr, int vehId, int corUid);

        /// <summary>
        /// permitNumber is optional, and the same rule applies as for originalCredit: the default
        /// comes from the type the call goes through.
        /// </summary>
        void updateVehSuppForPermitCredit(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, string permitNumber = "");

        void updateVehSuppForPermitCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, string permitNumber = "");

        decimal getDistrictTax(int taxDistrictId);
        JurisWeightMap getJurisWeightMapInKg(Query query, int wgtGrpNbr, string type);
        /// <summary>
        /// Takes the same StaggeredFeeRequest as getStaggeredFeeRate and returns a weight as int.
        /// </summary>
        int getMaxVehWeightByVehType(StaggeredFeeRequest request);

        decimal getCountyStateCreditVehSup(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId);

        decimal getCountyStateCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
            int flExpMonth, int supNbr, int vehId, int corUid);

        /// <summary>
        /// Matches updateVehSuppForExternalCredit parameter for parameter, including the optional
        /// originalCredit.
        /// </summary>
        void updateVehSuppForExternalStateCredit(int accountNo, int fleetNo, int flExpYear,
                int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0);

        void updateVehSuppForExternalStateCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear,
                int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0);
        // IFTA Stateless Vehicle Migration
        FleetBase fetchFleetDtoPreviousYear(int accNbr, int fltNbr, int expMM, int expCCYY);
        /// <summary>
        /// Takes a FleetBase, the type fetchFleetDtoPreviousYear returns. That fetch takes expMM
        /// before expCCYY.
        /// </summary>
        VehicleBase getOldVehicleWeight_RWC_CVF(Query query, FleetBase oldFleetBase, int vehId);
        /// <summary>
        /// Overloads getVehInfoWhenAdded(Query, string). This form is keyed by year, vehicle and
        /// owner, and it returns a list of dictionaries instead of one.
        /// </summary>
        List<Dictionary<string, object>> getVehInfoWhenAdded(int flExpYear, string vehId, string vehOwnerNbr);
        decimal getMlgDetails(int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr);
        /// <summary>
        ///Fetch the base vehicle fees due
        /// <param name="query"></param>
        /// <returns></returns>
        /// </summary>
        decimal getPrevSuppBaseVehFee(Query query, int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr, string vehId, out List<object> lstPrevSupVehEffExpDt);
        /// <summary>
        /// Fetch the base vehicle credit consumed in the previous supplement for an entire year when the vehicle was delected
        /// and added multiple times in the year
        /// <param name="accountNbr"></param>
        /// <param name="fleetNbr"></param>
        /// <param name="fleetExpiryCCYY"></param>
        /// <param name="fleetExpiryMonth"></param>
        /// <param name="supplementNbr"></param>
        /// <param name="vehId"></param>
        /// <returns></returns>
        /// </summary>
        decimal getPrevSuppVehCreditConsumed(int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr, string vehId);

        /// <summary>
        ///Fetch the vehicle details from vehicle_basic_info when vehicle is deleted 
        /// <param name="query"></param>
        /// <returns></returns>
        /// </summary>
        Dictionary<string, object> getVehInfoWhenDeleted(int account_nbr, int fl_Nbr, int fl_exp_year, int fl_exp_mm, int sup_nbr, string veh_id);
        /// <summary>
        /// The Distributed forms return or take Dictionary&lt;string, decimal&gt; in place of a
        /// single decimal, so one call carries several named amounts.
        /// </summary>
        Dictionary<string, decimal> getCountyCreditVehSupDistributed(int accountNo, int fleetNo,
            int flExpYear, int flExpMonth, int supNbr, int vehId);


        Dictionary<string, decimal> getBaseVehFeeDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth,
            int supNbr, int vehId);
        /// <summary>
        /// Takes the amounts to write as a dictionary of the same shape that the two Distributed
        /// reads above return.
        /// </summary>
        void updateVehSuppForExternalCreditDistributed(int accountNo, int fleetNo, int flExpYear,
                int flExpMonth, int supNbr, int vehId, Dictionary<string, decimal> amountsToUpdate);

        Dictionary<string, decimal> getCountyCreditVehSupForErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear,
           int flExpMonth, int supNbr, int vehId, int corUid);
        /// <summary>
        /// Its name has no For before ErrorCorrection, yet it takes corUid like the other
        /// error-correction reads.
        /// </summary>
        Dictionary<string, decimal> getBaseVehFeeErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear,
           int flExpMonth, int supNbr, int vehId, int corUid);

        void updateVehSuppForExternalCreditForErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear,
               int flExpMonth, int supNbr, int vehId, int corUid, Dictionary<string, decimal> amountsToUpdate);
        /// <summary>
        /// Returns Dictionary&lt;string, object&gt;, so callers must cast each value to its own
        /// type.
        /// </summary>
        Dictionary<string, object> getOldBillReceiptDate(Query query, string vehId);

    }//end of interface
}

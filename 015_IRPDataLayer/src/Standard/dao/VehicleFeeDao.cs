/*
 * Declares the vehicle fee operations. It reads jurisdiction, unit, trailer, base and special fees
 * and credits for a supplement and totals fees over date ranges for reports. It inserts and
 * deletes fee, supplement-fee, base-fee and special-fee rows. Several readers return decimal
 * arrays inside KeyValuePair lists keyed by a jurisdiction string or an Int32 unit. What each
 * array slot means is settled between the implementation and its callers, not by these types.
 * getVehiclesFees has three overloads: one returns a VehicleFeeDto array, and two write their
 * totals into ref decimal arguments.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPDataLayer.Standard.Dao
{
    public interface VehicleFeeDao
    {
        /// <summary>
        /// Takes fleet number, expiry year and month and supplement number as Int32, whereas the
        /// other members here use Int16 or short.
        /// </summary>
        void updateCountyCredit(Int32 accountNbr, Int32 fl_nbr, Int32 fl_exp_ccyy, Int32 fl_exp_mm, Int32 sup_nbr);

        /// <summary>
        /// Takes expiry month before expiry year (fltExpMm, fltExpCcYy), the reverse of members
        /// such as getVehicleFeeForTransmittal. Both are Int16, so swapped arguments compile
        /// without error.
        /// </summary>
        List<KeyValuePair<string, decimal[]>> getJurisFees(Int32 clientNo, Int16 fltNo, Int16 fltExpMm, Int16 fltExpCcYy, Int16 supNo, string baseJuris, int vehId, bool showDeleteVehicleCredit);

        List<KeyValuePair<Int32, decimal[]>> getUnitFeesDue(Int32 clientNo, Int16 fltNo, Int16 fltExpMm, Int16 fltExpCcYy, Int16 supNo);

        VehicleFeeDto[] getJurisFeesWithFinancialTransId(Int32 financialTrans, string baseJuris);

        VehicleFeeDto getVehicleFeeForTransmittal(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr, int vehId, string jur);

        VehicleFeeDto[] getDetailsForAudit(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 suppNbr);

        void deleteAllVehicleFee(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo);

        void deleteVehicleFee(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, Int32 vehId);

        /// <summary>
        /// Takes month before year and has no supplement number, unlike the neighbouring lookups.
        /// </summary>
        VehicleFeeDto getJurisFeesForAudit(Int32 clientNo, Int16 fltNo, Int16 fltExpMm, Int16 fltExpCcYy, string juris);

        /// <summary>
        /// The array lists admin fee types to leave out of the delete, not types to delete.
        /// </summary>
        void deleteAllVehicleSuppFee(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, string[] admFeeTypesToExclude);

        void deleteVehicleSuppFee(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo, Int32 vehId);

        VehicleSuppFeeDto[] getJurisFeesForVehSupp(Int32 clientNo, Int16 fltNo, Int16 fltExpMm, Int16 fltExpCcYy, Int16 supNo);

        decimal getVehFeesForPenalty(Int32 accountNo, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMnth, Int16 suppNbr, Int32 vehId, string baseJur);

        decimal getDeletedvehCredit(Int32 accountNo, Int16 fltNo, Int16 fltExpYear, Int16 fltExpMnth, Int16 suppNo);

        VehicleFeeDto[] getVehiclesFees(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr);

        BaseVehFeesDto getBaseVehiclesFees(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr);

        decimal getBaseVehiclesSecondHalfFees(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short supNo);

        /// <summary>
        /// Takes year before month, unlike getJurisFees, although both return the same List of
        /// string to decimal-array pairs.
        /// </summary>
        List<KeyValuePair<string, decimal[]>> getFeeByVehId(Int32 clientNo, Int16 fltNo, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNo, int vehId, string suppType);

        VehicleFeeDto getJurisFeesForErrorCorrection(Int32 clientNo, Int16 fltNo, Int16 fltExpMm, Int16 fltExpCcYy, Int16 suppNbr, string juris, Int32 corUid);

        decimal getTagCreditAmount(Int32 clientNo, Int16 fltNo, Int16 fltExpMm, Int16 fltExpCcYy, Int16 supNo);

        decimal[] getTrailerFees(Int32 accountNo, Int16 fltNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 suppNo);

        /// <summary>
        /// Month-before-year order like getJurisFees. The bool switches handling for the data named
        /// by isAXVinConvertedData.
        /// </summary>
        List<KeyValuePair<string, decimal[]>> getJurisFeesWithOutRefundAmt(Int32 clientNo, Int16 fltNo, Int16 fltExpMm, Int16 fltExpCcYy, Int16 supNo, string baseJuris, bool isAXVinConvertedData);

        decimal[] getTrailerFeesWithOutRefundAmt(Int32 accountNo, Int16 fltNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 suppNo);

        /// <summary>
        /// Takes a fleet expiry year but no expiry month, plus a vin string. The two base-fee
        /// search members further down take the same parameters.
        /// </summary>
        VehicleFeeDto[] searchJurFee(Int32 accountNbr, Int16 fleetNumber, Int16 fleetExpYear, Int16 suppNo, string vin);

        /// <summary>
        /// Returns pairs of a decimal with an Int32, the reverse key and value types of
        /// getUnitFeesDue.
        /// </summary>
        List<KeyValuePair<decimal, Int32>> getTrailerFeeForLedger(Int32 accountNbr, Int16 fltNo, Int16 fltExpMm, Int16 fltExpCcYy, Int16 supNo);

        decimal getVehiclesFeesAllOne(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr, string contryCode, string flag);

        VehicleFeeDto[] getVehiclesFeesForRefundBilling(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr);

        List<KeyValuePair<Int32, decimal[]>> getUnitFeesDueByUnitNbr(Int32 clientNo, Int16 fltNo, Int16 fltExpMm, Int16 fltExpCcYy, Int16 supNo);

        void deleteBaseVehicleFee(Int32 accountNbr, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr);

        VehicleFeeDto[] getJurisFeesWithFinancialTransIdExeptSrvcType(Int32 financialTrans, string baseJuris, string[] srvcTypes);

        /// <summary>
        /// This overload writes six ref decimals: base fee and credit, then fee and credit for two
        /// groups named cadall and usd. The overload further down writes four. Every ref argument
        /// must be an initialised variable, and the results come back through those variables.
        /// </summary>
        void getVehiclesFees(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal cadallFee, ref decimal cadallCrdt, ref decimal usdallFee, ref decimal usdCrdtM, bool axvInConvertedData);

        /// <summary>
        /// Returns two amounts through ref: totalFeeAmt and secondHalfAmt.
        /// </summary>
        void getHalfPaymentAmount(Int32 accountNbr, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, ref decimal totalFeeAmt, ref decimal secondHalfAmt);

        /// <summary>
        /// Same key as getBaseVehiclesFees plus an Int32 feesType.
        /// </summary>
        BaseVehFeesDto getBaseVehiclesFeesForSecondHalf(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr, Int32 feesType);

        Dictionary<int, decimal> getBaseFeeAmtByVehId(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr);

        decimal fetchTotalFee(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr, string[] jurisdictions, bool jurisdictionWithIn);

        /// <summary>
        /// Takes only a base jurisdiction, an admin fee type and a date, with no account or fleet
        /// key.
        /// </summary>
        decimal getServiceFee(string baseJuris, string adminFeeType, DateTime currentDate);

        /// <summary>
        /// Writes four ref decimals: base fee and credit, then an all-jurisdictions fee and credit.
        /// </summary>
        void getVehicleFeesErrorCorrection(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt);
       
        void insert(VehicleFeeDto vehicleFeeDto);

        /// <summary>
        /// Differs from the six-ref overload by having four ref decimals. C# picks the overload by
        /// argument count, so the wrong number of ref variables either selects the other one or
        /// fails to compile.
        /// </summary>
        void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCreditM, bool axvInConvertedData);

        /// <summary>
        /// Takes todate before fromdate, the reverse of the neighbouring date-range members. Both
        /// are DateTime, so a swap compiles.
        /// </summary>
        List<VehicleFeeDto> getVehiclesFeesforjurFeeReport(DateTime todate, DateTime fromdate, string CMVFleetType);

        List<VehicleFeeDto> getVehFeeListForFirstAddedVehSupplement(Int32 accountNbr, Int16 flNbr, Int16 fltExpyr, Int16 fltExpMn, int vehId);

        /// <summary>
        /// Returns a List of decimals for each jurisdiction string.
        /// </summary>
        Dictionary<string, List<decimal>> getVehicleFeesForAllJuris(DateTime fromdate, DateTime todate);

        decimal getMTAFeesByDate(DateTime fromDate, DateTime toDate);

        decimal getBaseVehicleFeesForNY(Int32 accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, Int32 vehId);

        decimal getBaseVehicleCreditFeesForNY(Int32 accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, Int32 vehId);

        decimal getBaseVehicleCreditFeesForTranmittal(Int32 accountNo, Int16 fleetNo, Int16 fltExpYear, Int16 fltExpMonth, Int16 supNbr, Int32 vehId);

        List<BaseVehFeesDto> getBaseVehFeesDtos(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcyy, Int16 fltExpmnth, Int16 supNbr);

        /// <summary>
        /// Returns a double, while the other fee totals here are decimal.
        /// </summary>
        double getBaseJurisFeeFromBaseVehFeeByDate(DateTime fromDate, DateTime toDate);

        void insertIntoBaseVehFees(BaseVehFeesDto baseVehFeesDto);

        BaseVehFeesDto getBaseVehFeesDtosByVehicle(int accountNbr, short fltNbr, short fltExpCcyy, short fltExpMm, short supNbr, int vehicleId);

        /// <summary>
        /// Returns every VehicleFeeDto matched for one vehicle as an array, whereas
        /// getVehicleFeeForTransmittal returns a single DTO for one vehicle and jurisdiction.
        /// </summary>
        VehicleFeeDto[] getVehicleFeesForVehicle(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int vehicleId);

        List<BaseVehFeesDto> searchBaseJurFee(Int32 accountNbr, Int16 fleetNumber, Int16 fleetExpYear, Int16 suppNo, string vin);

        /// <summary>
        /// Same parameters as searchBaseJurFee, typed with the short and int aliases.
        /// </summary>
        List<BaseVehFeesDto> searchBaseJurFeesForJur(int accountNbr, short fleetNumber, short fleetExpYear, short suppNo, string vin);

        void deleteAllVehicleSpecialFee(Int32 accountNumber, Int16 fleetNumber, Int16 fleetExpYear, Int16 fleetExpMonth, Int16 suppNo);

        /// <summary>
        /// Returns an array, while getVehicleSpecialFeeForTransmittal below returns a List filtered
        /// further by vehId and jur.
        /// </summary>
        McsIrVehSpecialFeesDto[] getVehSpecialFeesDtos(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 suppNbr);

        List<McsIrVehSpecialFeesDto> getVehicleSpecialFeeForTransmittal(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr, Int32 vehId, string jur);

        void insertMcsIrVehSpecialFeesDto(McsIrVehSpecialFeesDto mcsIrCorVehSpecialFeesDto);

        /// <summary>
        /// Like getVehicleFeeForTransmittal but without vehId.
        /// </summary>
        VehicleFeeDto getVehicleFeeForTransmittalAllVeh(Int32 accountNbr, Int16 fltNbr, Int16 fltExpCcYy, Int16 fltExpMm, Int16 supNbr, string jur);
    }
}

/*
 * Declares data-access operations for correction vehicle fee records as CorrectionVehicleFeeDto,
 * keyed by account, fleet, expiration year and month, corUid, supplement number, vehicle id and
 * jurisdiction. Besides single-record CRUD it returns fee lists by jurisdiction, vehicle or
 * supplement, plus decimal totals. Fee and credit sums come back through ref parameters,
 * per-jurisdiction figures as Decimal arrays, and decimal lists over a date range. The deletes
 * work by supplement number, supplement range or fee types.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionVehicleFeeDao
    {
        void insert(CorrectionVehicleFeeDto correctionVehicleFeeDto);
        void update(CorrectionVehicleFeeDto correctionVehicleFeeDto);
        void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr, int vehId, string jur);
        CorrectionVehicleFeeDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr, int vehId, string jur);
        /// <summary>
        /// The getJurisFees overload here adds a country code after the base jurisdiction.
        /// </summary>
        CorrectionVehicleFeeDto[] getJurisFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid, string baseJuris, string countryCode);
        CorrectionVehicleFeeDto[] getJurisFeesForErrorCorrection(int accountNbr, short fltNo, short fltExpCcYy, short fltExpMm,short suppNbr, int corUid, string baseJuris, int vehId);
        void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        CorrectionVehicleFeeDto getJurisFeesForTransmittal(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, int vehId, string juris);
        /// <summary>
        /// fleetExpMonth comes before fleetExpYear here, the reverse of most methods in this
        /// interface.
        /// </summary>
        CorrectionVehicleFeeDto[] getCorrectionVehFeeForInterest(int accountNo, short fleetNo, short fleetExpMonth, short fleetExpYear, string baseJuris, int corUid);
        CorrectionVehicleFeeDto[] getDetailsForVehicle(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,short supNbr, int corUid, int vehId);
        CorrectionVehicleFeeDto[] getDetailsForEc(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,  int corUid);
        /// <summary>
        /// Returns a single Decimal for one vehicle under one supplement and base jurisdiction.
        /// </summary>
        Decimal getVehFeesForPenalty(int accountNo, short fltNbr, short fltExpYear, short fltExpMnth, short suppNbr, int vehId, string baseJur, int corUid);

        CorrectionVehicleFeeDto[] getCorrectionVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJuris, int corUid);

        CorrectionVehicleFeeDto[] fetchCorVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId);
        void deleteCorVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId);
        CorrectionVehicleFeeDto[] getJurisFeesForAudit(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int coruid, string baseJuris);
        /// <summary>
        /// Results come back through the four ref decimals rather than a return value, so C#
        /// requires callers to assign them before the call.
        /// </summary>
        void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, String baseJur, 
            ref Decimal baseFee, ref Decimal baseCrdt, ref Decimal allFee, ref Decimal allCrdt);
        Decimal fetchTotalFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string[] jurisdictions, bool jurisdictionWithIn);
        /// <summary>
        /// coruid is a short here, although every other corUid parameter in this interface is an
        /// int.
        /// </summary>
        Decimal getVehiclesFeesAllOneforCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short coruid, string contryCode, string flag);
        /// <summary>
        /// This overload returns six ref decimals, with the all-jurisdiction figures split into cad
        /// and usd fee and credit pairs.
        /// </summary>
        void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal cadallFee, ref decimal cadallCrdt, ref decimal usdallFee, ref decimal usdCreditM);
        /// <summary>
        /// Overloads getJurisFees with a trailing int result and puts month before year. The
        /// returned list of KeyValuePair, unlike a Dictionary, can hold repeated String keys.
        /// </summary>
        List<KeyValuePair<String, Decimal[]>> getJurisFees(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, int coruid, string baseJuris,int result);

        CorrectionVehicleFeeDto[] getFeeForAllVehiclesWithSupp(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr);
        CorrectionVehicleFeeDto[] getFeeForAllVehicles(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);

        /// <summary>
        /// Takes no supplement number, while deleteAllVehicleFee below takes one and omits corUid.
        /// </summary>
        void deleteAllVehicleSuppFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, int coruid, string[] admFeeTypesToExclude);

        void deleteAllVehicleFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);

        /// <summary>
        /// Takes only a date window, with no account or fleet key, and returns decimal lists keyed
        /// by string.
        /// </summary>
        Dictionary<string, List<decimal>> getVehicleFeesForAllJuris(DateTime fromdate, DateTime todate);

        /// <summary>
        /// Returns a List and filters only by account, fleet and corUid.
        /// </summary>
        List<CorrectionVehicleFeeDto> getCorrectionVehicleFeeDtos(int accountNbr, short fltNbr, int corUid);
        void deleteInitialSpecialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
    }
}

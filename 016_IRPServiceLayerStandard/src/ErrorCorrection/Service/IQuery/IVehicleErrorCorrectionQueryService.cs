/*
 * Declares vehicle-level correction queries. They cover vehicle searches by VIN, unit and plate,
 * reads of corrected and original vehicle-supplement records, fee totals, vehicle counts and
 * validation that returns AppErrors. Several members read their key from a SessionContext instead
 * of explicit parameters. Fee totals are either returned or written into ref decimal parameters,
 * so callers supply a variable for every total they receive.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
    public interface IVehicleErrorCorrectionQueryService
    {
        SearchVehilceDto[] searchVehiclesupp(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, string vinId, string unitNo, string plateNo, int corUid);
        /// <summary>
        /// Takes the vehicle id as a string, while the other vehicle lookups take an int.
        /// </summary>
        VehicleDto getVehDetails(string vehicleId);
        /// <summary>
        /// The original and corrected reads, getCorrOriVehSupDetails and getCorrVehSupDetails, take
        /// the same arguments: a SessionContext and an int vehicle id.
        /// </summary>
        CorrectionVehicleSupplementDto getCorrOriVehSupDetails(SessionContext irpSessionContext, int vehicleId);
        CorrectionVehicleSupplementDto[] fetchCorrVehDetails(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short suppNo, int corUid);
        /// <summary>
        /// Returns int values in a List; the supplement number passed in is named as the old one.
        /// </summary>
        List<int> getSupplementListForErrorCorrection(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short OldsuppNo, int corUid);
        CorrectionVehicleSupplementDto getCorrVehSupDetails(SessionContext irpSessionContext, int vehicleId);
        List<string> operationStatus(SessionContext irpSessionContext, string path);
        SearchVehilceDto[] errorCorrActiveVeh(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, string vinId, string unitNo, string plateNo, SessionContext irpSessionContext);
        CorrectionVehicleSupplementDto[] fetchCorrOriVehDetails(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short oldSuppNo, int corUid);
        AppErrors validate(VehicleDto vehicleDto, RegistrantDto registrantDto, CorrectionVehicleSupplementDto correctionVehicleSupplementDto, SessionContext irpSessionContext, string updateFlag, string path);
        VehicleDto fetchCorVehicle(int corUid, int vehId,int seqNo);
        RegistrantDto fetchCorRegistrant(int corUid, int regId);
        CorrectionSupplementDto getCorSupDetails(SessionContext irpSessionContext);
        CorrectionVehicleFeeDto[] getCorrectionVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, string baseJuris, int corUid);
        CorrectionVehicleSupplementDto getFromCorrOriVehSuppAXV(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, int corUid, int vehicleId);
        /// <summary>
        /// Fills four ref decimal totals: base fee, base credit, all fee and all credit. Because
        /// they are ref, each argument must be definitely assigned before the call.
        /// </summary>
        void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt);
        CorrectionSupplementFeeDto[] getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int corUid);
        CorrectionSupplementDto getCorSupDetailsByValues(int accountno, short fleetno, short ExpYear, short Expmonth, short corrSuppNum, int corUid);
        /// <summary>
        /// Overload that adds two more ref totals after the four above; its correction uid
        /// parameter name differs only in case.
        /// </summary>
        void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid, string baseJur, ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt, ref decimal usdAllFee, ref decimal usdCrdtAmt);
        /// <summary>
        /// Correction uid is short here, while other members take it as int, so a uid above 32767
        /// cannot be passed.
        /// </summary>
        decimal getVehiclesFeesAllOneforCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short corUid, string contryCode, string flag);
        /// <summary>
        /// Overload of validate that adds an OldVehicleDto ahead of the other arguments; both forms
        /// return AppErrors.
        /// </summary>
        AppErrors validate(OldVehicleDto oldVehicleDto, VehicleDto vehicleDto, RegistrantDto registrantDto, CorrectionVehicleSupplementDto corrVehicleSupplementDto, SessionContext irpSessionContext, string updateFlag, string path);
        CorrectionVehicleSupplementDto fetchVehSupWithMaxSupNo(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, int vehid, int corUid);
        /// <summary>
        /// Each pair maps a string key to a decimal array; the fleet key is taken in
        /// month-then-year order, followed by the int result argument.
        /// </summary>
        List<KeyValuePair<string, decimal[]>> getJurisFees(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, int corUid, string baseJuris, int result);
        /// <summary>
        /// Two overloads: this one counts by fleet and supplement key, and the other by correction
        /// uid with a list of service type indicators and two string flags.
        /// </summary>
        int getVehiclesCount(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo);
        int getVehiclesCount(int corUid, List<string> notInSrvcTypeInd, string plateFlag, string stickerFlag);
        CorrectionVehicleSupplementDto[] fetchCorrVehDetailsforAuditInvoice(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, int corUid);

        #region Added as part of IRP-1637
        SearchVehilceDto[] errorCorrActiveVehForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short suppNo, string vinId, string unitNo, string plateNo);
        /// <summary>
        /// Takes only a date range and returns a list of decimals for each string key.
        /// </summary>
        Dictionary<string, List<decimal>> getAuditVehicleFeesForAllJuris(System.DateTime fromDate, System.DateTime toDate);
        #endregion
    }

}

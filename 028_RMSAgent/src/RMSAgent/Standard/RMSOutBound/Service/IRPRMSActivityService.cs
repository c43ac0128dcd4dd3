/*
 * Declares lookups for supplements, supplement fees, fleets, vehicle fees and audits. Most members
 * identify a supplement by account number, fleet number, fleet expiry month and year, and
 * supplement number, all passed as separate values. The month and year come in different orders
 * across members, and getVehiclesFees returns its results through ref parameters rather than a
 * return value.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace RMSAgent.Standard.RMSOutBound.Service
{
    public interface IRPRMSActivityService
    {
        SupplementDto getSupplementFromInvoiceNbr(int invoiceNbr);

         SuppFeeDto[] getSuppFeeFor(int accNo, short fltNbr, short fltExpMn, short fltExpYr, short suppNbr);

        List<KeyValuePair<string, decimal[]>> getJurisFees(int accNo, short fltNbr, short fltExpMn, short fltExpYr, short suppNbr, string baseJuris);


        bool isAXVinConvertedData(int accNo, short fltNbr, short fltExpMn, short fltExpYr, short suppNbr);

        /// <summary>
        /// Takes the expiry year before the month, unlike getSuppFeeFor or getFleet. Both are
        /// short, so swapped arguments still compile. The six ref decimals carry the results, so
        /// callers must pass assigned variables. The last flag shares its name with
        /// isAXVinConvertedData, which takes the same five key values.
        /// </summary>
        void getVehiclesFees(int accNo, short fltNbr, short fltExpYr, short fltExpMn, short suppNbr, string basejuris, ref decimal baseFee, ref decimal baseCrdt, ref decimal cadAllFee, ref decimal cadAllCrdt, ref decimal usdAllFee, ref decimal usdCrdtM, Boolean axvInConvertedData);

        BaseVehFeesDto getBaseVehiclesFees(int accNo, short fltNbr, short fltExpMn, short fltExpYr, short suppNbr);

        FleetDto getFleet(int accNo, short fltNbr, short fltExpMn, short fltExpYr);

        int getVehiclesCount(int accNo, short fltNbr, short fltExpMn, short fltExpYr, short suppNbr);

        /// <summary>
        /// Takes the expiry year before the month. getVehSuppFeeListbyFeeType uses the same order.
        /// </summary>
        List<McsIrSupFeeUsdDto> getSuppFeeUSDFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);

        List<McsIrAuditsDto> getMcsIrAuditsDtoList(List<int> auditIds);

        List<McsIrAuditfeesDto> getMcsIrAuditFeesDtoList(int auditId);

        List<McsIrAuditjurisdictionsDto> getMcsIrAuditJurisdictionDto(int auditId);

        List<McsIrAuditfeesDto> getMcsIrAuditFessDtosByDate(DateTime startDate, DateTime endDate);

        McsIrAuditsDto getMcsIrAuditsDto(int auditId);
        List<McsIrAuditjurisdictionsDto> getMcsIrAuditJurisdictionDtoByAuditFeeDto(int auditFeeId);

        List<VehicleSuppFeeDto> getVehSuppFeeListbyFeeType(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, string adminFeeType);

    }
}

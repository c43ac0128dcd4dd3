/*
 * Declares the mileage contract: fetching mileage rows by account, fleet and expiry keys, and
 * validating mileage lists and pages into AppErrors. It also covers computing percentages and
 * estimates, sorting and converting between MileageDto, MileageDataDto and
 * MileageVo.MileageDataVo, and setting mileage periods. Several members pass state back through
 * ref parameters. calculatePercentage, calculateEstimates and organisedMileageData each carry a
 * ref bool isE2, and setMileagePeriod takes both period dates by ref. validateLevel1 returns void,
 * so it reports only through the AppErrors it is given.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{
   public interface IMileageQueryService
    {
         MileageDto[] getMileageInformation(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy);
    
        void setMileage(MileageDto mileageDto);

        MileageDto[] fetchMileageForSuppNbr(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNb);

        MileageDto[] searchMileage(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNbr);
        MileageDto fetchMileage(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, string jur);

        MileageDto[] getMileageInfo(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy, short flt_Exp_Mnt, int tin, string regName, int usdotno);
     
        MileageDto[] getMileageFor(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth, short suppNbr);

        /// <summary>
        /// validate returns its own AppErrors, while validateLevel1 takes the same first three
        /// inputs but writes into an AppErrors that the caller supplies.
        /// </summary>
        AppErrors validate(List<MileageDto> mileageDetails, SessionContext SessionContext, string baseJuris);

        void validateLevel1(List<MileageDto> mileageDetails, SessionContext SessionContext, string baseJuris, AppErrors irpErrors);

        MileageDto[] searchMileageForRenewal(int accountnumber, short fleetNumber, short fleetYear, short fleetMonth);
         Boolean existsInPreviousYear(int accountNumber, short currFleetNumber, short curreFleetYear, string jur);
         /// <summary>
         /// isE2 is ref, so the caller must assign it first and reads the flag back after the call.
         /// </summary>
         List<MileageDto> calculatePercentage(List<MileageDto> mileageDtos, SessionContext SessionContext, short currentSupplement, ref bool isE2);

         /// <summary>
         /// Returns a string rather than a number. The mileage month and year are plain ints, while
         /// the fleet expiry is a DateTime.
         /// </summary>
         string calculateEstimates(SessionContext context, DateTime fltExpDtMonthYear, int mileageMonth, int mileageYear, ref bool isE2);
        IfMileageDto[] getIfMlgDetailsForRenewal(int tin, short regExpYr, int can);

        JURISDICTION_DETAILS[] getJurFeesForIrpAuditDownload(int account_Nbr, short fleet_Nbr, short flt_Exp_Yy, short flt_Exp_Mnt, short suppNbr);

        MileageDto[] getMileageDtoFor(int account_Nbr, short fleet_Nbr, short fleet_Exp_CcYy, short fleet_Exp_Mm, short supp_Nbr);
       
        MileageDto[] getMileageDetails(int account_Nbr, short fleet_Nbr, short fleetExpYear);
        MileageDto[] getMileageDetailsForAudit(int account_Nbr, short fleet_Nbr, short fleetExpYear); 
        Boolean IsJursAvailable(int accountNumber, short fleetNumber, string jur);


        /// <summary>
        /// Both period dates are ref, so callers must assign them before the call and read the
        /// period from them afterwards.
        /// </summary>
        void setMileagePeriod(DateTime fleetExpDate,
                                   ref DateTime mileageStartDate,
                                   ref DateTime mileageEndDate);
        AppErrors ValidateMileagePage(MileageVo model, List<MileageDto> mileageDetails, SessionContext context);
        /// <summary>
        /// isIncludeOtherJur defaults to true, so callers that leave it out pass true.
        /// </summary>
        MileageDto[] sortMileageDto(MileageDto[] mileageDtos, bool isIncludeOtherJur = true);
        /// <summary>
        /// This overload and the next one differ only in the list element type, DTO rows or
        /// view-model rows, so the argument's list type picks which one is called.
        /// </summary>
        List<MileageDataDto> sortMilageDataDto(List<MileageDataDto> mileageDataDtos);
        List<MileageVo.MileageDataVo> sortMilageDataDto(List<MileageVo.MileageDataVo> mileageDataDtos);
        MileageDto[] addAllJur(MileageDto[] tempMileageDtos, DateTime fleetEffDate);
        string calculateEstimatesForReinstatement(SessionContext context);
        AppErrors validateForNewJurisdiction(List<MileageDto> mileageDetails, SessionContext irpContext, AppErrors errorList1);

        AppErrors validateForEstimateMileageChart(List<MileageDto> mileageDetails, SessionContext irpContext,
            AppErrors errorList1, MileageVo model);

        AppErrors validateForOverrideContiguous(List<MileageDto> mileageDetails, SessionContext irpContext,
            AppErrors errorList1, MileageVo model);

        /// <summary>
        /// Unlike the other validateFor members, this one also takes the fleet effective year as a
        /// short.
        /// </summary>
        AppErrors validateForChangedEstimatedMlg(List<MileageDto> mileageDetails, SessionContext irpContext, AppErrors errorList1, short FleetEffYear, MileageVo model);
            AppErrors validateForMlgEffYearChanges(List<MileageDto> mileageDetails,
            SessionContext SessionContext, AppErrors errorList1);

            /// <summary>
            /// isCorrOriginalData defaults to false, so callers that leave it out pass false.
            /// </summary>
            List<MileageVo.MileageDataVo> ConvertMileageDataDtostoViewModel(SessionContext context,
            List<MileageDataDto> mileageDataDtos, bool isCorrOriginalData = false);

            /// <summary>
            /// isFromcalculateMileagePercent has no default and must always be given, and isE2 is
            /// ref as in calculatePercentage.
            /// </summary>
            MileageDto[] organisedMileageData(List<MileageDto> convertedMileageDtos, SessionContext irpContext,
            MileageVo model, bool isFromcalculateMileagePercent
            , ref bool isE2
            );


            /// <summary>
            /// The explicit public modifier matches the default accessibility of interface members.
            /// ErrorCorrmileageDtos defaults to null, so callers may pass only the MileageDto
            /// array.
            /// </summary>
            public List<MileageDataDto> ConvertMileageDtosToMileageDataDtos(MileageDto[] mileageDtos, CorrectionMileageDto[] ErrorCorrmileageDtos = null);

            /// <summary>
            /// Takes an AppErrors and also returns one.
            /// </summary>
            AppErrors MileageDetail(SessionContext context, MileageVo model, AppErrors errors);

        List<string> extractAddedJuris(List<MileageDto> mileageDto, SessionContext irpSessionContext);
    }
}

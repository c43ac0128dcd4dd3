/*
 * Declares read operations for weight groups and their per-jurisdiction weight records, keyed by
 * carrier account, fleet number, fleet expiration year and month and supplement number, plus a few
 * validation calls returning AppError or AppErrors. Several methods share a name and differ only
 * in parameters, so callers pick the overload by the keys they hold. The paged DataSet searches
 * take a start index, count and sort arguments and report totals through ref parameters.
 */
using System;
using Utility.Standard.Dto.IRP;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.Mobile;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IWeightGroupQueryService
    {
        /// <summary>
        /// Returns one group for weightNbr; the getWeightGroup overload without that argument
        /// returns an array covering the supplement.
        /// </summary>
        WeightGroupDto getWeightGroup(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy, short flExpMm, short supNbr);

        MileageDto[] searchMileage(int carrierAcNbr, short fleetNbr, short fleetCcYy, short fleetMm);

        /// <summary>
        /// Takes a jurisdiction code and returns one WeightDto; the fetchWeightGroupSelection
        /// overload without juris returns an array.
        /// </summary>
        WeightDto fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr, int weightGroupNbr, string juris, short flExpCcYy, short flExpMm, short supNbr);

        int commonSearchWeightGroupCountForInquiry(int accountNo, short fleetNo, short fleetExpYear,
            int weightGroupNo, int tin, int usdotNo, string acronymRegName);

        bool isWeightGroupExistsOnlyInCurrentSupplements(
            int accountNo,
            short fltNo,
            short fltExpYear,
            short fltExpMonth,
            short suppNo,
            int weightGroupNo);

        /// <summary>
        /// Needs only account and fleet, with no expiration or supplement keys.
        /// </summary>
        int getNextWeightGroupNbr(int carrierAcNbr, short fleetNbr);

        /// <summary>
        /// Both startIndex and totalRecords are ref, so the implementation can change the start
        /// position as well as report the total.
        /// </summary>
        DataSet fetchWeightGroupForInquiryTree(int accountNbr, short fleetNumber, short fleetExpYear, int wgtNbr,
            ref int startIndex, int count, ref int totalRecords);

        WeightGroupDto fetchWeightGroupForInquiry(int carrierAcNbr, short fleetNbr, int weightGroupNbr);
        WeightDto[] fetchWeightInquiry(int accountNbr, short fleetNbr, int weightgrpNbr);
        WeightDto[] fetchWeightInquiryUsingSuppNbr(int accountNbr, short fleetNbr, short fltExpYear, short fltExpMM, short supNbr, int weightgrpNbr);

        WeightGroupDto[] getWeightGroup(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);

        WeightGroupDto[] fetchVehWeightGroupForCwt(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);
        WeightGroupDto[] getWeightGroupRen(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);
        WeightGroupDto[] getWeightGroupFutureSupp(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);
        /// <summary>
        /// Paged search; unlike commonSearchWeightGroupCountForInquiry it takes cvor rather than
        /// usdotNo and acronymRegName, and writes the total through totalCount.
        /// </summary>
        DataSet commonSearchWeightGroupDS(int accountNo, short fleetNo, short fleetExpYear,
           int weightGroupNo, int tin, int cvor, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);

        /// <summary>
        /// Same paging as commonSearchWeightGroupDS, but filtered by supplement number instead of
        /// tin and cvor.
        /// </summary>
        DataSet commonSearchWeightGroupSuppDS(int accountNo, short fleetNo, short fleetExpYear,
        int weightGroupNo, short suppno, int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount);


        WeightDto[] fetchWeightForErrorcorrection(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, int weightGroupNo);

        WeightGroupDto validateAddedWgtGrp(
            int accountNbr,
            short flNbr,
            short flExpYear,
            int wgtGrpNbr);
        WeightGroupDto[] fetchVehWeightGroupForMaxGrossWgt0(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr);
        WeightGroupDto fetchWeightGroup(int carrierAcNbr, short fleetNbr, int weightNbr, short flExpCcYy, short flExpMm, short supNbr);


        List<WeightGroupDto> checkWeightGroupused(
            int can,
            short fleetNo,
            int wgtGrpNo);

        List<WeightDto> getWeightDtosInOtherYear(
            int can,
            short fleetNo,
            int wgtGrpNo,
            short flExpCcYy);

        WeightDto[] fetchWeight(
            int accountNbr,
            short fleetNbr,
            short fleetExpyr,
            short fleetExpMn,
            short suppNbr);

        List<WeightGroupDto> fetchWeightGroupdtosOfFleet(
            int accountNbr,
            short fleetNbr,
            short FlExpYear,
            short FlExpMm);

        WeightDto fetchWeightByMaxSuppNbr(
             int accountNo,
             short fltNo,
             short fltExpYear,
             short fltExpMonth,
              string jur,
              int weightGroupNbr);

        /// <summary>
        /// Receives both request and response DTOs, so results can be written into
        /// mTranscationRespDto besides the returned AppErrors.
        /// </summary>
        AppErrors DoKIOSKStraightRWCWeightGroup(SessionContext context, MTranscationReqDto mTranscationReqDto, MTranscationRespDto mTranscationRespDto);

        AppError getErrorMessageForNJValidation(bool isDelete, String UserLanguagePref);

        /// <summary>
        /// Weight and jur are optional parameters with defaults, so callers may omit them.
        /// </summary>
        AppErrors validateWeightForNJ(
          string fuelType,
          int wgtGrpNbr,
            bool onlyWeightScope, bool isDelete, SessionContext context, int Weight = 0, string jur = "");

        WeightDto[] fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr, int weightGroupNbr, short flExpCcYy, short flExpMm, short supNbr);

        List<WeightGroupDto> getWeightGroupDtosForCurrentSupplement(
           int account_Nbr,
           short fleet_Nbr,
           short flExpCcYy,
           short flExpMm,
           short supNbr);

        /// <summary>
        /// Takes the session context and a list of groups and returns the matching WeightDto
        /// entries as a list.
        /// </summary>
        List<WeightDto> CheckWgtGreaterThen54999(SessionContext SessionContext, List<WeightGroupDto> weightGroupDtos);
    }
}

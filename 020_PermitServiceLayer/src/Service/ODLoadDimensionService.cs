/*
 * Declares load dimension handling for permits. Current and history records can be fetched and
 * axle types set up. A load dimension is inserted with load chart values, axle weights and special
 * field values, and validation passes check the input. The validation methods return void and take
 * separate AppErrors objects for hard stop, overridable and warning results, so the caller
 * supplies those objects and reads them afterwards.
 */
#region

using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;

#endregion

namespace PermitServiceLayer.Service
{
    public interface ODLoadDimensionService
    {
        McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int LoadUId);

        ODLoadDimensionHistDto fetchLoadDimensionHistRecord(int LoadUId, int seqno);

        /// <summary>
        /// Finds the record from account, supplement, sequence, permit code and year instead of a
        /// load uid.
        /// </summary>
        McsPermitOdowLoadDimDto FetchLoadDimensionRecordForPermitInq(int accountNo, int supno, int seqNo,
            string permitCd, int permitYr);

        /// <summary>
        /// This overload works on existing ODAxleDto objects and returns nothing. The overload
        /// below builds a list from axle spacing, weight, tire count, tire width and tire rating
        /// strings.
        /// </summary>
        void setAxleType(List<ODAxleDto> odAxleDtos);

        List<ODAxleDto> setAxleType(string axleSpacing, string axleWeight, string noOfTires, string tireWidth,
            string tireRating);

        bool CheckIntoPermitLoadDimension(string loadCode);

        /// <summary>
        /// Axle weights arrive as a list of lists. RunBridgeFormula, calculateReducedLoad,
        /// calculateExceptionalLoad and isFromPostPayment are bool switches passed alongside the
        /// data.
        /// </summary>
        void insertLoadDimensionNew(SessionContext context, McsPermitOdowLoadDimDto odLoadDimensionDto,
            ODPermitDto odPermitDto, string remoteAddr,List<GenUtil.Dto.vo.CommentDtoVO> commentDtoList,
            List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos,
            List<List<PermitAxleWgtDtoVo>> PermitAxleWgtDtoVos, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos,
            bool RunBridgeFormula, bool calculateReducedLoad, bool calculateExceptionalLoad, bool isFromPostPayment,
            string programGrpInd);

        List<PermitAxleWgtDtoVo> setMinusValuestoZero(List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos);

        /// <summary>
        /// Takes three AppErrors collections besides the axle rows, load chart values and
        /// supplement. fromProceed is a bool flag supplied by the caller.
        /// </summary>
        void ValidateAxleDetails(AppErrors appErrors, AppErrors appErrorsOverridable, AppErrors appErrorsWarning, bool fromProceed, string AxleDescriptionLabel, int NoOfAxlesPowerUnit, int axleNbr, List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos, string GrossWeightHtaF, string VCENo, string SLoadType,
            List<PermitRuleParamVo> PermitRuleParamVoListForSpcField, int NoOfRows, List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, ODSupplementDto odSupplementDto);

        void ValidateXmlValidationForLoadDimensionPage(AppErrors appErrors, AppErrors appErrorsWarning, McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto);

        /// <summary>
        /// totalWeight is an int, so fractional weights must be converted before the call.
        /// </summary>
        void validateWeightVCE(int totalWeight, AppErrors appErrors, string AxleDescriptionLabel, string GrossWeightHtaF);

        /// <summary>
        /// NoOfItems and the two hdfTotalReqWeight values come in as strings, not numbers, so this
        /// method receives them unparsed.
        /// </summary>
        void validateEditsForLoadDimensionPage(AppErrors appErrorsHardStop, AppErrors appErrorsWarning, SessionContext context, int axleNbr, AppErrors overridableerrors, string VCENo, string GrossWeightHtaF, 
            McsPermitOdowLoadDimDto odLoadDimensionDto,List<PermitRuleParamVo> PermitRuleParamVoListForSpcField,List<PermitAxleWgtDtoVo> PermitAxleWgtDtoVos, List<PermitLoadChartValDtoVo> PermitLoadChartValDtoVos, int NoOfAxlesPowerUnit, string NoOfItems, string hdfTotalReqWeight1, string hdfTotalReqWeight2, ODSupplementDto odSupplementDto);
    }
}

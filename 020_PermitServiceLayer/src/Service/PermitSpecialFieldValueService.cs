/*
 * Declares storage and validation of permit special-field values keyed by account, permit code,
 * year, sequence, supplement number and month. The validation methods return void and report by
 * adding to AppErrors objects the caller passes in, so the caller creates those objects and
 * inspects them afterwards.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface PermitSpecialFieldValueService
    {
        void insertMcsPermitSpecialFieldValueDto(McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto);

        void updateMcsPermitSpecialFieldValueDto(McsPermitSpecialFieldValueDto mcsPermitSpecialFieldValueDto);

        List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr,int screenid,int usercontrolid, short permitMm);
        /// <summary>
        /// Overload without screenid and usercontrolid. Both overloads end with permitMm.
        /// </summary>
        List<McsPermitSpecialFieldValueDto> getPermitSpecialFieldValueList(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr,  short permitMm);

        /// <summary>
        /// Takes the whole list in one call along with the session context and a program group
        /// indicator.
        /// </summary>
        void InsertUpdateMcsPermitSpecialFieldValueDto(GenUtil.Util.SessionContext context, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, string programGrpInd);

        void ValidatePermitSpecialFieldValueDtoVO(List<GenUtil.Dto.OO.Vo.PermitSpecialFieldValueDtoVO> permitSpecialFieldValueDtoVOs, AppErrors appErrrs);

        List<GenUtil.Dto.OO.Vo.McsPermitSpecialFieldValueDtoVo> getPermitSpecialFieldValueVo(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr, int screenid, int usercontrolid, short permitMm, int permitDefSeqNbr);
        void validateYearOfManufectureandMonth(AppErrors appErrors, List<PermitSpecialFieldValueDtoVO> PermitSpecialFieldValueDtoVOs);

        /// <summary>
        /// Takes three separate AppErrors for hard-stop, overridable and warning results, so the
        /// caller keeps the three severities apart. The year parsed from the VIN is passed in as an
        /// int.
        /// </summary>
        void validateEdits(AppErrors appErrorsHardStop, AppErrors appErrorsOverridable, AppErrors appErrorsWarning, GenUtil.Util.SessionContext context, int parsedYearFromVIN, List<PermitRuleParamVo> permitRuleParamVoList, ODSupplementDto odSupplementDto);
    }
}

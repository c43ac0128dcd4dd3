/*
 * Declares the permit special-field operations: inserting and updating field definitions, listing
 * them by permit code, screen, user control, sequence number and base jurisdiction, and reading
 * and saving business-rule groups for a permit. It also returns rule parameters either for a
 * supplement or for a set of screen ids.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface PermitSpecialFieldService
    {

        void insertMcsPermitSpecialFieldDto(PermitSpecialFieldDto mcsPermitSpecialFieldDto);

        void updateMcsPermitSpecialFieldDto(PermitSpecialFieldDto mcsPermitSpecialFieldDto);

        List<PermitSpecialFieldDto> getPermitSpecialFieldsDtos(string permitCD, int screentId, int UserControlId,string baseJur);

        List<PermitSpecialFieldDto> getPermitSpecialFieldDtoList(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus);

        List<SpecialFieldBusinessRuleVo> GetPermitSfForbusinessRule(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus);

        /// <summary>
        /// Takes the whole list of rule groups together with the permit code and sequence number
        /// they are saved under.
        /// </summary>
        void UpdateSFBusinessRule(List<SpecialFieldBusinessRuleGroupVo> specialFieldBusinessRuleGroupVoList, string permitcode, int permitSeqNbr);

        List<GenUtil.Dto.CodeTableDto> GetCDCodeSFScreenSection();

        List<SpecialFieldBusinessRuleGroupVo> GetSpecialFieldBusinessRuleGroupVoByPermit(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus);

        /// <summary>
        /// Takes both an old and a new permit sequence number, unlike the other rule-group reads,
        /// which take one.
        /// </summary>
        List<SpecialFieldBusinessRuleGroupVo> GetSpecialFieldBusinessRuleGroupVoExcludeDeleted(string permitCode, string basejurisdiction, int oldpermitSeqNbr,int permitSeqNbr);

        List<PermitSpecialFieldDto> getPermitSpecialFieldsDtosBySequenceNo(string permitCD, int permitSeqNbr, int screentId, int UserControlId, string baseJur, string specialFieldStatus);

        /// <summary>
        /// Overload without screen, user control or status filters. Calls with three arguments bind
        /// here.
        /// </summary>
        List<PermitSpecialFieldDto> getPermitSpecialFieldsDtosBySequenceNo(string permitCD, int permitSeqNbr, string baseJur);

        /// <summary>
        /// The default of null is compiled into each call site, so calling getPermitRuleParamVo()
        /// passes a null ODSupplementDto to the implementation.
        /// </summary>
        List<PermitRuleParamVo> getPermitRuleParamVo(ODSupplementDto odSupplementDto = null);

        List<PermitRuleParamVo> getPermitRuleParamVoByScreen(List<int> screenID);
    }
}

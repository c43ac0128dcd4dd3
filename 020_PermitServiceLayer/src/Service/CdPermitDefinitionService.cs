/*
 * Declares how permit definitions are saved, read, checked and backed out. Saving is split over
 * three insert methods, and each takes a different set of lists. Reads locate a definition by base
 * jurisdiction, permit code, property id and sequence number, or by subsets of these. The
 * validation and backout methods report problems through AppErrors, and validateSpecialFieldDelete
 * also returns a list of strings.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using System;
using System.Collections.Generic;

namespace PermitServiceLayer.Service
{
    public interface CdPermitDefinitionService
    {
        /// <summary>
        /// Takes the permit type together with its definition, special field, document and load
        /// chart lists. IscompleteDefinition is also passed to insertCdPermitDefinition2, but not
        /// to insertCdPermitDefinition3.
        /// </summary>
        void insertCdPermitDefinition(SessionContext context, CdPermitTypesDto cdPermitTypesDto, 
            List<CdPermitDefinitionDto> cdPermitDefinitionDtoList
            , List<SpecialFieldDtoVO> SpecialFieldDtoVOList
            , List<McsPermitDefDocDtoVo> mcsPermitDefDocDtoVoList
            , List<McsPermitLoadChartDtoVo> mcsPermitLoadChartDtoVos
            , Boolean IscompleteDefinition);

        void insertCdPermitDefinition2(SessionContext context, List<PermitDefFeeDto> permitDefFeeDtos
            , List<PermitEditsDtoVo> permitEditsDtoVos
            , List<SpecialFieldBusinessRuleGroupVo> specialFieldBusinessRuleGroupVoList
            , Boolean IscompleteDefinition);

        void insertCdPermitDefinition3(SessionContext context, List<PermitConditionsDtoVo> permitConditionsDtoVos);

        List<CdPermitDefinitionDto> getCdPermitDefinitionDtoList(String baseJuris, String permitCode, int permitSeqNbr);

		/// <summary>
		/// Unlike getCdPermitDefDto below, this lookup also takes PermitSeqNbr.
		/// </summary>
		CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCode, int propId, int PermitSeqNbr);
        String getReportNameFrmCdPermitDefDto(string baseJuris, string permitCode, int PermitSeqNbr);
        CdPermitDefinitionDto getCdPermitDefDto(string baseJuris, string permitCode, int propId);

        /// <summary>
        /// The special field ids arrive here as int[], while validateSpecialFieldDelete takes them
        /// as String[].
        /// </summary>
        List<McsPermitRuleDto> getDeleteablePermitRulesForEdits(int[] specialfields, String baseJurisdiction,String permitcode,int permitoldsequenc);

        /// <summary>
        /// Problems can come back two ways: through the list of strings it returns, and through the
        /// AppErrors instance the caller passes in.
        /// </summary>
        List<String> validateSpecialFieldDelete(AppErrors appErrors, String[] specialfields, string baseJurisdiction, string permitcode, bool IsCheckedForInactive);



        AppErrors backoutPermitDefinition(String permitCd, int seqNbr, string lblText);
    }
}

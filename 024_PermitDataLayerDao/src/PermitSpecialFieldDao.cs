/*
 * Declares storage operations for special field definitions and their business-rule views, scoped
 * by base jurisdiction, permit code and permit sequence number, then by screen and user control
 * ids. Most list queries also filter by a special fee status string. GetDistinctRuleSetIdVersin
 * returns integer pairs of the kind GetPermitSfBusinessByPermit takes as its last two arguments.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
public interface PermitSpecialFieldDao
    {
        void insertMcsPermitSpecialFieldDto(PermitSpecialFieldDto mcsPermitSpecialFieldDto);

        void updateMcsPermitSpecialFieldDto(PermitSpecialFieldDto mcsPermitSpecialFieldDto);

        /// <summary>
        /// Argument order differs from most methods here: permit code comes first and jurisdiction
        /// last, so positional calls must not swap the two strings.
        /// </summary>
        List<PermitSpecialFieldDto> getPermitSpecialFieldsDtos(string permitCD, int screentId, int UserControlId, string baseJur);

        int getMaxSpecialFieldID(string baseJuris, string permitCode, int permitSeqNbr, int screenId, int userControlId);

        List<PermitSpecialFieldDto> getPermitSpecialFieldDtoList(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus);

        List<SpecialFieldBusinessRuleVo> GetPermitSfForbusinessRule(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus);

        List<SpecialFieldBusinessRuleVo> GetPermitSfBusinessByPermit(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus, int rulesetid, int rulesetversin);

        void updateMcsPermitSFBusinessRule(SpecialFieldBusinessRuleVo SpecialFieldBusinessRuleVo);

        List<Tuple<int, int>> GetDistinctRuleSetIdVersin(string baseJuris, string permitCode, int permitSeqNbr, string specialFeeStatus);

        List<PermitSpecialFieldDto> getPermitSpecialFieldsDtosBySequenceNo(string permitCD, int permitSeqNbr, int screentId, int UserControlId, string baseJur, string specialFeeStatus);

        /// <summary>
        /// Overload without screen, user control or status filters, scoped only by permit code,
        /// sequence number and jurisdiction.
        /// </summary>
        List<PermitSpecialFieldDto> getPermitSpecialFieldsDtosBySequenceNo(string permitCD, int permitSeqNbr, string baseJur);
    }
}

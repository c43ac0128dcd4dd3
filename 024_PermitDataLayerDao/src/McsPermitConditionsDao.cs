/*
 * Declares permit conditions keyed by condId and condVersion, with sequence and max version
 * queries, lookups by permit, by text fields and for load, and a ruleset VO fetch.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;

namespace PermitDataLayer.Dao
{
    public interface McsPermitConditionsDao
    {
        void insertMcsPermitConditionsDto(McsPermitConditionsDto mcsPermitConditionsDto);
        McsPermitConditionsDto getMcsPermitConditionsDto(int condId, int condVersion);
        void updateMcsPermitConditionsDto(McsPermitConditionsDto mcsPermitConditionsDto);
        void deleteMcsPermitConditionsDto(int condId, int condVersion);
        List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosByPermit(String permitCode, int permitSeqNbr, String cndCategory);
        int getPERMIT_CONDITIONS_ID_SEQUENCE();
        int getMaxVersion(int conditionid);
        /// <summary>
        /// Takes RulesetID and RulsetVersion and returns one TempSerializablePermitRuleGroupVo
        /// instead of a condition DTO.
        /// </summary>
        TempSerializablePermitRuleGroupVo GetRuleTempSerializablePermitRuleGroupVo(int RulesetID, int RulsetVersion);
        List<PermitConditionsDtoVo> GetMcsPermitConditionsDtosForLoad();
        /// <summary>
        /// Takes five strings; EnText, FrText, Category, Notes and condCategory must keep this
        /// order, because swapped strings compile.
        /// </summary>
        McsPermitConditionsDto GetMcsPermitConditionsDtosByText(String EnText, String FrText, String Category, String Notes, String condCategory);
        /// <summary>
        /// Maps a string prismcondId to an int, while getNewPrismCondId returns a String.
        /// </summary>
        int getcondiIdForSingleTrip(string prismcondId);
        String getNewPrismCondId();
        List<String> getConditionCategory();

    }
}

/*
 * Declares the data-access contract for permit rule records carried as McsPermitRuleDto, with no
 * implementation. Single records are inserted, read, updated and deleted by an int rule id, and
 * lists come back by ruleset id and version. The three getDeleteable queries share an identical
 * parameter list: an int array of parameter ids, a jurisdiction string, a permit code and an old
 * permit sequence.
 */
using System.Collections.Generic;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsPermitRuleDao
    {
        void insertMcsPermitRuleDto(McsPermitRuleDto mcsPermitRuleDto);
        McsPermitRuleDto getMcsPermitRuleDto(int ruleId);
        void updateMcsPermitRuleDto(McsPermitRuleDto mcsPermitRuleDto);
        void deleteMcsPermitRuleDto(int ruleId);
        List<McsPermitRuleDto> GetPermitRuleByRuleSet(int rulesetId, int rulesetVersion);

        /// <summary>
        /// Takes no arguments and returns an int, unlike the other members, which all work from
        /// given keys or DTOs.
        /// </summary>
        int getPermitRuleIdSequence();
        /// <summary>
        /// The three getDeleteable methods differ only in name, so one set of arguments can be
        /// passed to each of them.
        /// </summary>
        List<McsPermitRuleDto> getDeleteablePermitRulesForEdits(int[] paramids, string baseJurisdiction,string permitcode,int permitoldsequence);
        List<McsPermitRuleDto> getDeleteablePermitRulesForCondition(int[] paramids, string baseJurisdiction, string permitcode,int permitoldsequence);
        List<McsPermitRuleDto> getDeleteablePermitRulesForSFBussinessRule(int[] paramids, string baseJurisdiction, string permitcode,int permitoldsequence);
    }
}

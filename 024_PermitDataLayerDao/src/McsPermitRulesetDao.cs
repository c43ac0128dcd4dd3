/*
 * Declares storage for permit rulesets as McsPermitRulesetDto, where one record is addressed by
 * the pair of ruleset id and version.
 */
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsPermitRulesetDao
    {
        void insertMcsPermitRulesetDto(McsPermitRulesetDto mcsPermitRulesetDto);
        McsPermitRulesetDto getMcsPermitRulesetDto(int rulesetId, int rulesetVersion);
        void updateMcsPermitRulesetDto(McsPermitRulesetDto mcsPermitRulesetDto);
        void deleteMcsPermitRulesetDto(int rulesetId, int rulesetVersion);

        int getPERMIT_RULESET_ID_SEQUENCE();
        /// <summary>
        /// Takes only the ruleset id, not a version, and returns an int, so it works across every
        /// version of that id.
        /// </summary>
        int getMaxVersion(int rulesetid);
    }
}

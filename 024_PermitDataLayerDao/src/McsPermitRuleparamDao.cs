/*
 * Declares storage operations for permit rule parameters as McsPermitRuleparamDto, keyed singly by
 * an int paramId. The lookups find parameters by a list of rule DTOs, by permit code and sequence,
 * or by permit plus screen and user-control ids. Each permit-based and screen-based lookup has a
 * twin that adds a string Status argument.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public interface McsPermitRuleparamDao
    {
        void insertMcsPermitRuleparamDto(McsPermitRuleparamDto mcsPermitRuleparamDto);
        McsPermitRuleparamDto getMcsPermitRuleparamDto(int paramId);
        void updateMcsPermitRuleparamDto(McsPermitRuleparamDto mcsPermitRuleparamDto);
        void deleteMcsPermitRuleparamDto(int paramId);
        /// <summary>
        /// Takes whole rule DTOs rather than ids, so parameters for a batch of rules are requested
        /// in one call.
        /// </summary>
        List<McsPermitRuleparamDto> GetPermitRuleparamsByRules(List<McsPermitRuleDto> permitRuleDtos);
        List<McsPermitRuleparamDto> GetPermitRuleparamBypermit(string permitcode, int permitsequence);
        /// <summary>
        /// Same as the two-argument lookup with an extra Status string as a further filter
        /// argument.
        /// </summary>
        List<McsPermitRuleparamDto> GetPermitRuleparamBypermit(string permitcode, int permitsequence,string Status);
        /// <summary>
        /// screenID and userControlId are both List&lt;int&gt;, so several screens and user
        /// controls go in one call.
        /// </summary>
        List<McsPermitRuleparamDto> GetPermitRuleparamByScreen(string permitcode, int permitsequence, List<int> screenID, List<int> userControlId);
        List<McsPermitRuleparamDto> GetPermitRuleparamByScreen(string permitcode, int permitsequence, List<int> screenID, List<int> userControlId, string Status);

        int getPermitRuldparamIdSequence();
    }
}

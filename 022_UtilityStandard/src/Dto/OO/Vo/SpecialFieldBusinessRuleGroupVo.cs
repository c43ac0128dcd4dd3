/*
 * Describes one business rule group for special fields: a group id, a ruleset id and version, a
 * delete flag, a string property and the list of rules in the group.
 */
using System.Collections.Generic;

namespace Utility.Standard.Dto.OO.Vo
{
    public class SpecialFieldBusinessRuleGroupVo
    {
        private  int groupId;
        private int rulesetID;
        private int rulsetVersion;
        private bool deleteChk;
        /// <summary>
        /// Starts as an empty list, but the setter accepts null, which readers then see.
        /// </summary>
        private List<SpecialFieldBusinessRuleVo> specialFieldBusinessRuleVos=new List<SpecialFieldBusinessRuleVo>();
        public int GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }
        /// <summary>
        /// An auto-property with no tie to the rule list; setting one does not update the other.
        /// </summary>
        public string SerializePermitRuleGroupVo { get; set; }

        public int RulesetID
        {
            get { return rulesetID; }
            set { rulesetID = value; }
        }

        public int RulsetVersion
        {
            get { return rulsetVersion; }
            set { rulsetVersion = value; }
        }

        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }
        public List<SpecialFieldBusinessRuleVo> SpecialFieldBusinessRuleVos
        {
            get { return specialFieldBusinessRuleVos; }
            set { specialFieldBusinessRuleVos = value; }
        }
    }
}

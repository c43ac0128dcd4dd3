/*
 * Groups special field business rules under a group id with ruleset id and version, a delete flag
 * and a string property; the rule list starts empty.
 */
using System.Collections.Generic;

namespace GenUtil.Dto.OO.Vo
{
    public class SpecialFieldBusinessRuleGroupVo
    {
        private int groupId = 0;
        private int rulesetID = 0;
        private int rulsetVersion = 0;
        private bool deleteChk = false;
        /// <summary>
        /// Created empty so rules can be added at once, but the setter accepts null, after which
        /// the getter returns null.
        /// </summary>
        private List<SpecialFieldBusinessRuleVo> specialFieldBusinessRuleVos = new List<SpecialFieldBusinessRuleVo>();

        public int GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        /// <summary>
        /// A plain string auto-property with no link to the rule list.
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

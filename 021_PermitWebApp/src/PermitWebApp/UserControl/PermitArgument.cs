/*
 * Carries permit details as event arguments: a code, a sequence number, an include flag, a list of
 * rule groups, a dynamic rule object and an excluded parameter category. Each property reads and
 * writes its backing field directly, except that PermitCode trims on read.
 */
using GenUtil.Dto.OO.Vo;
using System;
using System.Collections.Generic;

namespace PermitWebApp.UserControl
{
    public class PermitArgument : EventArgs
    {
        #region String member variables

        string permitCode = string.Empty;
        #endregion

        #region public Properties
        public string PermitCode
        {
            get
            {
                // The setter stores the raw value and trimming happens on each read, so " A1 " is
                // kept but read back as "A1"; assigning null makes this read throw.
                return permitCode.Trim();
            }
            set
            { permitCode = value; }
        }

        private int permitSequence;
        public int PermitSequence
        {
            get
            {
                return permitSequence;
            }
            set
            { 
                permitSequence = value;
            }
        }


        private bool allwaysInclude;
        public bool AllwaysInclude
        {
            get
            {
                return allwaysInclude;
            }
            set
            {
                allwaysInclude = value;
            }
        }

        /// <summary>
        /// This public field sits beside the property, so the list can be replaced through either;
        /// it starts empty, not null.
        /// </summary>
        public List<PermitRuleGroupVo> permitRuleGroupVos = new List<PermitRuleGroupVo>();
        public List<PermitRuleGroupVo> PermitRuleGroupVos
        {
            get
            {
                return permitRuleGroupVos;
            }
            set
            {
                permitRuleGroupVos = value;
            }
        }


        /// <summary>
        /// This has no default and stays null until it is set.
        /// </summary>
        private PermitDynamicRuleDtoVO _permitDynamicRuleDtoVO;
        public PermitDynamicRuleDtoVO PermitDynamicRuleDtoVOData
        {
            get
            {
                return _permitDynamicRuleDtoVO;
            }
            set
            {
                _permitDynamicRuleDtoVO = value;
            }
        }

        private string _excludeParamCategory =string.Empty;
        public string ExcludeParamCategory
        {
            get
            {
                return _excludeParamCategory;
            }
            set
            {
                _excludeParamCategory = value;
            }
        }
        #endregion
    }
}

/*
 * Defines a serializable rule group with id, join, operator, delete flag and an XML array of
 * permit rules. It also defines a wrapper holding a list of such groups, and a rule parameter type
 * that adds a value and a display name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GenUtil.Dto.OO.Vo
{
    #region TempSerializablePermitRuleGroupVo
    [Serializable()]
    public class TempSerializablePermitRuleGroupVo
    {
        /// <summary>
        /// A public field initialized to an empty list, so XmlSerializer writes it and a new
        /// wrapper can be filled at once without a null check.
        /// </summary>
        public List<PermitRuleGroupVo> PermitRuleGroupVos = new List<PermitRuleGroupVo>();
    }
    #endregion

    #region PermitRuleGroup
    [Serializable()]
    public class PermitRuleGroupVo
    {
        private int groupId = 0;
        private string paramJoin;
        private int paramOper = 0;
        private bool deleteChk = false;

        public int GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }
        public string ParamJoin
        {
            get { return paramJoin; }
            set { paramJoin = value; }
        }
        public int ParamOper
        {
            get { return paramOper; }
            set { paramOper = value; }
        }

        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }

        [XmlArray]
        public List<PermitRuleDtoVO> PermitRuleDtoVOList
        {
            // Never returns null. When the field is null, a new empty list is stored and
            // returned, so items added to it are kept.
            get { return permitRuleDtoVOList ?? (permitRuleDtoVOList = new List<PermitRuleDtoVO>()); }
            set { permitRuleDtoVOList = value; }
        }

        /// <summary>
        /// Starts as an empty list, so the getter only has to create one after the setter stored
        /// null.
        /// </summary>
        private List<PermitRuleDtoVO> permitRuleDtoVOList = new List<PermitRuleDtoVO>();
    }
    #endregion

    #region PermitRuleParam
    public class PermitRuleParamVo : McsPermitRuleparamDto
    {
        private string paramValue;
        private string _paramNameDisplay;

        #region Public Properties
        public string ParamValue
        {
            get { return paramValue; }
            set { paramValue = value; }
        }

        public string ParamNameDisplay
        {
            get { return _paramNameDisplay; }
            set { _paramNameDisplay = value; }
        }
        #endregion

        /// <summary>
        /// Copies the base values through the base constructor, then ParamNameDisplay and
        /// ParamValue; passing a PermitRuleParamVo selects this overload over the one below.
        /// </summary>
        public PermitRuleParamVo(PermitRuleParamVo mcsPermitRuleparamDto)
            : base(mcsPermitRuleparamDto)
        {
            ParamNameDisplay = mcsPermitRuleparamDto.ParamNameDisplay;
            ParamValue = mcsPermitRuleparamDto.ParamValue;
        }

        /// <summary>
        /// Takes only the base DTO, so ParamValue and ParamNameDisplay stay null.
        /// </summary>
        public PermitRuleParamVo(McsPermitRuleparamDto mcsPermitRuleparamDto)
            : base(mcsPermitRuleparamDto)
        {
        }

        public PermitRuleParamVo()
        {
        }
    }
    #endregion
}

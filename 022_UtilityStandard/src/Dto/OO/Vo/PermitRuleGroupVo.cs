/*
 * Holds one rule group: a group id, a parameter join string, an integer parameter operator, a
 * delete flag and the list of rule items in the group. It is marked for serialization, and the
 * rule list is written as an XML array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility.Standard.Dto.OO.Vo
{
    [Serializable]
    public  class PermitRuleGroupVo
    {
        /// <summary>
        /// groupId and paramOper read as 0 and paramJoin as null until set.
        /// </summary>
        private int groupId;
        private string paramJoin;
        private int paramOper;
        private bool deleteChk;
        private List<PermitRuleDtoVO> permitRuleDtoVOList = new List<PermitRuleDtoVO>();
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
            // When the field is null, a new empty list is stored and returned, so items added
            // to that list are kept.
            get { return permitRuleDtoVOList ?? (permitRuleDtoVOList = new List<PermitRuleDtoVO>()); }
            set { permitRuleDtoVOList = value; }
        }
    }
}

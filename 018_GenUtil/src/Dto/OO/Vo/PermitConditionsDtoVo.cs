/*
 * Extends the permit conditions DTO with ruleset, link, ordering, weight, escort, category and
 * dynamic code values, each kept in a plain field behind a get/set property. A copy constructor
 * builds a new instance from an existing one by running the base copy constructor and then
 * assigning the properties it lists. The class is marked Serializable, so binary serialization
 * writes the fields of this class, including the backing field of the auto-property.
 */
using System;

namespace GenUtil.Dto.OO.Vo
{
    [Serializable]
    public class PermitConditionsDtoVo : McsPermitConditionsDto
    {
        /// <summary>
        /// The two ints start at 0 and linkstatus at an empty string, so LinkStatus on a fresh
        /// instance returns empty rather than null, unlike the string fields below it.
        /// </summary>
        private int rulesetID = 0;
        private int rulsetVersion = 0;
        private string linkstatus = String.Empty;
        private bool allwaysInclude = false;
        private bool deleteChk = false;
        private string orderNo;
        private string weightType;
        private string escortType;
        /// <summary>
        /// The R and E variants of the delete flag and weight type are independent fields; setting
        /// one never changes DeleteChk or WeightType.
        /// </summary>
        private bool deleteChkR = false;
        private bool deleteChkE = false;
        private string weightTypeR;
        private string weightTypeE;
        private string condCategory;
        private string _dynamicCode;
        private string _dynamicCodeParams;
        private string _isEnabled;

        /// <summary>
        /// Holds a string that this class never parses; the copy constructor copies it as is.
        /// </summary>
        public string SerializePermitRuleGroupVo { get; set; }

        public PermitConditionsDtoVo()
        {
        }

        /// <summary>
        /// The base copy constructor runs before any assignment here, so base values are already in
        /// place when the properties are copied one by one.
        /// </summary>
        public PermitConditionsDtoVo(PermitConditionsDtoVo PermitConditions)
            : base(PermitConditions)
        {
            SerializePermitRuleGroupVo = PermitConditions.SerializePermitRuleGroupVo;
            RulesetID = PermitConditions.RulesetID;
            RulsetVersion = PermitConditions.RulsetVersion;
            LinkStatus = PermitConditions.LinkStatus;
            // allwaysInclude is copied through its field, which gives the same result as the
            // AllwaysInclude property because the accessor has no logic.
            allwaysInclude = PermitConditions.allwaysInclude;
            DeleteChk = PermitConditions.DeleteChk;
            DeleteChk = PermitConditions.DeleteChk;
            OrderNo = PermitConditions.OrderNo;
            WeightType = PermitConditions.WeightType;
            EscortType = PermitConditions.EscortType;
            DeleteChkR = PermitConditions.DeleteChkR;
            DeleteChkE = PermitConditions.DeleteChkE;
            WeightTypeR = PermitConditions.WeightTypeR;
            WeightTypeE = PermitConditions.WeightTypeE;
            CondCategory = PermitConditions.CondCategory;

        }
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
        public string LinkStatus
        {
            get { return linkstatus; }
            set { linkstatus = value; }
        }
        public bool AllwaysInclude
        {
            get { return allwaysInclude; }
            set { allwaysInclude = value; }
        }
        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }
        public string OrderNo
        {
            get { return orderNo; }
            set { orderNo = value; }
        }
        public string WeightType
        {
            get { return weightType; }
            set { weightType = value; }
        }
        public string EscortType
        {
            get { return escortType; }
            set { escortType = value; }
        }

        public bool DeleteChkR
        {
            get { return deleteChkR; }
            set { deleteChkR = value; }
        }

        public bool DeleteChkE
        {
            get { return deleteChkE; }
            set { deleteChkE = value; }
        }
        public string WeightTypeR
        {
            get { return weightTypeR; }
            set { weightTypeR = value; }
        }
        public string WeightTypeE
        {
            get { return weightTypeE; }
            set { weightTypeE = value; }
        }
        public string CondCategory
        {
            get { return condCategory; }
            set { condCategory = value; }
        }

        public string DynamicCode
        {
            get { return _dynamicCode; }
            set { _dynamicCode = value; }
        }

        public string DynamicCodeParams
        {
            get { return _dynamicCodeParams; }
            set { _dynamicCodeParams = value; }
        }

        /// <summary>
        /// IsDEEnabled returns the string in _isEnabled; it has no bool conversion and is null
        /// until set.
        /// </summary>
        public string IsDEEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
    }
}

/*
 * Extends a permit condition DTO with rule set links, inclusion and delete flags, ordering, weight
 * and escort types, and dynamic code settings. The copying constructor runs the base copy, then
 * copies the rule group text and most of the added values. DynamicCode, DynamicCodeParams and
 * IsDEEnabled are not among them and stay null in the copy. The class is marked Serializable, and
 * every added value is a plain field.
 */
using System;

namespace Utility.Standard.Dto.OO.Vo
	/// <summary>
	/// Summary description for PermitConditionsDtoVo.
	/// </summary>

{
	[Serializable()]
	public class PermitConditionsDtoVo : McsPermitConditionsDto
	{
        public PermitConditionsDtoVo()
		{
		}
        public PermitConditionsDtoVo(PermitConditionsDtoVo PermitConditions):base(PermitConditions)
        {
            // Copied before the rule set fields; the order has no effect because each setter only
            // stores its value.
            this.SerializePermitRuleGroupVo = PermitConditions.SerializePermitRuleGroupVo;
            this.RulesetID = PermitConditions.RulesetID;
            this.RulsetVersion = PermitConditions.RulsetVersion;
            this.LinkStatus = PermitConditions.LinkStatus;
            // Reads the source's private field directly, which C# allows within the same class;
            // AllwaysInclude would return the same value.
            this.allwaysInclude = PermitConditions.allwaysInclude;
            this.DeleteChk = PermitConditions.DeleteChk;
            this.OrderNo = PermitConditions.OrderNo;
            this.WeightType = PermitConditions.WeightType;
            this.EscortType = PermitConditions.EscortType;
            this.DeleteChkR = PermitConditions.DeleteChkR;
            this.DeleteChkE = PermitConditions.DeleteChkE;
            this.WeightTypeR = PermitConditions.WeightTypeR;
            this.WeightTypeE = PermitConditions.WeightTypeE;
        }
        /// <summary>
        /// Auto-property holding rule group data as a string; nothing here builds or parses it.
        /// </summary>
        public string SerializePermitRuleGroupVo { get; set; }


        #region Private Properties

		private int rulesetID;
		private int rulsetVersion;
        /// <summary>
        /// Starts empty rather than null, so LinkStatus reads "" on a new object.
        /// </summary>
        private string linkstatus = string.Empty;
        private bool allwaysInclude;
		private bool deleteChk;

        private string orderNo;
        private string weightType;
        private string escortType;
        private bool deleteChkR;
        private bool deleteChkE;
        private string weightTypeR;
        private string weightTypeE;
        /// <summary>
        /// These three start null and are not copied by the copying constructor.
        /// </summary>
        private string _dynamicCode = null;
        private string _dynamicCodeParams = null;
        private string _isEnabled = null;

        #endregion


        #region Public Properties

		public int RulesetID 
		{
			get { return rulesetID; }
			set { rulesetID= value; }
		}
		public int RulsetVersion 
		{
			get { return rulsetVersion; }
			set { rulsetVersion= value; }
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
        /// Named IsDEEnabled but backed by _isEnabled; it is a string, not a bool, so callers
        /// compare text.
        /// </summary>
        public string IsDEEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }
        #endregion
    }
}

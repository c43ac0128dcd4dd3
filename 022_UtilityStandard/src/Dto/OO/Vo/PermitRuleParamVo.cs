/*
 * Extends the rule parameter DTO with a parameter value and a display name, and offers a copy
 * constructor for each source type.
 */
namespace Utility.Standard.Dto.OO.Vo
{
    public class PermitRuleParamVo : McsPermitRuleparamDto
    {
        private string paramValue;
        private string _paramNameDisplay;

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

        /// <summary>
        /// Chosen when the argument's static type is PermitRuleParamVo, and copies the two extra
        /// fields after the base copy. A PermitRuleParamVo passed through a McsPermitRuleparamDto
        /// variable goes to the next constructor instead and loses both.
        /// </summary>
        public PermitRuleParamVo(PermitRuleParamVo mcsPermitRuleparamDto) : base(mcsPermitRuleparamDto)
        {
            ParamNameDisplay = mcsPermitRuleparamDto.ParamNameDisplay;
            ParamValue = mcsPermitRuleparamDto.ParamValue;
        }
        public PermitRuleParamVo(McsPermitRuleparamDto mcsPermitRuleparamDto)
            : base(mcsPermitRuleparamDto)
        {
        }

        public PermitRuleParamVo()
        {
        }
    }
}

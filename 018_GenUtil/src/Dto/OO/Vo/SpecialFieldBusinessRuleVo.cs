/*
 * Adds ruleset id and version, required, visible, enabled and delete flags and a combined key to
 * the special field DTO.
 */
namespace GenUtil.Dto.OO.Vo
{
    public class SpecialFieldBusinessRuleVo : PermitSpecialFieldDto
    {
        private int rulesetId = 0;
        private int rulsetVersion = 0;
        private bool required = false;
        /// <summary>
        /// Visible and Enabled start true, while Required and DeleteChk start false.
        /// </summary>
        private bool visible = true;
        private bool enabled = true;
        private bool deleteChk = false;

        public int RulesetId
        {
            get { return rulesetId; }
            set { rulesetId = value; }
        }

        /// <summary>
        /// RulesetVersion is backed by the field rulsetVersion.
        /// </summary>
        public int RulesetVersion
        {
            get { return rulsetVersion; }
            set { rulsetVersion = value; }
        }

        public bool Required
        {
            get { return required; }
            set { required = value; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }

        public string DropdownValue
        {
            // Joins the base ScreenId, UserControlId and SpecialFieldId with ##, so the values 3,
            // 7 and 12 give 3##7##12.
            get { return ScreenId + "##" + UserControlId + "##" + SpecialFieldId; }
        }
    }
}

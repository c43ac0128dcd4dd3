/*
 * Holds one special field's business-rule settings on top of PermitSpecialFieldDto: ruleset id and
 * version, four flags, and a computed key built from inherited identifiers.
 */
namespace Utility.Standard.Dto.OO.Vo
{
    public class SpecialFieldBusinessRuleVo : PermitSpecialFieldDto
    {
        int rulesetId;
        public int RulesetId
        {
            get { return rulesetId; }
            set { rulesetId = value; }
        }

        int rulsetVersion;
        public int RulesetVersion
        {
            get { return rulsetVersion; }
            set { rulsetVersion = value; }
        }

        public bool Required
        {
            get { return _required; }
            set { _required = value; }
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
        /// <summary>
        /// All four flags default to false until a caller sets them.
        /// </summary>
        bool _required = false;
        bool visible = false;
        bool enabled = false;
        bool deleteChk = false;
        /// <summary>
        /// Rebuilt on each read by joining ScreenId, UserControlId and SpecialFieldId with "##";
        /// for example 5, 12 and 3 give "5##12##3".
        /// </summary>
        public string DropdownValue
        {
            get
            {
                return this.ScreenId.ToString() + "##" + UserControlId.ToString() + "##" + SpecialFieldId.ToString();
            }
        }
    }
}

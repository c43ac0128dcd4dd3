/*
 * View models for a permit definition inquiry page: a checkbox item and a column-counted list of
 * them, a page model grouping the general, fee and condition sub-models, and rule groups with
 * their rules. PermitRuleGroupVM and PermitRuleVM convert both ways with PermitRuleGroupVo and
 * PermitRuleDtoVO. Their constructors copy from the value objects. In the other direction,
 * getPermitRuleGroupVo walks the group's rules and calls getPermitRuleDtoVO on each, stamping the
 * group id and a fresh 1-based sequence. Index on both view models defaults to -1 and is copied in
 * neither direction.
 */
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.OO.Vo;
using Utility.Standard.Dto.OO;

namespace Utility.Core.Models.OO.OOPermitDef
{
    public class CheckBox
    {
        public CheckBox()
        {
        }

        /// <summary>
        /// Delegates to the three-argument constructor, so a box built from a label and a value
        /// alone starts unchecked.
        /// </summary>
        public CheckBox(string label, string value) : this(label, value, false)
        {
        }

        public CheckBox(string label, string value, bool isChecked)
        {
            Label = label;
            Value = value;
            IsChecked = isChecked;
        }

        public string Label { get; set; }

        public string Value { get; set; }

        public bool IsChecked { get; set; }
    }

    public class CheckBoxList
    {
        private List<CheckBox> _CheckBoxItems = null;

        /// <summary>
        /// Five columns on a new list. Nothing here checks the value, so zero or a negative count
        /// is stored as given.
        /// </summary>
        private int _NoOfColumns = 5;

        public List<CheckBox> CheckBoxItems
        {
            get
            {
                // A null backing list is replaced by an empty list on first read, and that list is
                // kept so items added to it are not lost.
                return _CheckBoxItems ?? (_CheckBoxItems = new List<CheckBox>());
            }

            set
            {
                _CheckBoxItems = value;
            }
        }

        public int NoOfColumns
        {
            get
            {
                return _NoOfColumns;
            }

            set
            {
                _NoOfColumns = value;
            }
        }
    }
    /// <summary>
    /// Groups the three sub-models of the page. None is created here, so each is null until
    /// assigned; StoreSessionValue is plain text carried with them.
    /// </summary>
    public class PermitDefInquiryVM : OOBaseViewModel
    {
        public OOPermitDefGeneralVM GeneralVM { get; set; }

        public OOPermitDefFeeLogicVM FeeLogicVM { get; set; }

        public OOPermitDefConditionVM ConditionVM { get; set; }

        public string StoreSessionValue { get; set; }
    }

    public class PermitRuleGroupVM
    {
        private int groupId;
        private string paramJoin;
        private int paramOper;
        private bool deleteChk;
        private List<PermitRuleVM> _PermitRuleCollection = null;
        /// <summary>
        /// -1 on a new group. Neither the Vo constructor nor getPermitRuleGroupVo touches it, so it
        /// keeps whatever the caller sets.
        /// </summary>
        private int _index = -1;
        public PermitRuleGroupVM()
        {
        }

        /// <summary>
        /// Copies the four scalar fields and wraps each rule DTO in a PermitRuleVM, keeping the
        /// Vo's order; an empty list gives an empty collection. PermitRuleDtoVOList must not be
        /// null, because LINQ Select throws ArgumentNullException on a null source.
        /// </summary>
        public PermitRuleGroupVM(PermitRuleGroupVo permitRuleGroupVo)
        {
            this.GroupId = permitRuleGroupVo.GroupId;
            this.ParamJoin = permitRuleGroupVo.ParamJoin;
            this.ParamOper = permitRuleGroupVo.ParamOper;
            this.DeleteChk = permitRuleGroupVo.DeleteChk;
            this.PermitRuleCollection = permitRuleGroupVo.PermitRuleDtoVOList.Select(a => new PermitRuleVM(a)).ToList();
        }
        public int GroupId
        {
            get
            {
                return groupId;
            }

            set
            {
                groupId = value;
            }
        }
        public string ParamJoin
        {
            get
            {
                return paramJoin;
            }

            set
            {
                paramJoin = value;
            }
        }
        public int ParamOper
        {
            get
            {
                return paramOper;
            }

            set
            {
                paramOper = value;
            }
        }
        public bool DeleteChk
        {
            get
            {
                return deleteChk;
            }

            set
            {
                deleteChk = value;
            }
        }

        public List<PermitRuleVM> PermitRuleCollection
        {
            get
            {
                // Created on first read so views and binding can add rules without a null check;
                // as in CheckBoxList, the created list is kept.
                if (_PermitRuleCollection == null)
                {
                    _PermitRuleCollection = new List<PermitRuleVM>();
                }

                return _PermitRuleCollection;
            }

            set
            {
                _PermitRuleCollection = value;
            }
        }
        public int Index
        {
            get
            {
                return _index;
            }

            set
            {
                _index = value;
            }
        }

        /// <summary>
        /// Builds a Vo from this group using groupindex as the id, not the stored GroupId, and
        /// renumbers each rule by its position. For groupindex 2 and three rules, the rule DTOs get
        /// GroupId 2 and RuleSeq 1, 2 and 3, whatever they held before. Reading
        /// PermitRuleCollection creates an empty list if none exists, so a group with no rules
        /// yields an empty, non-null PermitRuleDtoVOList.
        /// </summary>
        public PermitRuleGroupVo getPermitRuleGroupVo(int groupindex)
        {
            PermitRuleGroupVo permitRuleGroupVo = new PermitRuleGroupVo();
            permitRuleGroupVo.GroupId = groupindex;
            permitRuleGroupVo.ParamJoin = this.ParamJoin;
            permitRuleGroupVo.ParamOper = this.ParamOper;
            permitRuleGroupVo.DeleteChk = this.DeleteChk;
            // Select's index is zero-based, hence i + 1 so the first rule gets sequence 1.
            permitRuleGroupVo.PermitRuleDtoVOList = this.PermitRuleCollection.Select((a, i) => a.getPermitRuleDtoVO(groupindex, i + 1)).ToList();
            return permitRuleGroupVo;
        }
    }
    public class PermitRuleVM
    {

        private int groupId;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private int paramId;
        private string paramJoin;
        private int paramOper;
        private string paramValue;
        private int ruleId;
        private int ruleSeq;
        private int rulesetId;
        private int rulesetVersion;
        private string officeId;
        private bool deleteChk;
        /// <summary>
        /// -1 on a new rule. The DTO constructor leaves it so, and getPermitRuleDtoVO does not copy
        /// it out.
        /// </summary>
        private int _index = -1;

        public PermitRuleVM()
        {
        }

        /// <summary>
        /// Copies every DTO field one for one; Index is not among them and stays -1.
        /// </summary>
        public PermitRuleVM(PermitRuleDtoVO permitRuleDtoVO)
        {
            this.GroupId = permitRuleDtoVO.GroupId;
            this.LastUpdTs = permitRuleDtoVO.LastUpdTs;
            this.LastUpdUserid = permitRuleDtoVO.LastUpdUserid;
            this.ParamId = permitRuleDtoVO.ParamId;
            this.ParamJoin = permitRuleDtoVO.ParamJoin;
            this.ParamOper = permitRuleDtoVO.ParamOper;
            this.ParamValue = permitRuleDtoVO.ParamValue;
            this.RuleId = permitRuleDtoVO.RuleId;
            this.RuleSeq = permitRuleDtoVO.RuleSeq;
            this.RulesetId = permitRuleDtoVO.RulesetId;
            this.RulesetVersion = permitRuleDtoVO.RulesetVersion;
            this.OfficeId = permitRuleDtoVO.OfficeId;
            this.DeleteChk = permitRuleDtoVO.DeleteChk;

        }
        public int GroupId
        {
            get
            {
                return groupId;
            }

            set
            {
                groupId = value;
            }
        }
        public System.DateTime LastUpdTs
        {
            get
            {
                return lastUpdTs;
            }

            set
            {
                lastUpdTs = value;
            }
        }
        public string LastUpdUserid
        {
            get
            {
                return lastUpdUserid;
            }

            set
            {
                lastUpdUserid = value;
            }
        }
        public int ParamId
        {
            get
            {
                return paramId;
            }

            set
            {
                paramId = value;
            }
        }
        public string ParamJoin
        {
            get
            {
                return paramJoin;
            }

            set
            {
                paramJoin = value;
            }
        }
        public int ParamOper
        {
            get
            {
                return paramOper;
            }

            set
            {
                paramOper = value;
            }
        }

        public string ParamValue
        {
            get
            {
                return paramValue;
            }

            set
            {
                paramValue = value;
            }
        }
        public int RuleId
        {
            get
            {
                return ruleId;
            }

            set
            {
                ruleId = value;
            }
        }
        public int RuleSeq
        {
            get
            {
                return ruleSeq;
            }

            set
            {
                ruleSeq = value;
            }
        }
        public int RulesetId
        {
            get
            {
                return rulesetId;
            }

            set
            {
                rulesetId = value;
            }
        }
        public int RulesetVersion
        {
            get
            {
                return rulesetVersion;
            }

            set
            {
                rulesetVersion = value;
            }
        }
        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }
        public bool DeleteChk
        {
            get
            {
                return deleteChk;
            }

            set
            {
                deleteChk = value;
            }
        }
        public int Index
        {
            get
            {
                return _index;
            }

            set
            {
                _index = value;
            }
        }
        /// <summary>
        /// Copies this rule into a new DTO, but GroupId and RuleSeq come from the arguments rather
        /// than this rule's fields, so a rule moved to another group or position takes its new
        /// place. getPermitRuleGroupVo calls this with the group index and the rule's 1-based
        /// position.
        /// </summary>
        public PermitRuleDtoVO getPermitRuleDtoVO(int groupindex, int Ruleindex)
        {
            PermitRuleDtoVO permitRuleDtoVO = new PermitRuleDtoVO();
            permitRuleDtoVO.GroupId = groupindex;
            permitRuleDtoVO.LastUpdTs = this.LastUpdTs;
            permitRuleDtoVO.LastUpdUserid = this.LastUpdUserid;
            permitRuleDtoVO.ParamId = this.ParamId;
            permitRuleDtoVO.ParamJoin = this.ParamJoin;
            permitRuleDtoVO.ParamOper = this.ParamOper;
            permitRuleDtoVO.ParamValue = this.ParamValue;
            permitRuleDtoVO.RuleId = this.RuleId;
            permitRuleDtoVO.RuleSeq = Ruleindex;
            permitRuleDtoVO.RulesetId = this.RulesetId;
            permitRuleDtoVO.RulesetVersion = this.RulesetVersion;
            permitRuleDtoVO.OfficeId = this.OfficeId;
            permitRuleDtoVO.DeleteChk = this.DeleteChk;
            return permitRuleDtoVO;
        }

    }
}

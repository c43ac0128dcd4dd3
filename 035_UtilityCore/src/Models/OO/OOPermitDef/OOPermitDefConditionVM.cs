/*
 * View model for a permit definition's conditions screen. It carries the category dropdown items,
 * the main condition rows, three separate load-condition row lists, a scroll position string, rule
 * parameter rows, and optional rule-editing sub-models. The nested PermitConditionVM converts a
 * PermitConditionsDtoVo into a row and back again. The constructor copies the DTO's fields in, and
 * getPermitConditionsDtoVo copies them out to a new DTO. On the way out, the last-update stamp is
 * reset instead of echoed. All list fields start as empty lists, so reading them before any
 * assignment gives an empty list rather than null.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.OO.Vo;
using Utility.Standard.Util;


namespace Utility.Core.Models.OO.OOPermitDef
{
    public class OOPermitDefConditionVM : OOBaseViewModel
    {

        /// <summary>
        /// Backing list for the category dropdown; the setter replaces it outright, so assigning
        /// null makes the getter return null.
        /// </summary>
        private List<SelectListItem> _cdtblCategory = new List<SelectListItem>();

        public List<SelectListItem> CdtblCategory
        {
            get { return _cdtblCategory; }
            set { _cdtblCategory = value; }
        }

        /// <summary>
        /// Holds the condition rows bound to the view; each row converts back to a DTO with
        /// getPermitConditionsDtoVo.
        /// </summary>
        private List<PermitConditionVM> _ConditionCollection = new List<PermitConditionVM>();
        public List<PermitConditionVM> ConditionCollection
        {
            get { return _ConditionCollection; }
            set { _ConditionCollection = value; }
        }

        /// <summary>
        /// Each of the three load-condition lists below is independent of ConditionCollection and
        /// of the others; nothing here moves or copies rows between them.
        /// </summary>
        private List<PermitConditionVM> _LoadConditionCollectionStandard = new List<PermitConditionVM>();
        public List<PermitConditionVM> LoadConditionCollectionStandard
        {
            get { return _LoadConditionCollectionStandard; }
            set { _LoadConditionCollectionStandard = value; }
        }

        private List<PermitConditionVM> _LoadConditionCollectionNonStandard = new List<PermitConditionVM>();
        public List<PermitConditionVM> LoadConditionCollectionNonStandard
        {
            get { return _LoadConditionCollectionNonStandard; }
            set { _LoadConditionCollectionNonStandard = value; }
        }

        private List<PermitConditionVM> _LoadConditionCollectionAdHoc = new List<PermitConditionVM>();
        public List<PermitConditionVM> LoadConditionCollectionAdHoc
        {
            get { return _LoadConditionCollectionAdHoc; }
            set { _LoadConditionCollectionAdHoc = value; }
        }

        /// <summary>
        /// Defaults to false until a caller sets it.
        /// </summary>
        public bool IsShowLoadCondition { get; set; }

        public string Variable { get; set; }
        
        /// <summary>
        /// Kept as raw text; nothing here parses it, so any format the view posts is stored
        /// unchanged.
        /// </summary>
        public string ConditionsScrollPos { get; set; }

        /// <summary>
        /// MCS_PERMIT_RULEPARAM
        /// </summary>
        public List<McsPermitRuleparamDto> lstVariable { get; set; }

        /// <summary>
        /// Starts null, as do DynamicRuleVM and HeaderText below, so consumers must check for null
        /// before using them.
        /// </summary>
        private EditRuleVM _EditRule = null;
        public EditRuleVM EditRule
        {
            get { return _EditRule; }
            set { _EditRule = value; }
        }

        private DynamicRuleVM _DynamicRuleVM = null;
        public DynamicRuleVM DynamicRuleVM
        {
            get { return _DynamicRuleVM; }
            set { _DynamicRuleVM = value; }
        }

        private string _HeaderText = null;
        public string HeaderText
        {
            get { return _HeaderText; }
            set { _HeaderText = value; }
        }

        /// <summary>
        /// Adds no setup beyond the base constructor; all defaults come from the field
        /// initializers.
        /// </summary>
        public OOPermitDefConditionVM()
            : base()
        {

        }

        /// <summary>
        /// One condition row, built from a PermitConditionsDtoVo or left empty through the
        /// parameterless constructor.
        /// </summary>
        public class PermitConditionVM
        {
            private int condId;
            private int condVersion;
            private string enText;
            private string frText;
            private DateTime lastUpdTs;
            private string lastUpdUserid;
            private string manualEdit;
            private string notes;
            private string status;
            private string officeId;

            private string category;
            /// <summary>
            /// VariableF and ReferCondF default to "N" only for rows made with the parameterless
            /// constructor; the DTO constructor overwrites both with whatever the DTO holds, null
            /// included.
            /// </summary>
            private string VariableF = "N";
            private string ReferCondF = "N";
            private string prismCondID;
            private string condcategory;
            private bool _IsSelected;
            private int rulesetID;
            private int rulsetVersion;
            /// <summary>
            /// Defaults to an empty string rather than null until set from a DTO or by binding.
            /// </summary>
            private string linkstatus = string.Empty;
            private bool allwaysInclude;
            private string orderNo;

            
            /// <summary>
            /// The dynamic-code fields start null and are copied as-is in both directions, with no
            /// trimming.
            /// </summary>
            private string _dynamicCode = null;
            private string _dynamicCodeParams = null;
            private string _isDEEnabled = null;

            /// <summary>
            /// Row position for the view, -1 until a caller assigns it; it is neither read from nor
            /// written to the DTO.
            /// </summary>
            private int _RowIndex = -1;

            public PermitConditionVM()
            {

            }

            /// <summary>
            /// Copies every DTO field into the row; the DTO's DeleteChk becomes IsSelected. Setting
            /// through properties or fields has the same effect, because the setters only assign.
            /// </summary>
            public PermitConditionVM(PermitConditionsDtoVo PermitConditions)
            {
                condId = PermitConditions.CondId;
                condVersion = PermitConditions.CondVersion;
                enText = PermitConditions.EnText;
                frText = PermitConditions.FrText;
                lastUpdTs = PermitConditions.LastUpdTs;
                lastUpdUserid = PermitConditions.LastUpdUserid;
                manualEdit = PermitConditions.ManualEdit;
                notes = PermitConditions.Notes;
                status = PermitConditions.Status;
                officeId = PermitConditions.OfficeId;
                Category = PermitConditions.Category;
                VariableFlag = PermitConditions.VariableFlag;
                ReferenceConditioFlag = PermitConditions.ReferenceConditioFlag;
                PrismCondID = PermitConditions.PrismCondID;
                CondCategory = PermitConditions.CondCategory;
                SerializePermitRuleGroupVo = PermitConditions.SerializePermitRuleGroupVo;
                RulesetID = PermitConditions.RulesetID;
                RulsetVersion = PermitConditions.RulsetVersion;
                LinkStatus = PermitConditions.LinkStatus;
                allwaysInclude = PermitConditions.AllwaysInclude;
                // DeleteChk maps onto the row's selection checkbox, and getPermitConditionsDtoVo
                // maps it back the same way.
                IsSelected = PermitConditions.DeleteChk;
                OrderNo = PermitConditions.OrderNo;
                
                DynamicCode = PermitConditions.DynamicCode;
                DynamicCodeParams = PermitConditions.DynamicCodeParams;
                IsDEEnabled = PermitConditions.IsDEEnabled;
            }


            public int CondId
            {
                get { return condId; }
                set { condId = value; }
            }
            public int CondVersion
            {
                get { return condVersion; }
                set { condVersion = value; }
            }
            public string EnText
            {
                get { return enText; }
                set { enText = value; }
            }
            
            public string FrText
            {
                get { return frText; }
                set { frText = value; }
            }
            public DateTime LastUpdTs
            {
                get { return lastUpdTs; }
                set { lastUpdTs = value; }
            }
            public string LastUpdUserid
            {
                get { return lastUpdUserid; }
                set { lastUpdUserid = value; }
            }
            public string ManualEdit
            {
                get { return manualEdit; }
                set { manualEdit = value; }
            }

            /// <summary>
            /// Limits input to 250 characters in the view.
            /// </summary>
            [cTextBoxMaxlength(250)]
            public string Notes
            {
                get { return notes; }
                set { notes = value; }
            }
            public string Status
            {
                get { return status; }
                set { status = value; }
            }
            public string OfficeId
            {
                get { return officeId; }
                set { officeId = value; }
            }
            public string Category
            {
                get { return category; }
                set { category = value; }
            }
            public string VariableFlag
            {
                get { return VariableF; }
                set { VariableF = value; }
            }
            public string ReferenceConditioFlag
            {
                get { return ReferCondF; }
                set { ReferCondF = value; }
            }
            
            public string PrismCondID
            {
                get { return prismCondID; }
                set { prismCondID = value; }
            }

            public string CondCategory
            {
                get { return condcategory; }
                set{condcategory=value; }
            }
            public bool IsSelected
            {
                get { return _IsSelected; }
                set { _IsSelected = value; }
            }
            /// <summary>
            /// Opaque serialized rule-group text; it is passed through as a string and only run
            /// through StringUtil.trimToEmpty on export.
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

            /// <summary>
            /// Stored as text limited to 3 numeric characters, so a blank field stays
            /// representable. For example, an input of "12" is exported as "12" after
            /// StringUtil.trimToEmpty.
            /// </summary>
            [cTextBoxMaxlength(3)]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            public string OrderNo
            {
                get { return orderNo; }
                set { orderNo = value; }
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

            public string IsDEEnabled
            {
                get { return _isDEEnabled; }
                set { _isDEEnabled = value; }
            }

            public int RowIndex
            {
                get { return _RowIndex; }
                set { _RowIndex = value; }
            }

            /// <summary>
            /// Builds a fresh DTO on every call, so changes to the returned object do not affect
            /// this row.
            /// </summary>
            public PermitConditionsDtoVo getPermitConditionsDtoVo()
            {
                PermitConditionsDtoVo vo = new PermitConditionsDtoVo();

                vo.AllwaysInclude = this.AllwaysInclude;
                vo.Category = this.Category;
                vo.CondCategory = this.CondCategory;
                vo.CondId = this.CondId;
                vo.CondVersion = this.CondVersion;
                vo.DeleteChk = this.IsSelected;
                // EnText, FrText, Notes, OrderNo and SerializePermitRuleGroupVo pass through
                // StringUtil.trimToEmpty; the other string fields are copied unchanged.
                vo.EnText = StringUtil.trimToEmpty(this.EnText);
                vo.FrText = StringUtil.trimToEmpty(this.FrText);
                vo.IsDEEnabled = this.IsDEEnabled;
                // LastUpdTs and LastUpdUserid are not taken from the row. A row loaded with a real
                // timestamp and user therefore exports DateTime.MinValue and null for them.
                vo.LastUpdTs = DateTime.MinValue;
                vo.LastUpdUserid = null;
                vo.LinkStatus = this.LinkStatus;
                vo.ManualEdit = this.ManualEdit;
                vo.Notes = StringUtil.trimToEmpty(this.Notes);
                vo.OfficeId = this.OfficeId;
                vo.OrderNo = StringUtil.trimToEmpty(this.OrderNo);
                vo.PrismCondID = this.PrismCondID;
                vo.ReferenceConditioFlag = this.ReferenceConditioFlag;
                vo.RulesetID = this.RulesetID;
                vo.RulsetVersion = this.RulsetVersion;
                vo.SerializePermitRuleGroupVo = StringUtil.trimToEmpty(this.SerializePermitRuleGroupVo);
                vo.Status = this.Status;
                vo.VariableFlag = this.VariableFlag;
                vo.DynamicCode = this.DynamicCode;
                vo.DynamicCodeParams = this.DynamicCodeParams;
                vo.IsDEEnabled = this.IsDEEnabled;
                return vo;
            }
        }
    }
}

/*
 * View model for a permit definition's fee-logic screen. It holds dropdown items for fee
 * operations, fee types, edit types, review types, edit statuses, permit screens and sections,
 * plus lists of fee rows and edit rows. FeesVM keeps a fee row's raw text inputs and turns them
 * into a PermitDefFeeDto. It parses dates and the amount, and picks the fields to fill from
 * FeeOperation and FeeCategory. PermitEditVM converts a PermitEditsDtoVo into a row and back
 * again. The edit-type, review-type, edit-status, permit-screen and section lists start null,
 * while the other lists start empty.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.OO.Vo;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO.OOPermitDef
{
    public class OOPermitDefFeeLogicVM : OOBaseViewModel
    {

        private List<SelectListItem> _cdtblFeeOperations = new List<SelectListItem>();

        public List<SelectListItem> CdtblFeeOperations
        {
            get { return _cdtblFeeOperations; }
            set { _cdtblFeeOperations = value; }
        }

        private List<SelectListItem> _lstFeeTypes = new List<SelectListItem>();
        public List<SelectListItem> lstFeeTypes
        {
            get { return _lstFeeTypes; }
            set { _lstFeeTypes = value; }
        }

        private List<FeesVM> _feeCollection = new List<FeesVM>();
        public List<FeesVM> FeeCollection
        {
            get { return _feeCollection; }
            set { _feeCollection = value; }
        }

        /// <summary>
        /// Has no initializer, unlike _cdtblFeeOperations, so the getter returns null until a
        /// caller assigns a list; the same holds for the four lists below.
        /// </summary>
        private List<SelectListItem> _cdtblEditType;
        public List<SelectListItem> CdtblEditType
        {
            get { return _cdtblEditType; }
            set { _cdtblEditType = value; }
        }

        private List<SelectListItem> _cdtblReviewType;
        public List<SelectListItem> CdtblReviewType
        {
            get { return _cdtblReviewType; }
            set { _cdtblReviewType = value; }
        }

        private List<SelectListItem> _cdtblEditStatus;
        public List<SelectListItem> CdtblEditStatus
        {
            get { return _cdtblEditStatus; }
            set { _cdtblEditStatus = value; }
        }

        private List<SelectListItem> _cdtblPermitScreens;
        public List<SelectListItem> CdtblPermitScreens
        {
            get { return _cdtblPermitScreens; }
            set { _cdtblPermitScreens = value; }
        }

        private List<SelectListItem> _cdtblSections;
        public List<SelectListItem> CdtblSections
        {
            get { return _cdtblSections; }
            set { _cdtblSections = value; }
        }

        private List<PermitEditVM> _editCollection = new List<PermitEditVM>();
        public List<PermitEditVM> EditCollection
        {
            get { return _editCollection; }
            set { _editCollection = value; }
        }


        /// <summary>
        /// One fee row as typed in the view, with dates and amount kept as strings until
        /// getPermitDefFeeDto converts them.
        /// </summary>
        public class FeesVM 
        {
            private bool _IsSelected;
           
            private string feeAmt;
            private string feeLogic;
           

            public bool IsSelected
            {
                get { return _IsSelected; }
                set { _IsSelected = value; }
            }

            private string _feeOperation = null;
            public string FeeOperation
            {
                get { return _feeOperation; }
                set { _feeOperation = value; }
            }

            /// <summary>
            /// Defaults to "F", so a new row copies FeeType into the DTO unless the category is
            /// changed first.
            /// </summary>
            private string _feeCategory = "F";
            public string FeeCategory
            {
                get { return _feeCategory; }
                set { _feeCategory = value; }
            }

            private string _feeType = null;
            public string FeeType
            {
                get { return _feeType; }
                set { _feeType = value; }
            }


            /// <summary>
            /// Kept as text and validated by the date attributes; StringUtil.ConvertToDateTime
            /// turns it into DefFeeEffDt only at export time.
            /// </summary>
            private string _EffDate = null;
            [System.ComponentModel.DataAnnotations.Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaskLengthValidator]
            [cIsDateInFormatValidator]
            [cRange(cRangeAttribute.RangeType.Date)]
            public string EffDate
            {
                get { return _EffDate; }
                set { _EffDate = value; }
            }

            private string _ExpDate = null;
            [System.ComponentModel.DataAnnotations.Display(Name = "lblExpiryDate", ResourceType = typeof(AppResources))]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaskLengthValidator]
            [cIsDateInFormatValidator]
            [cRange(cRangeAttribute.RangeType.Date)]
            public string ExpDate
            {
                get { return _ExpDate; }
                set { _ExpDate = value; }
            }
            
           

            /// <summary>
            /// Limited to 10 characters and decimal input; it is used only when FeeOperation is
            /// "F".
            /// </summary>
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(10)]
            public string FeeAmt
            {
                get { return feeAmt; }
                set { feeAmt = value; }
            }

            public string FeeLogic
            {
                get { return feeLogic; }
                set { feeLogic = value; }
            }

            /// <summary>
            /// Builds a new DTO on each call; the dates are always converted, and the other fields
            /// depend on the two codes below.
            /// </summary>
            public PermitDefFeeDto getPermitDefFeeDto()
            {
                PermitDefFeeDto vo = new PermitDefFeeDto();

                vo.DefFeeEffDt=StringUtil.ConvertToDateTime(EffDate);
                vo.DefFeeExpDt=StringUtil.ConvertToDateTime(ExpDate);

                // Only one of AdminFee or FeeCalLogic is filled. For example, FeeOperation "F"
                // with FeeAmt "25.50" sets AdminFee from StringUtil.ConvertToDecimal, while "D"
                // copies FeeLogic into FeeCalLogic. A null or any other code leaves both unset.
                if (FeeOperation == "F")
                {
                    vo.AdminFee = StringUtil.ConvertToDecimal(StringUtil.trimToEmpty(feeAmt));
                }
                else if (FeeOperation == "D")
                {
                    vo.FeeCalLogic = FeeLogic;
                }

                // FeeType reaches the DTO only when FeeCategory is "F"; for any other category it
                // stays unset.
                if (FeeCategory == "F")
                {
                    vo.FeeType = FeeType;
                }
                else if (FeeCategory == "T")
                {
                }

                // Both codes are copied whatever branches ran above, so the DTO records which
                // operation and category produced it.
                vo.FeeCategory = FeeCategory;
                vo.FeeOperation = FeeOperation;
                
                return vo;
            }
        }


        /// <summary>
        /// One edit row, converted to and from PermitEditsDtoVo.
        /// </summary>
        public class PermitEditVM
        {
            private string _dynamicCode = null;
            private string _dynamicCodeParams = null;
            private string _isDEEnabled = null;
            
            /// <summary>
            /// A view-side row position of -1 until assigned; like EditCategory, it is not part of
            /// the DTO mapping.
            /// </summary>
            private int _RowIndex = -1;
            private bool _IsSelected;
            public PermitEditVM()
            {

            }

            /// <summary>
            /// Copies the DTO into the row, with DeleteChk becoming IsSelected; EditCategory and
            /// RowIndex keep their defaults.
            /// </summary>
            public PermitEditVM(PermitEditsDtoVo permitEditsDtoVo)
            {
                this.EditId = permitEditsDtoVo.EditId;
                this.EditVersion = permitEditsDtoVo.EditVersion;
                this.EditStatus = permitEditsDtoVo.EditStatus;
                this.EditType = permitEditsDtoVo.EditType;
                this.MessageE = permitEditsDtoVo.MessageE;
                this.MessageF = permitEditsDtoVo.MessageF;
                this.RulesetId = permitEditsDtoVo.RulesetId;
                this.RulesetVersion = permitEditsDtoVo.RulesetVersion;
                this.IsSelected = permitEditsDtoVo.DeleteChk;
                this.ScreenIdString = permitEditsDtoVo.ScreenIdString;
                this.SectionIdString = permitEditsDtoVo.SectionIdString;
                this.SerializePermitRuleGroupVo = permitEditsDtoVo.SerializePermitRuleGroupVo;
                this.DynamicCode = permitEditsDtoVo.DynamicCode;
                this.DynamicCodeParams = permitEditsDtoVo.DynamicCodeParams;
                this.IsDEEnabled = permitEditsDtoVo.IsDEEnabled;
            }

            public int RowIndex
            {
                get { return _RowIndex; }
                set { _RowIndex = value; }
            }

            public int EditId { get; set; }
            public int EditVersion { get; set; }

            public string EditStatus { get; set; }

            public string EditType { get; set; }

            public string MessageE { get; set; }

            public string MessageF { get; set; }

            public int RulesetId { get; set; }

            public int RulesetVersion { get; set; }

            /// <summary>
            /// An unset auto-property, so it defaults to Edit, the first enum member; it is never
            /// mapped to or from the DTO.
            /// </summary>
            public EditTypeCategory EditCategory { get; set; }

            public bool IsSelected
            {
                get { return _IsSelected; }
                set { _IsSelected = value; }
            }

            public string ScreenIdString { get; set; }

            public string SectionIdString { get; set; }

            public string SerializePermitRuleGroupVo { get; set; }

            /// <summary>
            /// Builds a fresh DTO from the row; IsSelected goes back out as DeleteChk.
            /// </summary>
            public PermitEditsDtoVo getPermitEditsDtoVo()
            {
                PermitEditsDtoVo vo = new PermitEditsDtoVo();

                vo.EditId = this.EditId;
                vo.EditVersion = this.EditVersion;
                vo.EditStatus = this.EditStatus;
                vo.EditType = this.EditType;
                vo.MessageE = this.MessageE;
                // A null MessageF becomes an empty string, while MessageE is copied as-is, so a
                // null English message stays null.
                vo.MessageF = this.MessageF ?? String.Empty;
                vo.RulesetId = this.RulesetId;
                vo.RulesetVersion = this.RulesetVersion;
                vo.DeleteChk = this.IsSelected;
                vo.ScreenIdString = this.ScreenIdString;
                vo.SectionIdString = this.SectionIdString;
                vo.SerializePermitRuleGroupVo = this.SerializePermitRuleGroupVo;
                vo.DynamicCode = this.DynamicCode;
                vo.DynamicCodeParams = this.DynamicCodeParams;
                vo.IsDEEnabled = this.IsDEEnabled;

                return vo;
            }
            /// <summary>
            /// The dynamic-code values are copied unchanged in both directions, with null
            /// preserved.
            /// </summary>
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


        }

        /// <summary>
        /// Values for EditCategory; only the member order decides the default, which is Edit.
        /// </summary>
        public enum EditTypeCategory
        {
            Edit, Forwording
        }

        /// <summary>
        /// MCS_PERMIT_RULEPARAM
        /// </summary>
        public List<McsPermitRuleparamDto> lstVariable { get; set; }

        /// <summary>
        /// Starts null, as do DynamicRuleVM and HeaderText, so consumers must check for null before
        /// using them.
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
        /// Adds nothing beyond the base constructor; collection defaults come from the field
        /// initializers.
        /// </summary>
        public OOPermitDefFeeLogicVM()
            : base()
        {

        }
    }
}

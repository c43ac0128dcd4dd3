/*
 * Holds the form state for a batch-process screen: the chosen values, dropdown option lists, year,
 * month, date, account and amount inputs, and file-grid data. Each dropdown pairs a string
 * property, which receives the posted selection, with a List<SelectListItem> of options. Those
 * lists must be filled before the view renders or the dropdowns show nothing. Entry fields carry a
 * Display label key plus custom input and range attributes selected by enum values. BatchFile
 * describes one row of the file grid.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard;
using Utility.Standard.Resources;
using System.IO;
using System;

namespace Utility.Core.Models.IRPBatchProcesses
 {
     /// <summary>
     /// Adds no behavior beyond its properties and the BaseViewModel base class; a new screen field
     /// needs a property here and a matching input in the view to round-trip through model binding.
     /// </summary>
     public class IRPBatchProcessVM : BaseViewModel
     {
         /// <summary>
         /// The constructor body is empty because the field initializers below already run first.
         /// Every option list backed by a private field therefore starts as an empty list rather
         /// than null.
         /// </summary>
         public IRPBatchProcessVM()
         {
         }

        #region Scalar Attribute

        /// <summary>
        /// Display with ResourceType makes the label come from the static property named by Name on
        /// AppResources. The key must exist there, or resolving the display name fails at runtime.
        /// </summary>
        [Display(Name = "lblSelectBatchProcess", ResourceType = typeof(AppResources))]
        public string BatchProcess { get; set; }

        /// <summary>
        /// The getter returns whatever the setter last stored, so it is non-null only as long as
        /// nothing assigns null through BatchProcessList.
        /// </summary>
        private List<SelectListItem> batchProcessList = new List<SelectListItem>();
        public List<SelectListItem> BatchProcessList
        {
            get { return batchProcessList; }
            set { batchProcessList = value; }
        }

        /// <summary>
        /// Years are kept as strings, not ints, so the numeric filter and length rules act on the
        /// raw text. An empty box binds as null instead of failing to convert.
        /// </summary>
        [Display(Name = "lblEstimatedYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        public string EstimatedYear { get; set; }

        [Display(Name = "lblYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        public string Year { get; set; }

        /// <summary>
        /// Its length rule reuses the FleetExpirationMonth type rather than a year or count type,
        /// and it has no cRange attribute, unlike the year fields above.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]        
        [Display(Name = "lblNoOfYears", ResourceType = typeof(AppResources))]
        public string NoOfYears { get; set; }

        /// <summary>
        /// Nullable so that an empty date input binds as null instead of adding a conversion error.
        /// The mask, length and format validators all apply to the same typed text.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public DateTime? FrmDate { get; set; }

        /// <summary>
        /// Carries the same attribute set as FrmDate. Nothing here links the two values, so any
        /// check that ToDate is not earlier than FrmDate has to happen outside this class.
        /// </summary>
        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public DateTime? ToDate { get; set; }


        /// <summary>
        /// The label key is spelled lblOperartionCode and must match that exact property name on
        /// AppResources.
        /// </summary>
        [Display(Name = "lblOperartionCode", ResourceType = typeof(AppResources))]
        public string OperationCode { get; set; }

        /// <summary>
        /// Same backing-field pattern as the other option lists, so a freshly constructed model
        /// offers an empty, non-null OperationCodeList.
        /// </summary>
        private List<SelectListItem> operationCodeList = new List<SelectListItem>();
        public List<SelectListItem> OperationCodeList
        {
            get { return operationCodeList; }
            set { operationCodeList = value; }
        }

        [Display(Name = "lbtnAccount", ResourceType = typeof(AppResources))]
        public string Account { get; set; }

        private List<SelectListItem> accountList = new List<SelectListItem>();
        public List<SelectListItem> AccountList
        {
            get { return accountList; }
            set { accountList = value; }
        }

        [Display(Name = "lblRenewalYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string RenewalYear { get; set; }        

        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public string FltExpMonth { get; set; }

        /// <summary>
        /// A bool binds to false when the checkbox posts nothing, so an unchecked box and an absent
        /// field look the same.
        /// </summary>
        [Display(Name = "lbloverridenChkbox", ResourceType = typeof(AppResources))]
        public bool chkoverride { get; set; }

        [Display(Name = "lblIncludeAccWithEmailNot", ResourceType = typeof(AppResources))]
        public bool IncludeAccWithEmailNot { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElecDevType { get; set; }

        /// <summary>
        /// Together with RenewalToAccountNo this forms an account-number range. Both fields carry
        /// identical rules and no Display label, and no ordering between the two bounds is enforced
        /// here.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string RenewalFrmAccountNo { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string RenewalToAccountNo { get; set; }        

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [Display(Name = "lblReportingYear", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ReportingYear { get; set; }        

        private List<SelectListItem> elecDevTypeList = new List<SelectListItem>();
        public List<SelectListItem> ElecDevTypeList
        {
            get { return elecDevTypeList; }
            set { elecDevTypeList = value; }
        }

        /// <summary>
        /// RunDate, RemittedDate and ProcessDate share the same five input attributes as FrmDate;
        /// only their label keys differ.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]        
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblRunDate", ResourceType = typeof(AppResources))]
        public DateTime? RunDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]        
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblRemittedDate", ResourceType = typeof(AppResources))]
        public DateTime? RemittedDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]        
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblProcessDate", ResourceType = typeof(AppResources))]
        public DateTime? ProcessDate { get; set; }

        /// <summary>
        /// Kept apart from BatchProcess, so the suspension dropdown keeps its own selection and
        /// option list on the same screen.
        /// </summary>
        [Display(Name = "lblSelectSuspensionBatchProcess", ResourceType = typeof(AppResources))]
        public string SuspensionBatchProcess { get; set; }

        private List<SelectListItem> suspensionBatchProcessList = new List<SelectListItem>();
        public List<SelectListItem> SuspensionBatchProcessList
        {
            get { return suspensionBatchProcessList; }
            set { suspensionBatchProcessList = value; }
        }

        /// <summary>
        /// The property is spelled ProcessMmode, and form fields must use that exact name to bind.
        /// </summary>
        [Display(Name = "lblProcessMode", ResourceType = typeof(AppResources))]
        public string ProcessMmode { get; set; }

        private List<SelectListItem> processModeList = new List<SelectListItem>();
        public List<SelectListItem> ProcessModeList
        {
            get { return processModeList; }
            set { processModeList = value; }
        }

        [Display(Name = "lblJurisdiction", ResourceType = typeof(AppResources))]
        public string Jur { get; set; }
        /// <summary>
        /// Unlike the field-backed lists, JurList, MonthList, YearList and BatchFileList are plain
        /// auto-properties that start as null. Code reading them must assign them first or check
        /// for null.
        /// </summary>
        public List<SelectListItem> JurList { get; set; }

        /// <summary>
        /// Holds a string posted with the form. This class does not read it.
        /// </summary>
        public string PrevButton { get; set; }

        /// <summary>
        /// FileInfo objects cannot be rebuilt by model binding from form fields, so this array is
        /// only meaningful when set before rendering.
        /// </summary>
        public FileInfo[] ReportFiles { get; set; }

        /// <summary>
        /// Each entry carries an isSelect flag. For posted choices to bind, the view must emit
        /// indexed inputs that match this list's positions.
        /// </summary>
        public List<BatchFile> BatchFileList { get; set; }

        public bool SelectFlag { get; set; }

        /// <summary>
        /// Together with SelectFlag, this flag is a plain bool with no attributes, so it defaults
        /// to false unless set or posted.
        /// </summary>
        public bool isDisplayFlGrid { get; set; }
        public string UploadedFilePath { get; set; }

        /// <summary>
        /// Uses the same lblRunDate label as RunDate, so both date inputs show identical caption
        /// text while binding to separate properties.
        /// </summary>
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [Display(Name = "lblRunDate", ResourceType = typeof(AppResources))]
        public DateTime? RunDateofGBU { get; set; }

        [Display(Name = "lblEmailToPrismTechSupport", ResourceType = typeof(AppResources))]
        public bool EmailToPrismTechSupportF { get; set; }

        /// <summary>
        /// MonthSelected and YearSelected are non-nullable ints. A missing post leaves them at 0
        /// and an empty value adds a model-state error, rather than binding null as the nullable
        /// dates do.
        /// </summary>
        public int MonthSelected { get; set; }
        public List<SelectListItem> MonthList { get; set; }
        public int YearSelected { get; set; }
        public List<SelectListItem> YearList { get; set; }

        /// <summary>
        /// These are plain strings, unlike FrmDate and ToDate. Whatever text is posted is kept
        /// as-is, with no date parsing or date validators.
        /// </summary>
        public string hfFromDate { get; set; }
        public string hfToDate { get; set; }

        /// <summary>
        /// Has the same numeric, length and range rules as the renewal account bounds, but also a
        /// visible label.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string VINACheckAccountNo { get; set; }

        /// <summary>
        /// Plain bool with no label or validation. It binds to false unless set or posted as true.
        /// </summary>
        public bool runCommandLine { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [Display(Name = "lblReportYear", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ReportYear { get; set; }

        [Display(Name = "lblReportMonth", ResourceType = typeof(AppResources))]
        public string ReportMonth { get; set; } 
        
        /// <summary>
        /// Nullable decimal, so a blank box binds as null rather than zero. Code summing
        /// DistributionAmt, RemittanceAmt and AdditionalAmt must handle null for each one.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [Display(Name = "lblMobileMachineryDistAmt", ResourceType = typeof(AppResources))]
        [cIsAmount()]
        public decimal? DistributionAmt { get; set; }


        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [Display(Name = "lblIrpRemittanceAmt", ResourceType = typeof(AppResources))]
        [cIsAmount()]
        public decimal? RemittanceAmt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [Display(Name = "lblAdditionalMoneyClrhouse", ResourceType = typeof(AppResources))]
        [cIsAmount()]
        public decimal? AdditionalAmt { get; set; }
        #endregion
    }

    /// <summary>
    /// One entry in BatchFileList, holding a display name, a full name, a selection flag and an
    /// integer time value.
    /// </summary>
    public class BatchFile
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        public bool isSelect { get; set; }
        /// <summary>
        /// Stored as an int rather than a DateTime, so any ordering or display of this time value
        /// depends on how the code filling it encodes the number.
        /// </summary>
        public int creteTime { get; set; }
    }
}

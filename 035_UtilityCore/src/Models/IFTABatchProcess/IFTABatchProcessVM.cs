/*
 * A model-bound view model for a batch-processing screen that carries the user's choices (batch
 * process, account, renewal and return years, quarter, date range, run and remitted dates, type,
 * mode and refund options) together with the SelectListItem option lists that feed those choices.
 * Most inputs are strings or nullable DateTime values. Input rules are declared as attributes on
 * each property rather than in code, so this class itself runs no checks. File information travels
 * in two forms: a FileInfo array and a list of BatchFile entries. Option lists and file lists are
 * filled by whoever builds the model before it is rendered.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using System.ComponentModel.DataAnnotations;
using System.IO;

namespace Utility.Core.Models.IFTABatchProcess
{
    public class IFTABatchProcessVM : BaseViewModel
    { 
        /// <summary>
        /// The backing field starts as an empty list, so the getter returns an empty list rather
        /// than null unless null is assigned through the setter; every field-backed option list in
        /// this class follows this pattern.
        /// </summary>
        private List<SelectListItem> batchProcessList = new List<SelectListItem>();
        /// <summary>
        /// Because ResourceType is set, the Display Name is used as a key into AppResources, so the
        /// label shown comes from that resource entry and not from the literal key text; every
        /// Display attribute here works the same way.
        /// </summary>
        [Display(Name = "lblSelectBatchProcess", ResourceType = typeof(AppResources))]       
        public string BatchProcess
        {
            get; set;
        }

        public List<SelectListItem> BatchProcessList
        {
            get { return batchProcessList; }
            set { batchProcessList = value; }
        }

        private List<SelectListItem> accountList = new List<SelectListItem>();
        public List<SelectListItem> AccountList
        {
            get { return accountList; }
            set { accountList = value; }
        }
        [Display(Name = "lbtnAccount", ResourceType = typeof(AppResources))]
        public string Account
        {
            get; set;
        }
        /// <summary>
        /// The year is kept as a string, so the numeric filter and four-character cap apply to the
        /// raw text; any arithmetic on it needs a parse by the caller.
        /// </summary>
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        [Display(Name = "lblRenewalYear", ResourceType = typeof(AppResources))]
        public string RenewalYear
        {
            get; set;
        }
        /// <summary>
        /// Both account bounds are independent nine-character strings; nothing in this class checks
        /// that the From value does not exceed the To value.
        /// </summary>
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        [Display(Name = "lblCustomerNoFrom", ResourceType = typeof(AppResources))]
        public string RenewalFrmAccountNo
        {
            get; set;
        }
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        [Display(Name = "lblCustomerNoto", ResourceType = typeof(AppResources))]
        public string RenewalToAccountNo
        {
            get; set;
        }
        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string ReturnQtr
        {
            get; set;
        }
        /// <summary>
        /// Unlike RenewalYear, ReturnYear carries no cRange attribute, only the numeric filter and
        /// the four-character cap.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        public string ReturnYear
        {
            get; set;
        }
        /// <summary>
        /// Nullable, so an unfilled date can be held as null; FrmDate, ToDate and RemittedDate
        /// carry the same five custom attributes, listed in a different order.
        /// </summary>
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(Name = "lblRunDate", ResourceType = typeof(AppResources))]
        public DateTime? RunDate { get; set; }

        /// <summary>
        /// As with the account bounds, no check in this class requires FrmDate to fall on or before
        /// ToDate.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? FrmDate { get; set; }

        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? ToDate { get; set; }

        [Display(Name = "lblRemittedDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? RemittedDate { get; set; }

        /// <summary>
        /// LicenseYr and ReportingYr take their length limit from the FleetExpirationYear length
        /// type instead of the literal 4 used on RenewalYear and ReturnYear.
        /// </summary>
        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string LicenseYr { get; set; }

        [Display(Name = "lblReportingYear", ResourceType = typeof(AppResources))]        
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ReportingYr { get; set; }

        [Display(Name = "lblType", ResourceType = typeof(AppResources))]
        public string TypeOf { get; set; }

        [Display(Name = "lblProcessMode", ResourceType = typeof(AppResources))]
        public string ProcessMode { get; set; }

        [Display(Name = "lblRefundType", ResourceType = typeof(AppResources))]
        public string RefundType { get; set; }

        public string PrevButton { get; set; }
        /// <summary>
        /// Holds System.IO.FileInfo entries and has no initializer, so it is null until assigned.
        /// </summary>
        public FileInfo[] ReportFiles { get; set; }

        private List<SelectListItem> returnYearList = new List<SelectListItem>();
        public List<SelectListItem> ReturnYearList
        {
            get { return returnYearList; }
            set { returnYearList = value; }
        }

        private List<SelectListItem> returnQtrList = new List<SelectListItem>();
        public List<SelectListItem> ReturnQtrList
        {
            get { return returnQtrList; }
            set { returnQtrList = value; }
        }

        private List<SelectListItem> typeList = new List<SelectListItem>();
        public List<SelectListItem> TypeList
        {
            get { return typeList; }
            set { typeList = value; }
        }
        private List<SelectListItem> processModeList = new List<SelectListItem>();
        public List<SelectListItem> ProcessModeList
        {
            get { return processModeList; }
            set { processModeList = value; }
        }
        private List<SelectListItem> refundTypeList = new List<SelectListItem>();
        public List<SelectListItem> RefundTypeList
        {
            get { return refundTypeList; }
            set { refundTypeList = value; }
        }

        /// <summary>
        /// Has no initializer, so BatchFileList is null until a caller assigns it, and code that
        /// loops over it must check first; NonFilerBatchProcessTypeList,
        /// NonPayerBatchProcessTypeList and AuditBatchProcessTypeList are auto-properties with the
        /// same behaviour, unlike the field-backed lists.
        /// </summary>
        public List<BatchFile> BatchFileList { get; set; }
        public bool SelectFlag { get; set; }
        public bool isDisplayFlGrid { get; set; }
        public string UploadedFilePath { get; set; }
        [Display(Name = "lblNonFilerBatchProcessType", ResourceType = typeof(AppResources))]
        public string NonFilerBatchProcessType { get; set; }
        public List<SelectListItem> NonFilerBatchProcessTypeList { get; set; }


        [Display(Name = "lblOperartionCode", ResourceType = typeof(AppResources))]
        public string OperationCode { get; set; }
        private List<SelectListItem> operationCodeList = new List<SelectListItem>();
        public List<SelectListItem> OperationCodeList
        {
            get { return operationCodeList; }
            set { operationCodeList = value; }
        }

        [Display(Name = "lblNonPayerBatchProcessType", ResourceType = typeof(AppResources))]
        public string NonPayerBatchProcessType { get; set; }
        public List<SelectListItem> NonPayerBatchProcessTypeList { get; set; }

        [Display(Name = "lblAuditBatchProcessType", ResourceType = typeof(AppResources))]
        public string AuditBatchProcessType { get; set; }
        public List<SelectListItem> AuditBatchProcessTypeList { get; set; }
    }

    /// <summary>
    /// One entry of BatchFileList: two strings, Name and FullName, a selection flag that starts
    /// false, and an integer time value, all plain settable properties with no checks.
    /// </summary>
    public class BatchFile
    {
        public string Name { set; get; }
        public string FullName { set; get; }
        public bool isSelect { set; get; }
        /// <summary>
        /// Stored as an int, so whoever fills it must convert any time value to an integer first;
        /// nothing here fixes the unit or format.
        /// </summary>
        public int creteTime { get; set; }

    }
}

/*
 * Gathers the inputs a batch-process screen may post: the chosen process and account, renewal and
 * return years, a customer number range, several dates, license and reporting years, and type,
 * mode and refund choices. Most dropdown option lists sit behind backing fields that start as
 * empty lists, so a view can enumerate them before any data is loaded. The three
 * batch-process-type lists are auto-properties instead and stay null until set. The class also
 * holds file results, either as FileInfo entries or as BatchFile records with a selection flag,
 * and BatchFile is the element type of BatchFileList.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.FTAXBatchProcess
{
    public class FTAXBatchProcessVM : BaseViewModel
    {
        [Display(Name = "lblSelectBatchProcess", ResourceType = typeof(AppResources))]
        public string BatchProcess { get; set; }
        /// <summary>
        /// The backing field starts as an empty list, but the setter accepts null, so assigning
        /// null brings the null case back for every reader of the property.
        /// </summary>
        public List<SelectListItem> BatchProcessList { get { return batchProcessList; } set { batchProcessList = value; } }
        List<SelectListItem> batchProcessList = new List<SelectListItem>();
        public List<SelectListItem> AccountList { get { return accountList; } set { accountList = value; } }
        List<SelectListItem> accountList = new List<SelectListItem>();
        [Display(Name = "lbtnAccount", ResourceType = typeof(AppResources))]
        public string Account { get; set; }
        /// <summary>
        /// Years and account numbers are held as strings, so binding keeps the posted text as it is
        /// and an empty input binds to null; any numeric restriction comes from the attached
        /// attributes, not from the property type.
        /// </summary>
        [Display(Name = "lblRenewalYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string RenewalYear { get; set; }
        /// <summary>
        /// The from and to customer numbers are separate strings, and no attribute in these
        /// declarations ties them together, so a posted pair such as 500 and 100 binds unchanged
        /// with the from value higher than the to value.
        /// </summary>
        [Display(Name = "lblCustomerNoFrom", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string RenewalFrmAccountNo { get; set; }
        [Display(Name = "lblCustomerNoto", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string RenewalToAccountNo { get; set; }
        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string ReturnQtr { get; set; }
        /// <summary>
        /// ReturnYear has a length cap of 4 and a number filter but, unlike RenewalYear, no cRange
        /// attribute.
        /// </summary>
        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ReturnYear { get; set; }
        /// <summary>
        /// These attributes belong to RunDate. The blank line before Display does not end the
        /// attribute list, because C# attaches every attribute to the next member declaration.
        /// </summary>
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]

        [Display(Name = "lblRunDate", ResourceType = typeof(AppResources))]
        public DateTime? RunDate { get; set; }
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
        /// LicenseYr and ReportingYr take their length from the FleetExpirationYear length type,
        /// whereas RenewalYear and ReturnYear give the literal 4.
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
        /// ReportFiles and BatchFileList have no initializer and start null. BatchFile uses the
        /// same property names as FileInfo's Name and FullName and adds fields for selection and a
        /// creation-time number.
        /// </summary>
        public System.IO.FileInfo[] ReportFiles { get; set; }
        public List<BatchFile> BatchFileList { get; set; }
        public bool SelectFlag { get; set; }
        public bool isDisplayFlGrid { get; set; }
        public string UploadedFilePath { get; set; }

        public List<SelectListItem> ReturnYearList { get { return returnYearList; } set { returnYearList = value; } }
        List<SelectListItem> returnYearList = new List<SelectListItem>();

        public List<SelectListItem> ReturnQtrList { get { return returnQtrList; } set { returnQtrList = value; } }
        List<SelectListItem> returnQtrList = new List<SelectListItem>();

        public List<SelectListItem> TypeList { get { return typeList; } set { typeList = value; } }
        List<SelectListItem> typeList = new List<SelectListItem>();

        public List<SelectListItem> ProcessModeList { get { return processModeList; } set { processModeList = value; } }
        List<SelectListItem> processModeList = new List<SelectListItem>();

        public List<SelectListItem> RefundTypeList { get { return refundTypeList; } set { refundTypeList = value; } }
        List<SelectListItem> refundTypeList = new List<SelectListItem>();

        [Display(Name = "lblNonFilerBatchProcessType", ResourceType = typeof(AppResources))]
        public string NonFilerBatchProcessType { get; set; }
        /// <summary>
        /// Reading this list before it is assigned yields null, not an empty list.
        /// </summary>
        public List<SelectListItem> NonFilerBatchProcessTypeList { get; set; }

        [Display(Name = "lblOperartionCode", ResourceType = typeof(AppResources))]
        public string OperationCode { get; set; }

        public List<SelectListItem> OperationCodeList { get { return operationCodeList; } set { operationCodeList = value; } }
        List<SelectListItem> operationCodeList = new List<SelectListItem>();

        [Display(Name = "lblNonPayerBatchProcessType", ResourceType = typeof(AppResources))]
        public string NonPayerBatchProcessType { get; set; }
        public List<SelectListItem> NonPayerBatchProcessTypeList { get; set; }

        [Display(Name = "lblAuditBatchProcessType", ResourceType = typeof(AppResources))]
        public string AuditBatchProcessType { get; set; }
        public List<SelectListItem> AuditBatchProcessTypeList { get; set; }
    }
    /// <summary>
    /// Holds one entry of BatchFileList as plain strings and values with no link to a FileInfo, so
    /// nothing here refreshes them when the file changes.
    /// </summary>
    public class BatchFile
    {
        public string Name { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// isSelect defaults to false, so an entry counts as unselected unless it is set or posted
        /// back as true.
        /// </summary>
        public bool isSelect { get; set; }
        /// <summary>
        /// creteTime is an int rather than a DateTime, so any time value must be reduced to a
        /// number before it is stored here.
        /// </summary>
        public int creteTime { get; set; }
    }


}

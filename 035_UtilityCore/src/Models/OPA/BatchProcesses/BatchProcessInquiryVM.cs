/*
 * View model for a batch-process inquiry screen. It carries the filters a user picks (application
 * type, type, batch code, status, run date range, IP address, user IDs and batch ID) and the
 * option lists for those pickers. It also carries the result data read back: batch process rows,
 * detail rows, report files and BatchFile entries. It inherits from BaseViewModel and holds no
 * logic, so whatever code builds or binds it must fill the option and result lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.IO;
using Utility.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Core.Util;

namespace Utility.Core.Models.OPA.BatchProcesses
{
    public class BatchProcessInquiryVM : BaseViewModel
    {
        [Display(Name = "lblApplicationType", ResourceType = typeof(AppResources))]
        public string AppType {get;set;}
        /// <summary>
        /// Each option list is backed by a field initialised to an empty list, so reading
        /// AppTypeList, TypeList, BatchCodeList or StatusList before any assignment gives an empty
        /// list, not null. The setter can still store null.
        /// </summary>
        private List<SelectListItem> appTypeList = new List<SelectListItem>();
        public List<SelectListItem> AppTypeList {get{return appTypeList;}set{appTypeList = value;}}
        private List<SelectListItem> typeList = new List<SelectListItem>();
        public List<SelectListItem> TypeList {get{return typeList;}set{typeList = value;}}
        /// <summary>
        /// TypeOf has no Display attribute, unlike its neighbours, so a label built from metadata
        /// falls back to the property name.
        /// </summary>
        public string TypeOf {get;set;}
        [Display(Name = "lblBatchCode", ResourceType = typeof(AppResources))]
        public string BatchCode {get;set;}
        private List<SelectListItem> batchCodeList = new List<SelectListItem>();
        public List<SelectListItem> BatchCodeList {get{return batchCodeList;}set{batchCodeList = value;}}
        [Display(Name = "lblStatus", ResourceType = typeof(AppResources))]
        public string Status {get;set;}
        private List<SelectListItem> statusList = new List<SelectListItem>();
        public List<SelectListItem> StatusList {get{return statusList;}set{statusList = value;}}

        /// <summary>
        /// The run dates are strings, so the posted text is kept as entered and the attached
        /// attributes are the only declared rules on it; converting it to a date is left to
        /// whatever reads the model.
        /// </summary>
        [Display(Name = "lblRunFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string RunFrmDate { get; set; }

        [Display(Name = "lblRunToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string RunToDate { get; set; }

        /// <summary>
        /// RunFrmDateGrid shares the lblRunFromDate label with RunFrmDate but is a nullable
        /// DateTime, so an empty posted value binds as null rather than as a default date.
        /// </summary>
        [Display(Name = "lblRunFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? RunFrmDateGrid { get; set; }

        /// <summary>
        /// RunToDateGrid stays a string, so of the two grid dates only the from-date goes through
        /// date conversion during binding.
        /// </summary>
        [Display(Name = "lblRunToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string RunToDateGrid { get; set; }

        [Display(Name = "lblIPAddress", ResourceType = typeof(AppResources))]
        public string IPAddress {get;set;}
        [Display(Name = "lblCreateUserId", ResourceType = typeof(AppResources))]
        public string CreateUserId {get;set;}
        /// <summary>
        /// BatchId is nullable, so an omitted batch ID is null rather than 0.
        /// </summary>
        [Display(Name = "hdrBatchId", ResourceType = typeof(AppResources))]
        public int? BatchId {get;set;}

        /// <summary>
        /// Both grid flags default to false until something sets them.
        /// </summary>
        public bool isDisplayGrid {get;set;}
        public bool isDisplayLogReportGrid {get;set;}
        public string PrevButton {get;set;}
        /// <summary>
        /// BatchProcessList, BatchProcessDetailList, ReportFiles and BatchFileList have no
        /// initialiser and are null until assigned, unlike the option lists above.
        /// </summary>
        public List<OnlineBatchProcessDto> BatchProcessList { get; set; }
        [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(AppResources))]
        public string LastUpdUserId { get; set; }
        public string LastUpdTimestamp { get; set; }
        public List<OnlineBatchProcessDetailDto> BatchProcessDetailList { get; set; }
        /// <summary>
        /// ReportFiles holds System.IO.FileInfo entries, while BatchFileList holds BatchFile
        /// records with name, full name, selection flag and creteTime.
        /// </summary>
        public FileInfo[] ReportFiles { get; set; }
        public List<BatchFile> BatchFileList { get; set; }
        public string BatchProcess { get; set; }
        public string Activity { get; set; }
        public string subBatchProcess { get; set; }
        public string procesMode { get; set; }
    }
}

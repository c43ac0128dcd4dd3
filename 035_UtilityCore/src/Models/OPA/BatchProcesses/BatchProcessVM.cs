/*
 * View model for starting a batch process. It carries the chosen batch process, run date,
 * operation, electronic delivery, execution, report and process modes, work locations and a
 * from/to date range, together with the option lists for those pickers. It also carries file data
 * (ReportFiles, BatchFileList) and the flags SelectFlag, isDisplayFlGrid and IsAdminRole. Like the
 * inquiry model, it inherits from BaseViewModel and holds no logic.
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
    public class BatchProcessVM : BaseViewModel
    {
        [Display(Name = "lblSelectBatchProcess", ResourceType = typeof(AppResources))]
        public string BatchProcess {get;set;}
        /// <summary>
        /// BatchProcessList, OperationModeList, ElecDevTypeList and ProcessModeList start as empty
        /// lists, so they are not null unless a setter stores null. ExecutionModeList and
        /// reportModeList have no initialiser and start null.
        /// </summary>
        private List<SelectListItem> batchProcessList = new List<SelectListItem>();
        public List<SelectListItem> BatchProcessList {get{return batchProcessList;}set{batchProcessList = value;}}

        /// <summary>
        /// RunDate, FromDate and ToDate are non-nullable DateTime, so when nothing is set or bound
        /// they hold DateTime.MinValue, not null. A null check therefore cannot tell an unset date
        /// from a real one.
        /// </summary>
        [Display(Name = "lblRunDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime RunDate {
get;
            set;
        }
        [Display(Name = "lblOperationMode", ResourceType = typeof(AppResources))]
        public string OperationMode {get;set;}
        private List<SelectListItem> operationModeList = new List<SelectListItem>();
        public List<SelectListItem> OperationModeList {get{return operationModeList;}set{operationModeList = value;}}
        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElecDevType {get;set;}
        private List<SelectListItem> elecDevTypeList = new List<SelectListItem>();
        public List<SelectListItem> ElecDevTypeList {get{return elecDevTypeList;}set{elecDevTypeList = value;}}
        public string PrevButton {
get;
            set;
        }
        public FileInfo[] ReportFiles { get; set; }
        public List<BatchFile> BatchFileList { get; set; }
        public bool SelectFlag { get; set; }
        public bool isDisplayFlGrid {get;set;}
        [Display(Name = "lblExecutionMode", ResourceType = typeof(AppResources))]
        public string[] ExecutionMode {get;set;}
        public List<SelectListItem> ExecutionModeList { get; set; }
        /// <summary>
        /// reportMode has an option list but no Display attribute, so a metadata label falls back
        /// to the property name.
        /// </summary>
        public string reportMode { get; set; }
        public List<SelectListItem> reportModeList { get; set; }
        [Display(Name = "lblWorkLocation", ResourceType = typeof(AppResources))]
        public string[] SrvLocationAry {get;set;}
        [Display(Name = "lblProcessMode", ResourceType = typeof(AppResources))]
        public string ProcessMode { get; set; }
        private List<SelectListItem> processModeList = new List<SelectListItem>();
        public List<SelectListItem> ProcessModeList {get{return processModeList;}set{processModeList = value;}}
        /// <summary>
        /// IsAdminRole, like SelectFlag and isDisplayFlGrid, defaults to false until something sets
        /// it.
        /// </summary>
        public bool IsAdminRole { get; set; }

        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime FromDate {
            get;
            set;
        }

        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime ToDate
        {
            get;
            set;
        }

        /// <summary>
        /// hfFromDate and hfToDate hold strings alongside the DateTime FromDate and ToDate. Nothing
        /// here keeps the two pairs in step, so code that sets one pair must set the other itself.
        /// </summary>
        public string hfFromDate { get; set; }
        public string hfToDate { get; set; }
    }
}

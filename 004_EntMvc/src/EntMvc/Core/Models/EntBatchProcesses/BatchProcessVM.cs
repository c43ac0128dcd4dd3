/*
 * Holds the form state of a batch process page. It carries the selected process with its list of
 * choices, date inputs, mode selectors, location selections, e-mail blast text with recipient
 * flags, and the report and batch file listings. Each single-choice field is a string paired with
 * a List<SelectListItem> of options, while ExecutionMode and SrvLocationAry are string arrays that
 * can bind several selected values. Some option lists are backed by fields that start as empty
 * lists, and the others are auto-properties that stay null until assigned. The class inherits from
 * BaseViewModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.EntBatchProcesses
{
    /// <summary>
    /// View model of the Enterprise batch process page (EntBatchProcesses): the process to run and
    /// its parameters (run, from/to, deposit and opening business dates, operation, execution and
    /// process modes, locations, service-provider process, renewal year, e-mail blast), and the
    /// report/log files of the chosen process.
    /// </summary>
    public class BatchProcessVM : BaseViewModel
    {
        [Display(Name = "lblSelectBatchProcess", ResourceType = typeof(AppResources))]
        public string BatchProcess { get; set; }
        /// <summary>
        /// Field-backed option lists start empty, so a view can enumerate them even when no
        /// controller filled them. Assigning null through the setter removes that guarantee.
        /// </summary>
        private List<SelectListItem> batchProcessList = new List<SelectListItem>();
        public List<SelectListItem> BatchProcessList { get { return batchProcessList; } set { batchProcessList = value; } }

        /// <summary>
        /// FromDate, ToDate and DepositDate carry the same attribute set as this property. Being a
        /// non-nullable DateTime, it holds DateTime.MinValue when nothing assigns it.
        /// </summary>
        [Display(Name = "lblRunDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime RunDate { get; set; }

        [Display(Name = "lblOperationMode", ResourceType = typeof(AppResources))]
        public string OperationMode { get; set; }
        private List<SelectListItem> operationModeList = new List<SelectListItem>();
        public List<SelectListItem> OperationModeList { get { return operationModeList; } set { operationModeList = value; } }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElecDevType { get; set; }
        private List<SelectListItem> elecDevTypeList = new List<SelectListItem>();
        public List<SelectListItem> ElecDevTypeList { get { return elecDevTypeList; } set { elecDevTypeList = value; } }

        public string PrevButton { get; set; }
        /// <summary>
        /// Holds System.IO.FileInfo entries rather than plain names, and it is null until set.
        /// </summary>
        public FileInfo[] ReportFiles { get; set; }
        public List<BatchFile> BatchFileList { get; set; }
        public bool SelectFlag { get; set; }
        public bool isDisplayFlGrid { get; set; }

        /// <summary>
        /// A string array, so several values chosen from ExecutionModeList can bind at once.
        /// </summary>
        [Display(Name = "lblExecutionMode", ResourceType = typeof(AppResources))]
        public string[] ExecutionMode { get; set; }
        /// <summary>
        /// Has no initializer, unlike the field-backed lists, so it is null until a controller
        /// fills it; reportModeList and srvcProcessList behave the same way.
        /// </summary>
        public List<SelectListItem> ExecutionModeList { get; set; }

        public string reportMode { get; set; }
        public List<SelectListItem> reportModeList { get; set; }

        /// <summary>The service-provider batch step: RN (reminder notice) or US (update status).</summary>
        [Display(Name = "lblProcessMode", ResourceType = typeof(AppResources))]
        public string srvcProcess { get; set; }
        /// <summary>
        /// Shares the lblProcessMode display label with ProcessMode, so both render with the same
        /// caption.
        /// </summary>
        public List<SelectListItem> srvcProcessList { get; set; }

        [Display(Name = "lblServiceLocation", ResourceType = typeof(AppResources))]
        public string SrvLocation { get; set; }
        private List<SelectListItem> srvLocationList = new List<SelectListItem>();
        public List<SelectListItem> SrvLocationList { get { return srvLocationList; } set { srvLocationList = value; } }

        /// <summary>
        /// The multi-value counterpart of SrvLocation, shown under a different label and without an
        /// option list of its own.
        /// </summary>
        [Display(Name = "lblWorkLocation", ResourceType = typeof(AppResources))]
        public string[] SrvLocationAry { get; set; }

        [Display(Name = "lblProcessMode", ResourceType = typeof(AppResources))]
        public string ProcessMode { get; set; }
        private List<SelectListItem> processModeList = new List<SelectListItem>();
        public List<SelectListItem> ProcessModeList { get { return processModeList; } set { processModeList = value; } }

        public bool IsAdminRole { get; set; }

        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime FromDate { get; set; }

        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime ToDate { get; set; }

        /// <summary>
        /// Plain strings kept beside the DateTime FromDate and ToDate. Nothing in this class keeps
        /// the two pairs in step.
        /// </summary>
        public string hfFromDate { get; set; }
        public string hfToDate { get; set; }

        /// <summary>Business day the internet cash drawer / open business period runs open (text, may be blank).</summary>
        [Display(Name = "lblOpeningBusinessDay", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        public string OpeningBusinessDate { get; set; }

        /// <summary>Deposit date of the PeopleSoft and payment-receipt financial interface runs.</summary>
        [Display(Name = "lblDepoDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime DepositDate { get; set; }

        /// <summary>Year of the permit renewal notices.</summary>
        [Display(Name = "lblRenewalYear", ResourceType = typeof(AppResources))]
        public string RenewalYear { get; set; }

        /// <summary>E-mail blast: subject, body and the customers it goes to (Enterprise, IFTA, IRP).</summary>
        [Display(Name = "lblSubjectEB", ResourceType = typeof(AppResources))]
        public string sublectLineEB { get; set; }
        [Display(Name = "lblBodyEB", ResourceType = typeof(AppResources))]
        public string bodyEB { get; set; }
        /// <summary>
        /// Three independent flags, so any combination of recipients can be set, including none.
        /// </summary>
        public bool isForCust { get; set; }
        public bool isForIFTA { get; set; }
        public bool isForIRP { get; set; }
    }
}

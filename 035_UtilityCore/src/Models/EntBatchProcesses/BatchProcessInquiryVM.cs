/*
 * Holds the search criteria and result data for a batch process inquiry page, and carries both
 * between controller and view. Search inputs pair a selected value with its option list: AppType
 * with AppTypeList, TypeOf with TypeList, BatchCode with BatchCodeList, and Status with
 * StatusList. Results come back through BatchProcessList, BatchProcessDetailList, ReportFiles and
 * BatchFileList. The isDisplayGrid and isDisplayLogReportGrid flags tell the view which result
 * sections to render. Labels come from AppResources through the Display attributes, so renaming a
 * resource key means changing the Name strings here too.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Microsoft.AspNetCore.Mvc.Rendering;

using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Core.Models.EntBatchProcesses
{
    /// <summary>
    /// Inherits BaseViewModel, so members defined there also travel with this model. Nothing in
    /// this class validates across properties: each property carries only its own attributes.
    /// </summary>
    public class BatchProcessInquiryVM : BaseViewModel
    {

        #region Search Variables

        /// <summary>
        /// Starts as an empty list, so a view can enumerate the options before a controller fills
        /// them. If null is assigned through the setter, the view gets null instead.
        /// </summary>
        private List<SelectListItem> appTypeList = new List<SelectListItem>();
        [System.ComponentModel.DataAnnotations.Display(Name = "lblApplicationType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]        
        public string AppType { get; set; }

        /// <summary>
        /// Exposes the backing field directly, so callers that add items change the same list the
        /// view renders.
        /// </summary>
        public List<SelectListItem> AppTypeList
        {
            get { return appTypeList; }
            set { appTypeList = value; }
        }

        /// <summary>
        /// Same pattern as appTypeList: the list is empty until it is filled, and it is null only
        /// if null is assigned.
        /// </summary>
        private List<SelectListItem> typeList = new List<SelectListItem>();
        public List<SelectListItem> TypeList
        {
            get { return typeList; }
            set { typeList = value; }
        }

        /// <summary>
        /// TypeOf is the selected value for TypeList, but it has no Display attribute, so any label
        /// for it has to come from the view.
        /// </summary>
        public string TypeOf { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblBatchCode", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string BatchCode { get; set; }

        private List<SelectListItem> batchCodeList = new List<SelectListItem>();
        public List<SelectListItem> BatchCodeList
        {
            get { return batchCodeList; }
            set { batchCodeList = value; }
        }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblStatus", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Status { get; set; }

        private List<SelectListItem> statusList = new List<SelectListItem>();
        public List<SelectListItem> StatusList
        {
            get { return statusList; }
            set { statusList = value; }
        }

        /// <summary>
        /// Kept as a string, so model binding stores the raw entered text and the c-prefixed
        /// attributes see exactly what the user typed. RunToDate carries the same attribute set.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblRunFromDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string RunFrmDate { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblRunToDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string RunToDate { get; set; }

        #endregion

        #region Grid Variables

        /// <summary>
        /// Grid copy of the run-from date, typed as a nullable DateTime, so a missing value binds
        /// to null. It repeats the attribute set used on the search field.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblRunFromDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? RunFrmDateGrid { get; set; }

        /// <summary>
        /// Declared as a nullable string, unlike RunFrmDateGrid, so any formatting of this value is
        /// left to whoever fills it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblRunToDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string? RunToDateGrid { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblIPAddress", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string IPAddress { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblCreateUserId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string CreateUserId { get; set; }

        /// <summary>
        /// Nullable, so a row or request without a batch id binds to null rather than 0.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "hdrBatchId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public int? BatchId { get; set; }

        /// <summary>
        /// Both flags start false, so no result section is shown until a controller sets one to
        /// true.
        /// </summary>
        public bool isDisplayGrid { get; set; } = false;
        public bool isDisplayLogReportGrid { get; set; } = false;

        public string PrevButton { get; set; }

        /// <summary>
        /// This list and BatchProcessDetailList have no initializer and stay null until assigned,
        /// so a view must check for null before enumerating them.
        /// </summary>
        public List<OnlineBatchProcessDto> BatchProcessList { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string LastUpdUserId { get; set; }

        public string LastUpdTimestamp { get; set; }

        public List<OnlineBatchProcessDetailDto> BatchProcessDetailList { get; set; }

        /// <summary>
        /// FileInfo entries describe files on disk. Reading their details touches the file system
        /// when the view renders them.
        /// </summary>
        public FileInfo[] ReportFiles { get; set; }

        /// <summary>
        /// Nullable list of BatchFile, null until set.
        /// </summary>
        public List<BatchFile>? BatchFileList { get; set; }

        /// <summary>
        /// These four strings have no attributes, so they bind and render without labels or input
        /// rules from this class.
        /// </summary>
        public string BatchProcess { get; set; }
        public string Activity { get; set; }
        public string subBatchProcess { get; set; }
        public string procesMode { get; set; }
        #endregion

    }
}

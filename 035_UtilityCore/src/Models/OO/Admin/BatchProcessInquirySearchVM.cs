/*
 * Carries the filter inputs and result data for a batch process inquiry page, with no logic of its
 * own. Each filter pairs a SelectListItem list of choices with a string for the chosen value and a
 * separate description string. None of these has an initializer, so each stays null until a
 * controller assigns it. Results come back in ReportFiles and BatchFileList, alongside two grid
 * flags that start out false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO.Admin
{
  public class BatchProcessInquirySearchVM : OOBaseViewModel
    {

        public List<SelectListItem> ApplicationTypeList { get; set; }

        [Display(Name = "lblApplicationType", ResourceType = typeof(AppResources))]
        public string ApplicationType { get; set; }

        /// <summary>
        /// This string is set independently of ApplicationType, so changing the code does not
        /// change this text.
        /// </summary>
        public String ApplicationTypeDesc { get; set; }

        public List<SelectListItem> BatchCodeList { get; set; }

        [Display(Name = "lblBatchCode", ResourceType = typeof(AppResources))]
        public string BatchCode { get; set; }

        public String BatchCodeDesc { get; set; }


        public List<SelectListItem> StatusList { get; set; }

        [Display(Name = "lblStatus", ResourceType = typeof(AppResources))]
        public string Status { get; set; }

        public String StatusDesc { get; set; }

        /// <summary>
        /// FromDate is a non-nullable DateTime, so an instance that was never bound holds
        /// DateTime.MinValue rather than null. The string dates in BatchProcessSearchVM carry the
        /// same attributes but default to null instead.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public DateTime FromDate { get; set; }

        /// <summary>
        /// ToDate has the same attribute stack and default as FromDate, and nothing in this class
        /// checks that ToDate is not earlier than FromDate.
        /// </summary>
        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public DateTime ToDate { get; set; }

        public List<SelectListItem> OperationModeList { get; set; }

        [Display(Name = "lblOperationMode", ResourceType = typeof(AppResources))]
        public string OperationMode { get; set; }

        public String OperationModeDesc { get; set; }

        /// <summary>
        /// The limit of 15 is exactly the length of 255.255.255.255.
        /// </summary>
        [Display(Name = "lblIPAddress", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(15)]
        public string IPAddress { get; set; }

        /// <summary>
        /// This model caps the field with a literal 100, while BatchProcessInquiryViewVM caps the
        /// same field with MaxLengthType.UserId.
        /// </summary>
        [Display(Name = "lblCreateUserId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string CreatedUserId { get; set; }

        public Boolean isDisplayGrid { get; set; }

        public string ButtonClick { get; set; }

        /// <summary>
        /// These are System.IO.FileInfo entries; the class only holds the array and never touches
        /// the file system.
        /// </summary>
        public FileInfo[] ReportFiles { get; set; }

        public List<BatchFile> BatchFileList { get; set; }

        public string PrevButton { get; set; }
        public Boolean isDisplayLogReportGrid { get; set; }
        /// <summary>
        /// This property shares its name with BatchProcessSearchVM.SelectBatchProcess, so a form
        /// field of that name binds to either model.
        /// </summary>
        public string SelectBatchProcess { get; set; }
        public string BatchProcess { get; set; }
    }
}

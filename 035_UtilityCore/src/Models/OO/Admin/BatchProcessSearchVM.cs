/*
 * Holds the inputs of a batch process search form together with the report files and batch file
 * list returned as results. The inputs are a chosen process, a single Date, an operation mode,
 * Month, Year, AccountNo and a From/To range. Every input is a string, so a blank field binds
 * without a type-conversion failure. Each date also carries cIsCurrentOrPastDateValidator, which
 * the inquiry search model's dates lack. The choice lists have no initializer and stay null until
 * a controller fills them.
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
   public class BatchProcessSearchVM : OOBaseViewModel
    {
        public List<SelectListItem> SelectBatchProcessList { get; set; }

        [Display(Name = "lblSelectBatchProcess", ResourceType = typeof(AppResources))]
        public string SelectBatchProcess { get; set; }

        public String SelectBatchProcessDesc { get; set; }
        [Display(Name = "lblDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cIsCurrentOrPastDateValidator]
        public string Date { get; set; }

        public List<SelectListItem> OperationModeList { get; set; }

        [Display(Name = "lblOperationMode", ResourceType = typeof(AppResources))]
        public string OperationMode { get; set; }

        public String OperationModeDesc { get; set; }

        /// <summary>
        /// Month is a string rather than a number, so the digits stay as typed: 03 stays 03 instead
        /// of becoming 3.
        /// </summary>
        [Display(Name = "lblMonth", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Month)]
        [cRange(cRangeAttribute.RangeType.Month)]
        public string Month { get; set; }

        /// <summary>
        /// Year reuses the FleetExpirationYear length and range kinds.
        /// </summary>
        [Display(Name = "lblYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string Year { get; set; }

        /// <summary>
        /// AccountNo uses the same numeric filter as Month and Year, with its own AccountNo range
        /// and length kinds.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { get; set; }

        /// <summary>
        /// FromDate and ToDate each carry their own validator stack, and no attribute relates one
        /// to the other. This class therefore does not exclude a range in which ToDate falls before
        /// FromDate.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cIsCurrentOrPastDateValidator]
        public string FromDate { get; set; }

        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cIsCurrentOrPastDateValidator]
        public string ToDate { get; set; }


        public Boolean isDisplayGrid { get; set; }

        /// <summary>
        /// These results have the same shape as the inquiry search model's: FileInfo entries and
        /// BatchFile rows, both null until assigned.
        /// </summary>
        public FileInfo[] ReportFiles { get; set; }

        public List<BatchFile> BatchFileList { get; set; }

        public string PrevButton { get; set; }
        public string ButtonClick { get; set; }
    }
}

/*
 * Holds the search inputs and dropdown option lists for an admin report screen, and derives from
 * BaseViewModel. Each chosen value sits beside a List<SelectListItem> that supplies its choices.
 * None of these lists is initialized here, so each is null until something assigns it. Display
 * attributes take their labels from AppResources by key, and the custom attributes stacked on the
 * year and date fields attach input and validation rules to them.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.FTAXAdminReport
{
    public class AdminReportSearchVM : BaseViewModel
    {
        /// <summary>
        /// ReturnYear is nullable, so an empty year input binds to null instead of failing as a
        /// missing int.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblReturnYear")]
        public int? ReturnYear { get; set; }
        public List<SelectListItem> ReturnYearList { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string Qtr { get; set; }
        public List<SelectListItem> QtrList { get; set; }
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cIsCurrentOrPastDateValidator]
        public DateTime? FromDate { get; set; }
        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cIsCurrentOrPastDateValidator]
        public DateTime? ToDate { get; set; }
        /// <summary>
        /// Unlike FromDate and ToDate, RunDate is a string, so model binding keeps the posted text
        /// as it is rather than parsing it into a DateTime, and the date attributes apply to that
        /// raw text.
        /// </summary>
        [Display(Name = "lblRunDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cIsCurrentOrPastDateValidator]
        public string RunDate { get; set; }

        public string filePath { get; set; }

        public string ElecDevType { get; set; }
        public List<SelectListItem> ElecDevTypeList { get; set; }
        public string Mode { get; set; }
        public List<SelectListItem> ModeList { get; set; }
        public string Printer { get; set; }
        public List<SelectListItem> PrinterList { get; set; }

        /// <summary>
        /// Defaults to false, so no grid is flagged for display until the property is set.
        /// </summary>
        public bool isDisplayGrid { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string EmailId { get; set; }
        /// <summary>
        /// Null until assigned, so a ShowHideDetails must be created before its flags are read or
        /// set.
        /// </summary>
        public ShowHideDetails ShowHideFieldsDetails { get; set; }
        /// <summary>
        /// Three independent flags, one per report section, each false by default; nothing here
        /// stops more than one of them being true.
        /// </summary>
        public class ShowHideDetails
        {
            public bool OpenTaxReturnReport { get; set; }
            public bool RefundRequestedReport { get; set; }
            public bool AgingReport { get; set; }
        }
    }
}

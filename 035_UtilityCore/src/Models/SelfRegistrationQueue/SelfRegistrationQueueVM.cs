/*
 * Holds the filter form for a self-registration queue: status, applicant and request-type
 * drop-downs each paired with a SelectListItem list, a date range, a TIN and a flag for showing
 * the result grid.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.SelfRegistrationQueue
{
    public class SelfRegistrationQueueVM : BaseViewModel
    {
        public string Status { get; set; }
        public List<SelectListItem> StatusList { get; set; }
        public string AppliedBy { get; set; }
        public List<SelectListItem> AppliedByList { get; set; }
        public string RequestedFor { get; set; }
        public List<SelectListItem> RequestedForList { get; set; }
        /// <summary>
        /// From and to dates are strings with the same five-attribute stack: a Date length cap, a
        /// mask, mask-length and format validators, and a Date range. Each date is validated on its
        /// own, so changing the date rules means editing both.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        public string FromDate { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator()]
        [cIsDateInFormatValidator()]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        public string ToDate { get; set; }
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string Tin { get; set; }
        public bool IsDisplayGrid { get; set; }
    }
}

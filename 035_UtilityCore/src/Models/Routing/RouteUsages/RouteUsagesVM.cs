/*
 * Form model for the route usages page, built on RoutingBaseViewModel. It holds a highway name, a
 * permit type with its option list, a from/to date pair, a Jur value with its option list, and the
 * navigation bar. Labels come from AppResources through the Display attributes, and the two dates
 * carry the shared mask, length, format and range validators.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Resources = Utility.Standard.Resources;

namespace Utility.Core.Models.Routing.RouteUsages
{
    public class RouteUsagesVM : RoutingBaseViewModel
    {
        [Display(Name = nameof(Resources.AppResources.lblHighwayName), ResourceType = typeof(Resources.AppResources))]
        public string HighwayName { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblPermitType), ResourceType = typeof(Resources.AppResources))]
        public string PermitType { get; set; }
        /// <summary>
        /// Options for the permit type dropdown. This stays null until filled, and must be rebuilt
        /// before re-rendering after a post because a form sends only the selected value.
        /// </summary>
        public List<SelectListItem> PermitTypeList { get; set; }
        /// <summary>
        /// Dates are held as text, so a malformed entry still binds and reaches the format and
        /// range validators instead of failing during binding. ToDate carries the same stack of
        /// validators.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = nameof(Resources.AppResources.lblFromDate), ResourceType = typeof(Resources.AppResources))]
        public string FromDate { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = nameof(Resources.AppResources.lblToDate), ResourceType = typeof(Resources.AppResources))]
        public string ToDate { get; set; }

        /// <summary>
        /// No validation attributes apply here, so any text binds. JurList is null until populated.
        /// </summary>
        public string Jur { get; set; }
        public List<SelectListItem> JurList { get; set; }
        public NavigationBarVM NavigationBar { get; set; }
    }
}

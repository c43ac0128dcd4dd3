/*
 * Holds the filters for searching restrictions, the option lists for its dropdowns, and a flag the
 * page reads to show the result grid. It repeats a subset of the detail page's fields with the
 * same labels and attribute rules. A change to a limit on one page therefore does not carry to the
 * other unless it is made in both classes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Routing;
using Utility.Standard.Resources;
using Utility.Core.Util;
using static Utility.Core.Util.cTextBoxMaxlengthAttribute;
using static Utility.Core.Util.cTextBoxMaskAttribute;
using static Utility.Core.Util.cRangeAttribute;
using static Utility.Core.Util.cTextboxFilterAttribute;

namespace Utility.Core.Models.OO.Restriction
{
    public class RestrictionSearchPageVM : RoutingBaseViewModel
    {
        /// <summary>
        /// These are non-nullable, so they read 0 when the search form does not post them.
        /// </summary>
        public int RestrictionUid { get; set; }

        public int SeqNbr { get; set; }

        [cTextBoxMaxlength(100)]
        [Display(Name = nameof(AppResources.lblRestrictionName), ResourceType = typeof(AppResources))]
        public string RestrictionName { get; set; }

        [Display(Name = nameof(AppResources.lblResCategory), ResourceType = typeof(AppResources))]
        public string Category { get; set; }

        /// <summary>
        /// Option lists such as this start null. Each pairs with the string property before it,
        /// which holds the chosen value and carries the label.
        /// </summary>
        public List<SelectListItem> CategoryList { get; set; }

        [Display(Name = nameof(AppResources.lblResReason), ResourceType = typeof(AppResources))]
        public string Reason { get; set; }

        public List<SelectListItem> ReasonList { get; set; }

        /// <summary>
        /// Labelled with the Other resource and capped at 255 characters, like Description and
        /// SearchKey.
        /// </summary>
        [Display(Name = nameof(AppResources.lblOther), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]
        public string RestrictionReasonOther { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(Name = nameof(AppResources.lblDescription), ResourceType = typeof(AppResources))]
        public string Description { get; set; }

        [Display(Name = nameof(AppResources.lblType), ResourceType = typeof(AppResources))]
        public string RestrictionType { get; set; }

        public List<SelectListItem> RestrictionTypeList { get; set; }

        [Display(Name = nameof(AppResources.lblStatus), ResourceType = typeof(AppResources))]
        public string StatusInd { get; set; }

        public List<SelectListItem> StatusIndList { get; set; }

        /// <summary>
        /// StartDate and EndDate are nullable, so either end of the date range can be left empty
        /// and binds to null.
        /// </summary>
        [Display(Name = nameof(AppResources.lblStartDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.Date)]
        [cTextBoxMask(PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(RangeType.Date)]
        public DateTime? StartDate { get; set; }

        [Display(Name = nameof(AppResources.lblEndDt), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.Date)]
        [cTextBoxMask(PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(RangeType.Date)]
        public DateTime? EndDate { get; set; }

        [Display(Name = nameof(AppResources.lblDirection), ResourceType = typeof(AppResources))]
        public string Direction { get; set; }

        public List<SelectListItem> DirectionList { get; set; }

        [Display(Name = nameof(AppResources.lblSearchKey), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]
        public string SearchKey { get; set; }

        public bool isUpdateRecord { get; set; }

        /// <summary>
        /// Starts false and stays so until code sets it.
        /// </summary>
        public bool IsDisplayGrid { get; set; }
    }
}

/*
 * Backs the restriction detail page. It holds one restriction's identity, name, category, reason,
 * type, status, date range, direction, location, size and weight limits, source and notes.
 * Alongside these sit the option lists that fill its dropdowns and the bridge and segment lists
 * linked to it. Each editable field is labelled from AppResources and tagged with length, mask,
 * range or character-filter rules. Some limits come from a MaxLengthType or RangeType value and
 * others are plain numbers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.OO.Bridge;
using Utility.Core.Models.Routing;
using Utility.Core.Models.Routing.Segment;
using Utility.Standard.Resources;
using Utility.Core.Util;
using static Utility.Core.Util.cTextBoxMaxlengthAttribute;
using static Utility.Core.Util.cTextBoxMaskAttribute;
using static Utility.Core.Util.cRangeAttribute;
using static Utility.Core.Util.cBaseTextboxFilterAttribute;
using static Utility.Core.Util.cTextboxFilterAttribute;

namespace Utility.Core.Models.OO.Restriction
{
    public class RestrictionDetailsPageVM : RoutingBaseViewModel
    {
        /// <summary>
        /// RestrictionUid and SeqNbr are non-nullable ints, so a record with neither set reads 0
        /// for both.
        /// </summary>
        public int RestrictionUid { get; set; }

        public int SeqNbr { get; set; }

        /// <summary>
        /// This length cap is a literal number passed to cTextBoxMaxlength. The date and dimension
        /// fields instead pick their caps from MaxLengthType.
        /// </summary>
        [cTextBoxMaxlength(100)]
        [Display(Name = nameof(AppResources.lblBridgeId), ResourceType = typeof(AppResources))]
        public string BridgeId { get; set; }

        [cTextBoxMaxlength(100)]
        [Display(Name = nameof(AppResources.lblRestrictionName), ResourceType = typeof(AppResources))]
        public string RestrictionName { get; set; }

        [Display(Name = nameof(AppResources.lblResCategory), ResourceType = typeof(AppResources))]
        public string Category { get; set; }

        /// <summary>
        /// Options for Category. Like every SelectListItem list here, it is null until assigned, so
        /// a view that loops over it needs it filled first.
        /// </summary>
        public List<SelectListItem> CategoryList { get; set; }

        [Display(Name = nameof(AppResources.lblResReason), ResourceType = typeof(AppResources))]
        public string Reason { get; set; }

        public List<SelectListItem> ReasonList { get; set; }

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
        /// Typed as a nullable DateTime while carrying text-mask attributes, so model binding
        /// converts the entered text. An empty box gives null, and text that cannot convert also
        /// leaves null and records a model-state error.
        /// </summary>
        [Display(Name = nameof(AppResources.lblStartDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(MaxLengthType.Date)]
        [cTextBoxMask(PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(RangeType.Date)]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Has the same attribute set as StartDate; nothing in this class relates the two dates to
        /// each other.
        /// </summary>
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

        /// <summary>
        /// Coordinates stay strings so that a sign and a decimal point can be typed. The
        /// signed-decimal filter and the Latitude or Longitude range apply to that text, which is
        /// capped at 20 characters.
        /// </summary>
        [Display(Name = nameof(AppResources.lblLatitude), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        [cRange(RangeType.Latitude)]
        [cTextboxFilter(FilterType.SignedDecimalNumbers)]
        public string Latitude { get; set; }

        [Display(Name = nameof(AppResources.lblLongitude), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        [cRange(RangeType.Longitude)]
        [cTextboxFilter(FilterType.SignedDecimalNumbers)]
        public string Longitude { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(Name = nameof(AppResources.lblSearchKey), ResourceType = typeof(AppResources))]
        public string SearchKey { get; set; }

        [cTextBoxMaxlength(100)]
        [Display(Name = nameof(AppResources.lblResSource), ResourceType = typeof(AppResources))]
        public string RestrictionSource { get; set; }

        [cTextBoxMaxlength(100)]
        [Display(Name = nameof(AppResources.lblResSourceId), ResourceType = typeof(AppResources))]
        public string SourceId { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(Name = nameof(AppResources.lblNotes), ResourceType = typeof(AppResources))]
        public string Note { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(Name = nameof(AppResources.lblContactInfo), ResourceType = typeof(AppResources))]
        public string ContactInfo { get; set; }

        /// <summary>
        /// Each overall dimension is split into a feet field and an inches field. The feet part
        /// takes the foot-or-metre filter and range, while the inches part takes the Numbers filter
        /// and the Inch range and length. For example, a length of 53 ft 6 in is entered as
        /// OverallLengthFt 53 and OverallLengthIn 6.
        /// </summary>
        [Display(Name = nameof(AppResources.lblOverLengthFt), ResourceType = typeof(AppResources))]
        [cTextboxFilter(AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(MaxLengthType.FootOrMetre)]
        [cRange(RangeType.FootOrMetre1)]
        public string OverallLengthFt { get; set; }

        [Display(Name = nameof(AppResources.lblOverallLengthIn), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(MaxLengthType.Inch)]
        [cRange(RangeType.Inch)]
        public string OverallLengthIn { get; set; }

        [Display(Name = nameof(AppResources.lblOverallWidthFt), ResourceType = typeof(AppResources))]
        [cTextboxFilter(AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(MaxLengthType.FootOrMetre)]
        [cRange(RangeType.FootOrMetre1)]
        public string OverallWidthFt { get; set; }

        [Display(Name = nameof(AppResources.lblOverallWidthIn), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(MaxLengthType.Inch)]
        [cRange(RangeType.Inch)]
        public string OverallWidthIn { get; set; }

        [Display(Name = nameof(AppResources.lblOverallHeightFt), ResourceType = typeof(AppResources))]
        [cTextboxFilter(AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(MaxLengthType.FootOrMetre)]
        [cRange(RangeType.FootOrMetre1)]
        public string OverallHeightFt { get; set; }

        [Display(Name = nameof(AppResources.lblOverallHeightIn), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.Numbers)]
        [cTextBoxMaxlength(MaxLengthType.Inch)]
        [cRange(RangeType.Inch)]
        public string OverallHeightIn { get; set; }

        /// <summary>
        /// Weight uses the signed-decimal filter, the requested-weight length and the permit-weight
        /// range. It therefore shares its limits with any field elsewhere that uses those same enum
        /// values.
        /// </summary>
        [Display(Name = nameof(AppResources.lblOverallWeight), ResourceType = typeof(AppResources))]
        [cTextboxFilter(FilterType.SignedDecimalNumbers)]
        [cTextBoxMaxlength(MaxLengthType.RequestedWeight)]
        [cRange(RangeType.PermitWeight)]
        public string OverAllWeight { get; set; }

        [Display(Name = nameof(AppResources.lblOther), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]
        public string RestrictionReasonOther { get; set; }

        public bool isUpdateRecord { get; set; }

        public bool hasViewSelected { get; set; }

        /// <summary>
        /// These are the bridges and segments linked to this restriction; both lists are null until
        /// assigned.
        /// </summary>
        public List<BridgeDetailsVM> BridgeList { get; set; }

        public List<SegmentVM> SegmentList { get; set; }

        public string functionData { get; set; }

        /// <summary>
        /// The last-updated stamp is held as a string, not a DateTime, so no date conversion
        /// happens on it when the page posts.
        /// </summary>
        public string LastUpdatedTimeStamp { get; set; }

        public string LastUpdatedUserID { get; set; }

        public string OfficeID { get; set; }
    }
}

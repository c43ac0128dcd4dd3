/*
 * Holds the form state used to create, edit and search routing restrictions, and declares only
 * auto-properties with no methods of its own. Values move between view and controller through
 * model binding. The custom attributes drive how each text box is filtered, masked, length-capped,
 * range-checked and formatted. Each dimension is split into a feet-or-metre part and an inch part,
 * and each part is checked on its own. Dropdowns are pairs of a string holding the selected value
 * and a SelectListItem list holding the options, and the properties prefixed Search hold a
 * separate set of search criteria.
 */
using System;
using System.Collections.Generic;
using Resources = Utility.Standard.Resources;
using GenDataLayer.Standard;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.Routing
{
    /// <summary>
    /// RoutingBaseViewModel adds no members, so everything beyond BaseViewModel is declared here.
    /// </summary>
    public class RestrictionManagementVM : RoutingBaseViewModel
    {

        #region variables

        /// <summary>
        /// These mode and script strings carry no attributes, so any posted value binds unchanged.
        /// </summary>
        public string RoutingScript { get; set; }
        public string RoutingMode { get; set; }

        /// <summary>
        /// Weight is a string so the raw input survives binding. The numbers filter limits typing
        /// and the literal 9 caps its length, while TotalWeightRequested takes its cap from
        /// MaxLengthType.RequestedWeight instead.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public string RestrictedWeight { get; set; }

        /// <summary>
        /// Height uses two boxes: this feet-or-metre part has the FootOrMetre filter and length and
        /// the FootOrMetre1 range, and RestrictedHeightIn holds the inch part under the Inch range.
        /// The two are stored apart and nothing in this class combines them.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string RestrictedHeightFt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string RestrictedHeightIn { get; set; }

        /// <summary>
        /// Length and width repeat the height pattern with identical attributes, so changing one
        /// pair's rules leaves the other pairs as they were.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string RestrictedLengthFt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string RestrictedLengthIn { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string RestrictedWidthFt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string RestrictedWidthIn { get; set; }

        /// <summary>
        /// DateTime is a value type, so when no value is posted this holds DateTime.MinValue rather
        /// than null. Display finds its label as a static property with the given name on
        /// ResourceType, and nameof makes a renamed resource key fail the build instead of losing
        /// the label.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.BusinessDayStartTs), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime24Hrs)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat24Hrs)]
        public DateTime EffectiveDate { get; set; }

        /// <summary>
        /// No attribute here requires the expiry to fall after EffectiveDate; both use the same
        /// 24-hour mask and format.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.BusinessDayEndTs), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime24Hrs)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat24Hrs)]
        public DateTime ExpiryDate { get; set; }
        public string Comments { get; set; }
        public string PublicComment { get; set;}

        public string ContactInfo { get; set; }

        public string HighwayName { get; set; }

        /// <summary>
        /// From and to dates stay strings so that text failing the date mask can still bind and be
        /// reported. The validators check mask length and date format, and the Date range bounds
        /// the value.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string FromDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string ToDate { get; set; }

        /// <summary>
        /// Lane counts and direction are plain strings with no numeric filter or range attribute.
        /// </summary>
        public string TotalLanes { get; set; }
        public string Direction { get; set; }
        public string LanesBlocked { get; set; }
        /// <summary>
        /// Booleans default to false when the form posts nothing for them.
        /// </summary>
        public bool IsExpired { get; set; }


        public bool IsDisplayGrid { get; set; }


        public string RestrictionStatus { get; set; }
        /// <summary>
        /// Each options list stays null until it is assigned, so it must be filled before a view
        /// enumerates it.
        /// </summary>
        public List<SelectListItem> RestrictionStatusList { get; set; }


        public string RestrictionCategory { get; set; }
        public List<SelectListItem> RestrictionCategoryList { get; set; }


        public string RestrictionReason { get; set; }
        public List<SelectListItem> RestrictionReasonList { get; set; }


        public string LocationFrom { get; set; }
        public List<SelectListItem> LocationFromList { get; set; }

        public string LocationTo { get; set; }
        public List<SelectListItem> LocationToList { get; set; }

        public string RestrictionReasonOther { get; set; }

        /// <summary>
        /// The 100-character cap matches SearchRestrictionName.
        /// </summary>
        [cTextBoxMaxlength(100)]
        public string RestrictionName { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblAgencyRoads), ResourceType = typeof(Resources.AppResources))]
        public bool AgencyRoadsRestriction { get; set; }

       
        /// <summary>
        /// Source, source ID, detour plan ID and detour info are each capped at 200 characters.
        /// </summary>
        [cTextBoxMaxlength(200)]
        public string RestrictionSource { get; set; }

        [cTextBoxMaxlength(200)]
        public string SourceID { get; set; }

        [cTextBoxMaxlength(200)]
        public string DetourPlanID { get; set; }

        [cTextBoxMaxlength(200)]
        public string DetourInfo { get; set; }

        /// <summary>
        /// Audit values are strings with no format attribute, so their text is whatever the setter
        /// supplies.
        /// </summary>
        public string CreateUserID { get; set; }

        public string CreateTime { get; set; }

        public string LastUpdatedUserID { get; set; }
        public string LastUpdateTime { get; set; }


        public string HighwayNameSearch { get; set; }
        public string HighwayNameExitNo { get; set; }
        public string ExitNo { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        /// <summary>
        /// Coordinates are strings with no range attribute, so any parsing or bounds check falls to
        /// the code that reads them.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblCountyName), ResourceType = typeof(Resources.AppResources))]
        public string CountyName { get; set; }

        [Display(Name = nameof(Resources.AppResources.lbldist), ResourceType = typeof(Resources.AppResources))]
        public string DistrictName { get; set; }
       
        /// <summary>
        /// The overall dimensions follow the same feet-plus-inch split and attributes as the
        /// restricted dimensions, and add resource labels.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.lblOverLengthFt), ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string OverallLengthFt { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblOverallLengthIn), ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallLengthIn { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblOverallWidthFt), ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string OverallWidthFt { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblOverallWidthIn), ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallWidthIn { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblOverallHeightFt), ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string OverallHeightFt { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblOverallHeightIn), ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallHeightIn { get; set; }

        /// <summary>
        /// This weight has the numbers filter and a length cap but no range attribute.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.lblOverallWeight), ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.RequestedWeight)]  
        public string TotalWeightRequested { get; set; }

        /// <summary>
        /// Jur and JurList form another selected-value-and-options pair.
        /// </summary>
        public string Jur { get; set; }

        public List<SelectListItem> JurList { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblDetourSection), ResourceType = typeof(Resources.AppResources))]
        public bool DetourSection { get; set; }

        /// <summary>
        /// The search dates copy the attributes and labels of EffectiveDate and ExpiryDate but are
        /// bound separately, so searching does not overwrite the edited values.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.BusinessDayStartTs), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime24Hrs)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat24Hrs)]
        public DateTime SearchEffectiveDate { get; set; }

        [Display(Name = nameof(Resources.AppResources.BusinessDayEndTs), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime24Hrs)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat24Hrs)]
        public DateTime SearchExpiryDate { get; set; }
        public string SearchHighwayName { get; set; }

        public string SearchRestrictionStatus { get; set; }
        public string SearchRestrictionCategory { get; set; }
        public string SearchRestrictionReason { get; set; }

        /// <summary>
        /// Uses the same 100-character cap as RestrictionName.
        /// </summary>
        [cTextBoxMaxlength(100)]
        public string SearchRestrictionName { get; set; }

        /// <summary>
        /// Null until set, like the option lists.
        /// </summary>
        public NavigationBarVM NavigationBar { get; set; }

        public string RestrictionObjectID { get; set; }

        /// <summary>
        /// Held as a string rather than a bool, so any posted text binds.
        /// </summary>
        public string isDrawing { get; set; }

        #endregion        
    }
}

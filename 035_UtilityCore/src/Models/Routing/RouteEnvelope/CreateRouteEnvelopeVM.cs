/*
 * Models a route envelope screen. CreateRouteEnvelopeVM holds the search filters and screen flags,
 * and EnvelopeDetailsVM, built in its constructor, holds the envelope being created or edited.
 * Each search dimension comes as a total plus separate feet and inch strings, each limited to
 * decimal digits and a short length. The details model pairs the requested overall width, length,
 * height and weight with a separate set of bridge-effective values, and keeps maps, bridges and
 * segments in lists created on construction. Values stay as strings, and their limits are declared
 * by attributes rather than parsed here.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Core.Models.OO.Bridge;
using Utility.Core.Models.OO.Map;

namespace Utility.Core.Models.Routing.RouteEnvelope
{
   public class CreateRouteEnvelopeVM : RoutingBaseViewModel
    {
        /// <summary>
        /// Creating EnvelopeDetailsVMField here lets code and views read the nested details of a
        /// new model without a null check.
        /// </summary>
        public CreateRouteEnvelopeVM()
        {
            EnvelopeDetailsVMField = new EnvelopeDetailsVM();
            
        }
        /// <summary>
        /// SearchOrigination and SearchDestination allow 80 characters of any text, while the
        /// Origination and Destination fields below are limited to 9 alphanumeric characters.
        /// </summary>
        [Display(Name = "lblOrigination", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(80)]
        public string SearchOrigination { get; set; }

        [Display(Name = "lblDestination", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(80)]
        public string SearchDestination { get; set; }

        public EnvelopeDetailsVM EnvelopeDetailsVMField { get; set; }

        [Display(Name = "lblShowEndDateRoute", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool ShowEndDateRoute { get; set; }

        [Display(Name = "lblWeightRestrictedRoute", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsWeightRestrictedRoute { get; set; }

        /// <summary>
        /// isDisplayGrid and isDisplayHistoryGrid are separate flags, and nothing in this model
        /// ties one to the other.
        /// </summary>
        public bool isDisplayGrid { get; set; }
        public bool isDisplayHistoryGrid { get; set; }
        /// <summary>
        /// These two flags are strings, not bools, so any comparison must match the exact text
        /// stored in them.
        /// </summary>
        public string isOnlyMTForWesternRegional { get; set; }
        public string isRoute2 { get; set; }

        [Display(Name = "lblViaRoutes", ResourceType = typeof(Standard.Resources.AppResources))]
        public string ViaRoute { get; set; }

        /// <summary>
        /// accountNo is a number, while SearchAccountNo is text limited to decimal digits; nothing
        /// here converts one into the other.
        /// </summary>
        public int accountNo { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        public string SearchAccountNo { get; set; }

        public string FunctionData { get; set; }
        public string SearchTripName { get; set; }
        public string SearchTripDescription { get; set; }

        /// <summary>
        /// Each search dimension has a combined field plus separate feet and inch fields, all
        /// limited to decimal digits and six characters. The model does not keep them in step, so a
        /// caller must read the form it actually filled.
        /// </summary>
        [Display(Name = "lblOverallHight", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(6)]
        public string SearchOverallHeight { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(6)]
        public string SearchOverallHeightFt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(6)]
        public string SearchOverallHeightIn { get; set; }

        [Display(Name = "lblOverallWidth", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(6)]
        public string SearchOverallWidth { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(6)]
        public string SearchOverallWidthFt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(6)]
        public string SearchOverallWidthIn { get; set; }

        /// <summary>
        /// Length allows seven characters where height and width allow six, so a value such as
        /// 1234.56 fits here but not in the width fields.
        /// </summary>
        [Display(Name = "lblOverallLength", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string SearchOverallLength { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string SearchOverallLengthFt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(7)]
        public string SearchOverallLengthIn { get; set; }

        [Display(Name = "lblWeightRestriction", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(300)]
        public string SearchWeightRestriction { get; set; }

        [Display(Name = "lblOrigin", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlength(9)]
        public string Origination { get; set; }

        [Display(Name = "lblDestination", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlength(9)]
        public string Destination { get; set; }

        /// <summary>
        /// SearchTotalDistance allows six characters, while TotalDistance in the details model
        /// allows eight.
        /// </summary>
        [Display(Name = "lblTotalDistance", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(6)]
        public string SearchTotalDistance { get; set; }

        public NavigationBarVM NavigationBar { get; set; }

    }
    /// <summary>
    /// Holds one envelope's editable details. Its constructor creates the map, bridge, envelope
    /// bridge and segment lists. The StatusList, DirectionList, DirectionListForEnvelope and
    /// TypeList drop-down sources stay null until a caller assigns them.
    /// </summary>
    public class EnvelopeDetailsVM
    {
        public EnvelopeDetailsVM()
        {
            MapList = new List<MapVM>();
            BridgeList = new List<BridgeDetailsVM>();
            SegmentList = new List<Models.Routing.Segment.SegmentVM>();
            BridgeListForEnvelope = new List<BridgeDetailsVM>();
        }
        #region Properties
        /// <summary>
        /// Name is capped at 91 characters, fewer than the 255 allowed for origination,
        /// destination, description and notes.
        /// </summary>
        [cTextBoxMaxlength(91)]
        [Display(Name = "lblName", ResourceType = typeof(Standard.Resources.AppResources))]
        public string Name { get; set; }

        [cTextBoxMaxlength(100)]
        [Display(Name = "lblStatus", ResourceType = typeof(Standard.Resources.AppResources))]
        public string Status { get; set; }
        public List<SelectListItem> StatusList { get; set; }

        [cTextBoxMaxlength(100)]
        [Display(Name = "lblDirection", ResourceType = typeof(Standard.Resources.AppResources))]
        public string Direction { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(Name = "lblSearchKey", ResourceType = typeof(Standard.Resources.AppResources))]
        public string SearchKey { get; set; }

        [Display(Name = "lblOrigination", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(255)]
        public string Origination { get; set; }

        [Display(Name = "lblDestination", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(255)]
        public string Destination { get; set; }

        /// <summary>
        /// The eight-character cap matches the widest value in the range, because 99999.99 is
        /// exactly eight characters. 0.1 is the smallest distance the range accepts.
        /// </summary>
        [Display(Name = "lblTotalDistance", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(8)]
        [cRange(0.1, 99999.99)]
        public string TotalDistance { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(Name = "lblDescription", ResourceType = typeof(Standard.Resources.AppResources))]
        public string Description { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(Name = "lblNotes", ResourceType = typeof(Standard.Resources.AppResources))]
        public string Note { get; set; }

        /// <summary>
        /// These highway-type and route flags are plain bools, so a missing value leaves them false
        /// rather than null.
        /// </summary>
        [Display(Name = "lblStateHwy", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsStateHwt { get; set; }

        [Display(Name = "lblInterstateHwy", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsInterStateHwt { get; set; }

        [Display(Name = "lblCountyHwy", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsCountyHwt { get; set; }

        [Display(Name = "lblLocalHwy", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsLocalHwt { get; set; }

        [Display(Name = "lblLeavingState", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsLeavingState { get; set; }

        [Display(Name = "lblRedRoute", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsRedRoute { get; set; }

        /// <summary>
        /// Each requested dimension is split into a feet-or-metres part and an inch part. The feet
        /// field uses the application FootOrMetre filter and length with the FootOrMetre1 range,
        /// while the inch field takes whole numbers within the Inch range.
        /// </summary>
        [Display(Name = "lblOverallWidthFt", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string OverallWidthFt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        [Display(Name = "lblOverallWidthIn", ResourceType = typeof(Standard.Resources.AppResources))]
        public string OverallWidthIn { get; set; }

        [Display(Name = "lblOverLengthFt", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string OverallLengthFt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        [Display(Name = "lblOverallLengthIn", ResourceType = typeof(Standard.Resources.AppResources))]
        public string OverallLengthIn { get; set; }

       
        [Display(Name = "lblOverallHeightFt", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string OverallHeightFt { get; set; }        

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        [Display(Name = "lblOverallHeightIn", ResourceType = typeof(Standard.Resources.AppResources))]
        public string OverallHeightIn { get; set; }


        /// <summary>
        /// OverallWeight uses the signed decimal filter, while BridgeEffOverallWeight below uses
        /// the unsigned decimal filter with the same length limit and PermitWeight range.
        /// </summary>
        [Display(Name = "lblOverallWeight", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.RequestedWeight)]
        [cRange(cRangeAttribute.RangeType.PermitWeight)]
        public string OverallWeight { get; set; }

        /// <summary>
        /// The bridge-effective feet fields reuse the labels of the requested dimensions but carry
        /// only a Numbers filter and a length limit, with no range. Their inch fields keep the Inch
        /// range.
        /// </summary>
        [Display(Name = "lblOverallWidthFt", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string BridgeEffOverallWidthFt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string BridgeEffOverallWidthIn { get; set; }

        [Display(Name = "lblOverLength", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string BridgeEffOverallLengthFt { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string BridgeEffOverallLengthIn { get; set; }

        [Display(Name = "lblROverallHeight", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string BridgeEffOverallHeightFt { get; set; }       

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string BridgeEffOverallHeightIn { get; set; }


        [Display(Name = "lblOverallWeight", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.RequestedWeight)]
        [cRange(cRangeAttribute.RangeType.PermitWeight)]
        public string BridgeEffOverallWeight { get; set; }

        [Display(Name = "lblJur", ResourceType = typeof(Standard.Resources.AppResources))]
        public string Jurisdiction { get; set; }
      
        /// <summary>
        /// EnvelopeFlag is a free string, and this model sets neither a value nor a set of allowed
        /// values for it.
        /// </summary>
        public string EnvelopeFlag { get; set; }

        /// <summary>
        /// DirectionList and DirectionListForEnvelope are separate sources, so each direction
        /// drop-down can offer its own options.
        /// </summary>
        public List<SelectListItem> DirectionList { get; set; }
        public List<SelectListItem> DirectionListForEnvelope { get; set; }

        [Display(Name = "lblType", ResourceType = typeof(Standard.Resources.AppResources))]
        public string TypeId { get; set; }
        public List<SelectListItem> TypeList { get; set; }

        /// <summary>
        /// ViaRoute allows 3000 characters, ten times the 300 allowed for ViaPoints and for the
        /// weight restriction text.
        /// </summary>
        [Display(Name = "lblViaRoute", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(3000)]
        public string ViaRoute { get; set; }

        [cTextBoxMaxlength(300)]
        [Display(Name = "lblViaPoints", ResourceType = typeof(Standard.Resources.AppResources))]
        public string ViaPoints { get; set; }

        public List<MapVM> MapList { get; set; }
        /// <summary>
        /// BridgeList and BridgeListForEnvelope hold the same BridgeDetailsVM type in two lists.
        /// Both start empty, and nothing here copies entries between them.
        /// </summary>
        public List<BridgeDetailsVM> BridgeList { get; set; }
        public List<BridgeDetailsVM> BridgeListForEnvelope { get; set; }
        public List<Models.Routing.Segment.SegmentVM> SegmentList { get; set; }
        /// <summary>
        /// IsForAddSegment and IsPredefinedRoute are strings rather than bools, so callers compare
        /// them as text.
        /// </summary>
        public string IsForAddSegment { get; set; }
        public string IsPredefinedRoute { get; set; }
       
        [Display(Name = "lblWeightRestriction", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(300)]
        public string WeightRestriction { get; set; }

        /// <summary>
        /// IsMultipleJur is labelled with the lblWesternRegionalRoute resource key, so its screen
        /// caption comes from that key and not from the property name.
        /// </summary>
        [Display(Name = "lblWesternRegionalRoute", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsMultipleJur { get; set; }

        [Display(Name = "lblWeightRestrictedRoute", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsWeightRestrictedRoute { get; set; }

        /// <summary>
        /// The update timestamp, envelope id and sequence number are kept as strings, and this
        /// model does no date or number parsing on them.
        /// </summary>
        public string LastUpdTs { get; set; }
        public string LastUpdUser { get; set; }
        public string OfficeId { get; set; }
        public string EnvUid { get; set; }
        public string SeqNbr { get; set; }
        #endregion
    }
}

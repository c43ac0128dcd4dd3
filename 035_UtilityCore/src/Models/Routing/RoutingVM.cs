/*
 * Form model for the routing pages. It carries permit and transaction keys, overall dimensions
 * split into feet and inches, a Search copy of each dimension, a main and a second route detail, a
 * list of route legs, trip and envelope naming, boolean restriction toggles and restriction rows.
 * Validation and labels come from attributes on each property, and the nested Route and
 * RouteRestriction classes hold per-leg and per-restriction data. The Route and list properties
 * start as empty instances, so a view can read them before anything is loaded.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Util;
using Resources = Utility.Standard.Resources;

namespace Utility.Core.Models.Routing
{
    public class RoutingVM : AccountSectionBase
    {
        /// <summary>
        /// Nothing in this class assigns the session context, so it stays null unless the caller
        /// sets it.
        /// </summary>
        public SessionContext Context { get; set; }
        /// <summary>
        /// Only a label is attached here, so any text binds without checks.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.lblTransactionType), ResourceType = typeof(Resources.AppResources))]
        public string TransactionType { get; set; }
        /// <summary>
        /// The permit number is limited to letters and digits and to the PermitNo length kind.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [Display(Name = nameof(Resources.AppResources.lblPermitNo), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string PermitNo { get; set; }
        /// <summary>
        /// Each dimension is split into a whole-feet field and an inches field, both numeric-only
        /// strings. The feet fields use the FleetNo length and range kinds, and the inch fields use
        /// the Inch kinds.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverallHeightFt), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string OverallHeightFt { get; set; }
        /// <summary>
        /// Each Search property repeats the attributes of its counterpart, so the search form is
        /// validated the same way while its values stay separate from the entered dimensions. A
        /// change to one set of limits has to be mirrored in the other.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverallHeightFt), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string SearchOverallHeightFt { get; set; }
        /// <summary>
        /// Inches go through the Inch length and range kinds, kept separate from the feet limits.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverallHight), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallHeightInch { get; set; }
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverallHight), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string SearchOverallHeightInch { get; set; }
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverallWidthFt), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string OverallWidthFt { get; set; }
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverallWidthFt), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string SearchOverallWidthFt { get; set; }
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverallWidth), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallWidthInch { get; set; }
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverallWidth), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string SearchOverallWidthInch { get; set; }
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverLengthFt), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string OverallLengthFt { get; set; }
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverLengthFt), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string SearchOverallLengthFt { get; set; }
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverallLength), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallLengthInch { get; set; }
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblOverallLength), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string SearchOverallLengthInch { get; set; }
        /// <summary>
        /// Weight gets a numeric filter and a length limit but no range attribute, unlike the
        /// dimension fields.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblTotalWeightRequested), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.RequestedWeight)]
        public string TotalWeightRequested { get; set; }
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(Resources.AppResources.lblTotalWeightRequested), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.RequestedWeight)]
        public string SearchTotalWeightRequested { get; set; }
        /// <summary>
        /// A plain string with no attributes, so whatever is assigned is rendered as given.
        /// </summary>
        public string RoutingScript { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblViaRoute), ResourceType = typeof(Resources.AppResources))]
        public string ViaRoute { get; set; }
        /// <summary>
        /// This top-level total only has the decimal filter. Route.TotalMiles additionally carries
        /// a length limit and a range.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [Display(Name = nameof(Resources.AppResources.lblTotalMiles), ResourceType = typeof(Resources.AppResources))]
        public string TotalMiles { get; set; }
        /// <summary>
        /// For a bool, a post that omits the field binds as false.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.lblSubmit), ResourceType = typeof(Resources.AppResources))]
        public bool IsRouteSubmit { get; set; }
        /// <summary>
        /// The comment text is capped at 3000 characters, the same cap as Route.ViaRoute.
        /// </summary>
        [cTextBoxMaxlength(3000)]
        [Display(Name = nameof(Resources.AppResources.lblComment), ResourceType = typeof(Resources.AppResources))]
        public string RouteReason { get; set; }
        /// <summary>
        /// Identifiers are strings, so a missing value binds as null rather than as 0.
        /// </summary>
        public string RouteUid { get; set; }
        public string RouteSeqNbr { get; set; }
        public string EnvUid { get; set; }
        public string EnvSeqNbr { get; set; }
        public string RouteObjectId { get; set; }

        /// <summary>
        /// The backing field starts as a new Route, so RouteDetail is non-null by default. The
        /// setter accepts null, so assigning null still leaves it empty.
        /// </summary>
        Route _RouteDetail = new Route();
        public Route RouteDetail
        {
            get { return _RouteDetail; }
            set { _RouteDetail = value; }
        }

        /// <summary>
        /// A second Route instance with the same default-to-new pattern, kept independent of
        /// RouteDetail.
        /// </summary>
        Route _RouteDetailSynevel = new Route();
        public Route RouteDetailSynevel
        {
            get { return _RouteDetailSynevel; }
            set { _RouteDetailSynevel = value; }
        }

        /// <summary>
        /// Starts as an empty list, so zero legs shows up as Count 0 rather than null unless a
        /// caller assigns null.
        /// </summary>
        List<Route> _RouteList = new List<Route>();
        public List<Route> RouteList
        {
            get { return _RouteList; }
            set { _RouteList = value; }
        }

        /// <summary>
        /// Options for Route.TravellingState. This is null until filled and is not posted back with
        /// the form.
        /// </summary>
        public List<SelectListItem> TravellingStateList { get; set; }

        /// <summary>
        /// No length limit applies to the trip fields, unlike the envelope fields that follow.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.lblTripName), ResourceType = typeof(Resources.AppResources))]
        public string TripName { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblTripName), ResourceType = typeof(Resources.AppResources))]
        public string TripDescription { get; set; }
        /// <summary>
        /// Envelope name, search name and description are each capped at 220 characters.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.lblEnvelopeName), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(220)]
        public string EnvelopeName { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblRouteEnvelopeDescription), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(220)]
        public string SearchEnvelopeName { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblRouteEnvelopeDescription), ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(220)]
        public string EnvelopeDescription { get; set; }
        /// <summary>
        /// Source and destination names allow 100 characters, while Route.Origination and
        /// Route.Destination allow 80.
        /// </summary>
        [cTextBoxMaxlength(100)]
        public string SourceName { get; set; }
        [cTextBoxMaxlength(100)]
        public string DestinationName { get; set; }
        public string EnvelopeId { get; set; }


        /// <summary>
        /// Each restriction is a checkbox bool, and an unchecked box posts nothing and binds as
        /// false.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.lblLogistricsRestriction), ResourceType = typeof(Resources.AppResources))]
        public bool LogistricsRestriction { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblWidthRestriction), ResourceType = typeof(Resources.AppResources))]
        public bool WidthRestriction { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblHeightRestriction), ResourceType = typeof(Resources.AppResources))]
        public bool HeightRestriction { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblWeightRestrictionAutomated), ResourceType = typeof(Resources.AppResources))]
        public bool WeightRestriction { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblLengthRestriction), ResourceType = typeof(Resources.AppResources))]
        public bool LengthRestriction { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblCompleteClosureRestriction), ResourceType = typeof(Resources.AppResources))]
        public bool CompleteClosureRestriction { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblOneWayRestriction), ResourceType = typeof(Resources.AppResources))]
        public bool OneWayRestriction { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblCityCountyRoutes), ResourceType = typeof(Resources.AppResources))]
        public bool CityCountyRouteRestriction { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblAgencyRoads), ResourceType = typeof(Resources.AppResources))]
        public bool AgencyRoadsRestriction { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblBridgeRestriction), ResourceType = typeof(Resources.AppResources))]
        public bool BridgeRestriction { get; set; }

        /// <summary>
        /// This flag also binds as false when absent from the post.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.lblFindAlternate), ResourceType = typeof(Resources.AppResources))]
        public bool IsFindAlternate { get; set; }

        [Display(Name = nameof(Resources.AppResources.lblRoutingType), ResourceType = typeof(Resources.AppResources))]
        public string RoutingType { get; set; }

        /// <summary>
        /// A getter-only constant, so binding cannot change it and every read returns false.
        /// </summary>
        public bool ShowRouteMode { get { return false; } }
        /// <summary>
        /// Mode strings carry no validation and are null when not posted.
        /// </summary>
        public string Mode { get; set; }
        public string ManualRoutingMode { get; set; }

        /// <summary>
        /// Restriction rows start as an empty list, so views can enumerate them without a null
        /// check.
        /// </summary>
        List<RouteRestriction> _RouteRestrictionList = new List<RouteRestriction>();
        public List<RouteRestriction> RouteRestrictionList
        {
            get { return _RouteRestrictionList; }
            set { _RouteRestrictionList = value; }
        }
        public NavigationBarVM NavigationBar { get; set; }
        /// <summary>
        /// This is false by default and whenever the post omits it.
        /// </summary>
        public bool IsLoadTripEnvelope { get; set; }
        public string AutomatedRoutingType { get; set; }

        /// <summary>
        /// One route leg. Unlike the outer model, each overall dimension here is a single string
        /// rather than a feet and inches pair.
        /// </summary>
        public class Route
        {
            [Display(Name = nameof(Resources.AppResources.lblTravellingState), ResourceType = typeof(Resources.AppResources))]
            public string TravellingState { get; set; }
            /// <summary>
            /// Origination and Destination are each capped at 80 characters.
            /// </summary>
            [cTextBoxMaxlength(80)]
            [Display(Name = nameof(Resources.AppResources.lblOrigination), ResourceType = typeof(Resources.AppResources))]
            public string Origination { get; set; }
            [cTextBoxMaxlength(80)]
            [Display(Name = nameof(Resources.AppResources.lblDestination), ResourceType = typeof(Resources.AppResources))]
            public string Destination { get; set; }
            /// <summary>
            /// Via route text allows up to 3000 characters, while via points allow 300.
            /// </summary>
            [cTextBoxMaxlength(3000)]
            [Display(Name = nameof(Resources.AppResources.lblViaRoute), ResourceType = typeof(Resources.AppResources))]
           public string ViaRoute { get; set; }
            [cTextBoxMaxlength(300)]
            [Display(Name = nameof(Resources.AppResources.lblViaPoints), ResourceType = typeof(Resources.AppResources))]
            public string ViaPoints { get; set; }
            /// <summary>
            /// The length limit of 8 fits the widest value in range, "99999.99", which is 8
            /// characters. An entry of "0.05" falls below the 0.1 lower bound.
            /// </summary>
            [cTextBoxMaxlength(8)]
            [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [Display(Name = nameof(Resources.AppResources.lblTotalMiles), ResourceType = typeof(Resources.AppResources))]
            [cRange(0.1, 99999.99)]
            public string TotalMiles { get; set; }
            /// <summary>
            /// The F-suffixed bools are checkbox flags that bind as false when not posted.
            /// </summary>
            [Display(Name = nameof(Resources.AppResources.lblRedRoute), ResourceType = typeof(Resources.AppResources))]
            public bool RedRouteF { get; set; }
            [Display(Name = nameof(Resources.AppResources.lblOverWeight), ResourceType = typeof(Resources.AppResources))]
            public bool OverWeightF { get; set; }
            [Display(Name = nameof(Resources.AppResources.lblRoundTrip), ResourceType = typeof(Resources.AppResources))]
            public bool RoundTripF { get; set; }
            [Display(Name = nameof(Resources.AppResources.lblRoundTrip), ResourceType = typeof(Resources.AppResources))]
            public bool InterstateHwyF { get; set; }
            [Display(Name = nameof(Resources.AppResources.lblRoundTrip), ResourceType = typeof(Resources.AppResources))]
            public bool StateHwyF { get; set; }
            [Display(Name = nameof(Resources.AppResources.lblRoundTrip), ResourceType = typeof(Resources.AppResources))]
            public bool CountyHwyF { get; set; }
            [Display(Name = nameof(Resources.AppResources.lblRoundTrip), ResourceType = typeof(Resources.AppResources))]
            public bool LocalHwyF { get; set; }
            /// <summary>
            /// The leg's keys are strings, separate from the outer model's RouteUid and EnvUid.
            /// </summary>
            public string RouteUid { get; set; }
            public string RouteSeqNbr { get; set; }
            public bool LeavingStateF { get; set; }
            public string OverallHeight { get; set; }
            public string OverallWidth { get; set; }
            public string OverallLength { get; set; }
            public string EnvUid { get; set; }
            public string EnvSeqNbr { get; set; }
            public string RouteMode { get; set; }
        }

        /// <summary>
        /// A restriction row made of plain strings with no validation attributes, so binding
        /// applies no checks to it.
        /// </summary>
        public class RouteRestriction
        {
            public string OverallHeight { get; set; }
            public string OverallWidth { get; set; }
            public string OverallLength { get; set; }
            public string OverallWeight { get; set; }
            public string RestrictionName { get; set; }
            public string RestrictionCategory { get; set; }
            public string RestrictionReason { get; set; }
            public string RestrictionDescription { get; set; }
        }
    }
}

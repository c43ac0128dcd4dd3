/*
 * Holds one bridge rate point's form inputs. The numeric values are kept as strings, each limited
 * to 13 characters, filtered to signed decimals and checked against its own range type. The class
 * also carries the direction choices and a list of spans with one selected span's details. It
 * contains no parsing or mapping logic, so turning these strings into numbers is up to the caller.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;

using Utility.Core.Models.OO.RatePoint;
using Utility.Core.Util;

namespace Utility.Core.Models.Routing.Bridge
{
    public class RatePointVM : RoutingBaseViewModel
    {
        /// <summary>
        /// Nullable, so a new instance has no id or sequence number until one is assigned.
        /// </summary>
        public int? RatePointUId { get; set; }
        public int? SeqNbr { get; set; }
        /// <summary>
        /// Stored as text so raw textbox input is kept as typed. Its range is checked by the
        /// ControlRatePoint type, while ImpactFactor, OneLaneDF, TwoLaneDF and OperatingCap each
        /// use their own range type.
        /// </summary>
        [Display(Name = "lblControlRatePoint", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cRange(cRangeAttribute.RangeType.ControlRatePoint)]
        public string ControlRatePoint { get; set; }
        [Display(Name = "lblDirection", ResourceType = typeof(AppResources))]
        public string Direction { get; set; }
        [Display(Name = "lblImpactFactor", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cRange(cRangeAttribute.RangeType.ImpactFactor)]
        public string ImpactFactor { get; set; }
        [Display(Name = "lblOneLaneDF", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cRange(cRangeAttribute.RangeType.OneLaneDF)]
        public string OneLaneDF { get; set; }
        [Display(Name = "lblTwoLaneDF", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cRange(cRangeAttribute.RangeType.TwoLaneDF)]
        public string TwoLaneDF { get; set; }
        [Display(Name = "lblOperatingCapacity", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(13)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cRange(cRangeAttribute.RangeType.OperatingCap)]
        public string OperatingCap { get; set; }
        /// <summary>
        /// Free text limited to 100 characters, with no filter or range.
        /// </summary>
        [Display(Name = "lblEvalutor", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string Evaluator { get; set; }
        /// <summary>
        /// Nullable, like the ids, and only set when the caller assigns it.
        /// </summary>
        public int? RatePointPosition { get; set; }
        /// <summary>
        /// DirectionList and SpanList are not initialized here, so they are null until the caller
        /// fills them.
        /// </summary>
        public List<SelectListItem> DirectionList { get; set; }
        public List<SpanVM> SpanList { get; set; }
        public SpanVM SpanDetails { get; set; }
    }
}

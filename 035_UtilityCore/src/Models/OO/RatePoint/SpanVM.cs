/*
 * Holds one span of a rating-point form: a span length, ten point values Point0 to Point9, and a
 * position. Each numeric entry is a string decorated like the coordinates of the bridge model,
 * with a maximum length, a signed-decimal filter, a Display label from AppResources and a range
 * kind. The two identifiers are nullable ints, so they can be null, which is distinct from 0.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using static Utility.Core.Util.cRangeAttribute;

namespace Utility.Core.Models.OO.RatePoint
{
    public class SpanVM
    {
        public int? SpanUId { get; set; }
        public int? SpanSeqNbr { get; set; }

        /// <summary>
        /// SpanLength allows 11 characters and uses the SpanLength range kind, while each point
        /// allows 18 and shares the SpanPoints kind, so length and points are bounded separately.
        /// </summary>
        [cTextBoxMaxlength(11)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblSpanLength), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanLength)]
        public string SpanLength { get; set; }

        /// <summary>
        /// Point0 through Point9 repeat identical rules and differ only in label key. The points
        /// are separate properties rather than a collection, so adding a point means adding a
        /// property with its own resource label.
        /// </summary>
        [cTextBoxMaxlength(18)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblPoint0), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanPoints)]
        public string Point0 { get; set; }

        [cTextBoxMaxlength(18)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblPoint1), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanPoints)]
        public string Point1 { get; set; }

        [cTextBoxMaxlength(18)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblPoint2), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanPoints)]
        public string Point2 { get; set; }

        [cTextBoxMaxlength(18)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblPoint3), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanPoints)]
        public string Point3 { get; set; }

        [cTextBoxMaxlength(18)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblPoint4), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanPoints)]
        public string Point4 { get; set; }

        [cTextBoxMaxlength(18)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblPoint5), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanPoints)]
        public string Point5 { get; set; }

        [cTextBoxMaxlength(18)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblPoint6), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanPoints)]
        public string Point6 { get; set; }

        [cTextBoxMaxlength(18)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblPoint7), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanPoints)]
        public string Point7 { get; set; }

        [cTextBoxMaxlength(18)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblPoint8), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanPoints)]
        public string Point8 { get; set; }

        [cTextBoxMaxlength(18)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblPoint9), ResourceType = typeof(
           Standard.Resources.AppResources))]
        [cRange(RangeType.SpanPoints)]
        public string Point9 { get; set; }
        /// <summary>
        /// SpanPosition is a string with no attributes, unlike the int BridgePosition of
        /// BridgeDetailsVM, so any text is held and no length, filter or range rule is attached.
        /// </summary>
        public string SpanPosition { get; set; }
    }
}

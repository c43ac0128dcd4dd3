/*
 * Defines the inputs for a weight-group supplement inquiry: account, fleet number, fleet
 * expiration year and month, weight group number and supplement number, plus a grid flag. Every
 * numeric field takes its maximum length from a named member of the max-length enum instead of a
 * literal, so the limits follow that enum's mapping. Range rules come from matching range types,
 * labels are AppResources keys, and nullable types keep blank inputs as null.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.WeightGroup
{
    public class WeightGroupSupplementBaseInquiryVM : BaseViewModel
    {
        /// <summary>
        /// The blank lines between attributes have no effect; all the attributes still apply to the
        /// property below.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Fleet numbers are shown zero-padded to three digits, for example 42 becomes 042.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public short? FleetNo { get; set; }

        /// <summary>
        /// Both the length and the range use the FleetExpirationYear member of their own enums.
        /// </summary>
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]

        public short? FleetExpYear { get; set; }

        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public short? FleetExpMonth { get; set; }

        /// <summary>
        /// Like the other fields, the length is set by the WgtGroupNo enum member, paired with the
        /// range type of the same name.
        /// </summary>
        [Display(Name = "lblWeightGroupNo", ResourceType = typeof(AppResources))]

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.WgtGroupNo)]
        [cRange(cRangeAttribute.RangeType.WgtGroupNo)]
        public int? WgtGroupNo { get; set; }

        /// <summary>
        /// The attribute order differs from the fields above, which has no effect in C#.
        /// </summary>
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }

        /// <summary>
        /// This flag has no attributes and defaults to false.
        /// </summary>
        public bool isDisplayWgtGroupGrid { get; set; }
    }
}

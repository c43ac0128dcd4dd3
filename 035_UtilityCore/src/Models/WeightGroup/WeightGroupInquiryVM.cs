/*
 * Holds the inputs for a weight-group inquiry: account, fleet, fleet expiration year and month,
 * and weight group number with range rules, plus TIN, BN, US DOT number, CVOR and two weight
 * values that have only length and digit filters. The labels are AppResources keys, and the custom
 * attributes carry the length, filter, range and display-format metadata. Nullable numerics leave
 * blank fields null. Two properties have no attributes at all: the grid flag and the vehicle
 * count.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.WeightGroup
{
    public class WeightGroupInquiryVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// The format string {0:000} pads to three digits, so fleet 7 renders as 007 and 123 stays
        /// 123.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(3)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public short? FleetNo { get; set; }

        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(4)]
        public short? FleetExpYear { get; set; }

        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(2)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public short? FleetExpMonth { get; set; }

        /// <summary>
        /// Four digits fit easily in an int here; the range comes from the WgtGroupNo range type.
        /// </summary>
        [Display(Name = "lblWeightGroupNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        [cRange(cRangeAttribute.RangeType.WgtGroupNo)]
        public int? WgtGroupNo { get; set; }

        /// <summary>
        /// TIN is a string here, unlike the int TIN in the WIP models, so leading zeros survive;
        /// the digit filter is its only content rule, with no range.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }
        [Display(Name = "lblBN", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string BN { get; set; }
        /// <summary>
        /// These are int fields capped at nine digits with no range attribute, so only the cap and
        /// the filter limit them.
        /// </summary>
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? USDOTNo { get; set; }
        [Display(Name = "lblcvor", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? CVOR { get; set; }
        /// <summary>
        /// There are no attributes, so this false-by-default flag is never labelled or validated.
        /// </summary>
        public bool isDisplayWgtGroupGrid { get; set; }
        /// <summary>
        /// This nullable count has no label or validation metadata.
        /// </summary>
        public int? NoOfActiveVehiclesw { get; set; }

        /// <summary>
        /// Both weight fields are capped at four digits, so at most 9999, and neither has a range
        /// rule.
        /// </summary>
        [Display(Name = "lblMaxGrossWeight", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? MaxGrossWeight { get; set; }

        [Display(Name = "lblBaseJurWgt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? BaseJurWgt { get; set; }
    }
}

/*
 * Holds the search fields for a work-in-progress lookup by account, TIN, fleet, expiration period
 * and supplement, plus one display flag. Each label is a resource key resolved through
 * AppResources by the Display attribute. The custom attributes attach length, digit-filter and
 * range rules as metadata, which takes effect only where other code reads it. Every numeric field
 * is nullable, so an empty box binds to null rather than to zero.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.WIP
{
    public class FtaxWIPVM : BaseViewModel
    {
        /// <summary>
        /// Nine digits always fit in an int, whose maximum is 2147483647, so the length cap cannot
        /// produce an overflowing value.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// The length comes from the TIN member of the max-length enum rather than from a literal,
        /// so the real cap is set wherever that enum value is mapped.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public int? Tin { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public short? FleetNo { get; set; }

        /// <summary>
        /// The label key is lblLicenseYear, but the range type is the fleet-expiration-year one;
        /// four digits fit in a short, whose maximum is 32767.
        /// </summary>
        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public short? FleetExpYear { get; set; }

        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public short? FleetExpMonth { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }

        /// <summary>
        /// This field and the two after it carry only a label and a 20-character cap, with no digit
        /// filter or range rule.
        /// </summary>
        [Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string FleetType { get; set; }

        [Display(Name = "lblSupplementType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string SupplementType { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string SupplementStatus { get; set; }

        /// <summary>
        /// There are no attributes, so this flag gets no label or validation and is false on a new
        /// instance.
        /// </summary>
        public bool isDisplayWIPGrid { get; set; }
    }
}

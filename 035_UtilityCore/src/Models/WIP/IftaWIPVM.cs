/*
 * Carries the same inputs as FtaxWIPVM for a work-in-progress search: account number, TIN, fleet
 * number, fleet expiration year and month, supplement number, three free-text descriptors and a
 * grid flag. Labels are AppResources keys, and length, digit-only filtering and range checks come
 * from the custom attributes on each property. Numeric inputs are nullable, so a blank field stays
 * null instead of failing to bind or becoming zero.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.WIP
{
    public class IftaWIPVM : BaseViewModel
    {
        /// <summary>
        /// The nine-digit cap stays below the int maximum of 2147483647, so any value that passes
        /// the length rule fits the type.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Unlike the account number, the cap here is chosen through the TIN enum member and not a
        /// fixed number.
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
        /// This uses the lblLicenseYear label with the fleet-expiration-year range; the order of
        /// attributes in C# carries no meaning.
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

        /// <summary>
        /// A three-digit cap gives at most 999, well inside the short range.
        /// </summary>
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }

        /// <summary>
        /// Free-text fields have no digit filter and no range, only the 20-character cap.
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
        /// This flag has no display or validation metadata and defaults to false.
        /// </summary>
        public bool isDisplayWIPGrid { get; set; }
    }
}

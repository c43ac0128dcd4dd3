/*
 * Describes the inputs of a fleet work-in-progress search: account, TIN, fleet number, fleet
 * expiration year and month, supplement number, and three text descriptors, plus a grid flag. The
 * property set matches FtaxWIPVM and IftaWIPVM, except that the year is labelled with
 * lblFleetExpirationYear instead of lblLicenseYear. Labels are AppResources keys, numeric fields
 * are nullable so blanks become null, and the custom attributes attach length, digit-filter and
 * range metadata.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.WIP
{
    public class WIPVM : BaseViewModel
    {
        /// <summary>
        /// The nine-digit limit keeps any accepted value within the int maximum of 2147483647.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// The TIN enum member, not a literal, decides the maximum length.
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
        /// The label key here is lblFleetExpirationYear, which matches its range type.
        /// </summary>
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public short? FleetExpYear { get; set; }

        /// <summary>
        /// Two digits at most, with the range taken from the expiration-month range type.
        /// </summary>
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
        /// The three text fields get a label and a 20-character cap but no filter or range.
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
        /// This has no attributes, so it is never labelled or validated and starts as false.
        /// </summary>
        public bool isDisplayWIPGrid { get; set; }
    }
}

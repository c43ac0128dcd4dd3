/*
 * Models a work-in-progress search keyed by account number, licence id, year and supplement
 * number, with type, supplement type and status text fields and a grid flag. Labels resolve from
 * AppResources keys, and the custom attributes supply length, digit-filter and range metadata per
 * field. Nullable numbers leave an untouched field as null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.WIP
{
    public class LicWIPVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Unlike the account number, no range attribute is attached, so only the nine-digit cap
        /// and the digit filter apply; nine digits still fit in an int.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblLicenseId", ResourceType = typeof(AppResources))]
        public int? LicId { get; set; }

        /// <summary>
        /// The range is the fleet-expiration-year type, even though the label is the generic
        /// lblYear.
        /// </summary>
        [Display(Name = "lblYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public short? Year { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }

        /// <summary>
        /// This shares the 20-character cap of the other text fields and has no filter.
        /// </summary>
        [Display(Name = "lblType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string Type { get; set; }

        [Display(Name = "lblSupplementType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string SupplementType { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string SupplementStatus { get; set; }

        /// <summary>
        /// A plain flag with no attributes; it is false until set.
        /// </summary>
        public bool isDisplayWIPGrid { get; set; }
    }
}

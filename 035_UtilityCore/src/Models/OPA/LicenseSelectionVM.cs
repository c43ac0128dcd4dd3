/*
 * Carries the search fields used to pick a license and supplement, and inherits from
 * BaseViewModel. Every property except the final flag has a Display attribute whose label is
 * looked up in AppResources, using the Name as the resource key. Renaming a key here therefore
 * needs a matching resource entry. The other attributes choose their filter, length, mask or range
 * rule by an enum value rather than by literal numbers.
 */
using System;
using Utility.Core.Util;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
namespace Utility.Core.Models.OPA
{
    public class LicenseSelectionVM : BaseViewModel
    {
        /// <summary>
        /// Declared as int while the other digit inputs are strings, so an unset value reads as 0
        /// rather than null and leading zeros are lost.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int AccountNo { get; set; }

        /// <summary>
        /// Kept as a string despite its range rule, so leading zeros stay in the text.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public string TIN { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DbaName { get; set; }

        /// <summary>
        /// Only a digits filter applies here; unlike SupplementNo, no maximum length is attached.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblLicenseNo", ResourceType = typeof(AppResources))]
        public string LicenseNo { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public string SupplementNo { get; set; }

        /// <summary>
        /// This field and SupplementStatus carry only a label, with no input rules.
        /// </summary>
        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SuppDesc { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public string SupplementStatus { get; set; }

        /// <summary>
        /// Nullable, so a missing date is null rather than DateTime.MinValue; the mask, length,
        /// range and format attributes all act on this one entry.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [Display(Name = "lblSuppEffDate", ResourceType = typeof(AppResources))]
        public DateTime? SuppEffectiveDate { get; set; }

        /// <summary>
        /// Expiry month and year are held as separate strings, each with its own length and range
        /// rule keyed to the fleet expiration types.
        /// </summary>
        [Display(Name = "lblExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public string ExpirationMonth { get; set; }

        [Display(Name = "lblExpiryCcyy", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ExpirationYear { get; set; }

        /// <summary>
        /// A count stored as a string, with a digits filter but no length or range rule.
        /// </summary>
        [Display(Name = "lblNoOfLicense", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string NoOfLicense { get; set; }

        /// <summary>
        /// The only property with no attributes, so it is no labelled input; it is false until set.
        /// </summary>
        public bool IsDisplayLicenseList { get; set; }
    }
}

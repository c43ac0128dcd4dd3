/*
 * Carries the fields of a license supplement search form: account, names, supplement and license
 * identifiers, types, year and expiration parts, TIN, status, two dates and several display flags.
 * Numeric identifiers are nullable value types, while expiration month, expiration year and TIN
 * are strings. Labels come from AppResources through Display, except the supplement effective
 * date, which has a literal name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.LicenseSupplement
{
    public class LicSupplementSearchVM : BaseViewModel
    {
        /// <summary>
        /// Carries the same attribute kinds as Can in the inquiry model, so both forms apply the
        /// AccountNo length and range kinds to the account number.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Shown with the legal-name label although named CustomerName; its length cap comes from
        /// the LegalName max-length kind.
        /// </summary>
        [Display(Name = nameof(AppResources.lblLegalName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string CustomerName { get; set; }

        [Display(Name = nameof(AppResources.lblDbaName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBAName { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblSupplementNo), ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }

        /// <summary>
        /// Capped at nine characters and has no range attribute; 999,999,999 still fits in int.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblLicenseId), ResourceType = typeof(AppResources))]
        public int? LicId { get; set; }

        [Display(Name = nameof(AppResources.lblLicenseType), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string LicenseType { get; set; }

        /// <summary>
        /// A short? here, while ExpirationYear below is a string, though both use the fleet
        /// expiration year range kind.
        /// </summary>
        [Display(Name = nameof(AppResources.lblYear), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public short? Year { get; set; }

        /// <summary>
        /// As a string it keeps a leading zero such as "05" that a numeric type would drop, and an
        /// empty box binds to null.
        /// </summary>
        [Display(Name = nameof(AppResources.lblExpirationMonth), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public string ExpirationMonth { get; set; }

        /// <summary>
        /// Shown with the registration-year label although named ExpirationYear.
        /// </summary>
        [Display(Name = nameof(AppResources.lblRegistrationYear), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ExpirationYear { get; set; }

        /// <summary>
        /// Held as text, so a TIN that starts with 0 keeps every digit; the range attribute is
        /// applied to a string value here.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblTin), ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string Tin { get; set; }

        [Display(Name = nameof(AppResources.lblSupplementType), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string SupplementType { get; set; }

        [Display(Name = nameof(AppResources.lblSupplementStatus), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string SupplementStatus { get; set; }


        /// <summary>
        /// Name has no ResourceType, so this literal label is shown as written in every culture
        /// instead of being looked up in AppResources.
        /// </summary>
        [Display(Name = "Supplement Effective Date")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? suppEffectiveDate { get; set; }

        /// <summary>
        /// Same date attributes as suppEffectiveDate; being nullable, an empty entry binds to null,
        /// and text that fails to parse adds a model-state error.
        /// </summary>
        [Display(Name = nameof(AppResources.lblLastInactiveDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? LastInactiveDate { get; set; }

        /// <summary>
        /// These four members have no attributes, so they get no label or input rules.
        /// </summary>
        public bool isOneRecord { get; set; }
        public string ValueForTree { get; set; }

        public bool isDisplayGrid { get; set; }

        public string licStatus { get; set; }
    }
}

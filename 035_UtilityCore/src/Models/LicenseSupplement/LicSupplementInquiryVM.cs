/*
 * Holds the criteria entered for a license supplement inquiry: account number, license id,
 * registration year, supplement number, DBA and legal names, and USDOT number. Most of these carry
 * a label from AppResources through Display plus length, filter, range or character attributes. A
 * transaction-inquiry flag and a grid flag complete the model.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.LicenseSupplement
{
    public class LicSupplementInquiryVM : BaseViewModel
    {
        /// <summary>
        /// Nullable, so an empty box binds to null rather than 0; it has the same attribute kinds
        /// as AccountNo in the search model, under a different name.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? Can { get; set; }

        /// <summary>
        /// A nine-character cap fits in int: 999,999,999 is below int.MaxValue of 2,147,483,647, so
        /// any value of that length converts without overflow.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblLicenseId), ResourceType = typeof(AppResources))]
        public int? LicId { get; set; }

        /// <summary>
        /// Four digits fit in a short, since 9999 is under 32,767; the range kind reused here is
        /// the one named for fleet expiration years.
        /// </summary>
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblRegistrationYear), ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? RegistrationYear { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblSupplementNo), ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }

        [Display(Name = nameof(AppResources.lblDbaName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericSpaceValidator]
        public string DbaName { get; set; }

        [Display(Name = nameof(AppResources.lblCustomerName), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericBusinessNameValidator]
        public string LegalName { get; set; }

        /// <summary>
        /// Same nine-character bound as LicId, so 999,999,999 again fits in int, with a USDOT range
        /// kind added.
        /// </summary>
        [Display(Name = nameof(AppResources.lblUSDotNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public int? USDOTNo { get; set; }

        /// <summary>
        /// Non-nullable, so when no value is posted it stays false.
        /// </summary>
        [Display(Name = nameof(AppResources.lblIsTransactionInquiry), ResourceType = typeof(AppResources))]
        public bool IsTransactionInquiry { get; set; }

        /// <summary>
        /// Has no attributes, so it gets no label or input rules.
        /// </summary>
        public bool isDisplayGrid { get; set; }
    }
}

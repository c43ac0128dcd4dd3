/*
 * Holds the fields of a fuel tax location search and detail form as a view model built on
 * BaseViewModel, with no logic of its own. Each input property carries attributes: a Display name
 * that is a resource key looked up on AppResources, and custom attributes for text filter, maximum
 * length, input mask and range, whose argument picks the rule either by a named type or by a
 * literal length. Dropdown choices travel as a list of SelectListItem beside the chosen value, and
 * addresses and comments are held as nested view models. Nothing here sets a default, so every
 * list and nested model is null until a caller fills it.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.FTAXLocation
{
    public class LocationSearchVM : BaseViewModel
    {
        /// <summary>
        /// AccountNo is a nullable int here, while the reprint models keep it as a string; with
        /// int?, a blank field binds to null rather than to zero.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }


        /// <summary>
        /// TIN, LocationNo and USDOTNo stay strings even though each is filtered to numbers and
        /// carries a range attribute, so leading zeros in the typed text are kept.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string CustomerName { get; set; }


        [Display(Name = "lblLocationNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LocationNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.LocationNo)]
        public string LocationNo { get; set; }


        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }

        /// <summary>
        /// DBA and ConatactName use a literal length of 55 instead of a named length type; the same
        /// 55 is used for the three name parts further down.
        /// </summary>
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string DBA { get; set; }

        [Display(Name = "lblContactName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string ConatactName { get; set; }

        /// <summary>
        /// LicenseStatus holds the chosen code, and LicenseStatusList holds the dropdown options as
        /// SelectListItem entries; neither the list nor LicenseStatusDesc has any attributes.
        /// </summary>
        [Display(Name = "lblLicenseStatus", ResourceType = typeof(AppResources))]
        public string LicenseStatus { get; set; }

        public string LicenseStatusDesc { get; set; }
        public List<SelectListItem> LicenseStatusList { get; set; }

        /// <summary>
        /// Carries no attributes, so nothing on the model checks it; the same holds for
        /// OldStatusEffectiveDate.
        /// </summary>
        public string OldLicenseStatus { get; set; }

        /// <summary>
        /// The dates are held as text and stacked with a date length, a date mask, a mask length
        /// check, a format check and a date range, so badly formed input reaches these attributes
        /// as text rather than failing to bind to a date type.
        /// </summary>
        [Display(Name = "lblLicenseEffectiveDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string LicenseEffDate { get; set; }


        [Display(Name = "lblFleetExpDt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string LicenseExpDate { get; set; }


        [Display(Name = "lblStatusEffDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string StatusEffectiveDate { get; set; }

        public string OldStatusEffectiveDate { get; set; }

        /// <summary>
        /// Only PrimaryPhone adds the numbers filter; AlternatePhone and FaxNo share its phone mask
        /// and 12-character limit without it.
        /// </summary>
        [Display(Name = "lblBusinessPhone", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]
        public string PrimaryPhone { get; set; }

        [Display(Name = "lblCellNo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]
        public string AlternatePhone { get; set; }

        /// <summary>
        /// The extension has no Display attribute, unlike the phone it goes with, and allows at
        /// most 5 characters.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(5)]
        public string PrimaryPhoneExt { get; set; }

        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]
        public string FaxNo { get; set; }

        /// <summary>
        /// A plain bool, so an unchecked or missing value binds to false.
        /// </summary>
        [Display(Name = "chkElectornicFiler", ResourceType = typeof(AppResources))]
        public bool ElectronicFiler_F { get; set; }

        [cTextBoxMaxlength(120)]
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string EmailAddress { get; set; }

        [Display(Name = "lblCarrierType", ResourceType = typeof(AppResources))]
        public string CarrierType { get; set; }



        public List<AddressVM> Addressess { get; set; }
        [Display(Name = "lblLiabilityDt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string LiabilityDate { get; set; }
        public string LastUpdUserId { get; set; }
        /// <summary>
        /// LastUpdTs carries a date-time mask but, unlike the date fields, no length, format or
        /// range attributes.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime)]
        public string LastUpdTs { get; set; }

        [Display(Name = "lblOfficeId", ResourceType = typeof(AppResources))]
        public string OfficeId { get; set; }
        public bool IsInquiry { get; set; }
        [cTextBoxMaxlength(55)]
        public string FirstName { get; set; }
        [cTextBoxMaxlength(55)]
        public string LastName { get; set; }
        [cTextBoxMaxlength(55)]
        public string MiddleName { get; set; }
        [cTextBoxMaxlength(3)]
        public string NameSuffix { get; set; }


        public string HdnAddressString { get; set; }
        public string HdnPhyAddValidate { get; set; }
        public string HdnMailAddValidate { get; set; }
        /// <summary>
        /// commentsVM1 nests a CommentsVM, so its properties bind under the commentsVM1 prefix.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }
        public bool isDisplayCustGrid { get; set; }
    }
}

/*
 * Carries the fields of an authority transfer form: the two account numbers AccountNo and
 * FromAccountNo, names and carrier identifiers, supplement and expiration fields, and a list of
 * licenses. Each form field declares its label key and input rules through attributes. The nested
 * License class describes one row of that list, with a bool IsSelect per row. Two display flags
 * and CurrentPage hold page state alongside the form data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OPA
{
    public class TransferAuthoritySelectionVM : BaseViewModel
    {
        /// <summary>
        /// Unlike the string account fields of the search models, this is a non-nullable int. A
        /// field that is not posted leaves 0, and a blank posted value adds a model state error
        /// rather than binding null. FromAccountNo below behaves the same way.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int AccountNo { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Display(Name = "lblFromAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int FromAccountNo { get; set; }

        /// <summary>
        /// Has no Display attribute, so its label falls back to the property name rather than a
        /// resource string.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public String RegistrantName { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public String LegalName { get; set; }

        /// <summary>
        /// Has a label but no length cap, unlike LegalName above.
        /// </summary>
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public String DBAName { get; set; }

        /// <summary>
        /// Only the Numbers filter applies, so this model sets no length or range cap on it.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblLicenseNo", ResourceType = typeof(AppResources))]
        public String LicenseNo { get; set; }

        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public string TIN { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public String USDOTNo { get; set; }

        /// <summary>
        /// A four-digit year fits in short, and the nullable type binds a blank box to null.
        /// ExpirationYear further down holds a year as a string with the same attributes, so the
        /// two bind differently. This one adds a model state error for text it cannot convert,
        /// while that one keeps whatever was typed.
        /// </summary>
        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? LicenseYear { get; set; }

        /// <summary>
        /// Kept as a string, unlike the short? SupplementNo of the reprint model, so leading zeros
        /// are preserved and binding does no numeric conversion.
        /// </summary>
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public String SupplementNo { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public String SuppDesc { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public String SupplementStatus { get; set; }

        /// <summary>
        /// Typed as DateTime?, so model binding must be able to parse the posted text as a date.
        /// Text it cannot convert adds a model state error and leaves the property null, and a
        /// blank box also binds null.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [Display(Name = "lblSuppEffDate", ResourceType = typeof(AppResources))]
        public DateTime? SuppEffectiveDate { get; set; }

        [Display(Name = "lblExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public String ExpirationMonth { get; set; }

        [Display(Name = "lblExpiryCcyy", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public String ExpirationYear { get; set; }

        public bool IsDisplayLicenseList { get; set; }
        public String CurrentPage { get; set; }

        #region License Array

        /// <summary>
        /// The backing field starts at false, which is also the default for bool, so the property
        /// behaves just as an auto-property would.
        /// </summary>
        private bool isDisplayLicListBtn = false;

        public bool IsDisplayLicListBtn
        {
            get { return isDisplayLicListBtn; }
            set { isDisplayLicListBtn = value; }
        }

        /// <summary>
        /// Has no initializer, so it is null until assigned, and a view that iterates it needs a
        /// null check. To post the rows back, the form needs indexed field names such as
        /// LicenseList[0].IsSelect so binding can rebuild the list.
        /// </summary>
        public List<License> LicenseList { get; set; }

        /// <summary>
        /// Every value in a row except IsSelect is a string, so IDs, years and supplement numbers
        /// reach the view as text without conversion.
        /// </summary>
        public class License
        {
            public bool IsSelect { get; set; }
            public String LicenseId { get; set; }
            public String LicenseType { get; set; }
            public String Can { get; set; }
            public String ExpirationYear { get; set; }
            public String LicenseString { get; set; }
            public String SuppNbr { get; set; }
        }

        #endregion
    }
}

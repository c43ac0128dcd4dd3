/*
 * Holds the editable details of a location: identifiers, name, dates, region, office type,
 * business-day hours, cash drawer amount, contact data, printer, business unit, county and address
 * parts, plus fields for a user such as id, name, role, status and type. SelectListItem lists
 * supply dropdown options next to many of these values, and a list of AddressVM entries holds
 * addresses. Apart from two bools, the scalar values are strings, so length, character and range
 * limits come from the attributes rather than from the property types.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Core.Models.Address;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Location
{
    public class LocationVM : BaseViewModel
    {
        /// <summary>
        /// Capped at six characters, while UpdateLocId below has no attribute at all.
        /// </summary>
        [cTextBoxMaxlength(6)]
        public string LocationId { get; set; }

        public string UpdateLocId { get; set; }

        /// <summary>
        /// None of the lists in this class has an initializer, so each is null until assigned; code
        /// that enumerates one must set it or check it first.
        /// </summary>
        public List<SelectListItem> LocationList { get; set; }

        [cTextBoxMaxlength(30)]
        [cIsAlphaNumericSpaceValidator]
        [Display(Name = nameof(AppResources.lblLocationName), ResourceType = typeof(AppResources))]
        public string LocationName { get; set; }

        /// <summary>
        /// A plain string with a 30-character cap and no mask or date validators, unlike
        /// ExpiryDate.
        /// </summary>
        [cTextBoxMaxlength(30)]
        public string EffectiveDate { get; set; }

        /// <summary>
        /// Kept as a string, so model binding does no DateTime parsing; the mask, format and range
        /// attributes are what check the text.
        /// </summary>
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaxlength(10)]
        [Display(Name = nameof(AppResources.lblExpirationDate), ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public string ExpiryDate { get; set; }

        [cTextBoxMaxlength(20)]
        public string Region { get; set; }

        public List<SelectListItem> RegionList { get; set; }

        public string OfficeType { get; set; }

        public List<SelectListItem> OfficeTypeList { get; set; }

        public string WeekdayStart { get; set; }

        public List<SelectListItem> WeekdayStartList { get; set; }


        /// <summary>
        /// Eight characters, with the digits and the colon as the custom character set, fit a time
        /// such as 17:30:00.
        /// </summary>
        [cTextBoxMaxlength(8)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.CustomValidCharacters, "1234567890:")]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.TimeSpan)]
        public string BusinessdayCloseTime { get; set; }


        /// <summary>
        /// Same limits as the close time, so a start such as 08:00:00 uses all eight characters.
        /// </summary>
        [cTextBoxMaxlength(8)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.CustomValidCharacters, "1234567890:")]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.TimeSpan)]
        public string BusinessdayStartTime { get; set; }

        /// <summary>
        /// The cap of ten matches the widest allowed value, 9999999.99, which is exactly ten
        /// characters: seven digits, a point and two decimals.
        /// </summary>
        [cTextBoxMaxlength(10)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cRange(0d, 9999999.99)]
        [Display(Name = nameof(AppResources.lblCashDrawerInitAmt), ResourceType = typeof(AppResources))]
        public string CashdrawerInitAmt { get; set; }

        public string DenReq { get; set; }
        public List<SelectListItem> DenReqList { get; set; }

        [cTextBoxMaxlength(7)]
        public string WeekDays { get; set; }

        [cTextBoxMaxlength(50)]
        [cIsAlphaNumericSpaceValidator]
        [Display(Name = nameof(AppResources.lblContactName), ResourceType = typeof(AppResources))]
        public string ContactName { get; set; }

        /// <summary>
        /// The length cap comes from the shared Email kind, and no format validator is applied in
        /// this class.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { get; set; }


        /// <summary>
        /// Relies on the phone mask and the mask-length validator, with no max-length attribute.
        /// </summary>
        [Display(Name = nameof(AppResources.lblPhoneNo), ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        public string PhoneNo { get; set; }

        [cTextBoxMaxlength(100)]
        public string Printer { get; set; }

        [cTextBoxMaxlength(100)]
        public string CheckHoliday { get; set; }


        /// <summary>
        /// Held as a string under the Numbers filter with an eight-character cap; BuNumberList at
        /// the end holds the option items.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(8)]
        public string BUNumber { get; set; }

        [cTextBoxMaxlength(50)]
        [cIsAlphaNumericSpaceValidator]
        [Display(Name = nameof(AppResources.lblCountyName), ResourceType = typeof(AppResources))]
        public string CountyName { get; set; }

        [cTextBoxMaxlength(50)]
        public string LocationStreet { get; set; }

        public string LocationJurisdiction { get; set; }
        public List<SelectListItem> LocationJurisdictionList { get; set; }

        /// <summary>
        /// Nine characters under the Numbers filter; as a string, a ZIP code with a leading zero
        /// keeps it.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string LocationZip { get; set; }

        [cTextBoxMaxlength(30)]
        public string LocationCity { get; set; }

        [cTextBoxMaxlength(40)]
        public string LocationCounty { get; set; }


        /// <summary>
        /// Non-nullable, so it is false unless set.
        /// </summary>
        public bool IsDisplayGrid { get; set; }

        public string District { get; set; }
        public List<SelectListItem> DistrictList { get; set; }

        public string BankCode { get; set; }
        public List<SelectListItem> BankCodeList { get; set; }

        public List<AddressVM> Addressess { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string UserId { get; set; }

        [cTextBoxMaxlength(50)]
        [cIsAlphaNumericSpaceValidator]
        [Display(Name = nameof(AppResources.lblUserName), ResourceType = typeof(AppResources))]
        public string UserName { get; set; }

        /// <summary>
        /// RoleId, Status and UserType have no attributes, so they get no label or input limits.
        /// </summary>
        public string RoleId { get; set; }

        public string Status { get; set; }

        public string UserType { get; set; }

        /// <summary>
        /// Defaults to false when the value is not posted.
        /// </summary>
        public bool IsSuperUser { get; set; }


        public List<SelectListItem> BuNumberList { get; set; }
    }
}

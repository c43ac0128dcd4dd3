/*
 * Holds the search criteria and dropdown data for the application inquiry form: account, carrier
 * and permit numbers, names, permit and status choices, vehicle identifiers, two date ranges,
 * route endpoints, overall dimensions and weight. Every criterion is a string, so bound input is
 * kept as typed and any conversion to numbers or dates happens in the code that reads the model.
 * Each dropdown is a trio of a List<SelectListItem> of options, the selected value and a companion
 * Desc string. Labels come from AppResources through Display attributes, and input rules are
 * declared with the c-prefixed attributes from Utility.Core.Util.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
namespace Utility.Core.Models.OO.Inquiry
{
    public class ApplicationInquirySearchVM : OOBaseViewModel
    {
        /// <summary>
        /// Display resolves the label by reading the static property named lblAccountNo on
        /// AppResources, so that key must exist there or reading the label throws.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        /// <summary>
        /// Kept as a string, so leading zeros typed into the field survive model binding.
        /// </summary>
        [Display(Name = "lblUsdot", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOT { get; set; }

        /// <summary>
        /// Carries the same three rule attributes as AccountNo, only listed in a different order.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        /// <summary>
        /// LegalName and DBAName carry only a length limit, with no character filter or range
        /// attribute, so punctuation and spaces are allowed by the attributes shown.
        /// </summary>
        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBAName { get; set; }

        /// <summary>
        /// No initializer, so this option list stays null until something assigns it, unlike the
        /// lists in PermitDefInquirySearchVM that start empty; the same holds for every other
        /// List&lt;SelectListItem&gt; in this class.
        /// </summary>
        public List<SelectListItem> PermitVWATypeList { get; set; }
        [Display(Name = "lblPermitVWAType", ResourceType = typeof(AppResources))]
        public string PermitVWAType { get; set; }
        /// <summary>
        /// Has no Display or rule attributes, so it adds no label or input rule to the form; the
        /// other Desc strings are the same.
        /// </summary>
        public string PermitVWATypeDesc { get; set; }

        /// <summary>
        /// Numeric text capped and ranged by the ApplicationNo rule types.
        /// </summary>
        [Display(Name = "lblAppNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.ApplicationNo)]
        [cRange(cRangeAttribute.RangeType.ApplicationNo)]
        public string ApplicationNo { get; set; }

        public List<SelectListItem> ApplicationStatusList { get; set; }
        [Display(Name = "lblAppStatus", ResourceType = typeof(AppResources))]
        public string ApplicationStatus { get; set; }
        public string ApplicationStatusDesc { get; set; }

        public List<SelectListItem> IssuedLocationList { get; set; }

        [Display(Name = "lblIssuedLocation", ResourceType = typeof(AppResources))]
        public string IssuedLocation { get; set; }
        public string IssuedLocationDesc { get; set; }

        /// <summary>
        /// The label comes from the lblPermitVCENo key rather than a key matching the property
        /// name, so renaming the property leaves the label unchanged.
        /// </summary>
        [Display(Name = "lblPermitVCENo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string PermitVWANO { get; set; }

        public List<SelectListItem> PermitVWAStatusList { get; set; }
        [Display(Name = "lblPermitVCEStatus", ResourceType = typeof(AppResources))]
        public string PermitVWAStatus { get; set; }
        public string PermitVWAStatusDesc { get; set; }

        /// <summary>
        /// The year reuses the FleetExpirationYear length and range rules rather than a rule type
        /// of its own.
        /// </summary>
        [Display(Name = "lblPermitYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string PermitYear { get; set; }

        public List<SelectListItem> LoadCodeList { get; set; }

        [Display(Name = "lblLoadCode", ResourceType = typeof(AppResources))]
        public string LoadCode { get; set; }
        public string LoadCodeDesc { get; set; }

        public List<SelectListItem> PermitSubtypeList { get; set; }
        [Display(Name = "lblPermitSubtype", ResourceType = typeof(AppResources))]
        public string PermitSubtype { get; set; }
        public string PermitSubTypeDesc { get; set; }

        [Display(Name = "lblVehiclePlateNumber", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        public string VehiclePlateNumber { get; set; }

        /// <summary>
        /// The travel dates are held as text; the mask, mask-length and date-format attributes are
        /// the only checks declared here, and nothing in this class compares FromPermitTravelDate
        /// with ToPermitTravelDate.
        /// </summary>
        [Display(Name = "lblFromPermitTravelDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string FromPermitTravelDate { get; set; }

        [Display(Name = "lblToPermitTravelDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string ToPermitTravelDate { get; set; }

        /// <summary>
        /// The issued-date range uses the same five attributes as the travel dates, so a change to
        /// one date rule set should usually be applied to all four fields.
        /// </summary>
        [Display(Name = "lblIssuedFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IssuedFromDate { get; set; }

        [Display(Name = "lblIssuedToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IssuedToDate { get; set; }

        /// <summary>
        /// Limited to the AlphaNumeric filter type, so letters and digits are the allowed character
        /// classes.
        /// </summary>
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        public string Vin { get; set; }

        /// <summary>
        /// Allowed characters are the upper- and lower-case letters, the digits, '@', '#', space
        /// and '-'; allowing another character means editing this literal.
        /// </summary>
        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789@# -")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        public string UnitNo { get; set; }

        /// <summary>
        /// These three flags default to false until set.
        /// </summary>
        public bool IsDisplayGrid { get; set; }
        public bool IsDisplayAccountGrid { get; set; }
        public bool IsShowRefinements { get; set; }


        /// <summary>
        /// Uses the integer overload with a fixed 80-character limit instead of a MaxLengthType
        /// entry; Destination does the same.
        /// </summary>
        [cTextBoxMaxlength(80)]
        [Display(Name = "lblOrigin", ResourceType = typeof(AppResources))]
        public string Origin { get; set; }

        [cTextBoxMaxlength(80)]
        [Display(Name = "lblDestination", ResourceType = typeof(AppResources))]
        public string Destination { get; set; }

        /// <summary>
        /// Each dimension is split into a feet field using the FleetNo rules and an inches field
        /// using the Inch rules, so a length of 10 ft 6 in arrives as "10" in OverallLengthFt and
        /// "6" in OverallLengthIn.
        /// </summary>
        [Display(Name = "lblOverLengthFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string OverallLengthFt { get; set; }

        [Display(Name = "lblOverallLengthIn", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallLengthIn { get; set; }

        [Display(Name = "lblOverallWidthFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string OverallWidthFt { get; set; }

        [Display(Name = "lblOverallWidthIn", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallWidthIn { get; set; }

        [Display(Name = "lblOverallHeightFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public string OverallHeightFt { get; set; }

        [Display(Name = "lblOverallHeightIn", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallHeightIn { get; set; }

        /// <summary>
        /// Unlike the dimension fields it has no cRange attribute, and its label key
        /// lblOverallWeight does not match the property name.
        /// </summary>
        [Display(Name = "lblOverallWeight", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.RequestedWeight)]
        public string TotalWeightRequested { get; set; }
    }
}

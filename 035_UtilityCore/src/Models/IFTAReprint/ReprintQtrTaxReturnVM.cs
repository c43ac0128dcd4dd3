/*
 * Holds the form state for reprinting a quarterly tax return: identifiers, fuel type, return
 * quarter and return year, each with an options list, plus delivery details and two flags. Fuel
 * type, quarter and year each appear twice, as a normal field and a nullable ForBlank twin under
 * the same label key. Each twin is a separate property, so the two are bound and stored
 * independently. The constructor applies the same single-fleet default as the other reprint
 * models.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Resources = Utility.Standard.Resources;

namespace Utility.Core.Models.IFTAReprint
{
    /// <summary>
    /// ADA-13937 implementation
    /// CR007: Reprint > Quarterly Tax Return
    /// </summary>
    public class ReprintQtrTaxReturnVM:BaseViewModel
    {
        /// <summary>
        /// FleetNo becomes "1" only when the constant is exactly "Y"; otherwise it stays null until
        /// a value is bound.
        /// </summary>
        public ReprintQtrTaxReturnVM()
        {
            if (Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
                FleetNo = "1";
        }

        [Display(Name = "lblAccountNo", ResourceType = typeof(Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }
        [Display(Name = "lblTin", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }
        [Display(Name = "lblFleetNo", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)] // 15786: Alpha Numeric issue
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }


        [Display(Name = "lblFuelType", ResourceType = typeof(Resources.AppResources))]
        public string FuelType { get; set; }
        /// <summary>
        /// FuelTypeForBlank shares the lblFuelType key with FuelType, so both render the same label
        /// text. The values are stored separately, and nothing here copies one into the other.
        /// </summary>
        [Display(Name = "lblFuelType", ResourceType = typeof(Resources.AppResources))]
        public string? FuelTypeForBlank { get; set; }
        public List<SelectListItem> FuelTypeList { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(Resources.AppResources))]
        public string ReturnQtr { get; set; }
        /// <summary>
        /// ReturnQtrForBlank is the quarter twin and has no rules beyond its label.
        /// </summary>
        [Display(Name = "lblReturnQtr", ResourceType = typeof(Resources.AppResources))]
        public string? ReturnQtrForBlank { get; set; }
        public List<SelectListItem> ReturnQtrList { get; set; }
        /// <summary>
        /// ReturnYear is typed text with a four-character limit and the Numbers filter but no range
        /// attribute. ReturnYearList exists beside it, so the year may also come from a list of
        /// options.
        /// </summary>
        [Display(Name = "lblReturnYear", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string ReturnYear { get; set; }
        /// <summary>
        /// ReturnYearForBlank repeats ReturnYear's length and filter rules and likewise has no
        /// range check.
        /// </summary>
        [Display(Name = "lblReturnYear", ResourceType = typeof(Resources.AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string? ReturnYearForBlank { get; set; }
        public List<SelectListItem> ReturnYearList { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(Resources.AppResources))]
        public string ElectronicDeliveryType { get; set; }
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }
        [cTextBoxMaxlength(120)]
        public string EmailId { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(Resources.AppResources))]
        public string FaxNo { get; set; }
        /// <summary>
        /// isSelectCustomer takes its label from lblSelectCarrier. The isBlankRenewalNotice flag
        /// below uses lblBlankReport here, a different key from the same-named flag in the renewal
        /// notice model.
        /// </summary>
        [Display(Name = "lblSelectCarrier", ResourceType = typeof(Resources.AppResources))]
        public bool isSelectCustomer { get; set; }
        [Display(Name = "lblBlankReport", ResourceType = typeof(Resources.AppResources))]
        public bool isBlankRenewalNotice { get; set; }

        /// <summary>
        /// Printer and sender_button have no attributes, and ShowResultGrid defaults to false.
        /// </summary>
        public string Printer { get; set; }
        public string sender_button { get; set; }
        public bool ShowResultGrid { get; set; }
    }
}

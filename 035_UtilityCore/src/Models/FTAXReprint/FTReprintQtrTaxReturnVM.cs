/*
 * Holds the search and output fields of a quarterly return reprint form: account, TIN and location
 * numbers, fuel type, quarter, year, delivery type, email and printer. Fuel type, quarter and year
 * each appear twice, once plain and once with a ForBlank suffix, and each pair shares one label
 * and one SelectListItem list for its options. The two check box fields are plain bools, so
 * unchecked boxes bind to false.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.FTAXReprint
{
    public class FTReprintQtrTaxReturnVM : BaseViewModel
    {
        /// <summary>
        /// AccountNo is a string here, unlike the int? in the location search model, so the digits
        /// stay as the typed text.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }


        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }


        [Display(Name = "lblLocationNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LocationNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.LocationNo)]
        public string LocationNo { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }
        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelTypeForBlank { get; set; }
        public List<SelectListItem> FuelTypeList { get; set; }
        

        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string ReturnQtr { get; set; }
        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string ReturnQtrForBlank { get; set; }
        public List<SelectListItem> ReturnQtrList { get; set; }

        /// <summary>
        /// Both year fields use a literal length of 4 with a numbers filter, whereas
        /// FTReprintTaxReturn limits its year by a named length and range type; a value such as
        /// 1234 fits and 12345 does not.
        /// </summary>
        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ReturnYear { get; set; }
        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ReturnYearForBlank { get; set; }
        public List<SelectListItem> ReturnYearList { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElectronicDeliveryType { get; set; }
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }
        [cTextBoxMaxlength(120)]
        public string EmailId { get; set; }
        [Display(Name = "lblSelectCarrier", ResourceType = typeof(AppResources))]
        public bool isSelectCustomer { get; set; }
        [Display(Name = "lblBlankReport", ResourceType = typeof(AppResources))]
        public bool isBlankRenewalNotice { get; set; }

        /// <summary>
        /// Printer and sender_button carry no attributes, so their values are whatever the form
        /// posts.
        /// </summary>
        public string Printer { get; set; }

        public string sender_button { get; set; }
        public bool ShowResultGrid { get; set; }
    }
}

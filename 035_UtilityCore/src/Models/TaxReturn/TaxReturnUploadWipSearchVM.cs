/*
 * Collects the criteria for the tax-return upload WIP search. The account and third-party account
 * numbers are int?, and year, quarter and fuel type are picked from dropdown lists; a TIN and a
 * fleet number complete the criteria. ShowResultGrid is a plain flag, false by default, that the
 * view can use to decide whether to draw results.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.TaxReturn
{
    public class TaxReturnUploadWipSearchVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// ThirdPartyAccountNo repeats every AccountNo rule, so both numbers share one length and
        /// range definition. Both stay null when left blank.
        /// </summary>
        [Display(Name = "lblThirdPartyAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? ThirdPartyAccountNo { get; set; }

        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        public string ReturnYear { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> ReturnYearList { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string Qtr { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> QtrList { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> FuelTypeList { get; set; }

        /// <summary>
        /// TIN stays a string so leading zeros survive. The account numbers are parsed as integers
        /// and would drop them, turning "0012" into 12.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        public bool ShowResultGrid { get; set; }

        /// <summary>
        /// FleetNo is a string here, as in TaxReturnInquiryVM. Unlike that model and
        /// TaxReturnPaymentSearchVM, this one has no constructor that presets it, so FleetNo stays
        /// null even when ONE_IFTA_FLEET_ONLY is "Y".
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }

    }// TaxReturnUploadWipSearchVM
}// Models.TaxReturn name space

/*
 * Holds the inputs of a tax return reprint form: account, TIN and location numbers, fuel type,
 * quarter, year and amendment number, plus delivery type, email and printer. It follows the
 * quarterly reprint model but has no ForBlank fields or check boxes and adds AmendmentNo. Each
 * dropdown value sits beside its SelectListItem list, and all the lists are null until a caller
 * fills them.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.FTAXReprint
{
   public class FTReprintTaxReturn : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }


        /// <summary>
        /// TIN and LocationNo carry the same rules as in the sibling models, only listed in another
        /// order.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string TIN { get; set; }


        [Display(Name = "lblLocationNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.LocationNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LocationNo)]
        public string LocationNo { get; set; }

        [Display(Name = "lblFuelType", ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }
        public List<SelectListItem> FuelTypeList { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElectronicDeliveryType { get; set; }
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }

        [Display(Name = "lblReturnQtr", ResourceType = typeof(AppResources))]
        public string ReturnQtr { get; set; }
        public List<SelectListItem> ReturnQtrList { get; set; }

        /// <summary>
        /// ReturnYear takes its length and range from the FleetExpirationYear types rather than a
        /// literal 4, so changing those types changes this field too.
        /// </summary>
        [Display(Name = "lblReturnYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ReturnYear { get; set; }
        public List<SelectListItem> ReturnYearList { get; set; }

        /// <summary>
        /// AmendmentNo is filtered to numbers and capped at 2 characters, so values up to 99 fit.
        /// </summary>
        [Display(Name = "lblAmendmentNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(2)]
        public string AmendmentNo { get; set; }
        [cTextBoxMaxlength(120)]
        public string EmailId { get; set; }

        public string Printer { get; set; }
        public string sender_button { get; set; }
        public bool ShowResultGrid { get; set; }
    }
}

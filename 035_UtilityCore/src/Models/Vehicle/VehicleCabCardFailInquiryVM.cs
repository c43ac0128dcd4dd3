/*
 * Holds the criteria form for a cab card failure inquiry by account, fleet, expiration year and
 * month, supplement and error code. Every key is a string marked numbers-only, with matching
 * length and range categories. The error code is picked from CabCartErrorCodeList, and
 * isDisplayGrid is a display flag for results.
 */
using Utility.Core.Util;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.Vehicle
{
    public class VehicleCabCardFailInquiryVM : BaseViewModel
    {
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblAccountNo))]
        public string AccountNbr { get; set; }

        /// <summary>
        /// The 000 pattern zero-pads a number to three digits, so 12 is shown as 012.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblFleetNo))]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public string FleetNbr { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblFleetExpirationYear))]
        public string FleetExpirationYear { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblSupplementNo))]
        public string SupplementNbr { get; set; }

        /// <summary>
        /// CabCartErrorCode holds the chosen list value, and CabCartErrorCodeList is null until a
        /// caller fills it.
        /// </summary>
        public string CabCartErrorCode { get; set; }

        public List<SelectListItem> CabCartErrorCodeList { get; set; }

        public bool isDisplayGrid { get; set; }
        /// <summary>
        /// The expiration month is declared after isDisplayGrid rather than next to the year. It
        /// still carries the same numbers filter, length and range attributes as the other keys.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(ResourceType = typeof(AppResources), Name = nameof(AppResources.lblFleetExpirationMonth))]
        public string FleetExpMonth { get; set; }
    }
}

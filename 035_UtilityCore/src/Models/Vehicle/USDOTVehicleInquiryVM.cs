/*
 * Holds the criteria form for looking up vehicles by USDOT number and fleet expiration year and
 * month, with a status drop-down. IsDisplayGrid controls whether results are shown.
 */
using Utility.Core.Util;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.Vehicle
{
    public class USDOTVehicleInquiryVM : BaseViewModel
    {
        /// <summary>
        /// SelectedVehStatus receives the value chosen from VehStatusList, and the list is null
        /// until a caller fills it.
        /// </summary>
        public string SelectedVehStatus { get; set; }
        public List<SelectListItem> VehStatusList { get; set; }
        /// <summary>
        /// Each of the three text inputs carries a numbers filter, a length category and a range
        /// category of matching name.
        /// </summary>
        [Display(Name = nameof(AppResources.lblUsdot), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOT { get; set; }

        [Display(Name = nameof(AppResources.lblFleetExpirationYear), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string FleetExpYear { get; set; }

        [Display(Name = nameof(AppResources.lblFleetExpirationMonth), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public string FleetExpMonth { get; set; }

        public bool IsDisplayGrid { get; set; }
    }
}

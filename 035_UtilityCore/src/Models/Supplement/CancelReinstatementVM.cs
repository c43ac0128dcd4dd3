/*
 * Holds the search criteria for the cancel-or-reinstatement screen: an account number plus a fleet
 * number with its expiration year and month. Each is a string with the same label and input
 * attributes as in CancelReinstatementDetailsVM. isDisplayGrid is a plain flag that a controller
 * or view can set to decide whether the result grid is shown. It defaults to false, so a newly
 * built model shows no grid.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.Supplement
{
    public class CancelReinstatementVM : BaseViewModel
    {
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNbr { get; set; }

        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public string FleetExpYear { get; set; }

        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public string FleetExpMonth { get; set; }

        /// <summary>
        /// selectedString has no attributes and stays null until a caller or the model binder sets
        /// it.
        /// </summary>
        public string selectedString { get; set; }
        public bool isDisplayGrid { get; set; }
    }
}

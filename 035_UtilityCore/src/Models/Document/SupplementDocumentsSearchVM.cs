/*
 * Holds search criteria for supplement documents: account number, fleet number, fleet expiration
 * year and month, and supplement number. Each of these is nullable, so a blank field binds to
 * null, and each carries a max length, a numbers-only filter and the cRange variant named for that
 * field. A chkOutstanding checkbox, the supplement type and status text and a grid-display flag
 * complete the model.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Document
{
    public class SupplementDocumentsSearchVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// A short here, while SupplementDocumentsDetailsVM keeps FleetNo as a string.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public short? FleetNo { get; set; }

        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? FleetExpYear { get; set; }

        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public short? FleetExpMonth { get; set; }

        /// <summary>
        /// Also a short here, while the details model holds SupplementNo as a string.
        /// </summary>
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }

        [Display(Name = "chkOutstanding", ResourceType = typeof(AppResources))]
        public bool chkOutstanding { get; set; }

        [Display(Name = "lblSupplementType", ResourceType = typeof(AppResources))]
        public string SupplementType { get; set; } //Desc

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public string SupplementStatus { get; set; } // Status

        /// <summary>
        /// Set to control whether the results grid is shown.
        /// </summary>
        public bool isDisplaySupplementDocumentsGrid { get; set; }
    }
}

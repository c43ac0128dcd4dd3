/*
 * Holds the criteria of a document search: account, TIN, fleet, year and supplement numbers, an
 * outstanding-only switch and a grid-display flag. Every identifier is a nullable number, so blank
 * criteria bind to null and non-numeric text fails conversion instead of reaching the search.
 */
using Utility.Core.Util;
using Utility.Standard.Resources;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Util;

namespace Utility.Core.Models.IFTADocument
{
    public class DocumentSearchVM : BaseViewModel
    {
        /// <summary>
        /// FleetNo is a short? in this model, so the preset is the number 1 rather than the string
        /// "1". It applies only when the flag is exactly "Y".
        /// </summary>
        public DocumentSearchVM()
        {
            if (Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = 1;
            }
        }

        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Unlike the string TIN of the other models, this is an int?, so leading zeros typed into
        /// the box are not kept.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public int? Tin { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public short? FleetNo { get; set; }

        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? FleetExpYear { get; set; }

        /// <summary>
        /// Its length cap is the literal 3, and it has no Display attribute, so its label is the
        /// property name.
        /// </summary>
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }

        [Display(Name = "lblOutstandingDocOnly", ResourceType = typeof(AppResources))]
        public bool IsOustandingDocumentsOnly { get; set; }

        /// <summary>
        /// Both flags are false on a new instance until binding or the caller sets them.
        /// </summary>
        public bool isDisplayGrid { get; set; }
    }
}

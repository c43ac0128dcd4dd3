/*
 * Holds the search criteria and display state for a supplement inquiry. Account, fleet, supplement
 * number, license year, USDOT number and TIN are nullable numbers, alongside a supplement type, a
 * legal name and a status dropdown. Because the identifiers are int? or short? rather than
 * strings, an empty box binds to null instead of 0. Text that does not parse, or is too large for
 * the type, fails binding. The constructor gives FleetNo the single-fleet default.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Resources = Utility.Standard.Resources;

namespace Utility.Core.Models.IFTASupplement
{
    public class IFTASupplementInquiryVM : BaseViewModel
    {
        /// <summary>
        /// FleetNo is short?, so the literal 1 converts implicitly; it is set only when the
        /// constant is exactly "Y".
        /// </summary>
        public IFTASupplementInquiryVM()
        {
            if (Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
                FleetNo = 1;
        }

        /// <summary>
        /// An account number above 2,147,483,647 does not fit int? and cannot be bound, whatever
        /// the length attribute allows.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblAccountNo", ResourceType = typeof(Resources.AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNO { get; set; }

        /// <summary>
        /// As a short?, the fleet number is capped by the type at 32,767, in addition to its range
        /// attribute.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)] // 15786: Alpha Numeric issue
        [Display(Name = "lblFleetNo", ResourceType = typeof(Resources.AppResources))]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public short? FleetNo { get; set; }

        /// <summary>
        /// SupplementNo and the short? LicenseYear below share the same 32,767 type cap, and a
        /// four-digit year fits well inside it.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        [Display(Name = "lblSupplementNo", ResourceType = typeof(Resources.AppResources))]
        public short? SupplementNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblLicenseYear", ResourceType = typeof(Resources.AppResources))]
        public short? LicenseYear { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(Resources.AppResources))]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public int? USDOTNo { get; set; }

        /// <summary>
        /// Tin is int? here but a string in the search model, so a TIN with leading zeros such as
        /// 012345678 is held here as 12345678.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblTin", ResourceType = typeof(Resources.AppResources))]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public int? Tin { get; set; }

        /// <summary>
        /// Used to get Supplement Type
        /// </summary>
        public string SupplementType { get; set; }

        /// <summary>
        /// For displaying TV
        /// </summary>
        public bool isOneRecord { get; set; }

        /// <summary>
        /// For getting which row to Display in Tree View.
        /// </summary>
        public string ValueForTree { get; set; }

        /// <summary>
        /// For Toggling display the Result Grid
        /// </summary>
        public bool isDisplayGrid { get; set; }

        #region Changes for ADA 14360
        /// <summary>
        /// LegalName has a label but no length limit in this model.
        /// </summary>
        [Display(Name = "lblLegalName", ResourceType = typeof(Resources.AppResources))]
        public string LegalName { get; set; }

        /// <summary>
        /// SupplementStatus holds the value chosen from this list, and the list stays null until it
        /// is populated.
        /// </summary>
        public List<SelectListItem> SupplementStatusList { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(Resources.AppResources))]
        public string SupplementStatus { get; set; }
        #endregion
    }
}
